using System;
using System.Collections.Generic;

namespace mivanor.agv4.util
{
    /// <summary>
    /// One "name" : value entry of the configuration text. A block holds its entries in SubTokens,
    /// an array holds its items in values (isArray), a plain entry holds its text in value.
    /// </summary>
    public class SerialTokens
    {
        public string Name = "";
        public string value = "";
        public List<string> values = new List<string>();
        public bool isArray = false;
        public List<SerialTokens> SubTokens = new List<SerialTokens>();

        /// <summary>
        /// The first entry of this block with the name, or null.
        /// </summary>
        public SerialTokens findSubTokenByName(string name)
        {
            foreach (var tk in SubTokens)
            {
                if (tk.Name == name)
                    return tk;
            }
            return null;
        }

        public int getSubTokenIntByName(string name, int def = 0)
        {
            var tk = findSubTokenByName(name);
            long v;
            if (tk == null || !long.TryParse(tk.value, out v))
                return def;
            return (int)v;
        }

        public ulong getSubTokenULongByName(string name, ulong def = 0)
        {
            var tk = findSubTokenByName(name);
            ulong v;
            if (tk == null || !ulong.TryParse(tk.value, out v))
                return def;
            return v;
        }

        public string getSubTokenStringByName(string name, string def = "")
        {
            var tk = findSubTokenByName(name);
            return tk == null ? def : tk.value;
        }

        /// <summary>
        /// The items of an array entry; empty when the entry is missing.
        /// </summary>
        public string[] getSubTokenStringArrayByName(string name)
        {
            var tk = findSubTokenByName(name);
            if (tk == null)
                return new string[0];
            return tk.isArray ? tk.values.ToArray() : new string[] { tk.value };
        }

        /// <summary>
        /// The items of an array entry as numbers, null when the entry is missing. Items that do not
        /// parse take defValue; the array is padded with defValue up to minCount items.
        /// </summary>
        public uint[] getSubTokenUINTArrayByName(string name, int minCount = 0, int defValue = 0)
        {
            var tk = findSubTokenByName(name);
            if (tk == null)
                return null;
            List<uint> res = new List<uint>();
            foreach (var s in getSubTokenStringArrayByName(name))
            {
                long v;
                res.Add(long.TryParse(s, out v) ? (uint)v : (uint)defValue);
            }
            while (res.Count < minCount)
                res.Add((uint)defValue);
            return res.ToArray();
        }
    }
}
