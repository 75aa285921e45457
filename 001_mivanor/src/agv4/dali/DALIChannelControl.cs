using System;
using System.IO;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.objs;
using mivanor.agv4.util;

namespace mivanor.agv4.dali
{
    /// <summary>
    /// One DALI channel of a gateway: its device cache, the controllers for gear, input devices and
    /// the gateway's own DALI functions, and the raw bus calls they make through the access layer.
    /// </summary>
    public class DALIChannelControl : APIDALIChannelControl
    {
        public MivanorGateway OwnerGateway;
        public readonly IntermediaAccessLayer AccessLayer;
        public readonly DALI102GenericGearCtrl CtrlGear;
        public readonly DALI103GenericInputsCtrl CtrlInput;
        public readonly DALIAdvancedCommandsCtrl CtrlV4Adva;
        public readonly DALI103InstanceCtrl CtrlInstance;
        public readonly DALI103FeatureCtrl CtrlFeature;
        public readonly DALI202EmergencyCtrl CtrlEmergency;
        public readonly DALI209ColorCtrl CtrlColor;
        public readonly DALIFirmwareUpdateCtrl CtrlFirmwareUpdate;

        /// <summary>
        /// How long a DALI exchange may take before it counts as unanswered, in ms.
        /// </summary>
        public int ReplyTimeout = 1000;

        public DALIChannelControl(MivanorGateway gw, IntermediaAccessLayer imp, ushort ch)
        {
            OwnerGateway = gw;
            AccessLayer = imp;
            ChannelID = ch;
            Cache = new DALIChannelCachedData(this);
            // Every controller except CtrlV4Adva gets the channel number as well as this object
            // and the access layer. The emergency controller locks on this object around its
            // exchanges.
            CtrlGear = new DALI102GenericGearCtrl(this, imp, ch);
            CtrlInput = new DALI103GenericInputsCtrl(this, imp, ch);
            CtrlV4Adva = new DALIAdvancedCommandsCtrl(this, imp);
            CtrlInstance = new DALI103InstanceCtrl(this, imp, ch);
            CtrlFeature = new DALI103FeatureCtrl(this, imp, ch);
            CtrlEmergency = new DALI202EmergencyCtrl(this, imp, ch);
            CtrlColor = new DALI209ColorCtrl(this, imp, ch);
            CtrlFirmwareUpdate = new DALIFirmwareUpdateCtrl(this, imp, ch);
        }

        public bool isConnected()
        {
            // A null access layer counts as not connected instead of throwing.
            return AccessLayer != null && AccessLayer.isConnected();
        }

        public void saveToStream(StreamWriter otBuf)
        {
            Cache.saveToStream(otBuf);
        }

        public void loadFromTokenStream(SerialTokens tks)
        {
            Cache.loadFromTokenStream(tks);
        }

        /// <summary>
        /// The reply to a request, or an empty reply (no buffer) when none arrives in time.
        /// </summary>
        private byte[] waitReply(uint serial)
        {
            byte[] data;
            DateTime time;
            return AccessLayer.checkResponse(ChannelID, serial, out data, out time, ReplyTimeout) ? data : null;
        }

        /// <summary>
        /// None of the direct calls take a lock. A caller that needs several exchanges back to back
        /// must lock this object itself.
        /// </summary>
        public AccessReply direct102Command(byte addr, byte cmd)
        {
            return new AccessReply(waitReply(AccessLayer.sendDALI102Command(ChannelID, addr, cmd)));
        }

        public AccessReply direct102Command(byte addr, byte cmd, byte DTR0, byte DTR1)
        {
            // Sent once, with both DTRs written before the command.
            return new AccessReply(waitReply(AccessLayer.sendDALI102CommandWithDTRs(ChannelID, addr, cmd, false, DTR0, DTR1)));
        }

        public AccessReply direct102CommandTwice(byte addr, byte cmd)
        {
            // Sent twice with no DTR written, unlike the overloads that take DTR values.
            return new AccessReply(waitReply(AccessLayer.sendDALI102CommandWithDTRs(ChannelID, addr, cmd, true)));
        }

        public AccessReply direct102CommandTwice(byte addr, byte cmd, byte DTR0)
        {
            return new AccessReply(waitReply(AccessLayer.sendDALI102CommandWithDTRs(ChannelID, addr, cmd, true, DTR0)));
        }

        public AccessReply direct102DeviceTypeCommand(byte devType, byte addr, byte cmd)
        {
            return new AccessReply(waitReply(AccessLayer.sendDALI102DeviceTypeCommandWithDTRs(ChannelID, devType, addr, cmd)));
        }

        public AccessReplyMemory sendDALI102ReadBankData(byte addr, int bank, int loc, int len)
        {
            // The end location is inclusive: loc 16 with len 4 reads locations 16 to 19.
            return new AccessReplyMemory(waitReply(AccessLayer.sendDALI102ReadBank(ChannelID, addr, bank, loc, loc + len - 1)));
        }

        public AccessReplyMemory sendDALI102ReadWholeBank(byte addr, int bank)
        {
            return new AccessReplyMemory(waitReply(AccessLayer.sendDALI102ReadWholeBank(ChannelID, addr, bank)));
        }

        public AccessReply direct103Command(byte addr, byte inst, byte op)
        {
            return new AccessReply(waitReply(AccessLayer.sendDALI103Command(ChannelID, addr, inst, op)));
        }

        public AccessReply direct103CommandTwice(byte addr, byte inst, byte op)
        {
            return new AccessReply(waitReply(AccessLayer.sendDALI103CommandWithDTRs(ChannelID, addr, inst, op, true)));
        }

        public AccessReply direct103CommandTwice(byte addr, byte inst, byte op, byte DTR0)
        {
            return new AccessReply(waitReply(AccessLayer.sendDALI103CommandWithDTRs(ChannelID, addr, inst, op, true, DTR0)));
        }

        public AccessReply direct103CommandTwice(byte addr, byte inst, byte op, byte DTR0, byte DTR1)
        {
            return new AccessReply(waitReply(AccessLayer.sendDALI103CommandWithDTRs(ChannelID, addr, inst, op, true, DTR0, DTR1)));
        }

        public AccessReply direct103CommandTwiceDTR12(byte addr, byte inst, byte op, byte DTR1, byte DTR2)
        {
            // -1 leaves DTR0 unwritten, so only DTR1 and DTR2 are set before the command.
            return new AccessReply(waitReply(AccessLayer.sendDALI103CommandWithDTRs(ChannelID, addr, inst, op, true, -1, DTR1, DTR2)));
        }

        public AccessReplyMemory sendDALI103ReadBankData(byte addr, int bank, int loc, int len)
        {
            // Same inclusive end as the 102 bank read.
            return new AccessReplyMemory(waitReply(AccessLayer.sendDALI103ReadBank(ChannelID, addr, bank, loc, loc + len - 1)));
        }

        public AccessReplyMemory sendDALI103ReadWholeBank(byte addr, int bank)
        {
            return new AccessReplyMemory(waitReply(AccessLayer.sendDALI103ReadWholeBank(ChannelID, addr, bank)));
        }
    }
}
