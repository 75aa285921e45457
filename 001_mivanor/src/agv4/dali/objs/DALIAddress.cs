using System;

namespace mivanor.agv4.dali.objs
{
    /// <summary>
    /// A DALI target: one short address (0-63), a group (0-15), all devices, or the devices that
    /// have no short address.
    /// </summary>
    public class DALIAddress
    {
        public enum ADDRESS_TYPE
        {
            ALL, INDIVIDUAL, UNADDRESSED, GROUP,
            SINGLE = INDIVIDUAL, BROADCAST = ALL, MIVANOR_DALI_BROADCAST = ALL
        }

        public ADDRESS_TYPE Type;
        public int Address;

        public DALIAddress(ADDRESS_TYPE type, int address)
        {
            Type = type;
            Address = address;
        }

        public static DALIAddress fromAllShortAddress() { return new DALIAddress(ADDRESS_TYPE.ALL, 0); }
        public static DALIAddress fromIndividualShortAddress(int addr) { return new DALIAddress(ADDRESS_TYPE.INDIVIDUAL, addr); }
        public static DALIAddress fromUnaddressedShortAddress() { return new DALIAddress(ADDRESS_TYPE.UNADDRESSED, 0); }
        public static DALIAddress fromGroupShortAddress(int grp) { return new DALIAddress(ADDRESS_TYPE.GROUP, grp); }

        /// <summary>
        /// The address byte of a command frame with the selector bit clear (the callers OR in 1 for
        /// a command): 0AAAAAA0 for a short address, 100GGGG0 for a group, 11111110 for all and
        /// 11111100 for the unaddressed devices (IEC 62386-102/103; input devices have 32 groups).
        /// </summary>
        public byte toCommandShortAddress()
        {
            switch (Type)
            {
                case ADDRESS_TYPE.INDIVIDUAL: return (byte)((Address & 0x3F) << 1);
                case ADDRESS_TYPE.GROUP: return (byte)(0x80 | ((Address & 0x1F) << 1));
                case ADDRESS_TYPE.UNADDRESSED: return 0xFC;
                default: return 0xFE;
            }
        }
    }
}
