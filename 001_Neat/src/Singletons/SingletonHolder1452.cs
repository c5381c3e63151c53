/*
 * Returns the assembly containing this class, which SingletonHolder102 can turn into its name.
 */
using System.Reflection;

namespace Singletons
{
    /// <summary>
    /// The program's assembly.
    /// </summary>
    internal static class SingletonHolder1452
    {
        internal static Assembly Invoke()
        {
            return Assembly.GetExecutingAssembly();
        }
    }
}
