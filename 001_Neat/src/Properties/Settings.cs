using System.Configuration;

namespace Neat.Properties
{
    /// <summary>
    /// The program's saved user settings.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The device identity given to the metadata service.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DeviceID_Location
        {
            get { return (string)this["DeviceID_Location"]; }
            set { this["DeviceID_Location"] = value; }
        }
    }
}
