using System;
using System.IO;
using System.Text;

namespace mivanor.agv4.util
{
    /// <summary>
    /// Writes one "name" : value entry of the configuration text per line; arrays are written as
    /// lists of quoted items. SerializeDecoder reads it back.
    /// </summary>
    public static class SerializeSaver
    {
        public static void saveToStream(StreamWriter otBuf, string name, string value, bool comma = true)
        {
            otBuf.WriteLine(quote(name) + " : " + quote(value) + (comma ? "," : ""));
        }

        public static void saveToStream<T>(StreamWriter otBuf, string name, T[] values, bool comma = true)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(quote(name)).Append(" : [");
            for (int i = 0; i < values.Length; i++)
            {
                if (i > 0)
                    sb.Append(",");
                sb.Append(quote(values[i] == null ? "" : values[i].ToString()));
            }
            sb.Append("]");
            if (comma)
                sb.Append(",");
            otBuf.WriteLine(sb.ToString());
        }

        internal static string quote(string s)
        {
            if (s == null)
                s = "";
            return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n") + "\"";
        }
    }
}
