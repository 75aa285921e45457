// Stand-in for the Tmds.MDns library (the NuGet package, not served here): its DNS name type,
// which the wire types kept in 002_mivanoragv4/src/Tmds/MDns/MDnsParser.cs (RecordHeader, Question,
// SrvRecord) refer to. Written for this project; only what the browser stand-in needs.
using System;
using System.Collections.Generic;
using System.Text;

namespace Tmds.MDns
{
    /// <summary>
    /// A DNS name as its labels, most specific first ("Gateway", "_agstt", "_tcp", "local"),
    /// without the root. Names compare without regard to ASCII case, as DNS names do.
    /// </summary>
    internal sealed class Name : IEquatable<Name>
    {
        /// <summary>Longest label on the wire (RFC 1035 2.3.4).</summary>
        public const int MaxLabelLength = 63;
        /// <summary>Longest name on the wire, length bytes and the root included.</summary>
        public const int MaxNameLength = 255;

        private readonly string[] labels;

        /// <summary>
        /// A name from its dotted text ("_agstt._tcp.local", a trailing dot allowed). The text has
        /// no escapes, so a label holding a dot has to be given through the label constructor.
        /// </summary>
        public Name(string dotted)
            : this(dotted.TrimEnd('.').Length == 0 ? new string[0] : dotted.TrimEnd('.').Split('.'))
        {
        }

        /// <summary>A name from its labels, most specific first.</summary>
        public Name(IEnumerable<string> labels)
        {
            List<string> l = new List<string>(labels);
            int wire = 1;
            foreach (string s in l)
            {
                int n = Encoding.UTF8.GetByteCount(s);
                if (n == 0 || n > MaxLabelLength)
                {
                    throw new FormatException("DNS label of " + n + " bytes");
                }
                wire += n + 1;
            }
            if (wire > MaxNameLength)
            {
                throw new FormatException("DNS name of " + wire + " bytes");
            }
            this.labels = l.ToArray();
        }

        /// <summary>The labels, most specific first.</summary>
        public IList<string> Labels
        {
            get { return Array.AsReadOnly(labels); }
        }

        /// <summary>
        /// The name without its first count labels: for an instance name, SubName(1) is its
        /// service type.
        /// </summary>
        public Name SubName(int count)
        {
            string[] rest = new string[Math.Max(0, labels.Length - count)];
            Array.Copy(labels, labels.Length - rest.Length, rest, 0, rest.Length);
            return new Name(rest);
        }

        /// <summary>This name with one more label in front.</summary>
        public Name Prepend(string label)
        {
            string[] l = new string[labels.Length + 1];
            l[0] = label;
            Array.Copy(labels, 0, l, 1, labels.Length);
            return new Name(l);
        }

        public bool Equals(Name other)
        {
            if (ReferenceEquals(other, null) || other.labels.Length != labels.Length)
            {
                return false;
            }
            for (int i = 0; i < labels.Length; i++)
            {
                if (!string.Equals(labels[i], other.labels[i], StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Name);
        }

        public override int GetHashCode()
        {
            int h = 17;
            foreach (string s in labels)
            {
                h = unchecked(h * 31 + StringComparer.OrdinalIgnoreCase.GetHashCode(s));
            }
            return h;
        }

        /// <summary>The dotted text; dots and backslashes inside a label are escaped with '\'.</summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (string s in labels)
            {
                if (sb.Length > 0)
                {
                    sb.Append('.');
                }
                sb.Append(s.Replace("\\", "\\\\").Replace(".", "\\."));
            }
            return sb.ToString();
        }
    }
}
