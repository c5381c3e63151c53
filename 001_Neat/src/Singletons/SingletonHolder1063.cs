using Neat;

namespace Singletons
{
    /// <summary>
    /// The trial's count of songs that got metadata.
    /// </summary>
    internal static class SingletonHolder1063
    {
        internal static int Invoke(UserPreferences preferences)
        {
            return preferences.TrailNumSavedMetadata;
        }
    }
}
