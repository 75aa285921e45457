using System;

using mivanor.agv4.dali.objs;

namespace mivanor.agv4.dali
{
    /// <summary>
    /// Per-channel wrapper for the firmware transfer queries of IEC 62386-105 to input devices,
    /// sent as 32-bit forward frames: the address byte, the selector 0xFE (the control device, as
    /// the device instance byte of IEC 62386-103), the opcode and a data byte. Every bus exchange
    /// is made while holding a lock on the channel controller.
    /// </summary>
    public class DALIFirmwareUpdateCtrl
    {
        private const byte SELECT_DEVICE = 0xFE;
        private const byte QUERY_FW_TRANSFER_VERSION = 0x14;

        private IntermediaAccessLayer physicalLaer;
        private DALIChannelControl daliController;
        private UInt16 ChannelID;

        public DALIFirmwareUpdateCtrl(DALIChannelControl dctrl, IntermediaAccessLayer imp, UInt16 cnl)
        {
            daliController = dctrl;
            physicalLaer = imp;
            ChannelID = cnl;
        }

        /// <summary>
        /// QUERY FW TRANSFER VERSION of the input device at the address byte target (a 103 address
        /// byte with the selector bit set, e.g. toCommandShortAddress() | 1).
        /// </summary>
        /// <returns>The version (&gt; 0 when the unit supports firmware transfer); -1 no reply, -2
        /// corrupted reply.</returns>
        public int QueryFirmwareUpdateVersion(int target)
        {
            lock (daliController)
            {
                byte[] data;
                DateTime time;
                uint sn = physicalLaer.sendDALI105Command(ChannelID, (byte)target, SELECT_DEVICE,
                    QUERY_FW_TRANSFER_VERSION, 0x00);
                AccessReply ar = new AccessReply(physicalLaer.checkResponse(ChannelID, sn, out data, out time,
                    daliController.ReplyTimeout) ? data : null);
                if (ar.isReplyValid(0))
                    return ar.GetReplyData(0);
                else if (ar.isReplyCorrupted(0))
                    return -2;
                return -1;
            }
        }
    }
}
