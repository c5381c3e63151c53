using Singletons;

namespace Neat
{
    /// <summary>
    /// What the main window starts once it is shown.
    /// </summary>
    public static class LaunchFormManager
    {
        /// <summary>
        /// Loads the iTunes library into the lists and starts the background update check.
        /// </summary>
        public static void StartMainForm(FormMain mainForm)
        {
            mainForm.RefreshLibrary();
            mainForm.DoChecktheUpdater();
        }

        /// <summary>
        /// Reports the licence to the licence server (ContactSOLO does so only for a full version);
        /// the start-up place makes it wait before going online.
        /// </summary>
        public static void CheckRegistration(FormMain mainForm)
        {
            mainForm.DoContactSOLO(StringTable.ReadString(17393));
        }
    }
}
