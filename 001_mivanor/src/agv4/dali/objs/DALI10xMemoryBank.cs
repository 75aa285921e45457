using System.Collections.Generic;

namespace mivanor.agv4.dali.objs
{
    /// <summary>
    /// The cached bytes of one memory bank of a gear or input device, indexed by memory location,
    /// with one availability flag per byte.
    /// </summary>
    public class DALI10xMemoryBank
    {
        public List<byte> Memory = new List<byte>();
        public List<bool> Availables = new List<bool>();
        /// <summary>
        /// Set by the pages that read the bank for their own use.
        /// </summary>
        public bool DataIsValid = false;

        public DALI10xMemoryBank() { }

        /// <summary>
        /// The GTIN of bank 0 (locations 3 to 8, most significant byte first); 0 when the bank
        /// does not reach location 8.
        /// </summary>
        public ulong getASGTIN()
        {
            if (Memory.Count < 9)
                return 0;
            ulong gtin = 0;
            for (int i = 3; i < 9; i++)
                gtin = (gtin << 8) | Memory[i];
            return gtin;
        }
    }
}
