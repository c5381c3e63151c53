using System;
using System.Reflection;

namespace Singletons
{
    /// <summary>
    /// The version in the assembly's name.
    /// </summary>
    internal static class SingletonHolder106
    {
        internal static Version Invoke(AssemblyName name)
        {
            return name.Version;
        }
    }
}
