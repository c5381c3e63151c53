namespace Neat
{
    /// <summary>
    /// Keys that compare album titles regardless of case and surrounding spaces.
    /// </summary>
    public static class albumKeyGenerator
    {
        public static string getAlbumKeyFromAlbumString(string album)
        {
            return album == null ? null : album.Trim().ToLowerInvariant();
        }
    }
}
