/*
 * Exposes the runtime type handle of DataQueryController through one static method.
 */
using System;



namespace Singletons
{
    internal sealed class DataQueryControllerType
    {
        internal static RuntimeTypeHandle GetTypeHandle() => typeof(EVTAVIA.Controllers.DataQueryController).TypeHandle;
    }

}
