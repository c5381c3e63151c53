namespace Neat
{
    /// <summary>
    /// Licence checks of the main window.
    /// </summary>
    public static class VerifyLicense
    {
        /// <summary>
        /// The licence status text (the About box shows it).
        /// </summary>
        public static string IsRegisteredToUse(ClientLicense license, bool isFullVersion, bool detailed)
        {
            return IClientLicense.getStatus(license, isFullVersion, detailed);
        }

        /// <summary>
        /// Called on exit after the licence server stopped knowing the licence: makes sure the
        /// stored licence no longer runs as the full version.
        /// </summary>
        public static void VerifyLicenseNotShellsOut(ClientLicense license)
        {
            if (license.IsFullVersion)
                license.Deactivate();
        }
    }
}
