using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace mivanor.agv4.configurator.util
{
    /// <summary>
    /// Lists the serial ports of this computer, where USB serial gateways show up.
    /// </summary>
    public class SerialPortScanner
    {
        public SerialPortScanner()
        {
        }

        /// <summary>
        /// The port names in ascending order, each once. A failure of the system query gives an
        /// empty list rather than an exception.
        /// </summary>
        public string[] listAvailablePorts()
        {
            string[] names;
            try
            {
                names = SerialPort.GetPortNames();
            }
            catch (Exception)
            {
                return new string[0];
            }

            if (names == null)
            {
                return new string[0];
            }

            List<string> ports = new List<string>();
            foreach (string name in names)
            {
                if (string.IsNullOrEmpty(name) || ports.Contains(name))
                {
                    continue;
                }
                ports.Add(name);
            }
            ports.Sort(comparePortNames);
            return ports.ToArray();
        }

        /// <summary>
        /// Orders names by their text before the trailing number, then by that number, so COM2
        /// comes before COM10.
        /// </summary>
        private static int comparePortNames(string a, string b)
        {
            int na = trailingDigits(a);
            int nb = trailingDigits(b);
            int c = string.Compare(a.Substring(0, a.Length - na), b.Substring(0, b.Length - nb), StringComparison.OrdinalIgnoreCase);
            if (c != 0 || na == 0 || nb == 0)
            {
                return c != 0 ? c : string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
            }
            long va, vb;
            if (long.TryParse(a.Substring(a.Length - na), out va) && long.TryParse(b.Substring(b.Length - nb), out vb) && va != vb)
            {
                return va.CompareTo(vb);
            }
            return string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private static int trailingDigits(string s)
        {
            int n = 0;
            while (n < s.Length && char.IsDigit(s[s.Length - 1 - n]))
            {
                n++;
            }
            return n;
        }
    }
}
