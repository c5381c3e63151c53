namespace Neat
{
    public static class frmActivateOnline_Helpers
    {
        /// <summary>
        /// The activation dialog for the main window's licence; the caller shows it.
        /// </summary>
        public static frmActivateOnline Show(FormMain mainDialog, ClientLicense license)
        {
            return new frmActivateOnline(mainDialog, license);
        }
    }
}
