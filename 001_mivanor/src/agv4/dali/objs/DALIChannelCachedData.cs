using System;
using System.IO;
using mivanor.agv4.util;

namespace mivanor.agv4.dali.objs
{
    /// <summary>
    /// What is known of one DALI channel's devices: 64 control gear and 64 input devices by short
    /// address, the gear and input groups, and one entry each for all devices and for the devices
    /// without a short address.
    /// </summary>
    public class DALIChannelCachedData
    {
        /// <summary>
        /// Gears and inputs are indexed by short address 0-63, gear groups by 0-15 and input groups
        /// by 0-31.
        /// </summary>
        public DALI102Gear[] Gears = new DALI102Gear[64];
        public DALI102Gear[] GearGroups = new DALI102Gear[16];
        public DALI102Gear GearAll;
        public DALI102Gear GearUnaddr;
        public DALI103Inputs[] Inputs = new DALI103Inputs[64];
        public DALI103Inputs[] InputGroups = new DALI103Inputs[32];
        public DALI103Inputs InputAll;
        public DALI103Inputs InputUnaddr;

        public DALIChannelCachedData(DALIChannelControl owner)
        {
            for (int i = 0; i < Gears.Length; i++)
            {
                // Every entry is created up front, so no element is ever null; the address is set
                // after the constructor runs.
                Gears[i] = new DALI102Gear(owner) { ShortAddress = DALIAddress.fromIndividualShortAddress(i) };
                Inputs[i] = new DALI103Inputs(owner) { ShortAddress = DALIAddress.fromIndividualShortAddress(i) };
            }
            for (int i = 0; i < GearGroups.Length; i++)
                GearGroups[i] = new DALI102Gear(owner) { ShortAddress = DALIAddress.fromGroupShortAddress(i) };
            for (int i = 0; i < InputGroups.Length; i++)
                InputGroups[i] = new DALI103Inputs(owner) { ShortAddress = DALIAddress.fromGroupShortAddress(i) };
            GearAll = new DALI102Gear(owner) { ShortAddress = DALIAddress.fromAllShortAddress() };
            GearUnaddr = new DALI102Gear(owner) { ShortAddress = DALIAddress.fromUnaddressedShortAddress() };
            InputAll = new DALI103Inputs(owner) { ShortAddress = DALIAddress.fromAllShortAddress() };
            InputUnaddr = new DALI103Inputs(owner) { ShortAddress = DALIAddress.fromUnaddressedShortAddress() };
        }

        /// <summary>
        /// The input device entry that stands for the address: one short address, a group, all
        /// devices or the unaddressed ones.
        /// </summary>
        public DALI103Inputs getInputAtSameAddresss(DALIAddress addr)
        {
            switch (addr.Type)
            {
                // Masking wraps out-of-range numbers instead of throwing; for example, address 70
                // gives entry 6.
                case DALIAddress.ADDRESS_TYPE.INDIVIDUAL: return Inputs[addr.Address & 0x3F];
                case DALIAddress.ADDRESS_TYPE.GROUP: return InputGroups[addr.Address & 0x1F];
                case DALIAddress.ADDRESS_TYPE.UNADDRESSED: return InputUnaddr;
                // Broadcast and any other address type map to the entry for all devices.
                default: return InputAll;
            }
        }

        /// <summary>
        /// Only the short-address entries are saved; groups, all and unaddressed are not.
        /// </summary>
        public void saveToStream(StreamWriter otBuf)
        {
            for (int i = 0; i < Gears.Length; i++)
            {
                otBuf.WriteLine("\"Gear_" + i + "\" : { ");
                Gears[i].saveToStream(otBuf);
                // Each block closes with an END entry before its brace.
                otBuf.WriteLine("\"END\":\"END\"");
                otBuf.WriteLine("}, ");
            }
            for (int i = 0; i < Inputs.Length; i++)
            {
                otBuf.WriteLine("\"Input_" + i + "\" : { ");
                Inputs[i].saveToStream(otBuf);
                otBuf.WriteLine("\"END\":\"END\"");
                otBuf.WriteLine("}, ");
            }
        }

        public void loadFromTokenStream(SerialTokens tks)
        {
            for (int i = 0; i < Gears.Length; i++)
            {
                var tk = tks.findSubTokenByName("Gear_" + i);
                // A missing block leaves that entry's values unchanged.
                if (tk != null)
                    Gears[i].loadFromTokenStream(tk);
            }
            for (int i = 0; i < Inputs.Length; i++)
            {
                var tk = tks.findSubTokenByName("Input_" + i);
                if (tk != null)
                    Inputs[i].loadFromTokenStream(tk);
            }
        }
    }
}
