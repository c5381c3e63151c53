// Stand-in for Puzzl.Core.PathEx (a small utility library): path helpers.
using System.IO;

namespace Puzzl.Core
{
    public static class PathEx
    {
        public static string Combine(string path1, string path2)
        {
            return Path.Combine(path1, path2);
        }
    }
}
