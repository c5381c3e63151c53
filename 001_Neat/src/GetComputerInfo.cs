/*
 * Reads hardware identifiers from the local machine through WMI queries and the network interface
 * API, and converts strings to and from hex text. Every method other than the empty constructor is
 * static and keeps no state. Each of them catches every exception itself and returns an empty or
 * partly built string instead of throwing, so callers must treat an empty result as "not
 * available".
 */
using System;
using System.Management;
using System.Net.NetworkInformation;
using System.Text;


namespace Neat
{
    public class GetComputerInfo
    {
        public GetComputerInfo()
        { 
        }

        public static string getNicAddress()
        {
            try
            {
                NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface adapter in nics)
                {
                    // Takes the first adapter in enumeration order that reports Up;
                    // PhysicalAddress.ToString gives hex digits with no separators, and when no
                    // adapter is up or enumeration throws the method falls through to an empty
                    // string.
                    if (adapter.OperationalStatus == OperationalStatus.Up)
                        return adapter.GetPhysicalAddress().ToString();
                }
            }
            catch (Exception /*exc*/) { }
            return "";
        }

        /// <returns>MAC address like OUI is first 6 numbers in HEX
        /// NIC identifier is second 6 numbers in HEX</returns>
        public static string GetMACAddress()
        {
            try
            {
                ManagementClass mc;

                mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                string MACAddress = String.Empty;
                foreach (ManagementObject mo in moc)
                {
                    // The loop goes on past the first match so that every instance is disposed,
                    // but only the first IP-enabled adapter's address is kept.
                    if (MACAddress == String.Empty)  // only return MAC Address from first card
                    {
                        if ((bool)mo["IPEnabled"])
                            MACAddress = mo["MacAddress"].ToString();
                    }
                    //Prevent Memory Leaks
                    mo.Dispose();
                }

                // WMI gives the address with colons, so "00:1A:2B:3C:4D:5E" becomes
                // "001A2B3C4D5E".
                MACAddress = MACAddress.Replace(":", "");

                return MACAddress;
            }
            catch (Exception /*exc*/)
            {
                return "";
            }
        }

        public static string GetVolumeSerial(string strDriveLetter)
        {
            try
            {
                // A null or empty argument falls back to drive letter D.
                if ((strDriveLetter == String.Empty) || (strDriveLetter == null)) strDriveLetter = "D";


                // The letter must be passed without a colon: "C" builds the path
                // win32_logicaldisk.deviceid="C:".
                ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + strDriveLetter + ":\"");


                // Get loads the properties and throws for a drive that doesn't exist, which the
                // catch turns into an empty string.
                disk.Get();

                return disk["VolumeSerialNumber"].ToString();
            }
            catch (Exception /*exc*/)
            {
                return "";
            }
        }

        public static string GetCPUId()
        {
            string Id = string.Empty;
            try
            {
                ManagementClass mc = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moc = mc.GetInstances();

                foreach (ManagementObject mo in moc)
                {
                    // Only the first processor's ProcessorId is kept; a null value makes ToString
                    // throw, and the catch then leaves Id empty.
                    if (Id == string.Empty)
                    {
                        Id = mo.Properties["ProcessorId"].Value.ToString();
                    }
                }
            }
            catch (Exception /*exc*/) { }
            return Id;
        }

        public static String ConvertToHex(String asciiString)
        {
            String hex = "";
            try
            {
                foreach (char temp in asciiString)
                {
                    int ascii = temp;
                    // Each character code is written as lowercase hex with no padding, so "A" (65)
                    // gives "41", a code below 16 gives one digit, and a code above 255 gives
                    // three or four.
                    hex = hex + String.Format("{0:x}", (uint)System.Convert.ToUInt32(ascii.ToString()));
                }
            }
            catch (Exception /*exc*/) { }
            return hex;
        }

        public static String HexString2Ascii(String hexString)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // Reads two hex digits at a time, and a trailing odd digit is ignored, so "414"
                // gives "A"; a pair that isn't valid hex throws, and the catch returns an empty
                // string.
                for (int i = 0; i <= hexString.Length - 2; i += 2)
                {
                    sb.Append(Convert.ToString(Convert.ToChar(Int32.Parse(hexString.Substring(i, 2), System.Globalization.NumberStyles.HexNumber))));
                }
                return sb.ToString();
            }
            catch (Exception /*exc*/)
            {
                return "";
            }
        }
    }
}
