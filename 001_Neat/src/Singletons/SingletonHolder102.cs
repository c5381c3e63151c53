/*
 * Gets the assembly's AssemblyName, the input SingletonHolder106 takes to read its Version.
 */
using System.Reflection;

namespace Singletons
{
    /// <summary>
    /// The assembly's name.
    /// </summary>
    internal static class SingletonHolder102
    {
        internal static AssemblyName Invoke(Assembly assembly)
        {
            return assembly.GetName();
        }
    }
}
