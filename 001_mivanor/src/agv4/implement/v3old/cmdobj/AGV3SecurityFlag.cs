namespace mivanor.agv4.implement.v3old.cmdobj
{
    /// <summary>
    /// The gateway's security options, one bit each, kept as 32 flags and exchanged as one
    /// unsigned number (bit 0 = flag 0).
    /// </summary>
    public class AGV3SecurityFlag
    {
        private readonly bool[] flags = new bool[32];

        /// <summary>
        /// The flags packed into one number.
        /// </summary>
        public uint copyToUInt()
        {
            uint v = 0;
            for (int i = 0; i < this.flags.Length; i++)
            {
                if (this.flags[i])
                {
                    v |= 1u << i;
                }
            }
            return v;
        }

        /// <summary>
        /// Sets every flag from the bits of the number.
        /// </summary>
        public void copyFromUInt(uint v)
        {
            for (int i = 0; i < this.flags.Length; i++)
            {
                this.flags[i] = (v & (1u << i)) != 0;
            }
        }
    }
}
