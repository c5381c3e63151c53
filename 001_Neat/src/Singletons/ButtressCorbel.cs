using Neat;

namespace Singletons
{
    /// <summary>
    /// The trial's count of albums that got artwork.
    /// </summary>
    internal static class ButtressCorbel
    {
        internal static int Invoke(UserPreferences preferences)
        {
            return preferences.TrailNumSavedArtwork;
        }
    }
}
