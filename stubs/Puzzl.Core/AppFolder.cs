// Stand-in for Puzzl.Core.AppFolder (a small utility library): the running application's
// data folder under the user's profile.
using System;
using System.IO;
using System.Reflection;

namespace Puzzl.Core
{
    public static class AppFolder
    {
        /// <summary>"&lt;ApplicationData&gt;\&lt;entry assembly name&gt;"; the folder is not created here.</summary>
        public static string FullPath
        {
            get
            {
                Assembly entry = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), entry.GetName().Name);
            }
        }
    }
}
