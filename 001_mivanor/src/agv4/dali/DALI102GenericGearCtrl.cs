/*
 * Sends DALI 102 control-gear commands and queries through a shared DALIChannelControl and reads
 * or writes device memory banks. Addressed commands combine the address from toCommandShortAddress
 * with the low bit set and an opcode from DALIOpCodes; scene and group numbers go into the
 * opcode's low four bits. Every exchange with the controller runs inside lock(daliController), so
 * one call's frames do not interleave with other code locking the same object. Multi-query methods
 * such as the light-source and device-type listings lock each query separately. Single-byte
 * queries pass through daliQueryCommand, which turns a reply into its value or a negative code
 * that each public getter maps to its own default. Bank reads either return the reply buffer with
 * unreadable bytes replaced, or copy it into the Banks cache of a DALI102Gear, growing that cache
 * as needed.
 */
using mivanor.agv4.dali.objs;
using System;
using System.Collections.Generic;

namespace mivanor.agv4.dali
{
    public class DALI102GenericGearCtrl
    {
        private IntermediaAccessLayer physicalLaer;
        private DALIChannelControl daliController;
        private UInt16 ChannelID;

        /// <summary>
        /// Keeps the given controller, which is both the route to the bus and the lock object every
        /// method here synchronises on.
        /// </summary>
        public DALI102GenericGearCtrl(
                DALIChannelControl dctrl,
                IntermediaAccessLayer imp,
                UInt16 cnl)
        {
            daliController = dctrl;
            physicalLaer = imp;
            ChannelID = cnl;
        }
        
        /// <summary>
        /// direct send any DALI control gear command
        /// </summary>
        public AccessReply directCommand(
            byte opcode1, byte opcode2,
            bool twice)
        {
            lock (daliController)
            {
                // The opcode bytes go out exactly as given, with no address conversion or low-bit
                // setting, so the caller builds the whole frame; twice picks the controller's
                // repeated-send path.
                return twice ? daliController.direct102CommandTwice(opcode1, opcode2) :
                                daliController.direct102Command(opcode1, opcode2);
            }
        }

        #region direct dim command
        /// <summary>
        /// Sends the address without the low bit set and the level as the second byte, unlike the
        /// command helpers below; the level is cast to byte, so 300 is sent as 44 (300 &amp; 0xFF).
        /// The result is only whether the controller processed the frame.
        /// </summary>
        public bool dimDirectly(DALIAddress addr, int lv)
        {
            lock (daliController)
            {
                return daliController.direct102Command(
                    addr.toCommandShortAddress(), (byte)lv)
                    .isSuccessfullyProcessed();
            }
        }
        #endregion

        #region general device command
        /// <summary>
        /// Shared path for single-send addressed commands: ORing 1 into the converted address marks
        /// the frame as a command rather than a direct level, as dimDirectly's unmarked form shows.
        /// </summary>
        protected bool dali102Command(
            DALIAddress addr,
            byte code
            )
        {
            lock (daliController)
            {
                return daliController.direct102Command(
                    (byte)(addr.toCommandShortAddress() | 1),
                      code).isSuccessfullyProcessed();
            }
        }

        /// <summary>
        /// Same address marking as dali102Command but sent through direct102CommandTwice, used for
        /// commands that must be repeated before gear accepts them, such as reset and identify.
        /// </summary>
        protected bool daliTwiceUpdateCommand(
            DALIAddress addr,
            byte code
            )
        {
            lock (daliController)
            {
                return daliController.direct102CommandTwice(
                    (byte)(addr.toCommandShortAddress() |
                    1),
                      code).isSuccessfullyProcessed();
            }
        }

        /// <summary>
        /// Overload that also hands a DTR0 value to the controller together with the repeated
        /// command, used where the command acts on DTR0, such as resetting a memory bank.
        /// </summary>
        protected bool daliTwiceUpdateCommand(
            DALIAddress addr,
            byte code,
            byte DTR0
            )
        {
            lock (daliController)
            {
                return daliController.direct102CommandTwice(
                    (byte)(addr.toCommandShortAddress() |
                    1),
                      code, DTR0).isSuccessfullyProcessed();
            }
        }

        /// <summary>
        /// Flattens a query reply into one int: the non-negative reply value, -1 for no reply, -2
        /// for a corrupted reply, and -100 when the reply has no buffer at all. Callers depend on
        /// these exact codes.
        /// </summary>
        protected int daliQueryCommand(
            DALIAddress addr,
            byte code)
        {
            lock (daliController)
            {
                AccessReply reply = daliController.direct102Command(
                    (byte)(addr.toCommandShortAddress() |
                    1),
                      code);
                // The buffer check comes first because the validity tests below read from the
                // reply buffer.
                if (reply.buffer == null)
                    return -100;

                if (reply.isReplyValid(0))
                    return reply.GetReplyData(0);

                // A reply that is neither valid nor corrupted falls through to -1, which callers
                // treat as no device answering.
                if (reply.isReplyCorrupted(0))
                    return -2;

                return -1;
            }
        }
        #endregion

        #region the dimming operation
        public bool turnOff(DALIAddress addr)
        {
            return dali102Command(
                addr, (byte)DALIOpCodes.DALI102Gear_Off);
        }
        public bool dimUp(DALIAddress addr)
        {
            return dali102Command(
                addr, (byte)DALIOpCodes.DALI102Gear_Up);
        }
        public bool dimDown(DALIAddress addr)
        {
            return dali102Command(
                addr, (byte)DALIOpCodes.DALI102Gear_Down);
        }
        public bool stepUp(DALIAddress addr)
        {
            return dali102Command(
                addr, (byte)DALIOpCodes.DALI102Gear_StepUp);
        }
        public bool stepDown(DALIAddress addr)
        {
            return dali102Command(
                addr, (byte)DALIOpCodes.DALI102Gear_StepDown);
        }
        public bool recallMax(DALIAddress addr)
        {
            return dali102Command(
                addr, (byte)DALIOpCodes.DALI102Gear_RecallMaxLv);
        }
        public bool recallMin(DALIAddress addr)
        {
            return dali102Command(
                addr, (byte)DALIOpCodes.DALI102Gear_RecallMinLv);
        }
        public bool stepDownTillOff(DALIAddress addr)
        {
            return dali102Command(
                addr, (byte)DALIOpCodes.DALI102Gear_StepDownOff);
        }
        public bool stepUpAndOn(DALIAddress addr)
        {
            return dali102Command(
                addr, (byte)DALIOpCodes.DALI102Gear_OnStepUp);
        }
        public bool recallLastActiveLevel(DALIAddress addr)
        {
            return dali102Command(
                addr, (byte)DALIOpCodes.DALI102Gear_GotoLastActiveLevel);
        }
        /// <summary>
        /// The scene number is masked to four bits before it is ORed into the opcode, so scene 17
        /// recalls scene 1 and a negative number still yields a value from 0 to 15.
        /// </summary>
        public bool recallScene(DALIAddress addr, int sceneNo)
        {
            return dali102Command(
                addr, (byte)(
                    (byte)DALIOpCodes.DALI102Gear_GoToScene
                        | (byte)(sceneNo & 0x0F)));
        }
        /// <summary>
        /// Uses the repeated-send path; the copied value stays in the gear's DTR0, where
        /// setDeviceCurrntDTR0ToSceneLevel can store it as a scene level.
        /// </summary>
        public bool copyCurrentLevelToDTR0(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(
                addr, (byte)DALIOpCodes.DALI102Gear_StoreActiveLevelToDTR0);
        }
        public bool resetDevice(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(
                addr, (byte)DALIOpCodes.DALI102Gear_Reset);
        }
        public bool savePersistData(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(
                addr, (byte)DALIOpCodes.DALI102Gear_SavePersistData);
        }
        /// <summary>
        /// The bank number travels as the DTR0 value, cast to byte, so 256 would select bank 0.
        /// </summary>
        public bool resetMemoryBank(DALIAddress addr, int bankNo)
        {
            return daliTwiceUpdateCommand(
                addr, (byte)DALIOpCodes.DALI102Gear_ResetMemoryBank,
                (byte)bankNo);
        }
        public bool identifyDevice(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(
                addr, (byte)DALIOpCodes.DALI102Gear_IdentifyDevice);
        }
        #endregion

        #region query device basic status
        /// <summary>
        /// Maps daliQueryCommand's codes to flags: -2 sets ReplyCorrupted, -1 sets NoReply, and any
        /// other negative code (here -100) sets both HasError and NoReply. Only a non-negative
        /// value is decoded into status bits.
        /// </summary>
        public DALI102GearStatus getDeviceStatus(DALIAddress addr)
        {
            int rt = daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryStatus);
            DALI102GearStatus st = new DALI102GearStatus();
            if (rt == -2)
                st.ReplyCorrupted = true;
            else if (rt == -1)
                st.NoReply = true;
            else if (rt < 0)
            {
                st.HasError = true;
                st.NoReply = true;
            }
            else
            {
                st.CopyFromByte((byte)rt);
            }
            return st;
        }
        /// <summary>
        /// Every is* query below returns true for anything other than -1, so a corrupted reply
        /// (-2), a missing buffer (-100) and any answer byte, including 0, all give true; only
        /// silence gives false.
        /// </summary>
        public bool isDeviceExist(DALIAddress addr)
        {
            return daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryControlGearExist) !=
                       -1;
        }
        public bool isDeviceLampError(DALIAddress addr)
        {
            return daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryLampFailure) !=
                       -1;
        }
        public bool isDeviceLampOn(DALIAddress addr)
        {
            return daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryPowerOn) !=
                       -1;
        }
        public bool isDeviceLimitError(DALIAddress addr)
        {
            return daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryLimitError) !=
                       -1;
        }
        public bool isDeviceAtReset(DALIAddress addr)
        {
            return daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryResetState) !=
                       -1;
        }
        public bool isDeviceNoAddress(DALIAddress addr)
        {
            return daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryMissSAddr) !=
                       -1;
        }
        public bool isDeviceRepowered(DALIAddress addr)
        {
            return daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryPowerCycleSeen) !=
                       -1;
        }
        public bool isDeviceGearError(DALIAddress addr)
        {
            return daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryControlGearError) !=
                       -1;
        }
        /// <summary>
        /// Splits the answer into major and minor parts: the upper six bits and the lower two, so 9
        /// becomes "2.1" and 8 becomes "2.0". Values 1 to 3 are shown as a bare number, and 0 or
        /// any error code gives "0".
        /// </summary>
        public String getDeviceVersion(DALIAddress addr)
        {
            int val = daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryVerNo);
            if (val <= 0) return "0";
            else if (val < 4) return val.ToString();
            else return (val >> 2).ToString() + "." +                
                    (val & 0x03).ToString();
        }
        /// <summary>
        /// This and the similar getters below fold both errors and a real answer of 0 into 0, so a
        /// 0 result cannot tell a failure from a stored zero.
        /// </summary>
        public int getDeviceType(DALIAddress addr)
        {
            int val = daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryDeviceType);
            if (val <= 0) return 0;
            else return val;
        }
        public int getDevicePhysicalMinimumLevel(DALIAddress addr)
        {
            int val = daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryPhysicalMinLv);
            if (val <= 0) return 0;
            else return val;
        }
        public int getDeviceOperationMode(DALIAddress addr)
        {
            int val = daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryOperateMode);
            if (val <= 0) return 0;
            else return val;
        }
        /// <summary>
        /// An error code or 254 gives an empty array, and any other single value is returned as one
        /// element. For 255 the method reads DTR0, DTR1 and DTR2 with three more queries and
        /// returns two entries when DTR2 answers 254, otherwise three.
        /// </summary>
        public short[] getDeviceLightSource(DALIAddress addr)
        {
            int val = daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryLightSource);
            if (val < 0 || val == 254)
                return new short[0];
            else if (val == 255)
            {
                // Each of these queries takes the lock on its own, so another thread can use the
                // controller between them; their error codes are cast to short and can appear as
                // negative entries.
                int dtr0 = daliQueryCommand(addr,
                    (byte)DALIOpCodes.DALI102Gear_QueryDTR0);
                int dtr1 = daliQueryCommand(addr,
                    (byte)DALIOpCodes.DALI102Gear_QueryDTR1);
                int dtr2 = daliQueryCommand(addr,
                    (byte)DALIOpCodes.DALI102Gear_QueryDTR2);
                if (dtr2 == 254)
                    return new short[2] { (short)dtr0, (short)dtr1 };
                else
                    return new short[3] { (short)dtr0, (short)dtr1, (short)dtr2 };
            }
            else
                return new short[1] { (short)val };
        }
        /// <summary>
        /// Here a failed query yields 255 rather than 0, unlike the other level getters.
        /// </summary>
        public int getDeviceArcLevel(DALIAddress addr)
        {
            int val = daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryCurrentArcLevel);
            if (val < 0) return 255;
            else return val;
        }
        public int getDeviceMaxLevel(DALIAddress addr)
        {
            int val = daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryMaxLevel);
            if (val <= 0) return 0;
            else return val;
        }
        public int getDeviceMinLevel(DALIAddress addr)
        {
            int val = daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryMinLevel);
            if (val <= 0) return 0;
            else return val;
        }
        public int getDevicePowerOnLevel(DALIAddress addr)
        {
            int val = daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryPowerOnLevel);
            if (val <= 0) return 0;
            else return val;
        }
        public int getDeviceSystemFailureLevel(DALIAddress addr)
        {
            int val = daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QuerySystemFailLeve);
            if (val <= 0) return 0;
            else return val;
        }
        public int getDeviceFadeTimeAndRate(DALIAddress addr)
        {
            int val = daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryFadeTimeRate);
            if (val <= 0) return 0;
            else return val;
        }
        public bool isDeviceAtVendorMode(DALIAddress addr)
        {
            return daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryVendorSpecificMode) !=
                       -1;
        }
        /// <summary>
        /// Each call reads the next entry from the gear; getDeviceAllTypes relies on repeated calls
        /// to walk the list.
        /// </summary>
        public int getDeviceNextType(DALIAddress addr)
        {
            int val = daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryNextDeviceType);
            if (val <= 0) return 0;
            else return val;
        }
        /// <summary>
        /// Builds the full type list. getDeviceType never returns a negative value, so the outer
        /// check always passes. A type below 254 is returned alone, 254 gives an empty array, and
        /// 255 starts the walk.
        /// </summary>
        public short[] getDeviceAllTypes(DALIAddress addr)
        {
            List<short> alltypes = new List<short>();
            int val = getDeviceType(addr);
            if (val >= 0)
            {
                if (val < 254)
                {
                    alltypes.Add((short)val);
                }
                else if (val == 255)
                {
                    // Reads at most 32 further types and stops early at the first error code or a
                    // value of 254 or more, so a gear that keeps answering cannot loop forever.
                    for (int i = 0; i < 32; i++)
                    {
                        val = daliQueryCommand(addr,
                            (byte)DALIOpCodes.DALI102Gear_QueryNextDeviceType);
                        if (val < 0 || val >= 254) break;
                        else alltypes.Add((short)val);
                    }
                }
            }
            return alltypes.ToArray();
        }
        /// <summary>
        /// Sends the query as a device-type command for devType instead of through
        /// daliQueryCommand, and formats the answer like getDeviceVersion. An invalid reply gives
        /// an empty string rather than "0".
        /// </summary>
        public String getDeviceExtendVersion(DALIAddress addr, int devType)
        {
            lock (daliController)
            {
                AccessReply reply = daliController
                        .direct102DeviceTypeCommand((byte)devType,
                         (byte)(addr.toCommandShortAddress() |
                    1),
                      (byte)DALIOpCodes.DALI102Gear_QueryExtendedVersionNo);
                if (reply.isReplyValid(0))
                {
                    int val = reply.GetReplyData(0);
                    if (val <= 0) return "0";
                    else if (val < 4) return val.ToString();
                    else return (val >> 2).ToString() + "." +
                                    (val & 0x03).ToString();
                }
                else return "";
            }
        }
        public int getDeviceExtendFadeTime(DALIAddress addr)
        {
            int val = daliQueryCommand(addr,
                (byte)DALIOpCodes.DALI102Gear_QueryExtFadeTime);
            if (val <= 0) return 0;
            else return val;
        }
        /// <summary>
        /// Scene number masking matches recallScene. An error and a stored level of 0 both return
        /// 0.
        /// </summary>
        public int getDeviceSceneLevelAt(DALIAddress addr, int sceneNo)
        {
            int val = daliQueryCommand(addr, (byte)(
                    (byte)DALIOpCodes.DALI102Gear_QuerySceneLevel
                    | (byte)(sceneNo & 0x0F)));
            if (val <= 0) return 0;
            else return val;
        }
        /// <summary>
        /// Queries scenes 0 to 15 one by one and stores the raw daliQueryCommand results, so failed
        /// scenes appear as -1, -2 or -100 instead of being mapped to 0.
        /// </summary>
        public short[] getDeviceAllSceneLevels(DALIAddress addr)
        {
            short[] values = new short[16];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = (short)daliQueryCommand(addr, (byte)(
                   (byte)DALIOpCodes.DALI102Gear_QuerySceneLevel | i));
            }
            return values;
        }
        public int getDeviceGroup0To7(DALIAddress addr)
        {
            int val = daliQueryCommand(addr, (byte)DALIOpCodes.DALI102Gear_QueryGroup0to7);
            if (val <= 0) return 0;
            else return val;
        }
        public int getDeviceGroup8To15(DALIAddress addr)
        {
            int val = daliQueryCommand(addr, (byte)DALIOpCodes.DALI102Gear_QueryGroup8to15);
            if (val <= 0) return 0;
            else return val;
        }
        /// <summary>
        /// Combines both group bytes into one 16-bit mask with groups 0 to 7 in the low byte. For
        /// example 0x05 and 0x01 give 0x0105, meaning groups 0, 2 and 8. If either query fails the
        /// whole result is 0.
        /// </summary>
        public int getDeviceGroups(DALIAddress addr)
        {
            int val1 = daliQueryCommand(addr, (byte)DALIOpCodes.DALI102Gear_QueryGroup0to7);
            if (val1 < 0) return 0;
            int val2 = daliQueryCommand(addr, (byte)DALIOpCodes.DALI102Gear_QueryGroup8to15);
            if (val2 < 0) return 0;
            return (val1 & 0x00FF) | ((val2 << 8) & 0xFF00);
        }
        #endregion

        #region configure the ballast device
        /// <summary>
        /// The new mode is sent as the DTR0 value alongside the repeated store command, and it is
        /// cast to byte. The set* methods below follow the same pattern, each with its own store
        /// opcode.
        /// </summary>
        public bool setOperationMode(DALIAddress addr, int newMode)
        {
            lock (daliController)
            {
                if (daliController
                   .direct102CommandTwice((byte)(addr.toCommandShortAddress() |
                      1),
                         (byte)DALIOpCodes.DALI102Gear_SetOperateMode,
                             (byte)newMode)
                        .isSuccessfullyProcessed())
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// The group is masked to four bits and folded into the opcode, so group 18 joins group 2;
        /// leaveDeviceGroup masks the same way.
        /// </summary>
        public bool joinDeviceGroup(DALIAddress addr, int group)
        {
            return daliTwiceUpdateCommand(addr,
               (byte)((byte)DALIOpCodes.DALI102Gear_AddToGroup |
                      ((byte)group & (byte)0x0F)));
        }
        public bool leaveDeviceGroup(DALIAddress addr, int group)
        {
            return daliTwiceUpdateCommand(addr,
                (byte)((byte)DALIOpCodes.DALI102Gear_RemoveGroup |
                       ((byte)group & (byte)0x0F)));
        }
        /// <summary>
        /// Sends the level as DTR0 together with the store-scene command whose low four bits carry
        /// the scene number, in one repeated exchange.
        /// </summary>
        public bool setDeviceSceneLevel(DALIAddress addr,
                      int scene, int lv)
        {
            lock (daliController)
            {
                if (daliController
                   .direct102CommandTwice((byte)(addr.toCommandShortAddress() |
                      1),
                      (byte)((byte)DALIOpCodes.DALI102Gear_StoreDTR0AsScene |
                             ((byte)scene & (byte)0x0F)), (byte)lv)
                        .isSuccessfullyProcessed())
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Sends no DTR0 value, so the gear stores whatever DTR0 already holds, for example a level
        /// placed there by copyCurrentLevelToDTR0. That earlier call must come first on the same
        /// device.
        /// </summary>
        public bool setDeviceCurrntDTR0ToSceneLevel(DALIAddress addr,
                      int scene)
        {
            lock (daliController)
            {
                if (daliController
                   .direct102CommandTwice((byte)(addr.toCommandShortAddress() |
                      1),
                      (byte)((byte)DALIOpCodes.DALI102Gear_StoreDTR0AsScene |
                             ((byte)scene & (byte)0x0F)))
                        .isSuccessfullyProcessed())
                    return true;
                else
                    return false;
            }
        }
        public bool setFadeTime(DALIAddress addr, int val)
        {
            lock (daliController)
            {
                if (daliController
                   .direct102CommandTwice((byte)(addr.toCommandShortAddress() |
                      1),
                         (byte)DALIOpCodes.DALI102Gear_StoreDTR0AsFadeTime,
                             (byte)val)
                        .isSuccessfullyProcessed())
                    return true;
                else
                    return false;
            }
        }
        public bool setFadeRate(DALIAddress addr, int val)
        {
            lock (daliController)
            {
                if (daliController
                   .direct102CommandTwice((byte)(addr.toCommandShortAddress() |
                      1),
                         (byte)DALIOpCodes.DALI102Gear_StoreDTR0AsFadeRate,
                             (byte)val)
                        .isSuccessfullyProcessed())
                    return true;
                else
                    return false;
            }
        }
        public bool setExtFadeTime(DALIAddress addr, int val)
        {
            lock (daliController)
            {
                if (daliController
                   .direct102CommandTwice((byte)(addr.toCommandShortAddress() |
                      1),
                         (byte)DALIOpCodes.DALI102Gear_StoreDTR0AsExtFadeTime,
                             (byte)val)
                        .isSuccessfullyProcessed())
                    return true;
                else
                    return false;
            }
        }
        public bool setMaxLevel(DALIAddress addr, int val)
        {
            lock (daliController)
            {
                if (daliController
                   .direct102CommandTwice((byte)(addr.toCommandShortAddress() |
                      1),
                         (byte)DALIOpCodes.DALI102Gear_StoreDTR0AsMax,
                             (byte)val)
                        .isSuccessfullyProcessed())
                    return true;
                else
                    return false;
            }
        }
        public bool setMinLevel(DALIAddress addr, int val)
        {
            lock (daliController)
            {
                if (daliController
                   .direct102CommandTwice((byte)(addr.toCommandShortAddress() |
                      1),
                         (byte)DALIOpCodes.DALI102Gear_StoreDTR0AsMin,
                             (byte)val)
                        .isSuccessfullyProcessed())
                    return true;
                else
                    return false;
            }
        }
        public bool setPowerOnLevel(DALIAddress addr, int val)
        {
            lock (daliController)
            {
                if (daliController
                   .direct102CommandTwice((byte)(addr.toCommandShortAddress() |
                      1),
                         (byte)DALIOpCodes.DALI102Gear_StoreDTR0ASPowerOnLevel,
                             (byte)val)
                        .isSuccessfullyProcessed())
                    return true;
                else
                    return false;
            }
        }
        public bool setSystemFailureLevel(DALIAddress addr, int val)
        {
            lock (daliController)
            {
                if (daliController
                   .direct102CommandTwice((byte)(addr.toCommandShortAddress() |
                      1),
                         (byte)DALIOpCodes.DALI102Gear_StoreDTR0AsSystemFailureLevel,
                             (byte)val)
                        .isSuccessfullyProcessed())
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// The new address is converted into the same command form as a target address, including
        /// the low bit, and sent as the DTR0 value for the store-address command.
        /// </summary>
        public bool setDeviceNewShortAddress(DALIAddress addr, DALIAddress newAddr)
        {
            return daliTwiceUpdateCommand(addr,
                (byte)(DALIOpCodes.DALI102Gear_StoreDTR0AsAddr),
                (byte)(newAddr.toCommandShortAddress() |
                     1));
        }
        #endregion
        
        #region device memory read and write operation
        /// <summary>
        /// Reads one byte. -1 stands for any failure: not processed, failed status, or a read count
        /// other than exactly one. Otherwise the returned value is the byte itself.
        /// </summary>
        public int readBankMemoryByte(DALIAddress addr, int bankNo, int dataLoc)
        {
            lock (daliController)
            {
                AccessReplyMemory re =
                        daliController.sendDALI102ReadBankData(
                            (byte)(addr.toCommandShortAddress() |
                     1),
                            bankNo, dataLoc, 1);
                if (!re.isSuccessfullyProcessed()) return -1;
                if (!re.isStatusCodePassed()) return -1;
                if (re.getMemoryReadCount() == 1) return re.getMemoryReadContent(0);
                return -1;
            }
        }
        
        /// <summary>
        /// Reads len bytes starting at dataLoc. Any failure, an empty read, or a read that is not
        /// contiguous gives an empty array. The returned array is the reply's own MemoryData after
        /// bytes the device marked unreadable have been overwritten with def.
        /// </summary>
        public byte[] readBankMemoryRange(DALIAddress addr, int bankNo, int dataLoc, int len, int def = 0xFF)
        {
            lock (daliController)
            {
                AccessReplyMemory re =
                        daliController.sendDALI102ReadBankData(
                            (byte)(addr.toCommandShortAddress() |
                     1),
                            bankNo, dataLoc, len);
                if (!re.isSuccessfullyProcessed()) return new byte[0];
                if (!re.isStatusCodePassed()) return new byte[0];
                int cnt = re.getMemoryReadCount();
                if (cnt == 0 || cnt != re.getMemoryContinousReadCount()) return new byte[0];
                // The loop stops at len, at the end of the data, or at the end of the mask, so it
                // never indexes past either array. Bytes beyond len are returned untouched.
                for (int i = 0;
                     i < len && i < re.MemoryData.Length && (i / 8) < re.MemoryMask.Length;
                     i++)
                {
                    // Bit i % 8 of mask byte i / 8 flags byte i as readable; for i = 10 that is
                    // bit 2 of MemoryMask[1].
                    if ((re.MemoryMask[i / 8] & (1 << (i % 8))) == 0)
                        re.MemoryData[i] = (byte)def;
                }
                return re.MemoryData;
            }
        }
        
        /// <summary>
        /// Writes the read range into dev's cached bank and returns MemoryData.Length, which can
        /// exceed len; 0 means nothing was stored. Each cached byte is paired with an Availables
        /// flag set from the reply mask.
        /// </summary>
        public int readBankMemoryRange(DALI102Gear dev, int bankNo, int dataLoc, int len)
        {
            lock (daliController)
            {
                AccessReplyMemory re =
                        daliController.sendDALI102ReadBankData(
                            (byte)(dev.ShortAddress.toCommandShortAddress() |
                     1),
                            bankNo, dataLoc, len);
                if (!re.isSuccessfullyProcessed()) return 0;
                if (!re.isStatusCodePassed()) return 0;
                int cnt = re.getMemoryReadCount();
                if (cnt == 0 || cnt != re.getMemoryContinousReadCount()) return 0;
                // Caps the start position at 256 before it is used as a cache index.
                if (dataLoc > 256)
                    dataLoc = 256;
                // Adds empty banks until bankNo exists. For example, reading bank 3 into a device
                // with one bank adds three, and the cache lists only ever grow here.
                while (dev.Banks.Count <= bankNo)
                    dev.Banks.Add(new DALI10xMemoryBank());
                DALI10xMemoryBank bank = dev.Banks[bankNo];
                for (int i = 0; i < len &&
                                    i < re.MemoryData.Length &&
                                     (i / 8) < re.MemoryMask.Length; i++)
                {
                    // Pads Memory and Availables up to the target slot, with unreadable defaults,
                    // so indexing by dataLoc + i is always in range.
                    while (bank.Memory.Count <= dataLoc + i)
                        bank.Memory.Add(0);
                    while (bank.Availables.Count <= dataLoc + i)
                        bank.Availables.Add(false);
                    if ((re.MemoryMask[i / 8] & (1 << (i % 8))) == 0)
                    {
                        bank.Memory[dataLoc + i] = 0;
                        bank.Availables[dataLoc + i] = false;
                    }
                    else
                    {
                        bank.Memory[dataLoc + i] = re.MemoryData[i];
                        bank.Availables[dataLoc + i] = true;
                    }
                }
                return re.MemoryData.Length;
            }
        }
        
        /// <summary>
        /// Like the overload above, but it first checks the whole read and changes the cache only
        /// if that check passes. Any unreadable byte in the range rejects the read and returns 0.
        /// </summary>
        public int readDALIDataBankByRange(DALI102Gear dev, int bankNo, int dataLoc, int len)
        {
            lock (daliController)
            {
                AccessReplyMemory re =
                        daliController.sendDALI102ReadBankData(
                            (byte)(dev.ShortAddress.toCommandShortAddress() |
                     1),
                            bankNo, dataLoc, len);
                if (!re.isSuccessfullyProcessed()) return 0;
                if (!re.isStatusCodePassed()) return 0;
                int cnt = re.getMemoryReadCount();
                if (cnt == 0 || cnt != re.getMemoryContinousReadCount()) return 0;
                if (dataLoc > 256)
                    dataLoc = 256;
                while (dev.Banks.Count <= bankNo)
                    dev.Banks.Add(new DALI10xMemoryBank());
                DALI10xMemoryBank bank = dev.Banks[bankNo];
                bool valid = true;
                // rangeAnd ends up 0xFF only when every new byte is 0xFF. originAnd ends up 0xFF
                // only when every overlapping cached byte is available and 0xFF.
                int rangeAnd = 0xFF;
                int originAnd = 0xFF;
                for (int i = 0; i < len &&
                                    i < re.MemoryData.Length &&
                                     (i / 8) < re.MemoryMask.Length; i++)
                {
                    if ((re.MemoryMask[i / 8] & (1 << (i % 8))) == 0)
                    {
                        valid = false;
                    }
                    else
                    {
                        rangeAnd &= re.MemoryData[i];
                        // Positions beyond the current cache are skipped, leaving originAnd at
                        // 0xFF, so a first read into an empty bank is never rejected by the
                        // comparison.
                        if (dataLoc + i < bank.Memory.Count && dataLoc + i < bank.Availables.Count)
                        {
                            if (bank.Availables[dataLoc + i])
                                originAnd &= bank.Memory[dataLoc + i];
                            else
                                originAnd = 0;
                        }
                    }
                }
                // Rejects a range that reads back as all 0xFF when the cache held other data
                // there. For example, new bytes FF FF over cached 12 FF give originAnd 0x12, so 0
                // is returned and the cache keeps 12 FF.
                if (!valid || (rangeAnd == 0xFF && originAnd != 0xFF))
                    return 0;

                // Second pass, reached only after the checks pass; it stores the data exactly as
                // the other DALI102Gear overload does.
                for (int i = 0; i < len &&
                                    i < re.MemoryData.Length &&
                                     (i / 8) < re.MemoryMask.Length; i++)
                {
                    while (bank.Memory.Count <= dataLoc + i)
                        bank.Memory.Add(0);
                    while (bank.Availables.Count <= dataLoc + i)
                        bank.Availables.Add(false);
                    if ((re.MemoryMask[i / 8] & (1 << (i % 8))) == 0)
                    {
                        bank.Memory[dataLoc + i] = 0;
                        bank.Availables[dataLoc + i] = false;
                    }
                    else
                    {
                        bank.Memory[dataLoc + i] = re.MemoryData[i];
                        bank.Availables[dataLoc + i] = true;
                    }
                }
                return re.MemoryData.Length;
            }
        }
        
        /// <summary>
        /// Reads a full bank in one request. Any non-zero status or an empty or failed first mask
        /// bit gives an empty array; otherwise the reply's own buffer is returned with unreadable
        /// bytes set to def.
        /// </summary>
        public byte[] readWholeBank(
                DALIAddress addr, int bankNo, int def = 0xFF)
        {
            lock (daliController)
            {
                AccessReplyMemory re =
                        daliController.sendDALI102ReadWholeBank(
                            (byte)(addr.toCommandShortAddress() |
                     1),
                            bankNo);

                // check all known errors
                if (re.RepliedStatusCode() != 0)
                    return new byte[0];

                // no memory bank or bank is locked
                if (re.getMemoryReadCount() == 0 || re.MemoryMask == null ||
                      re.MemoryMask.Length == 0 || (re.MemoryMask[0] & 0x01) == 0)
                    return new byte[0];
                
                // read the contents
                for (int i = 0;
                         i < re.MemoryData.Length && i / 8 < re.MemoryMask.Length;
                         i++)
                {
                    // The mask layout matches readBankMemoryRange: bit i % 8 of mask byte i / 8
                    // flags byte i.
                    if ((re.MemoryMask[i / 8] & (1 << (i % 8))) == 0)
                        re.MemoryData[i] = (byte)def;
                }
                return re.MemoryData;
            }
        }

        /// <summary>
        /// Replaces dev's cached copy of bankNo with a fresh full read and returns
        /// MemoryData.Length, or 0 on failure.
        /// </summary>
        public int readWholeBank(DALI102Gear dev, int bankNo)
        {
            lock (daliController)
            {
                // The bank slot is created before the request so it can be emptied on every
                // failure path. After a failed read, the device keeps an empty bank rather than
                // stale bytes.
                while (dev.Banks.Count <= bankNo)
                    dev.Banks.Add(new DALI10xMemoryBank());
                DALI10xMemoryBank bank = dev.Banks[bankNo];
                AccessReplyMemory re =
                        daliController.sendDALI102ReadWholeBank(
                            (byte)(dev.ShortAddress.toCommandShortAddress() |
                     1),
                            bankNo);

                // check all known errors
                if (re.RepliedStatusCode() != 0)
                {
                    bank.Memory.Clear();
                    bank.Availables.Clear();
                    return 0;
                }

                // no memory bank or bank is locked
                if (re.getMemoryReadCount() == 0 || re.MemoryMask == null ||
                      re.MemoryMask.Length == 0 || (re.MemoryMask[0] & 0x01) == 0)
                {
                    bank.Memory.Clear();
                    bank.Availables.Clear();
                    return 0;
                }
                // The cache is cleared and rebuilt from index 0, so its length equals the number
                // of bytes covered by both data and mask.
                bank.Memory.Clear();
                bank.Availables.Clear();
                // read the contents
                for (int i = 0;
                         i < re.MemoryData.Length && i / 8 < re.MemoryMask.Length;
                         i++)
                {
                    if ((re.MemoryMask[i / 8] & (1 << (i % 8))) == 0)
                    {
                        bank.Memory.Add((Byte)0);
                        bank.Availables.Add(false);
                    }
                    else
                    {
                        bank.Memory.Add(re.MemoryData[i]);
                        bank.Availables.Add(true);
                    }
                }

                return re.MemoryData.Length;
            }
        }
        
        /// <summary>
        /// Enables memory writes with a repeated addressed command, then writes one byte with data,
        /// location and bank in that order. Success needs a reply, either valid or corrupted;
        /// silence counts as failure. Both steps stay in one lock so no other traffic gets between
        /// them.
        /// </summary>
        public bool writeBankMemory(
                DALIAddress addr, int bankNo,
                int dataLoc, int data)
        {
            lock (daliController)
            {
                AccessReply re = daliController.direct102CommandTwice(
                       (byte)(addr.toCommandShortAddress() |
                   1),
                       (byte)DALIOpCodes.DALI102Gear_EnableWriteMemory);
                if (!re.isSuccessfullyProcessed()) return false;
                // The write frame carries no device address, so it acts on whatever gear the
                // enable command just prepared.
                re = daliController.direct102Command(
                        (byte)DALIOpCodes.DALI102Special_WriteMemoryLocation,
                        (byte)data, (byte)dataLoc, (byte)bankNo);
                if (!re.isSuccessfullyProcessed()) return false;
                return re.isReplyValid(0) || re.isReplyCorrupted(0);
            }
        }

        /// <summary>
        /// Same two steps as writeBankMemory, but it only needs the controller to process the write
        /// frame. A missing reply still counts as success, which suits locations that give no
        /// answer.
        /// </summary>
        public bool writeBankMemoryNoExpectReply(
                DALIAddress addr, int bankNo,
                int dataLoc, int data)
        {
            lock (daliController)
            {
                AccessReply re = daliController.direct102CommandTwice(
                       (byte)(addr.toCommandShortAddress() |
                   1),
                       (byte)DALIOpCodes.DALI102Gear_EnableWriteMemory);
                if (!re.isSuccessfullyProcessed()) return false;

                re = daliController.direct102Command(
                        (byte)DALIOpCodes.DALI102Special_WriteMemoryLocation,
                        (byte)data, (byte)dataLoc, (byte)bankNo);
                if (!re.isSuccessfullyProcessed()) return false;
                return true;
            }
        }
        /// <summary>
        /// Writes a sequence of bytes. The first write carries location and bank; the later writes
        /// carry only the data byte. An empty array throws IndexOutOfRangeException at data[0],
        /// before any write frame is sent.
        /// </summary>
        public bool writeBankMemory(
                DALIAddress addr, int bankNo,
                int dataLoc, byte[] data)
        {
            lock (daliController)
            {
                AccessReply re = daliController.direct102CommandTwice(
                       (byte)(addr.toCommandShortAddress() |
                   1),
                       (byte)DALIOpCodes.DALI102Gear_EnableWriteMemory);
                if (!re.isSuccessfullyProcessed()) return false;
                re = daliController.direct102Command(
                        (byte)DALIOpCodes.DALI102Special_WriteMemoryLocation,
                        data[0], (byte)dataLoc, (byte)bankNo);
                if (!re.isSuccessfullyProcessed()) return false;
                if (!re.isReplyValid(0) && !re.isReplyCorrupted(0)) return false;
                // Later bytes omit location and bank, so where they land depends on the position
                // left by the previous write. Stopping at the first unanswered byte leaves earlier
                // bytes written and later ones unsent.
                for (int i = 1; i < data.Length; i++)
                {
                    re = daliController.direct102Command(
                            (byte)DALIOpCodes.DALI102Special_WriteMemoryLocation,
                            data[i]);
                    if (!re.isSuccessfullyProcessed()) return false;
                    if (!re.isReplyValid(0) && !re.isReplyCorrupted(0)) return false;
                }
                return true;
            }
        }
        #endregion

    }
}
