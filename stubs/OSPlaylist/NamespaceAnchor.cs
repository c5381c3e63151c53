// Stand-in for the OSPlaylist library: FormMain.ArtworkFetchState.cs imports the namespace but uses nothing
// from it, so this empty type only makes the namespace exist.
namespace OSPlaylist
{
    internal static class NamespaceAnchor
    {
    }
}
