/*
 * Creates an engine from the AMG.Lasso library and configures it with the machine name, a server
 * address, a timeout and a device identifier. InitializeLassoEngine must run before LassoEngine is
 * read, because until then the property returns null. The device identifier is kept in application
 * settings through the static get and set helpers, so a generated value is reused on later runs.
 */
using System;
using System.Text;
using AMG.Lasso;


namespace Neat
{
    public class LassoManager
    {        
        private const string LASSOSERVER_URI_TEST_ALLMUSICGUIDE = "http://dmr.allmusic.com";
        /// <summary>
        /// InitializeLassoEngine passes this to SetConfigVariableInt; the name gives the unit as
        /// milliseconds, so it is 50 seconds.
        /// </summary>
        private const int    LASSO_TIMEOUTMS = 50000;        

        //override these in production
        private const string PRODUCTION_SERIAL_CONVERTED = "<production-device-id>";
        private const string AUX1_SERIAL_CONVERTED = "<aux1-device-id>";
        private const string AUX2_SERIAL_CONVERTED = "<aux2-device-id>";
        private const string NORTHAMERICA_MARKETING = "<marketing-device-id>";
        /// <summary>
        /// This is compared against the CPU id; a machine whose id matches it keeps its CPU id
        /// instead of a stored or generated identity.
        /// </summary>
        private const string DEVELOPER_WORKSTATION = "<developer-device-id>";

        /// <summary>
        /// Stays null until InitializeLassoEngine runs.
        /// </summary>
        private AMG.Lasso.Engine lassoEngine = null;

        public LassoManager()
        {
        }       
             

        public AMG.Lasso.Engine LassoEngine
        {
            get
            {
                return this.lassoEngine;
            }
        }

        /// <summary>
        /// Wraps lasso engine initialization.
        /// </summary>
        public void InitializeLassoEngine()        
        {
            // Every exception is swallowed, so a failing step skips all the steps after it and
            // leaves lassoEngine null or only partly configured.
            try
            {
                //create an new instance of the maniac
                lassoEngine = new AMG.Lasso.Engine();

                //provide the computer with an ascii ID from which it's hardware is based
                String deviceName = GetASCIIFriendlyDeviceName();
                // The name is the machine name with a hyphen added, so "PC01" becomes "PC01-".
                lassoEngine.SetConfigVariableString(deviceName);

                lassoEngine.SetConfigVariable(new Uri(LASSOSERVER_URI_TEST_ALLMUSICGUIDE));

                lassoEngine.SetConfigVariableInt(LASSO_TIMEOUTMS);

                // Working out the device id can write a newly generated value to the saved
                // settings.
                lassoEngine.SetConfigVariableDeviceID(GetDeviceAsciiToConvert());

            }
            catch (Exception /*exc*/)
            {                
            }
        }

        /// <summary>
        /// Only the developer workstation keeps its CPU id; every other machine reuses its stored
        /// identity, and gets a fresh random one only when none is stored yet.
        /// </summary>
        private string GetDeviceAsciiToConvert()
        {
            string asciiID = GetComputerInfo.GetCPUId();

            if (String.Equals(asciiID, DEVELOPER_WORKSTATION))return asciiID;
            else
            {
                string storedID = LassoManager.getConfigVariableDeviceID();
                if (!String.IsNullOrEmpty(storedID)) return storedID;

                Guid deviceGuid = Guid.NewGuid();

                // Guid.NewGuid practically never returns Guid.Empty, so the MAC and NIC fallback
                // runs only in that case.
                if (deviceGuid != Guid.Empty)
                {
                    byte[] guidArray = deviceGuid.ToByteArray();
                    // The 16 GUID bytes are decoded as ASCII, where bytes above 0x7F become '?',
                    // so the result is 16 characters and not hex text.
                    asciiID = Encoding.ASCII.GetString(guidArray);
                }
                else
                {
                    //try the MAC address
                    string macaddress = GetComputerInfo.GetMACAddress();

                    if (!String.IsNullOrEmpty(macaddress))
                    {
                        asciiID = macaddress;
                    }
                    else asciiID = GetComputerInfo.getNicAddress();
                }
            }

            // Only a newly generated id reaches this point, because the developer and stored-id
            // paths return earlier.
            LassoManager.setConfigVariableDeviceID(asciiID);

            return asciiID;
        }

        public static String getConfigVariableDeviceID()
        {
            // Stays null if reading the setting throws, and callers handle null and empty the same
            // way.
            String str = null;
            try
            {
                str = Properties.Settings.Default.DeviceID_Location;
            }
            catch (Exception /*exc*/)
            {
            }
            return str;
        }

        public static void setConfigVariableDeviceID(String str)
        {
            try
            {
                Properties.Settings.Default.DeviceID_Location = str;
                // Save writes the setting so it is there on the next run; if it fails, the error
                // is ignored and a new id is generated next time.
                Properties.Settings.Default.Save();
            }
            catch (Exception /*exc*/)
            {
            }

        }

        private string GetASCIIFriendlyDeviceName()
        {
            string deviceNameToasciiString = Environment.MachineName + "-";
            return deviceNameToasciiString;
        }

    }
}
