namespace mivanor.agv4.implement.v3old.cmdobj
{
    /// <summary>
    /// The smart grid setup of an AGV3 gateway: which grid functions are enabled (packed into one
    /// number, bit 0 = function 0), the multicast group and port, this gateway's own grid, and the
    /// list of grid servers.
    /// </summary>
    public class AGV3SmartGridParameters
    {
        private readonly bool[] enables = new bool[32];

        public string GRIDMulticastIP = "";
        public uint GRIDMulticastPort = 0;
        /// <summary>
        /// Position of this gateway's own grid in GRIDServers.
        /// </summary>
        public uint myGRIDIndex = 0;
        /// <summary>
        /// GRIDID of this gateway's own grid.
        /// </summary>
        public uint myGRIDID = 0;
        public AGV3SmartGridServerConfig[] GRIDServers = new AGV3SmartGridServerConfig[0];

        /// <summary>
        /// The enable flags packed into one number.
        /// </summary>
        public uint CopyEnableTo()
        {
            uint v = 0;
            for (int i = 0; i < this.enables.Length; i++)
            {
                if (this.enables[i])
                {
                    v |= 1u << i;
                }
            }
            return v;
        }

        /// <summary>
        /// Sets every enable flag from the bits of the number.
        /// </summary>
        public void CopyEnableFrom(uint v)
        {
            for (int i = 0; i < this.enables.Length; i++)
            {
                this.enables[i] = (v & (1u << i)) != 0;
            }
        }
    }
}
