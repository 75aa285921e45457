namespace mivanor.agv4.dali.objs
{
    /// <summary>
    /// The status of a control gear: the bits of its QUERY STATUS answer (IEC 62386-102) and how
    /// the query itself went.
    /// </summary>
    public class DALI102GearStatus
    {
        public bool NoReply = false;
        public bool ReplyCorrupted = false;
        public bool HasError = false;

        public bool GearFailure = false;
        public bool LampFailure = false;
        public bool ArcPowerOn = false;
        public bool LimitError = false;
        public bool FadeRunning = false;
        public bool ResetState = false;
        public bool MissingShortAddr = false;
        public bool PowerCycleSeen = false;

        public DALI102GearStatus() { }

        /// <summary>
        /// Bit 0 control gear failure, 1 lamp failure, 2 lamp on, 3 limit error, 4 fade running,
        /// 5 reset state, 6 short address is MASK, 7 power cycle seen. The reply flags are left as
        /// they are.
        /// </summary>
        public void CopyFromByte(byte bb)
        {
            GearFailure = (bb & 0x01) != 0;
            LampFailure = (bb & 0x02) != 0;
            ArcPowerOn = (bb & 0x04) != 0;
            LimitError = (bb & 0x08) != 0;
            FadeRunning = (bb & 0x10) != 0;
            ResetState = (bb & 0x20) != 0;
            MissingShortAddr = (bb & 0x40) != 0;
            PowerCycleSeen = (bb & 0x80) != 0;
        }

        public byte ToAsByte()
        {
            return (byte)((GearFailure ? 0x01 : 0)
                | (LampFailure ? 0x02 : 0)
                | (ArcPowerOn ? 0x04 : 0)
                | (LimitError ? 0x08 : 0)
                | (FadeRunning ? 0x10 : 0)
                | (ResetState ? 0x20 : 0)
                | (MissingShortAddr ? 0x40 : 0)
                | (PowerCycleSeen ? 0x80 : 0));
        }
    }
}
