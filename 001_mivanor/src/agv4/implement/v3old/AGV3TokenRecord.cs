using System.Collections.Generic;
using System.IO;
using mivanor.agv4.util;

namespace mivanor.agv4.implement.v3old
{
    /// <summary>
    /// Base of the AGV3 records that the configurator stores but does not edit (smart scenes,
    /// triggers, running scenes). loadFromTokenStream keeps every entry of the record's block, with
    /// nested blocks and arrays, and saveToStream writes them back in the same order, so a
    /// configuration file keeps these records unchanged through a load and save.
    /// </summary>
    public abstract class AGV3TokenRecord
    {
        private readonly List<SerialTokens> entries = new List<SerialTokens>();

        /// <summary>
        /// Writes the kept entries; the caller writes the braces around the record.
        /// </summary>
        public void saveToStream(StreamWriter otBuf)
        {
            writeEntries(otBuf, this.entries);
        }

        /// <summary>
        /// Replaces the kept entries with a copy of the entries of the block.
        /// </summary>
        public void loadFromTokenStream(SerialTokens tks)
        {
            this.entries.Clear();
            if (tks == null)
            {
                return;
            }
            foreach (SerialTokens tk in tks.SubTokens)
            {
                this.entries.Add(copyToken(tk));
            }
        }

        private static SerialTokens copyToken(SerialTokens tk)
        {
            SerialTokens cp = new SerialTokens();
            cp.Name = tk.Name;
            cp.value = tk.value;
            cp.isArray = tk.isArray;
            cp.values.AddRange(tk.values);
            foreach (SerialTokens sub in tk.SubTokens)
            {
                cp.SubTokens.Add(copyToken(sub));
            }
            return cp;
        }

        /// <summary>
        /// An entry with sub-entries is written as a nested block, an array as an array, anything
        /// else as a plain value (so an empty block comes back as an empty value).
        /// </summary>
        private static void writeEntries(StreamWriter otBuf, List<SerialTokens> list)
        {
            foreach (SerialTokens tk in list)
            {
                if (tk.isArray)
                {
                    SerializeSaver.saveToStream(otBuf, tk.Name, tk.values.ToArray());
                }
                else if (tk.SubTokens.Count > 0)
                {
                    otBuf.WriteLine(SerializeSaver.quote(tk.Name) + " : { ");
                    writeEntries(otBuf, tk.SubTokens);
                    otBuf.WriteLine("}, ");
                }
                else
                {
                    SerializeSaver.saveToStream(otBuf, tk.Name, tk.value);
                }
            }
        }
    }
}
