/*
 * Holds the English status and message texts of the splash screen and its update check, plus the
 * content type of the licence server posts.
 */
namespace Neat
{
    /// <summary>
    /// Status and message texts of the splash screen and its update check.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// As const values, these are copied into the using code at compile time, so callers built
        /// in another assembly keep the old text until rebuilt.
        /// </summary>
        public const string CHECKING_FOR_UPDATE = "Checking for updates...";
        public const string VERIFYING_LICENSE = "Verifying license...";
        public const string STARTING_ITUNES = "Starting iTunes...";
        public const string INTERNET_CONNECTED = "Internet connected";
        public const string INTERNET_DISCONNECTED = "Internet disconnected";
        public const string NEW_VERSION_AVALIABLE = "A new version is available";
        public const string NEW_VERSION_DOWNLOAD_FAIL = "The new version could not be downloaded.";
        public const string SUCCEFULLY_DOWNLOADED_NEW_VERSION = "The new version was downloaded successfully.";
        public const string UPDATING = "Updating...";
        public const string UNABLE_OPEN_INSTALLER = "Unable to open the installer.";
        /// <summary>
        /// Not a message: ClientLicense.AskServer sends this with a body of name=value pairs joined
        /// by '&amp;', which this type must match.
        /// </summary>
        public const string CONTENT_TYPE = "application/x-www-form-urlencoded";
        public const string LAUNCH_NEAT_OR_EXIT = "Launch Neat or exit";
        public const string PLUS_INVALID_LICENSING = "Invalid licensing.";
        public const string FULL_VERSION_VALIDATED = "Full version validated";
        public const string TRIAL_EXPIRED = "Trial expired";
        public const string WRONG_LICENSE = "Wrong license.";
        public const string PLEASE_WAIT = "Please wait...";
    }
}
