using System;

using mivanor.agv4.dali.objs;

namespace mivanor.agv4.dali
{
    /// <summary>
    /// Per-channel wrapper for the device type 8 colour commands (IEC 62386-209) the pages use: set
    /// the temporary colour temperature and ACTIVATE it. Each command goes out as ENABLE DEVICE TYPE
    /// 8 followed by the application extended command. Every bus exchange is made while holding a
    /// lock on the channel controller.
    /// </summary>
    public class DALI209ColorCtrl
    {
        private const byte DEVICE_TYPE_DT8 = 8;
        private const byte ACTIVATE = 0xE2;

        private IntermediaAccessLayer physicalLaer;
        private DALIChannelControl daliController;
        private UInt16 ChannelID;

        public DALI209ColorCtrl(DALIChannelControl dctrl, IntermediaAccessLayer imp, UInt16 cnl)
        {
            daliController = dctrl;
            physicalLaer = imp;
            ChannelID = cnl;
        }

        /// <summary>
        /// One device type 8 command with DTR0/DTR1 set first when not below 0; true when the
        /// gateway processed it.
        /// </summary>
        private bool deviceTypeCommand(DALIAddress addr, byte cmd, short DTR0 = -1, short DTR1 = -1)
        {
            lock (daliController)
            {
                byte[] data;
                DateTime time;
                uint sn = physicalLaer.sendDALI102DeviceTypeCommandWithDTRs(ChannelID, DEVICE_TYPE_DT8,
                    (byte)(addr.toCommandShortAddress() | 1), cmd, false, DTR0, DTR1);
                return new AccessReply(physicalLaer.checkResponse(ChannelID, sn, out data, out time,
                    daliController.ReplyTimeout) ? data : null).isSuccessfullyProcessed();
            }
        }

        /// <summary>
        /// SET TEMPORARY COLOUR TEMPERATURE Tc with the mirek value in DTR1 (high) and DTR0 (low).
        /// With inKelvin the value is a colour temperature in kelvin and is turned into mirek
        /// first. The gear shows it only after activateChange.
        /// </summary>
        public bool setColorTemperature(DALIAddress addr, int value, bool inKelvin)
        {
            if (value <= 0)
                return false;
            int mirek = inKelvin ? 1000000 / value : value;
            mirek = Math.Max(1, Math.Min(0xFFFE, mirek));
            return deviceTypeCommand(addr, (byte)DALIOpCodes.DALI209Color_SetTempColorTemperature,
                (short)(mirek & 0xFF), (short)((mirek >> 8) & 0xFF));
        }

        /// <summary>
        /// ACTIVATE: the gear fades to the temporary colour set before.
        /// </summary>
        public bool activateChange(DALIAddress addr)
        {
            return deviceTypeCommand(addr, ACTIVATE);
        }
    }
}
