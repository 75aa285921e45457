using System;
using System.Collections.Generic;
using System.Linq;

using mivanor.agv4.dali.objs;
///
/// This Library is intended to provide stable control interfaces to various of DALI devices
/// basedd on the DALIChannel.dll, ... etc.
///

namespace mivanor.agv4.dali
{
    public class DALI103GenericInputsCtrl
    {
        // instruction masks and address offsets
        public static readonly int DALIINST_MASK = 0xE0;
        /// <summary>
        /// The instruction byte values below are matched against DALIINST_MASK.
        /// </summary>
        public static readonly int DALIINST_TO_INST = 0x00;                         /// Address is individual instance address
        public static readonly int DALIINST_TO_INSTGROUP = 0x80;                    /// Address is Instance group / feature instance group address
        public static readonly int DALIINST_TO_INSTTYPE = 0xC0;                     /// Address is instance type/ feature id address
        public static readonly int DALIINST_FEATURE_TOINST = 0x20;                  /// feature address mask - instance
        public static readonly int DALIINST_FEATURE_TOINSTGROUP = 0xA0;             /// feature address mask - instance group
        public static readonly int DALIINST_FEATURE_TOINSTTYPE = 0x60;              /// feature address mask - instance type

        // Special address commands
        public static readonly int DALIINST_FEATURE_ALL = 0xF9;                     /// Feature type all address
        public static readonly int DALIINST_FEATURE_ALLINST = 0xFD;                 /// Feature type all instance address
        public static readonly int DALIINST_ALLINST = 0xFF;                         /// all instance address
        public static readonly int DALIINST_FEATURE_TODEVICE = 0xFC;                /// feature type to device
        public static readonly int DALIINST_TO_DEVICE = 0xFE;                       /// device address 

        private IntermediaAccessLayer physicalLaer;
        private DALIChannelControl daliController;
        private UInt16 ChannelID;

        /// <summary>
        /// physicalLaer and ChannelID are only stored. Every bus access goes through dctrl, which
        /// is also the lock object shared by all methods.
        /// </summary>
        public DALI103GenericInputsCtrl(
            DALIChannelControl dctrl, IntermediaAccessLayer imp, UInt16 cnl)
        {
            daliController = dctrl;
            physicalLaer = imp;
            ChannelID = cnl;
        }

        /// 
        /// direct DALI bus command, give opcode1|ADDR and command and give a response
        /// 
        public mivanor.agv4.dali.objs.AccessReply directCommand(
            byte opcode1, Byte opcode2, Byte opcode3,
            bool twice)
        {
            // twice selects the twice-sent variant of the command. The lock is taken here as well,
            // so callers that already hold it can re-enter.
            lock (daliController) //Only one thread can enter here
            {
                if (twice)
                    return daliController.direct103CommandTwice(opcode1, opcode2, opcode3);
                else
                    return daliController.direct103Command(opcode1, opcode2, opcode3);
            }
        }

        #region low level helper
        /// <summary>
        /// Issue a Twice command and return the OK and NOT of the result
        /// </summary>
        /// <param name="addr"></param>
        /// <param name="opcode"></param>
        /// <param name="cmd"></param>
        /// <returns></returns>
        protected bool daliTwiceUpdateCommand(DALIAddress addr, byte opcode, byte cmd)
        {
            // The overloads differ only in how many data bytes follow the command code. Each
            // returns whether the exchange was processed, not a reply value.
            lock (daliController) //Only one thread can enter here
            {
                return daliController.direct103CommandTwice(
                    (byte)(addr.toCommandShortAddress() | 1), opcode, cmd).isSuccessfullyProcessed();
            }
        }

        /// <summary>
        /// Issue a Twice command and return the OK and NOT of the result
        /// </summary>
        /// <param name="addr"></param>
        /// <param name="opcode"></param>
        /// <param name="code"></param>
        /// <param name="DTR0"></param>
        /// <returns></returns>
        protected bool daliTwiceUpdateCommand(DALIAddress addr, byte opcode, byte code, byte DTR0)
        {
            lock (daliController) //Only one thread can enter here
            {
                return daliController.direct103CommandTwice(
                    (byte)(addr.toCommandShortAddress() | 1), opcode, code, DTR0).isSuccessfullyProcessed();
            }
        }

        /// <summary>
        /// Issue a Twice command and return the OK and NOT of the result
        /// </summary>
        /// <param name="addr"></param>
        /// <param name="opcode"></param>
        /// <param name="code"></param>
        /// <param name="DTR0"></param>
        /// <param name="DTR1"></param>
        /// <returns></returns>
        protected bool daliTwiceUpdateCommand(
            DALIAddress addr, byte opcode, byte code, byte DTR0, byte DTR1)
        {
            lock (daliController) //Only one thread can enter here
            {
                return daliController.direct103CommandTwice(
                    (byte)(addr.toCommandShortAddress() | 1), opcode, code, DTR0, DTR1).isSuccessfullyProcessed();
            }
        }

        /// <summary>
        /// Same as the five-argument overload, but it goes through direct103CommandTwiceDTR12,
        /// which the group commands use for their two data bytes.
        /// </summary>
        protected bool daliTwiceUpdateCommandDTR12(
            DALIAddress addr, byte opcode, byte code, byte DTR0, byte DTR1)
        {
            lock (daliController) //Only one thread can enter here
            {
                return daliController.direct103CommandTwiceDTR12(
                    (byte)(addr.toCommandShortAddress() | 1), opcode, code, DTR0, DTR1).isSuccessfullyProcessed();
            }
        }

        /// <summary>
        /// Issue a query command and return the value of the result
        /// 
        /// </summary>
        /// <param name="addr"></param>
        /// <param name="opcode"></param>
        /// <param name="cmd"></param>
        /// <returns>-2 - the reply is corrupted.<br />
        ///          -1 - nothing is replied.<br />
        ///          &gt;=0 - returns replied code.<br /></returns>
        protected int daliQueryCommand(DALIAddress addr, byte opcode, byte cmd)
        {
            // The lowest bit of the address byte is set before every send in this class.
            lock (daliController) //Only one thread can enter here
            {
                AccessReply ar = daliController.direct103Command(
                    (byte)(addr.toCommandShortAddress() | 1), opcode, cmd);
                if (ar.isReplyValid(0))
                    return ar.GetReplyData(0);
                else if (ar.isReplyCorrupted(0))
                    return -2;
                else
                    return -1;
            }
        }
        #endregion

        #region Commands

        public bool resetDevice(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(addr, (byte)DALIINST_TO_DEVICE,
                (byte)DALIOpCodes.DALI103Input_RESET);
        }

        public bool savePersistData(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(addr, (byte)DALIINST_TO_DEVICE,
                (byte)DALIOpCodes.DALI103Input_SAVE_PERSISTENT_VARIABLES);
        }

        public bool identifyDevice(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(addr, (byte)DALIINST_TO_DEVICE,
                (byte)DALIOpCodes.DALI103Input_IDENTIFY);
        }

        /// <summary>
        /// bankNo is truncated to a byte.
        /// </summary>
        public bool resetMemoryBank(DALIAddress addr, int bankNo)
        {
            return daliTwiceUpdateCommand(addr, (byte)DALIINST_TO_DEVICE,
                (byte)DALIOpCodes.DALI103Input_RESET_MEMORY_BANK, (byte)bankNo);
        }
        public bool resetPowerCycle(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(addr, (byte)DALIINST_TO_DEVICE,
                (byte)DALIOpCodes.DALI103Input_RESET_POWER_CYCLE);
        }
        /// <summary>
        /// Only newAddr.Address, truncated to a byte, is sent as the new short address.
        /// </summary>
        public bool setDeviceNewShortAddress(DALIAddress addr, DALIAddress newAddr)
        {
            return daliTwiceUpdateCommand(addr, (byte)DALIINST_TO_DEVICE,
                (byte)DALIOpCodes.DALI103Input_SET_SHORT_ADDRESS, (byte)newAddr.Address);
        }

        public bool enableAppController(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(addr, (byte)DALIINST_TO_DEVICE,
                (byte)DALIOpCodes.DALI103Input_ENABLE_APP_CONTROL);
        }

        public bool disableAppController(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(addr, (byte)DALIINST_TO_DEVICE,
                (byte)DALIOpCodes.DALI103Input_DISABLE_APP_CONTROL);
        }

        public bool enablePowerCycleNotifier(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(addr, (byte)DALIINST_TO_DEVICE,
                (byte)DALIOpCodes.DALI103Input_ENABLE_POWER_CYCLE_NOTIFY);
        }
        public bool disablePowerCycleNotifier(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(addr, (byte)DALIINST_TO_DEVICE,
                (byte)DALIOpCodes.DALI103Input_DISABLE_POWER_CYCLE_NOTIFY);
        }
        public bool startQuiescent(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(addr, (byte)DALIINST_TO_DEVICE,
                (byte)DALIOpCodes.DALI103Input_START_QUIESCENT_MODE);
        }
        public bool stopQuiescent(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(addr, (byte)DALIINST_TO_DEVICE,
                (byte)DALIOpCodes.DALI103Input_STOP_QUIESCENT_MODE);
        }

        public bool setDeviceOperationMode(DALIAddress addr, int opmode)
        {
            return daliTwiceUpdateCommand(addr, (byte)DALIINST_TO_DEVICE,
                (byte)DALIOpCodes.DALI103Input_SET_OPERATE_MODE, (byte)opmode);
        }

        public bool addToGroups(DALIAddress addr, long grps)
        {
            lock (daliController) //Only one thread can enter here
            {
                bool bAnswer = true;
                // Bits 0-15 go out as two data bytes, low byte first, for groups 0-15. For grps =
                // 0x00010003 the bytes are 0x03 and 0x00.
                if ((grps & 0xFFFFL) != 0)
                {
                    bAnswer &= daliTwiceUpdateCommandDTR12(addr, (byte)DALIINST_TO_DEVICE,
                        (byte)DALIOpCodes.DALI103Input_ADD_TO_GROUP_0_15,
                        (byte)(grps & 0x0FF), (byte)((grps >> 8) & 0x0FF));
                }
                // Bits 16-31 go out the same way for groups 16-31. For grps = 0x00010003 the bytes
                // are 0x01 and 0x00. This step is skipped if the first command failed, and bits
                // above 31 are never sent.
                if (bAnswer && (grps & 0xFFFF0000L) != 0)
                {
                    return daliTwiceUpdateCommandDTR12(addr, (byte)DALIINST_TO_DEVICE,
                        (byte)DALIOpCodes.DALI103Input_ADD_TO_GROUP_16_31,
                        (byte)((grps >> 16) & 0x0FF), (byte)((grps >> 24) & 0x0FF));
                }
                // True when grps has no bits in 0-31, in which case nothing is sent.
                return bAnswer;
            }
        }

        public bool removeFromGroups(DALIAddress addr, long grps)
        {
            lock (daliController) //Only one thread can enter here
            {
                bool bAnswer = true;
                if ((grps & 0xFFFFL) != 0)
                {
                    bAnswer &= daliTwiceUpdateCommandDTR12(addr, (byte)DALIINST_TO_DEVICE,
                        (byte)DALIOpCodes.DALI103Input_REMOVE_GROUP_0_15,
                        (byte)(grps & 0x0FF), (byte)((grps >> 8) & 0x0FF));
                }
                if (bAnswer && (grps & 0xFFFF0000L) != 0)
                {
                    return daliTwiceUpdateCommandDTR12(addr, (byte)DALIINST_TO_DEVICE,
                        (byte)DALIOpCodes.DALI103Input_REMOVE_GROUP_16_31,
                        (byte)((grps >> 16) & 0x0FF), (byte)((grps >> 24) & 0x0FF));
                }
                return bAnswer;
            }
        }

        /// <summary>
        /// Entry n true adds group n and false removes it, so the device ends up with exactly the
        /// listed membership. An empty array sends nothing and returns true. Only entries 0-31
        /// reach the bus.
        /// </summary>
        public bool setGroups(DALIAddress addr, bool[] grps)
        {
            long addMask = 0;
            long removeMask = 0;
            for (int n = 0; n < grps.Length; n++)
            {
                if (grps[n])
                    addMask |= (1L << n);
                else
                    removeMask |= (1L << n);
            }

            // The non-short-circuit & runs the remove step even when the add step fails, and the
            // result is true only if both succeed.
            return addToGroups(addr, addMask) & removeFromGroups(addr, removeMask);
        }

        public DALI103InputStatus getDeviceStatus(DALIAddress addr)
        {
            int n = daliQueryCommand(addr, (byte)DALIINST_TO_DEVICE,
                                    (byte)DALIOpCodes.DALI103Input_QUERY_STATUS);

            DALI103InputStatus d = new DALI103InputStatus();
            // Corrupted and missing replies are reported through flags. The status bits are filled
            // only from a valid reply byte.
            if (n == -2) // the reply is replied but corrupted.
                d.ReplyCorrupted = true;
            else if (n == -1) // the reply is not replied.
                d.NoReply = true;
            else if (n < 0) // any other error 
            {
                d.HasError = true;
                d.NoReply = true;
            }
            else // the reply is valid. save it 
                d.CopyFromByte((byte)n);

            return d;
        }

        public bool isApplicationControllerError(DALIAddress addr)
        {
            // Any answer, even a corrupted one, counts as yes. Only silence (-1) counts as no. The
            // same rule applies to every is... query below.
            return daliQueryCommand(addr, (byte)DALIINST_TO_DEVICE,
                (byte)DALIOpCodes.DALI103Input_QUERY_APP_CONTROL_ERROR) != -1;
        }

        public bool isDeviceError(DALIAddress addr)
        {
            return daliQueryCommand(addr, (byte)DALIINST_TO_DEVICE,
                (byte)DALIOpCodes.DALI103Input_QUERY_INPUT_DEVICE_ERROR) != -1;
        }

        public bool isMissingAddress(DALIAddress addr)
        {
            return daliQueryCommand(addr, (byte)DALIINST_TO_DEVICE,
                (byte)DALIOpCodes.DALI103Input_QUERY_MISSING_SHORT_ADDRESS) != -1;
        }

        public bool isPowerCycleNotifierOn(DALIAddress addr)
        {
            return daliQueryCommand(addr, (byte)DALIINST_TO_DEVICE,
                (byte)DALIOpCodes.DALI103Input_QUERY_POWER_CYCLE_NOTIFY) != -1;
        }

        public bool isDeviceAtReset(DALIAddress addr)
        {
            return daliQueryCommand(addr, (byte)DALIINST_TO_DEVICE,
                (byte)DALIOpCodes.DALI103Input_QUERY_RESET_STATE) != -1;
        }

        public bool isAppControlAlwaysOn(DALIAddress addr)
        {
            return daliQueryCommand(addr, (byte)DALIINST_TO_DEVICE,
                (byte)DALIOpCodes.DALI103Input_QUERY_APP_CONTROLLER_ALWAYS_ON) != -1;
        }

        public bool isAppControllerOn(DALIAddress addr)
        {
            return daliQueryCommand(addr, (byte)DALIINST_TO_DEVICE,
                (byte)DALIOpCodes.DALI103Input_QUERY_APP_CONTROLLER_ENABLED) != -1;
        }

        public bool isAtManufactoryMode(DALIAddress addr)
        {
            return daliQueryCommand(addr, (byte)DALIINST_TO_DEVICE,
                (byte)DALIOpCodes.DALI103Input_QUERY_MANUFACTURE_MODE) != -1;
        }

        public bool isAtQuiescentMode(DALIAddress addr)
        {
            return daliQueryCommand(addr, (byte)DALIINST_TO_DEVICE,
                    (byte)DALIOpCodes.DALI103Input_QUERY_QUIESCENT_MODE) != -1;
        }

        /// <summary>
        /// Replies 1-3 are returned as a bare number. Larger replies are split into the upper six
        /// bits and the lower two bits, so 9 gives "2.1". No reply, a corrupted reply or 0 all give
        /// "0".
        /// </summary>
        public string getDeviceVersion(DALIAddress addr)
        {
            int n = daliQueryCommand(addr, (byte)DALIINST_TO_DEVICE,
                                        (byte)DALIOpCodes.DALI103Input_QUERY_VERSION_NO);
            if (n <= 0)
                return "0";
            else if (n < 4)
                return (n).ToString();
            return ((n >> 2).ToString() + "." + (n & 0x3).ToString());
        }

        /// <summary>
        /// No reply, or a corrupted reply, reads as 0 instances.
        /// </summary>
        public int getInstanceCount(DALIAddress addr)
        {
            int n = daliQueryCommand(addr, (byte)DALIINST_TO_DEVICE,
                                        (byte)DALIOpCodes.DALI103Input_QUERY_NO_OF_INSTANCES);
            if (n <= 0)
                return 0;
            return n;
        }

        public DALI103InputCapability getDeviceCapabilities(DALIAddress addr)
        {
            int n = daliQueryCommand(addr, (byte)DALIINST_TO_DEVICE,
                                        (byte)DALIOpCodes.DALI103Input_QUERY_DEVICE_CAPABILITIES);

            DALI103InputCapability d = new DALI103InputCapability();
            // On failure the capability object is returned with its default contents.
            if (n >= 0)
                d.CopyFromByte((byte)n);

            return d;
        }

        /// <summary>
        /// No reply, or a corrupted reply, reads as mode 0, which cannot be told apart from a real
        /// mode 0.
        /// </summary>
        public int getDeviceOperationMode(DALIAddress addr)
        {
            int n = daliQueryCommand(addr, (byte)DALIINST_TO_DEVICE,
                                        (byte)DALIOpCodes.DALI103Input_QUERY_OPERATE_MODE);
            if (n <= 0)
                return 0;
            return n;
        }

        /// <summary>
        /// this function only triggers the first device feature of the specified address.
        /// </summary>
        /// <param name="addr"></param>
        /// <returns>&lt;0 - no reply<br /> returns 0-253, 255 - the feature<br /></returns>
        public int getDeviceFeatureType(DALIAddress addr)
        {
            return daliQueryCommand(addr, (byte)DALIINST_TO_DEVICE,
                        (byte)DALIOpCodes.DALI103INSTANCE_QUERY_FEATURE_TYPE);
        }

        /// <summary>
        /// this function only triggers the next device feature of the specified address. 
        /// </summary>
        /// <param name="addr"></param>
        /// <returns>&lt;0 - no reply, else the replied feature code of the device.</returns>
        public int getDeviceNextFeatureType(DALIAddress addr)
        {
            return daliQueryCommand(addr, (byte)DALIINST_TO_DEVICE,
                        (byte)DALIOpCodes.DALI103INSTANCE_QUERY_NEXT_FEATURE_TYPE);
        }

        /// <summary>
        /// The lock keeps the first/next query sequence from being interleaved with other bus
        /// traffic. A first reply of 0-253 is the single feature. A reply of 255 starts a walk with
        /// next-feature queries, which stops at the first reply outside 0-253 or at silence. A
        /// reply of 254, or no reply, gives an empty array.
        /// </summary>
        public UInt16[] getDeviceFeatures(DALIAddress addr)
        {
            lock (daliController) //Only one thread can enter here
            {
                List<UInt16> answer = new List<UInt16>();
                int n = getDeviceFeatureType(addr);
                if ((n >= 0) && (n < 254))
                    answer.Add((UInt16)n);
                else if (n == 255)
                {
                    n = getDeviceNextFeatureType(addr);
                    while ((n >= 0) && (n < 254))
                    {
                        answer.Add((UInt16)n);
                        n = getDeviceNextFeatureType(addr);
                    }
                }
                return answer.ToArray();
            }
        }

        /// <summary>
        /// Each query returns one byte of the 32-bit group mask, with a holding groups 0-7 up to d
        /// holding groups 24-31. For a=0x01 and c=0x80 the result is 0x00800001. Any failed query
        /// returns 0, the same value as no group membership.
        /// </summary>
        public long getDeviceGroups(DALIAddress addr)
        {
            lock (daliController) //Only one thread can enter here
            {
                long a, b, c, d;
                a = (long)daliQueryCommand(addr, (byte)DALIINST_TO_DEVICE,
                                        (byte)DALIOpCodes.DALI103Input_QUERY_GROUP_0_7);
                if (a < 0) return 0;
                b = (long)daliQueryCommand(addr, (byte)DALIINST_TO_DEVICE,
                                        (byte)DALIOpCodes.DALI103Input_QUERY_GROUP_8_15);
                if (b < 0) return 0;
                c = (long)daliQueryCommand(addr, (byte)DALIINST_TO_DEVICE,
                                        (byte)DALIOpCodes.DALI103Input_QUERY_GROUP_16_23);
                if (c < 0) return 0;
                d = (long)daliQueryCommand(addr, (byte)DALIINST_TO_DEVICE,
                                        (byte)DALIOpCodes.DALI103Input_QUERY_GROUP_24_31);
                if (d < 0) return 0;
                return a | (b << 8) | (c << 16) | (d << 24);
            }
        }

        /// <summary>
        /// read wire memory function for the DALI103 memory bank.
        /// </summary>
        /// <param name="addr"></param>
        /// <param name="bankNo"></param>
        /// <param name="dataLoc">a read pointer</param>
        /// <returns>The memory byte at dataLoc. -1 - error cases or not available.</returns>
        public int readBankMemoryByte(DALIAddress addr, int bankNo, int dataLoc)
        {
            lock (daliController) //Only one thread can enter here
            {
                AccessReplyMemory a = daliController.sendDALI103ReadBankData(
                    (byte)(addr.toCommandShortAddress() | 1), bankNo, dataLoc, 1);

                if (!a.isSuccessfullyProcessed()) return -1;
                if (!a.isStatusCodePassed()) return -1;

                if (a.getMemoryReadCount() == 1)
                    return a.getMemoryReadContent(0);   // data value is available, return it
                return -1; // data masked off, not available, return -1
            }
        }

        /// <summary>
        /// The mask holds one bit per byte, lowest bit first. For i = 10 that is MemoryMask[1], bit
        /// 2. Bytes whose bit is clear are overwritten with def.
        /// </summary>
        public byte[] readBankMemoryRange(DALIAddress addr, int bankNo, int dataLoc, int len, int def = 0xFF)
        {
            lock (daliController) //Only one thread can enter here
            {
                AccessReplyMemory a = daliController.sendDALI103ReadBankData(
                    (byte)(addr.toCommandShortAddress() | 1), bankNo, dataLoc, len);

                if (!a.isSuccessfullyProcessed()) return new byte[0];
                if (!a.isStatusCodePassed()) return new byte[0];

                int readCount = a.getMemoryReadCount();
                int continuousCount = a.getMemoryContinousReadCount();

                if (readCount == 0)
                    return new byte[0];
                // A read count that differs from the continuous count means the data has a gap,
                // and such a reply is rejected as a whole.
                if (readCount != continuousCount)
                    return new byte[0];

                for (int i = 0; (i < len) && (i < a.MemoryData.Length) && ((i / 8) < a.MemoryMask.Length); i++)
                    if ((a.MemoryMask[i / 8] & (1 << (i % 8))) == 0x00)
                        a.MemoryData[i] = (byte)def;

                // The reply's own buffer is returned. Its length comes from the reply and can
                // differ from len.
                return a.MemoryData;
            }
        }

        /// <summary>
        /// read wire memory function for the DALI103 memory bank.
        /// </summary>
        /// <param name="dev"></param>
        /// <param name="bankNo"></param>
        /// <param name="dataLoc">a read pointer</param>
        /// <param name="len">total length either 256 or less</param>
        /// <returns>length of the replied memory data. 0 - error cases.</returns>
        public int readBankMemoryRange(DALI103Inputs dev, int bankNo, int dataLoc, int len)
        {
            lock (daliController) //Only one thread can enter here
            {
                AccessReplyMemory a = daliController.sendDALI103ReadBankData(
                    (byte)(dev.ShortAddress.toCommandShortAddress() | 1), bankNo, dataLoc, len);

                if (!a.isSuccessfullyProcessed()) return 0;
                if (!a.isStatusCodePassed()) return 0;

                int readCount = a.getMemoryReadCount();
                int continuousCount = a.getMemoryContinousReadCount();

                if (readCount == 0)
                    return 0;
                if (readCount != continuousCount)
                    return 0;

                // dataLoc is clamped to 256 before it indexes the cached bank.
                if (dataLoc > 256)
                    dataLoc = 256;
                // The device's bank list and the per-bank lists grow on demand, so a read at any
                // bank or offset can be stored.
                while (dev.Banks.Count <= bankNo)
                    dev.Banks.Add(new DALI10xMemoryBank());

                DALI10xMemoryBank db = dev.Banks[bankNo];
                for (int i = 0; (i < len) && (i < a.MemoryData.Length) && ((i / 8) < a.MemoryMask.Length); i++)
                {
                    while (db.Memory.Count <= (dataLoc + i))
                        db.Memory.Add(0);
                    while (db.Availables.Count <= (dataLoc + i))
                        db.Availables.Add(false);

                    // An unavailable byte is cached as 0 with its flag set to false, so a real 0
                    // is told apart only by the Availables flag.
                    if ((a.MemoryMask[i / 8] & (1 << (i % 8))) == 0x00)
                    {
                        db.Memory[dataLoc + i] = 0x00;
                        db.Availables[dataLoc + i] = false;
                    }
                    else
                    {
                        db.Memory[dataLoc + i] = a.MemoryData[i];
                        db.Availables[dataLoc + i] = true;
                    }
                }

                // The buffer length is returned, not the number of available bytes.
                return a.MemoryData.Length;
            }
        }

        /// <summary>
        /// read wire memory function for the DALI103 memory bank.
        /// </summary>
        /// <param name="addr"></param>
        /// <param name="bankNo"></param>
        /// <returns>The memory data of the bank, unavailable bytes set to def</returns>
        public byte[] readWholeBank(DALIAddress addr, int bankNo, int def = 0xFF)
        {
            lock (daliController) //Only one thread can enter here
            {
                AccessReplyMemory a = daliController.sendDALI103ReadWholeBank(
                    (byte)(addr.toCommandShortAddress() | 1), bankNo);
                if (a.RepliedStatusCode() != 0)
                    return new byte[0];

                if (a.getMemoryReadCount() == 0)
                    return new byte[0];
                if ((a.MemoryMask == null) || (a.MemoryMask.Length == 0))
                    return new byte[0];
                // The whole bank is treated as unreadable unless the byte at location 0 is marked
                // available.
                if ((a.MemoryMask[0] & 0x01) == 0x00)
                    return new byte[0];

                for (int i = 0; (i < a.MemoryData.Length) && ((i / 8) < a.MemoryMask.Length); i++)
                    if ((a.MemoryMask[i / 8] & (1 << (i % 8))) == 0x00)
                        a.MemoryData[i] = (byte)def;

                return a.MemoryData;
            }
        }

        /// <summary>
        /// read wire memory function for the DALI103 memory bank.
        /// </summary>
        /// <param name="dev"></param>
        /// <param name="bankNo"></param>
        /// <returns>length of the replied memory data. 0 - error cases.</returns>
        public int readWholeBank(DALI103Inputs dev, int bankNo)
        {
            // The bank entry is created before the read, so it exists even when the read fails.
            // Every failure path below empties it so that stale content never survives a failed
            // read.
            lock (daliController) //Only one thread can enter here
            {
                while (dev.Banks.Count <= bankNo)
                    dev.Banks.Add(new DALI10xMemoryBank());
                DALI10xMemoryBank db = dev.Banks[bankNo];

                AccessReplyMemory a = daliController.sendDALI103ReadWholeBank(
                    (byte)(dev.ShortAddress.toCommandShortAddress() | 1), bankNo);
                if (a.RepliedStatusCode() != 0)
                {
                    db.Memory.Clear();
                    db.Availables.Clear();
                    return 0;
                }

                if (a.getMemoryReadCount() == 0)
                {
                    db.Memory.Clear();
                    db.Availables.Clear();
                    return 0;
                }
                if ((a.MemoryMask == null) || (a.MemoryMask.Length == 0))
                {
                    db.Memory.Clear();
                    db.Availables.Clear();
                    return 0;
                }
                if ((a.MemoryMask[0] & 0x01) == 0x00)
                {
                    db.Memory.Clear();
                    db.Availables.Clear();
                    return 0;
                }

                // The bank is rebuilt from scratch, so its length becomes the reply length.
                // Unavailable bytes are cached as 0 with their flag set to false.
                db.Memory.Clear();
                db.Availables.Clear();
                for (int i = 0; (i < a.MemoryData.Length) && ((i / 8) < a.MemoryMask.Length); i++)
                {
                    if ((a.MemoryMask[i / 8] & (1 << (i % 8))) == 0x00)
                    {
                        db.Memory.Add(0x00);
                        db.Availables.Add(false);
                    }
                    else
                    {
                        db.Memory.Add(a.MemoryData[i]);
                        db.Availables.Add(true);
                    }
                }
                return a.MemoryData.Length;
            }
        }

        /// <summary>
        /// write to wire memory function for the DALI103 memory bank.
        /// </summary>
        /// <param name="addr"></param>
        /// <param name="bankNo"></param>
        /// <param name="dataLoc">a write pointer</param>
        /// <param name="data">to write</param>
        /// <returns>True yes. False - otherwise.</returns>
        public bool writeBankMemory(DALIAddress addr, int bankNo, int dataLoc, int data)
        {
            // The enable step and the write step sit under one lock so that no other command
            // reaches the device between them.
            lock (daliController) //Only one thread can enter here
            {
                // The enable-write command carries dataLoc and bankNo as its two data bytes. Both
                // are truncated to a byte.
                AccessReply ar = daliController.direct103CommandTwice(
                    (byte)(addr.toCommandShortAddress() | 1), (byte)DALIINST_TO_DEVICE,
                    (byte)DALIOpCodes.DALI103Input_ENABLE_WRITE_MEMROY, (byte)dataLoc, (byte)bankNo);
                if (!ar.isSuccessfullyProcessed())
                    return false;

                // 0xC1 is the special address byte for the write command, sent once.
                ar = daliController.direct103Command(
                    0xC1, (byte)DALIOpCodes.DALI103_0xC1_WRITE_MEMORY, (byte)data);
                if (!ar.isSuccessfullyProcessed())
                    return false;

                // The write counts as done only if the device answers it.
                return ar.isReplyValid(0);
            }
        }

        /// <summary>
        /// write to wire memory function for the DALI103 memory bank.
        /// </summary>
        /// <param name="addr"></param>
        /// <param name="bankNo"></param>
        /// <param name="dataLoc">a write pointer</param>
        /// <param name="data">to write</param>
        /// <returns>True yes. False - otherwise.</returns>
        public bool writeBankMemory(DALIAddress addr, int bankNo, int dataLoc, byte[] data)
        {
            lock (daliController) //Only one thread can enter here
            {
                AccessReply ar = daliController.direct103CommandTwice(
                    (byte)(addr.toCommandShortAddress() | 1), (byte)DALIINST_TO_DEVICE,
                    (byte)DALIOpCodes.DALI103Input_ENABLE_WRITE_MEMROY, (byte)dataLoc, (byte)bankNo);
                if (!ar.isSuccessfullyProcessed())
                    return false;

                // One write is sent per data byte. The loop stops at the first send that fails or
                // gets no valid answer, leaving earlier bytes written. An empty array sends only
                // the enable step and returns true.
                for (int n=0; n<data.Length; n++)
                {
                    ar = daliController.direct103Command(
                        0xC1, (byte)DALIOpCodes.DALI103_0xC1_WRITE_MEMORY, data[n]);
                    if (!ar.isSuccessfullyProcessed())
                        return false;

                    if (!ar.isReplyValid(0))
                        return false;
                }

                return true;
            }
        }

        #endregion Commands
    }
}
