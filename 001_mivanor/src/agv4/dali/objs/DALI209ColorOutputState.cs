namespace mivanor.agv4.dali.objs
{
    /// <summary>
    /// One DT8 colour (IEC 62386-209) for a level, a scene or a button state: a colour
    /// temperature in mirek or an RGBWAF set, each channel 0xFF (MASK) when it is left unchanged.
    /// </summary>
    public class DALI209ColorOutputState
    {
        private const byte DEVICE_TYPE_DT8 = 8;

        /// <summary>
        /// 0 for no colour, else DALI209Color.COLOR_TYPE_COLOR_TEMPERATURE or COLOR_TYPE_RGBWAF.
        /// </summary>
        public short OutputColorType = 0;
        /// <summary>
        /// In mirek; 0xFFFF is MASK.
        /// </summary>
        public int ColorTemperature = 0xFFFF;
        /// <summary>
        /// Red in bits 0-7, green 8-15, blue 16-23, white 24-31, amber 32-39, free colour 40-47.
        /// </summary>
        public ulong RGBWAF = 0xFFFFFFFFFFFF;

        public DALI209ColorOutputState() { }

        public void copyFrom(DALI209ColorOutputState src)
        {
            OutputColorType = src.OutputColorType;
            ColorTemperature = src.ColorTemperature;
            RGBWAF = src.RGBWAF;
        }

        public string serializeSave()
        {
            return OutputColorType + "." + ColorTemperature + "." + RGBWAF;
        }

        /// <summary>
        /// Fewer than three dot-separated parts leaves the values unchanged.
        /// </summary>
        public void deserializeSave(string sbb)
        {
            if (sbb == null)
                return;
            string[] ss = sbb.Split('.');
            if (ss.Length < 3)
                return;
            short.TryParse(ss[0], out OutputColorType);
            int.TryParse(ss[1], out ColorTemperature);
            ulong.TryParse(ss[2], out RGBWAF);
        }

        /// <summary>
        /// Loads this colour into the gear's temporary colour (DTRs, then ENABLE DEVICE TYPE 8 and
        /// the SET TEMPORARY command), so that a following store of a level or scene keeps it. An
        /// RGB or WAF triple that is all MASK is not sent. False when a frame is not processed.
        /// </summary>
        public bool setTempOutput(DALIChannelControl channel, DALIAddress addr)
        {
            if (channel == null || addr == null)
                return false;
            byte target = (byte)(addr.toCommandShortAddress() | 1);
            if (OutputColorType == DALI209Color.COLOR_TYPE_COLOR_TEMPERATURE)
            {
                return sendTemporary(channel, target, DALIOpCodes.DALI209Color_SetTempColorTemperature,
                    ColorTemperature & 0xFF, (ColorTemperature >> 8) & 0xFF, -1);
            }
            if (OutputColorType == DALI209Color.COLOR_TYPE_RGBWAF)
            {
                bool ok = true;
                if ((RGBWAF & 0xFFFFFF) != 0xFFFFFF)
                {
                    ok &= sendTemporary(channel, target, DALIOpCodes.DALI209Color_SetTempRGB,
                        (int)(RGBWAF & 0xFF), (int)((RGBWAF >> 8) & 0xFF), (int)((RGBWAF >> 16) & 0xFF));
                }
                if (((RGBWAF >> 24) & 0xFFFFFF) != 0xFFFFFF)
                {
                    ok &= sendTemporary(channel, target, DALIOpCodes.DALI209Color_SetTempWAF,
                        (int)((RGBWAF >> 24) & 0xFF), (int)((RGBWAF >> 32) & 0xFF), (int)((RGBWAF >> 40) & 0xFF));
                }
                return ok;
            }
            return true;
        }

        private static bool sendTemporary(DALIChannelControl channel, byte target, int cmd, int dtr0, int dtr1, int dtr2)
        {
            if (!channel.direct102Command((byte)DALIOpCodes.DALI102Special_SetDTR0, (byte)dtr0).isSuccessfullyProcessed())
                return false;
            if (!channel.direct102Command((byte)DALIOpCodes.DALI102Special_SetDTR1, (byte)dtr1).isSuccessfullyProcessed())
                return false;
            if (dtr2 >= 0 && !channel.direct102Command((byte)DALIOpCodes.DALI102Special_SetDTR2, (byte)dtr2).isSuccessfullyProcessed())
                return false;
            return channel.direct102DeviceTypeCommand(DEVICE_TYPE_DT8, target, (byte)cmd).isSuccessfullyProcessed();
        }
    }
}
