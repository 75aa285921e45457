using System;

using mivanor.agv4.dali.objs;

namespace mivanor.agv4.dali
{
    /// <summary>
    /// Per-channel wrapper for the device type 1 commands of emergency control gear (IEC
    /// 62386-202). Each command goes out as ENABLE DEVICE TYPE 1 followed by the application
    /// extended command; control and configuration commands are sent twice, values in DTR0. Every
    /// bus exchange is made while holding a lock on the channel controller.
    /// </summary>
    public class DALI202EmergencyCtrl
    {
        private const byte DEVICE_TYPE_DT1 = 1;

        private const byte REST = 0xE0;
        private const byte INHIBIT = 0xE1;
        private const byte RELIGHT_RESET_INHIBIT = 0xE2;
        private const byte START_FUNCTION_TEST = 0xE3;
        private const byte START_DURATION_TEST = 0xE4;
        private const byte STOP_TEST = 0xE5;
        private const byte RESET_FUNCTION_TEST_DONE_FLAG = 0xE6;
        private const byte RESET_DURATION_TEST_DONE_FLAG = 0xE7;
        private const byte RESET_LAMP_TIME = 0xE8;
        private const byte STORE_DTR_AS_EMERGENCY_LEVEL = 0xE9;
        private const byte STORE_TEST_DELAY_TIME_HIGH = 0xEA;
        private const byte STORE_TEST_DELAY_TIME_LOW = 0xEB;
        private const byte STORE_FUNCTION_TEST_INTERVAL = 0xEC;
        private const byte STORE_DURATION_TEST_INTERVAL = 0xED;
        private const byte STORE_PROLONG_TIME = 0xEF;
        private const byte QUERY_BATTERY_CHARGE = 0xF1;
        private const byte QUERY_TEST_TIMING = 0xF2;
        private const byte QUERY_DURATION_TEST_RESULT = 0xF3;
        private const byte QUERY_LAMP_EMERGENCY_TIME = 0xF4;
        private const byte QUERY_LAMP_TOTAL_OPERATION_TIME = 0xF5;
        private const byte QUERY_EMERGENCY_LEVEL = 0xF6;
        private const byte QUERY_EMERGENCY_MIN_LEVEL = 0xF7;
        private const byte QUERY_EMERGENCY_MAX_LEVEL = 0xF8;
        private const byte QUERY_RATED_DURATION = 0xF9;
        private const byte QUERY_EMERGENCY_MODE = 0xFA;
        private const byte QUERY_FEATURES = 0xFB;
        private const byte QUERY_FAILURE_STATUS = 0xFC;
        private const byte QUERY_EMERGENCY_STATUS = 0xFD;

        // DTR0 selectors of QUERY TEST TIMING
        private const byte TIMING_NEXT_FUNCTION_TEST_HIGH = 0;
        private const byte TIMING_NEXT_FUNCTION_TEST_LOW = 1;
        private const byte TIMING_NEXT_DURATION_TEST_HIGH = 2;
        private const byte TIMING_NEXT_DURATION_TEST_LOW = 3;
        private const byte TIMING_FUNCTION_TEST_INTERVAL = 4;
        private const byte TIMING_DURATION_TEST_INTERVAL = 5;
        private const byte TIMING_TEST_EXECUTION_TIMEOUT = 6;
        private const byte TIMING_PROLONG_TIME = 7;

        private IntermediaAccessLayer physicalLaer;
        private DALIChannelControl daliController;
        private UInt16 ChannelID;

        public DALI202EmergencyCtrl(DALIChannelControl dctrl, IntermediaAccessLayer imp, UInt16 cnl)
        {
            daliController = dctrl;
            physicalLaer = imp;
            ChannelID = cnl;
        }

        #region low level helper
        /// <summary>
        /// One device type 1 command, DTR0 set first when not below 0; an empty reply when none
        /// arrives in time.
        /// </summary>
        private AccessReply deviceTypeCommand(DALIAddress addr, byte cmd, bool twice, short DTR0 = -1)
        {
            byte[] data;
            DateTime time;
            // OR 1 sets the selector bit of the address byte, so the frame carries a command
            // rather than an arc power level. The returned serial is what checkResponse uses to
            // pick this request's reply.
            uint sn = physicalLaer.sendDALI102DeviceTypeCommandWithDTRs(ChannelID, DEVICE_TYPE_DT1,
                (byte)(addr.toCommandShortAddress() | 1), cmd, twice, DTR0);
            return new AccessReply(physicalLaer.checkResponse(ChannelID, sn, out data, out time,
                daliController.ReplyTimeout) ? data : null);
        }

        /// <summary>
        /// Sends the command twice, as configuration and control commands need. A DTR0 of -1 leaves
        /// DTR0 unwritten. The result is only whether the exchange was processed; no reply byte is
        /// read.
        /// </summary>
        protected bool daliTwiceUpdateCommand(DALIAddress addr, byte cmd, short DTR0 = -1)
        {
            lock (daliController)
            {
                return deviceTypeCommand(addr, cmd, true, DTR0).isSuccessfullyProcessed();
            }
        }

        /// <returns>-2 corrupted reply, -1 no reply, else the reply byte.</returns>
        protected int daliQueryCommand(DALIAddress addr, byte cmd, short DTR0 = -1)
        {
            // The lock stops another thread's exchange on this channel from landing between the
            // DTR0 write, the enable and the query. Monitor locks are reentrant, so callers that
            // already hold it can call in.
            lock (daliController)
            {
                AccessReply ar = deviceTypeCommand(addr, cmd, false, DTR0);
                // Validity is tested before corruption, so a reply that passes both checks is
                // returned as data.
                if (ar.isReplyValid(0))
                    return ar.GetReplyData(0);
                else if (ar.isReplyCorrupted(0))
                    return -2;
                return -1;
            }
        }

        /// <summary>
        /// A 16-bit QUERY TEST TIMING value from its high and low byte, in 15 min; -1 when either
        /// byte is not answered or both are MASK (no automatic testing), -2 when one is corrupted.
        /// </summary>
        private int queryTestTiming16(DALIAddress addr, byte high, byte low)
        {
            // Held across both queries so nothing else on the channel runs between the high and
            // low byte. The inner locks re-enter the same monitor.
            lock (daliController)
            {
                int h = daliQueryCommand(addr, QUERY_TEST_TIMING, high);
                // A failed high byte returns its code at once, without asking for the low byte.
                if (h < 0)
                    return h;
                int l = daliQueryCommand(addr, QUERY_TEST_TIMING, low);
                if (l < 0)
                    return l;
                // Both bytes 255 mean no value, not 65535.
                if (h == 255 && l == 255)
                    return -1;
                // Example: high 1, low 32 gives 288 quarter-hours, that is 72 hours.
                return (h << 8) | l;
            }
        }
        #endregion

        #region queries
        /// <summary>
        /// On no reply the returned flags are all clear.
        /// </summary>
        public DALI202EmergencyStatus getEmergencyStatus(DALIAddress addr)
        {
            DALI202EmergencyStatus st = new DALI202EmergencyStatus();
            int n = daliQueryCommand(addr, QUERY_EMERGENCY_STATUS);
            // A corrupted reply (-2) also leaves the defaults. The same holds for the three
            // getters below, so all-clear flags do not prove that the gear answered.
            if (n >= 0)
                st.CopyFromByte((byte)n);
            return st;
        }

        public DALI202EmergencyMode getEmergencyMode(DALIAddress addr)
        {
            DALI202EmergencyMode md = new DALI202EmergencyMode();
            int n = daliQueryCommand(addr, QUERY_EMERGENCY_MODE);
            if (n >= 0)
                md.CopyFromByte((byte)n);
            return md;
        }

        public DALI202EmergencyFeatures getFeatures(DALIAddress addr)
        {
            DALI202EmergencyFeatures ft = new DALI202EmergencyFeatures();
            int n = daliQueryCommand(addr, QUERY_FEATURES);
            if (n >= 0)
                ft.CopyFromByte((byte)n);
            return ft;
        }

        public DALI202FailureStatus getFailureStatus(DALIAddress addr)
        {
            DALI202FailureStatus fs = new DALI202FailureStatus();
            int n = daliQueryCommand(addr, QUERY_FAILURE_STATUS);
            if (n >= 0)
                fs.CopyFromByte((byte)n);
            return fs;
        }

        /// <summary>
        /// 0 (deep discharge) to 254 (full); 255 not known.
        /// </summary>
        public int getBatteryCharge(DALIAddress addr)
        {
            // Like the other single-byte getters, this returns -1 for no reply and -2 for a
            // corrupted one.
            return daliQueryCommand(addr, QUERY_BATTERY_CHARGE);
        }

        /// <summary>
        /// In 2 min.
        /// </summary>
        public int getDurationTestResult(DALIAddress addr)
        {
            return daliQueryCommand(addr, QUERY_DURATION_TEST_RESULT);
        }

        /// <summary>
        /// In hours.
        /// </summary>
        public int getLampEmergencyTime(DALIAddress addr)
        {
            return daliQueryCommand(addr, QUERY_LAMP_EMERGENCY_TIME);
        }

        /// <summary>
        /// In 4 h.
        /// </summary>
        public int getLampTotalOperationTime(DALIAddress addr)
        {
            return daliQueryCommand(addr, QUERY_LAMP_TOTAL_OPERATION_TIME);
        }

        public int getEmergencyLevel(DALIAddress addr)
        {
            return daliQueryCommand(addr, QUERY_EMERGENCY_LEVEL);
        }

        public int getEmergencyMinLevel(DALIAddress addr)
        {
            return daliQueryCommand(addr, QUERY_EMERGENCY_MIN_LEVEL);
        }

        public int getEmergencyMaxLevel(DALIAddress addr)
        {
            return daliQueryCommand(addr, QUERY_EMERGENCY_MAX_LEVEL);
        }

        /// <summary>
        /// In 2 min.
        /// </summary>
        public int getRatedDuration(DALIAddress addr)
        {
            return daliQueryCommand(addr, QUERY_RATED_DURATION);
        }

        /// <summary>
        /// Time until the next function test, in 15 min.
        /// </summary>
        public int getNextFunctionTestTime(DALIAddress addr)
        {
            return queryTestTiming16(addr, TIMING_NEXT_FUNCTION_TEST_HIGH, TIMING_NEXT_FUNCTION_TEST_LOW);
        }

        /// <summary>
        /// Time until the next duration test, in 15 min.
        /// </summary>
        public int getNextDurationTestTime(DALIAddress addr)
        {
            return queryTestTiming16(addr, TIMING_NEXT_DURATION_TEST_HIGH, TIMING_NEXT_DURATION_TEST_LOW);
        }

        /// <summary>
        /// In days; 0 no automatic function test.
        /// </summary>
        public int getFunctionTestInterval(DALIAddress addr)
        {
            // These four read a single byte chosen by the DTR0 selector, not a 16-bit pair.
            return daliQueryCommand(addr, QUERY_TEST_TIMING, TIMING_FUNCTION_TEST_INTERVAL);
        }

        /// <summary>
        /// In weeks; 0 no automatic duration test.
        /// </summary>
        public int getDurationTestInterval(DALIAddress addr)
        {
            return daliQueryCommand(addr, QUERY_TEST_TIMING, TIMING_DURATION_TEST_INTERVAL);
        }

        /// <summary>
        /// In days; 0 means 15 min.
        /// </summary>
        public int getTestExecutionTimeout(DALIAddress addr)
        {
            return daliQueryCommand(addr, QUERY_TEST_TIMING, TIMING_TEST_EXECUTION_TIMEOUT);
        }

        /// <summary>
        /// In half minutes.
        /// </summary>
        public int getProlongTime(DALIAddress addr)
        {
            return daliQueryCommand(addr, QUERY_TEST_TIMING, TIMING_PROLONG_TIME);
        }
        #endregion

        #region settings
        public bool setEmergencyLevel(DALIAddress addr, int level)
        {
            // The cast keeps only the low 8 bits, so 300 is sent as 44. A byte value is never -1,
            // so DTR0 is always written here and in the setters below.
            return daliTwiceUpdateCommand(addr, STORE_DTR_AS_EMERGENCY_LEVEL, (byte)level);
        }

        public bool setProlongTime(DALIAddress addr, int halfMinutes)
        {
            return daliTwiceUpdateCommand(addr, STORE_PROLONG_TIME, (byte)halfMinutes);
        }

        /// <summary>
        /// The 16-bit test delay time in 15 min: high byte first, then low byte.
        /// </summary>
        public bool setTestDelayTime(DALIAddress addr, int quarterHours)
        {
            lock (daliController)
            {
                // One lock spans both stores, so no other exchange comes between them. && skips
                // the low byte when the high store fails. Example: 300 quarter-hours sends high 1
                // and low 44.
                return daliTwiceUpdateCommand(addr, STORE_TEST_DELAY_TIME_HIGH, (byte)(quarterHours >> 8))
                    && daliTwiceUpdateCommand(addr, STORE_TEST_DELAY_TIME_LOW, (byte)quarterHours);
            }
        }

        public bool setFunctionTestInterval(DALIAddress addr, int days)
        {
            return daliTwiceUpdateCommand(addr, STORE_FUNCTION_TEST_INTERVAL, (byte)days);
        }

        public bool setDurationTestInterval(DALIAddress addr, int weeks)
        {
            return daliTwiceUpdateCommand(addr, STORE_DURATION_TEST_INTERVAL, (byte)weeks);
        }
        #endregion

        #region commands
        public bool resetLampTime(DALIAddress addr)
        {
            // The plain commands leave DTR0 at -1, so no DTR0 write precedes them.
            return daliTwiceUpdateCommand(addr, RESET_LAMP_TIME);
        }

        public bool sendRest(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(addr, REST);
        }

        public bool sendInhibit(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(addr, INHIBIT);
        }

        public bool relightAndResetInihibit(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(addr, RELIGHT_RESET_INHIBIT);
        }

        public bool startFunctionTest(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(addr, START_FUNCTION_TEST);
        }

        public bool startDurationTest(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(addr, START_DURATION_TEST);
        }

        public bool resetFunctionTestFlag(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(addr, RESET_FUNCTION_TEST_DONE_FLAG);
        }

        public bool resetDurationTestFlag(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(addr, RESET_DURATION_TEST_DONE_FLAG);
        }

        public bool stopTest(DALIAddress addr)
        {
            return daliTwiceUpdateCommand(addr, STOP_TEST);
        }
        #endregion
    }
}
