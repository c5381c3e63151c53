using Neat;

namespace Singletons
{
    /// <summary>
    /// Sets the trial's count of albums that got artwork.
    /// </summary>
    internal static class SingletonHolder0574
    {
        internal static void Invoke(UserPreferences preferences, int count)
        {
            preferences.TrailNumSavedArtwork = count;
        }
    }
}
