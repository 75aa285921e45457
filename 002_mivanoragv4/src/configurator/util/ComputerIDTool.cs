using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace mivanor.agv4.configurator.util
{
    /// <summary>
    /// The machine certification code that a ZenriVan DLC-02 activation is issued for, and the
    /// activation code that the gateway page compares with the stored one
    /// (CommonAttributes.ZenriVanActivationCode).
    /// </summary>
    public class ComputerIDTool
    {
        /// <summary>The certification code of this machine, once getCertificationCodes has made it.</summary>
        public static string GeneratedCertificationCode = "";

        /// <summary>
        /// The maker's key that activation codes are derived with. It is not part of this program,
        /// so no activation code can be derived here.
        /// </summary>
        public static readonly string CertificationSubKey = null;

        /// <summary>
        /// A code derived from this machine (its name, processor count and the hardware addresses of
        /// its network adapters): five groups of four hex digits, the same on every call.
        /// </summary>
        public static string getCertificationCodes()
        {
            List<string> parts = new List<string>();
            parts.Add(Environment.MachineName);
            parts.Add(Environment.ProcessorCount.ToString());
            try
            {
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
                    string mac = ni.GetPhysicalAddress().ToString();
                    if (mac.Length > 0 && !parts.Contains(mac)) parts.Add(mac);
                }
            }
            catch (Exception)
            {
                // no adapter list on this system: name and processors only
            }
            parts.Sort(1, parts.Count - 1, StringComparer.Ordinal);
            byte[] hash;
            using (SHA256 sha = SHA256.Create())
                hash = sha.ComputeHash(Encoding.UTF8.GetBytes(string.Join("|", parts)));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < 10; i++)
            {
                if (i > 0 && i % 2 == 0) sb.Append('-');
                sb.Append(hash[i].ToString("X2"));
            }
            GeneratedCertificationCode = sb.ToString();
            return GeneratedCertificationCode;
        }

        /// <summary>
        /// The activation code of a certification code. It is derived with the maker's key
        /// (subKey); without that key there is no code (null), so no stored activation code
        /// matches it.
        /// </summary>
        public static string getActivationCode(string certification, string subKey)
        {
            return null;
        }
    }
}
