namespace Neat
{
    /// <summary>
    /// Entry points to the licence: the stored licence for a product key and its status text.
    /// </summary>
    public static class IClientLicense
    {
        public static ClientLicense GetLicense(string key)
        {
            return new ClientLicense(key);
        }

        public static string getStatus(ClientLicense license, bool isFullVersion, bool detailed)
        {
            return FormMain.GetLicenseStatusString(license, isFullVersion, detailed);
        }
    }
}
