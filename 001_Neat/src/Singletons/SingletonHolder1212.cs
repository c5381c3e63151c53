using Neat;

namespace Singletons
{
    /// <summary>
    /// The window's usage counts.
    /// </summary>
    internal static class SingletonHolder1212
    {
        internal static UsageStatistics Invoke(FormMain form)
        {
            return UsageStatistics.For(form);
        }
    }
}
