namespace mivanor.agv4.dali.objs
{
    /// <summary>
    /// The status of an input device: the bits of its QUERY INPUT DEVICE STATUS answer (IEC
    /// 62386-103) and how the query itself went.
    /// </summary>
    public class DALI103InputStatus
    {
        public bool NoReply = false;
        public bool ReplyCorrupted = false;
        public bool HasError = false;

        public bool InputDeviceError = false;
        public bool QuiescentModeOn = false;
        public bool NoShortAddr = false;
        public bool ApplicationActive = false;
        public bool ApplicationControlError = false;
        public bool PowerCycleSeen = false;
        public bool Resetting = false;

        public DALI103InputStatus() { }

        /// <summary>
        /// Bit 0 input device error, 1 quiescent mode, 2 no short address, 3 application active,
        /// 4 application controller error, 5 power cycle seen, 6 reset state. Bit 7 is reserved.
        /// The reply flags are left as they are.
        /// </summary>
        public void CopyFromByte(byte bb)
        {
            InputDeviceError = ((bb & 0x01) != 0);
            QuiescentModeOn = ((bb & 0x02) != 0);
            NoShortAddr = ((bb & 0x04) != 0);
            ApplicationActive = ((bb & 0x08) != 0);
            ApplicationControlError = ((bb & 0x10) != 0);
            PowerCycleSeen = ((bb & 0x20) != 0);
            Resetting = ((bb & 0x40) != 0);
        }

        public byte ToAsByte()
        {
            return (byte)((InputDeviceError ? 0x01 : 0)
                | (QuiescentModeOn ? 0x02 : 0)
                | (NoShortAddr ? 0x04 : 0)
                | (ApplicationActive ? 0x08 : 0)
                | (ApplicationControlError ? 0x10 : 0)
                | (PowerCycleSeen ? 0x20 : 0)
                | (Resetting ? 0x40 : 0));
        }
    }
}
