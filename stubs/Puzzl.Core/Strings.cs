// Stand-in for Puzzl.Core.Strings (a small utility library): its fixed file names.
namespace Puzzl.Core
{
    public static class Strings
    {
        public const string SettingsFileName = "Settings.dat";
    }
}
