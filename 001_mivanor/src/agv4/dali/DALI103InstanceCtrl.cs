using System;
using System.Collections.Generic;

using mivanor.agv4.dali.objs;

namespace mivanor.agv4.dali
{
    /// <summary>
    /// Per-channel wrapper for the instance commands of DALI input devices: the common instance
    /// commands and queries of IEC 62386-103 and the type-specific ones of push buttons (301),
    /// absolute inputs (302), occupancy sensors (303), light sensors (304) and general sensors
    /// (instance type 6). The instance byte is passed as the callers hold it in
    /// DALI103InputInstance.InstanceSequence: an instance number (0-31), an instance group
    /// (0x80 + n), an instance type (0xC0 + n) or all instances (0xFF). Every bus exchange is made
    /// while holding a lock on the channel controller.
    /// </summary>
    public class DALI103InstanceCtrl
    {
        // IEC 62386-103 instance configuration commands (sent twice) and queries
        private const byte SET_EVENT_PRIORITY = 0x61;
        private const byte SET_PRIMARY_INSTANCE_GROUP = 0x64;
        private const byte SET_INSTANCE_GROUP1 = 0x65;
        private const byte SET_INSTANCE_GROUP2 = 0x66;
        private const byte SET_EVENT_SCHEME = 0x67;
        private const byte SET_EVENT_FILTER = 0x68;
        private const byte QUERY_INSTANCE_TYPE = 0x80;
        private const byte QUERY_RESOLUTION = 0x81;
        private const byte QUERY_INSTANCE_STATUS = 0x83;
        private const byte QUERY_EVENT_PRIORITY = 0x84;
        private const byte QUERY_PRIMARY_INSTANCE_GROUP = 0x88;
        private const byte QUERY_INSTANCE_GROUP1 = 0x89;
        private const byte QUERY_INSTANCE_GROUP2 = 0x8A;
        private const byte QUERY_EVENT_SCHEME = 0x8B;
        private const byte QUERY_INPUT_VALUE = 0x8C;
        private const byte QUERY_INPUT_VALUE_LATCH = 0x8D;
        private const byte QUERY_EVENT_FILTER_0_7 = 0x90;
        private const byte QUERY_EVENT_FILTER_8_15 = 0x91;
        private const byte QUERY_EVENT_FILTER_16_23 = 0x92;

        // Push button, instance type 1 (IEC 62386-301)
        private const byte PB_SET_SHORT_TIMER = 0x00;
        private const byte PB_SET_DOUBLE_TIMER = 0x01;
        private const byte PB_SET_REPEAT_TIMER = 0x02;
        private const byte PB_SET_STUCK_TIMER = 0x03;
        private const byte PB_QUERY_SHORT_TIMER = 0x0A;
        private const byte PB_QUERY_SHORT_TIMER_MIN = 0x0B;
        private const byte PB_QUERY_DOUBLE_TIMER = 0x0C;
        private const byte PB_QUERY_DOUBLE_TIMER_MIN = 0x0D;
        private const byte PB_QUERY_REPEAT_TIMER = 0x0E;
        private const byte PB_QUERY_STUCK_TIMER = 0x0F;

        // Absolute input, instance type 2 (IEC 62386-302)
        private const byte ABS_SET_REPORT_TIMER = 0x10;
        private const byte ABS_SET_DEADTIME_TIMER = 0x11;
        private const byte ABS_QUERY_SWITCH = 0x1C;
        private const byte ABS_QUERY_DEADTIME_TIMER = 0x1D;
        private const byte ABS_QUERY_REPORT_TIMER = 0x1E;

        // Occupancy sensor, instance type 3 (IEC 62386-303); range and sensitivity (0x25, 0x26,
        // 0x29-0x2B) are in the part's free opcodes, for sensors that have them.
        private const byte OCC_SET_HOLD_TIMER = 0x21;
        private const byte OCC_SET_REPORT_TIMER = 0x22;
        private const byte OCC_SET_DEADTIME_TIMER = 0x23;
        private const byte OCC_CANCEL_HOLD_TIMER = 0x24;
        private const byte OCC_SET_DETECTION_RANGE = 0x25;
        private const byte OCC_SET_SENSITIVITY = 0x26;
        private const byte OCC_QUERY_CAPABILITY = 0x29;
        private const byte OCC_QUERY_DETECTION_RANGE = 0x2A;
        private const byte OCC_QUERY_SENSITIVITY = 0x2B;
        private const byte OCC_QUERY_DEADTIME_TIMER = 0x2C;
        private const byte OCC_QUERY_HOLD_TIMER = 0x2D;
        private const byte OCC_QUERY_REPORT_TIMER = 0x2E;
        private const byte OCC_QUERY_CATCHING = 0x2F;

        // Light sensor, instance type 4 (IEC 62386-304)
        private const byte LIGHT_SET_REPORT_TIMER = 0x30;
        private const byte LIGHT_SET_HYSTERESIS = 0x31;
        private const byte LIGHT_SET_DEADTIME_TIMER = 0x32;
        private const byte LIGHT_SET_HYSTERESIS_MIN = 0x33;
        private const byte LIGHT_QUERY_HYSTERESIS_MIN = 0x3C;
        private const byte LIGHT_QUERY_DEADTIME_TIMER = 0x3D;
        private const byte LIGHT_QUERY_REPORT_TIMER = 0x3E;
        private const byte LIGHT_QUERY_HYSTERESIS = 0x3F;

        // General sensor, instance type 6: timers as the light sensor, the other settings as
        // numbered one-byte measurement variables (see GENVAR_*).
        private const byte GEN_SET_REPORT_TIMER = 0x50;
        private const byte GEN_SET_HYSTERESIS = 0x51;
        private const byte GEN_SET_DEADTIME_TIMER = 0x52;
        private const byte GEN_SET_HYSTERESIS_MIN = 0x53;
        private const byte GEN_SET_ALARM_REPORT_TIMER = 0x54;
        private const byte GEN_SET_VARIABLE = 0x55;             // DTR0 variable number, DTR1 value
        private const byte GEN_QUERY_ALARM_REPORT_TIMER = 0x59;
        private const byte GEN_QUERY_VARIABLE = 0x5A;           // DTR0 variable number
        private const byte GEN_QUERY_NEXT_VARIABLE = 0x5B;      // the variable after the last one read
        private const byte GEN_QUERY_HYSTERESIS_MIN = 0x5C;
        private const byte GEN_QUERY_DEADTIME_TIMER = 0x5D;
        private const byte GEN_QUERY_REPORT_TIMER = 0x5E;
        private const byte GEN_QUERY_HYSTERESIS = 0x5F;

        /// <summary>
        /// Measurement variables of a general sensor: 0 alarm activation, 1 alarm type, 2 flags
        /// (bit 0 signed value), 3-14 alarm thresholds 0-3 and 15-26 their hystereses (three bytes
        /// each, most significant first), 27 unit, 28-29 unit extension, 30 quantity, 31-32
        /// quantity extension, 33 magnitude, 34-35 physical magnitude max/min, 36-39 and 40-43
        /// maximum and minimum measured value (four bytes each).
        /// </summary>
        public const int GENVAR_ALARM_ACTIVATION = 0;
        public const int GENVAR_ALARM_TYPE = 1;
        public const int GENVAR_FLAGS = 2;
        public const int GENVAR_ALARM0 = 3;
        public const int GENVAR_ALARM_HYSTERESIS0 = 15;
        public const int GENVAR_UNIT = 27;
        public const int GENVAR_MAGNITUDE = 33;
        public const int GENVAR_COUNT = 44;

        private IntermediaAccessLayer physicalLaer;
        private DALIChannelControl daliController;
        private UInt16 ChannelID;

        public DALI103InstanceCtrl(DALIChannelControl dctrl, IntermediaAccessLayer imp, UInt16 cnl)
        {
            daliController = dctrl;
            physicalLaer = imp;
            ChannelID = cnl;
        }

        #region low level helper
        private static byte target(DALIAddress addr)
        {
            return (byte)(addr.toCommandShortAddress() | 1);
        }

        /// <summary>
        /// A 103 command with DTRs set by the gateway first (a DTR below 0 is not set), for the
        /// frames DALIChannelControl has no form for: a query with DTR0 and a command with three
        /// DTRs. An empty reply when none arrives in time.
        /// </summary>
        private AccessReply send103WithDTRs(byte addr, byte inst, byte op, bool twice,
            short DTR0, short DTR1 = -1, short DTR2 = -1)
        {
            byte[] data;
            DateTime time;
            uint sn = physicalLaer.sendDALI103CommandWithDTRs(ChannelID, addr, inst, op, twice, DTR0, DTR1, DTR2);
            return new AccessReply(physicalLaer.checkResponse(ChannelID, sn, out data, out time,
                daliController.ReplyTimeout) ? data : null);
        }

        private static int replyValue(AccessReply ar)
        {
            if (ar.isReplyValid(0))
                return ar.GetReplyData(0);
            else if (ar.isReplyCorrupted(0))
                return -2;
            return -1;
        }

        /// <summary>
        /// Sent once; true when the gateway processed it.
        /// </summary>
        protected bool daliCommand(DALIAddress addr, int inst, byte op)
        {
            lock (daliController)
            {
                return daliController.direct103Command(target(addr), (byte)inst, op).isSuccessfullyProcessed();
            }
        }

        protected bool daliTwiceUpdateCommand(DALIAddress addr, int inst, byte op)
        {
            lock (daliController)
            {
                return daliController.direct103CommandTwice(target(addr), (byte)inst, op).isSuccessfullyProcessed();
            }
        }

        protected bool daliTwiceUpdateCommand(DALIAddress addr, int inst, byte op, long DTR0)
        {
            lock (daliController)
            {
                return daliController.direct103CommandTwice(target(addr), (byte)inst, op, (byte)DTR0).isSuccessfullyProcessed();
            }
        }

        /// <returns>-2 corrupted reply, -1 no reply, else the reply byte.</returns>
        protected int daliQueryCommand(DALIAddress addr, int inst, byte op)
        {
            lock (daliController)
            {
                return replyValue(daliController.direct103Command(target(addr), (byte)inst, op));
            }
        }

        protected int daliQueryCommand(DALIAddress addr, int inst, byte op, byte DTR0)
        {
            lock (daliController)
            {
                return replyValue(send103WithDTRs(target(addr), (byte)inst, op, false, DTR0));
            }
        }
        #endregion

        #region common instance commands
        /// <summary>
        /// Bit 0 instance error, bit 1 instance enabled (QUERY INSTANCE STATUS).
        /// </summary>
        public int GetInstanceStatus(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, QUERY_INSTANCE_STATUS);
        }

        public int getInstanceType(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, QUERY_INSTANCE_TYPE);
        }

        public int getInstanceResolution(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, QUERY_RESOLUTION);
        }

        public int getInstanceEventPriority(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, QUERY_EVENT_PRIORITY);
        }

        public int getInstancePrimaryGroup(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, QUERY_PRIMARY_INSTANCE_GROUP);
        }

        public int getInstanceGroup1(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, QUERY_INSTANCE_GROUP1);
        }

        public int getInstanceGroup2(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, QUERY_INSTANCE_GROUP2);
        }

        public int getInstanceEventScheme(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, QUERY_EVENT_SCHEME);
        }

        public int getInstanceFilter07(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, QUERY_EVENT_FILTER_0_7);
        }

        public int getInstanceFilter815(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, QUERY_EVENT_FILTER_8_15);
        }

        public int getInstanceFilter1623(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, QUERY_EVENT_FILTER_16_23);
        }

        /// <summary>
        /// The input value, most significant byte first: QUERY INPUT VALUE and then one QUERY
        /// INPUT VALUE LATCH per further byte, as many bytes as the resolution needs (1-4). -1 when
        /// any byte is not answered, -2 when one is corrupted.
        /// </summary>
        public long getInstanceInputValue(DALIAddress addr, int inst, int resolution)
        {
            int bytes = Math.Min(4, Math.Max(1, (resolution + 7) / 8));
            lock (daliController)
            {
                int n = daliQueryCommand(addr, inst, QUERY_INPUT_VALUE);
                if (n < 0)
                    return n;
                long v = n;
                for (int i = 1; i < bytes; i++)
                {
                    n = daliQueryCommand(addr, inst, QUERY_INPUT_VALUE_LATCH);
                    if (n < 0)
                        return n;
                    v = (v << 8) | (long)n;
                }
                return v;
            }
        }

        /// <summary>
        /// The feature types of the instance: a first reply of 0-253 is the only feature, 255
        /// starts a walk with QUERY NEXT FEATURE TYPE up to the first reply outside 0-253; 254 or
        /// no reply gives an empty array.
        /// </summary>
        public UInt16[] getInstanceFeatures(DALIAddress addr, int inst)
        {
            lock (daliController)
            {
                List<UInt16> answer = new List<UInt16>();
                int n = daliQueryCommand(addr, inst, (byte)DALIOpCodes.DALI103INSTANCE_QUERY_FEATURE_TYPE);
                if ((n >= 0) && (n < 254))
                    answer.Add((UInt16)n);
                else if (n == 255)
                {
                    for (int i = 0; i < 64; i++)
                    {
                        n = daliQueryCommand(addr, inst, (byte)DALIOpCodes.DALI103INSTANCE_QUERY_NEXT_FEATURE_TYPE);
                        if ((n < 0) || (n >= 254))
                            break;
                        answer.Add((UInt16)n);
                    }
                }
                return answer.ToArray();
            }
        }

        public bool setInstanceEnableness(DALIAddress addr, int inst, bool enable)
        {
            return daliTwiceUpdateCommand(addr, inst, enable ?
                (byte)DALIOpCodes.DALI103INSTANCE_ENABLE_INSTANCE : (byte)DALIOpCodes.DALI103INSTANCE_DISABLE_INSTANCE);
        }

        /// <summary>
        /// 2 (highest) to 5 (lowest).
        /// </summary>
        public bool setInstanceEventPriority(DALIAddress addr, int inst, long priority)
        {
            return daliTwiceUpdateCommand(addr, inst, SET_EVENT_PRIORITY, priority);
        }

        /// <summary>
        /// Instance group 0-31; 255 takes the instance out of the group.
        /// </summary>
        public bool setInstancePrimaryGroup(DALIAddress addr, int inst, long grp)
        {
            return daliTwiceUpdateCommand(addr, inst, SET_PRIMARY_INSTANCE_GROUP, grp);
        }

        public bool setInstanceGroup1(DALIAddress addr, int inst, long grp)
        {
            return daliTwiceUpdateCommand(addr, inst, SET_INSTANCE_GROUP1, grp);
        }

        public bool setInstanceGroup2(DALIAddress addr, int inst, long grp)
        {
            return daliTwiceUpdateCommand(addr, inst, SET_INSTANCE_GROUP2, grp);
        }

        public bool setInstanceEventScheme(DALIAddress addr, int inst, long scheme)
        {
            return daliTwiceUpdateCommand(addr, inst, SET_EVENT_SCHEME, scheme);
        }

        /// <summary>
        /// SET EVENT FILTER with only DTR0 set, for instance types whose filter is one byte
        /// (bits 0-7 of the filter).
        /// </summary>
        public bool setInstanceEventFilterByte(DALIAddress addr, int inst, uint filter)
        {
            return daliTwiceUpdateCommand(addr, inst, SET_EVENT_FILTER, filter & 0xFF);
        }

        /// <summary>
        /// SET EVENT FILTER with the whole 24-bit filter: bits 0-7 in DTR0, 8-15 in DTR1, 16-23
        /// in DTR2.
        /// </summary>
        public bool setInstanceEventFilterLong(DALIAddress addr, int inst, uint filter)
        {
            lock (daliController)
            {
                return send103WithDTRs(target(addr), (byte)inst, SET_EVENT_FILTER, true,
                    (short)(filter & 0xFF), (short)((filter >> 8) & 0xFF), (short)((filter >> 16) & 0xFF))
                    .isSuccessfullyProcessed();
            }
        }
        #endregion

        #region push button (301)
        public int getPushButtonShortTimer(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, PB_QUERY_SHORT_TIMER);
        }

        public int getPushButtonMinimumShortTimer(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, PB_QUERY_SHORT_TIMER_MIN);
        }

        public int getPushButtonDoubleTimer(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, PB_QUERY_DOUBLE_TIMER);
        }

        public int getPushButtonMinimumDoubleTimer(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, PB_QUERY_DOUBLE_TIMER_MIN);
        }

        public int getPushButtonRepeatTimer(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, PB_QUERY_REPEAT_TIMER);
        }

        public int getPushButtonStuckTimer(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, PB_QUERY_STUCK_TIMER);
        }

        public bool setPushButtonShortTimer(DALIAddress addr, int inst, long val)
        {
            return daliTwiceUpdateCommand(addr, inst, PB_SET_SHORT_TIMER, val);
        }

        public bool setPushButtonDoubleTimer(DALIAddress addr, int inst, long val)
        {
            return daliTwiceUpdateCommand(addr, inst, PB_SET_DOUBLE_TIMER, val);
        }

        public bool setPushButtonRepeatTimer(DALIAddress addr, int inst, long val)
        {
            return daliTwiceUpdateCommand(addr, inst, PB_SET_REPEAT_TIMER, val);
        }

        public bool setPushButtonStuckTimer(DALIAddress addr, int inst, long val)
        {
            return daliTwiceUpdateCommand(addr, inst, PB_SET_STUCK_TIMER, val);
        }
        #endregion

        #region absolute input (302)
        public int getAbsoluteDeadTimer(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, ABS_QUERY_DEADTIME_TIMER);
        }

        public int getAbsoluteReportTimer(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, ABS_QUERY_REPORT_TIMER);
        }

        /// <summary>
        /// QUERY SWITCH: true when the input is a switch (any answer; silence is no).
        /// </summary>
        public bool isAbsoluteContainsSwitch(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, ABS_QUERY_SWITCH) != -1;
        }

        public bool setAbsoluteDeadTimer(DALIAddress addr, int inst, long val)
        {
            return daliTwiceUpdateCommand(addr, inst, ABS_SET_DEADTIME_TIMER, val);
        }

        public bool setAbsoluteReportTimer(DALIAddress addr, int inst, long val)
        {
            return daliTwiceUpdateCommand(addr, inst, ABS_SET_REPORT_TIMER, val);
        }
        #endregion

        #region occupancy sensor (303)
        public int getOccupancyDeadTimer(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, OCC_QUERY_DEADTIME_TIMER);
        }

        public int getOccupancyHoldTimer(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, OCC_QUERY_HOLD_TIMER);
        }

        public int getOccupancyReportTimer(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, OCC_QUERY_REPORT_TIMER);
        }

        /// <summary>
        /// Bit 4 detection range adjustable, bit 5 sensitivity adjustable (the bits
        /// DALI103InputInstance.isOccupancySupportRange/Sensitive test).
        /// </summary>
        public int getOccupancyCapability(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, OCC_QUERY_CAPABILITY);
        }

        public int getOccupancyRange(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, OCC_QUERY_DETECTION_RANGE);
        }

        public int getOccupancySensitive(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, OCC_QUERY_SENSITIVITY);
        }

        /// <summary>
        /// QUERY CATCHING: true while movement catching runs (any answer; silence is no).
        /// </summary>
        public bool isOccupancyCatching(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, OCC_QUERY_CATCHING) != -1;
        }

        /// <summary>
        /// CANCEL HOLD TIMER, sent once: a running hold timer stops and the sensor reports vacant.
        /// </summary>
        public bool doOccupancyCancelHoldTimer(DALIAddress addr, int inst)
        {
            return daliCommand(addr, inst, OCC_CANCEL_HOLD_TIMER);
        }

        public bool setOccupanyDeadTimer(DALIAddress addr, int inst, long val)
        {
            return daliTwiceUpdateCommand(addr, inst, OCC_SET_DEADTIME_TIMER, val);
        }

        public bool setOccupanyHoldTimer(DALIAddress addr, int inst, long val)
        {
            return daliTwiceUpdateCommand(addr, inst, OCC_SET_HOLD_TIMER, val);
        }

        public bool setOccupanyReportTimer(DALIAddress addr, int inst, long val)
        {
            return daliTwiceUpdateCommand(addr, inst, OCC_SET_REPORT_TIMER, val);
        }

        public bool setOccupanyDetectRange(DALIAddress addr, int inst, long val)
        {
            return daliTwiceUpdateCommand(addr, inst, OCC_SET_DETECTION_RANGE, val);
        }

        public bool setOccupancySensitive(DALIAddress addr, int inst, long val)
        {
            return daliTwiceUpdateCommand(addr, inst, OCC_SET_SENSITIVITY, val);
        }
        #endregion

        #region light sensor (304)
        public int getLightDeadTimer(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, LIGHT_QUERY_DEADTIME_TIMER);
        }

        public int getLightReportTimer(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, LIGHT_QUERY_REPORT_TIMER);
        }

        public int getLightHysteresis(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, LIGHT_QUERY_HYSTERESIS);
        }

        public int getLightHysteresisMinimum(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, LIGHT_QUERY_HYSTERESIS_MIN);
        }

        public bool setLightDeadTimer(DALIAddress addr, int inst, long val)
        {
            return daliTwiceUpdateCommand(addr, inst, LIGHT_SET_DEADTIME_TIMER, val);
        }

        public bool setLightReportTimer(DALIAddress addr, int inst, long val)
        {
            return daliTwiceUpdateCommand(addr, inst, LIGHT_SET_REPORT_TIMER, val);
        }

        public bool setLightHysteresis(DALIAddress addr, int inst, long val)
        {
            return daliTwiceUpdateCommand(addr, inst, LIGHT_SET_HYSTERESIS, val);
        }

        public bool setLightHysteresisMinimum(DALIAddress addr, int inst, long val)
        {
            return daliTwiceUpdateCommand(addr, inst, LIGHT_SET_HYSTERESIS_MIN, val);
        }
        #endregion

        #region general sensor (type 6)
        public int getGeneralDeadTimer(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, GEN_QUERY_DEADTIME_TIMER);
        }

        public int getGeneralReportTimer(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, GEN_QUERY_REPORT_TIMER);
        }

        public int getGeneralHysteresis(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, GEN_QUERY_HYSTERESIS);
        }

        public int getGeneralHysteresisMinimum(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, GEN_QUERY_HYSTERESIS_MIN);
        }

        public int getGeneralAlarmReportTimer(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, GEN_QUERY_ALARM_REPORT_TIMER);
        }

        /// <summary>
        /// Reads measurement variable varNo (GENVAR_*) and makes it the one that
        /// getGeneralMeasurementVariableNext steps on from.
        /// </summary>
        public int getGeneralMeasurementVariable(DALIAddress addr, int inst, int varNo)
        {
            return daliQueryCommand(addr, inst, GEN_QUERY_VARIABLE, (byte)varNo);
        }

        /// <summary>
        /// Reads the variable after the last one read; no other query to the instance may come in
        /// between.
        /// </summary>
        public int getGeneralMeasurementVariableNext(DALIAddress addr, int inst)
        {
            return daliQueryCommand(addr, inst, GEN_QUERY_NEXT_VARIABLE);
        }

        public bool setGeneralDeadTimer(DALIAddress addr, int inst, long val)
        {
            return daliTwiceUpdateCommand(addr, inst, GEN_SET_DEADTIME_TIMER, val);
        }

        public bool setGeneralReportTimer(DALIAddress addr, int inst, long val)
        {
            return daliTwiceUpdateCommand(addr, inst, GEN_SET_REPORT_TIMER, val);
        }

        public bool setGeneralHysteresis(DALIAddress addr, int inst, long val)
        {
            return daliTwiceUpdateCommand(addr, inst, GEN_SET_HYSTERESIS, val);
        }

        public bool setGeneralHysteresisMinimum(DALIAddress addr, int inst, long val)
        {
            return daliTwiceUpdateCommand(addr, inst, GEN_SET_HYSTERESIS_MIN, val);
        }

        public bool setGeneralAlarmReportTimer(DALIAddress addr, int inst, long val)
        {
            return daliTwiceUpdateCommand(addr, inst, GEN_SET_ALARM_REPORT_TIMER, val);
        }

        /// <summary>
        /// Writes bytes of val into consecutive measurement variables from varNo on, most
        /// significant first; stops at the first write not processed.
        /// </summary>
        protected bool setGeneralVariables(DALIAddress addr, int inst, int varNo, long val, int count)
        {
            lock (daliController)
            {
                for (int i = 0; i < count; i++)
                {
                    byte b = (byte)(val >> (8 * (count - 1 - i)));
                    if (!daliController.direct103CommandTwice(target(addr), (byte)inst, GEN_SET_VARIABLE,
                            (byte)(varNo + i), b).isSuccessfullyProcessed())
                        return false;
                }
                return true;
            }
        }

        public bool setGeneralMagnitude(DALIAddress addr, int inst, long val)
        {
            return setGeneralVariables(addr, inst, GENVAR_MAGNITUDE, val, 1);
        }

        /// <summary>
        /// Bit n set: alarm n is a high alarm, clear: a low alarm.
        /// </summary>
        public bool setGeneralAlarmType(DALIAddress addr, int inst, long val)
        {
            return setGeneralVariables(addr, inst, GENVAR_ALARM_TYPE, val, 1);
        }

        public bool setGeneralAlarm0(DALIAddress addr, int inst, long val)
        {
            return setGeneralVariables(addr, inst, GENVAR_ALARM0, val, 3);
        }

        public bool setGeneralAlarm1(DALIAddress addr, int inst, long val)
        {
            return setGeneralVariables(addr, inst, GENVAR_ALARM0 + 3, val, 3);
        }

        public bool setGeneralAlarm2(DALIAddress addr, int inst, long val)
        {
            return setGeneralVariables(addr, inst, GENVAR_ALARM0 + 6, val, 3);
        }

        public bool setGeneralAlarm3(DALIAddress addr, int inst, long val)
        {
            return setGeneralVariables(addr, inst, GENVAR_ALARM0 + 9, val, 3);
        }

        public bool setGeneralAlarm0Hysteresis(DALIAddress addr, int inst, long val)
        {
            return setGeneralVariables(addr, inst, GENVAR_ALARM_HYSTERESIS0, val, 3);
        }

        public bool setGeneralAlarm1Hysteresis(DALIAddress addr, int inst, long val)
        {
            return setGeneralVariables(addr, inst, GENVAR_ALARM_HYSTERESIS0 + 3, val, 3);
        }

        public bool setGeneralAlarm2Hysteresis(DALIAddress addr, int inst, long val)
        {
            return setGeneralVariables(addr, inst, GENVAR_ALARM_HYSTERESIS0 + 6, val, 3);
        }

        public bool setGeneralAlarm3Hysteresis(DALIAddress addr, int inst, long val)
        {
            return setGeneralVariables(addr, inst, GENVAR_ALARM_HYSTERESIS0 + 9, val, 3);
        }
        #endregion
    }
}
