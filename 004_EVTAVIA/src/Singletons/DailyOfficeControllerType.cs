/*
 * Exposes the runtime type handle of DailyOfficeController through one static method.
 */
using System;



namespace Singletons
{
    internal sealed class DailyOfficeControllerType
    {
        internal static RuntimeTypeHandle GetTypeHandle() => typeof(EVTAVIA.Controllers.DailyOfficeController).TypeHandle;
    }

}
