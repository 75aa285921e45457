using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace mivanor.agv4.implement.v3old.cmdobj
{
    /// <summary>
    /// A remote server the gateway uses (time server or cloud server): its type, address and port,
    /// and the NAT address and port it is reached through. asConfigureString and asFromString
    /// turn it into one line of text and back.
    /// </summary>
    public class AGV3RemoteServerInfo
    {
        private const char SEPARATOR = ';';
        private const char ESCAPE = '\\';
        private const int FIELD_COUNT = 5;

        /// <summary>
        /// 0 = not used, 1 = in use (the configurator sets 1 when the cloud is activated).
        /// </summary>
        public int ServerType = 0;
        public string ServerIP = "";
        public int ServerPort = 0;
        public string NATIP = "";
        public int NATPort = 0;

        /// <summary>
        /// The fields as "type;ip;port;natip;natport"; a ';' or '\' inside an address is escaped
        /// with '\'.
        /// </summary>
        public string asConfigureString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(this.ServerType.ToString(CultureInfo.InvariantCulture)).Append(SEPARATOR);
            sb.Append(escape(this.ServerIP)).Append(SEPARATOR);
            sb.Append(this.ServerPort.ToString(CultureInfo.InvariantCulture)).Append(SEPARATOR);
            sb.Append(escape(this.NATIP)).Append(SEPARATOR);
            sb.Append(this.NATPort.ToString(CultureInfo.InvariantCulture));
            return sb.ToString();
        }

        /// <summary>
        /// Reads the text written by asConfigureString. Every field first takes its default, so an
        /// empty text clears the server; a missing or unreadable field keeps its default. Returns
        /// true when all fields were read.
        /// </summary>
        public bool asFromString(string text)
        {
            this.ServerType = 0;
            this.ServerIP = "";
            this.ServerPort = 0;
            this.NATIP = "";
            this.NATPort = 0;
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            List<string> parts = split(text);
            bool complete = parts.Count == FIELD_COUNT;
            if (parts.Count > 0)
            {
                complete &= int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out this.ServerType);
            }
            if (parts.Count > 1)
            {
                this.ServerIP = parts[1];
            }
            if (parts.Count > 2)
            {
                complete &= int.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out this.ServerPort);
            }
            if (parts.Count > 3)
            {
                this.NATIP = parts[3];
            }
            if (parts.Count > 4)
            {
                complete &= int.TryParse(parts[4], NumberStyles.Integer, CultureInfo.InvariantCulture, out this.NATPort);
            }
            return complete;
        }

        private static string escape(string s)
        {
            if (s == null)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            foreach (char c in s)
            {
                if (c == SEPARATOR || c == ESCAPE)
                {
                    sb.Append(ESCAPE);
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Splits at unescaped separators and undoes the escapes.
        /// </summary>
        private static List<string> split(string text)
        {
            List<string> parts = new List<string>();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == ESCAPE && i + 1 < text.Length)
                {
                    sb.Append(text[++i]);
                }
                else if (c == SEPARATOR)
                {
                    parts.Add(sb.ToString());
                    sb.Clear();
                }
                else
                {
                    sb.Append(c);
                }
            }
            parts.Add(sb.ToString());
            return parts;
        }
    }
}
