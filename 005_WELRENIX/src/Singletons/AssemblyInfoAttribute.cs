/*
 * Attribute taking one string argument, which its constructor ignores.
 */
using System;

namespace Singletons
{
    internal class AssemblyInfoAttribute : Attribute

    {

        public AssemblyInfoAttribute(string str)
        {

        }

    }

}
