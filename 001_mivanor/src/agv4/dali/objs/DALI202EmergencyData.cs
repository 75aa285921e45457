namespace mivanor.agv4.dali.objs
{
    /// <summary>
    /// The DT1 emergency data of a control gear (IEC 62386-202), in the units of the standard's
    /// queries: ProlongTime in half minutes, LampTotalOperationTime in 4 h, RatedDuration in
    /// 2 min, LampEmergencyTime in hours, BatteryCharge 0-254 (255 unknown), test intervals in
    /// days (function) and weeks (duration), delay times in 15 min.
    /// </summary>
    public class DALI202EmergencyData
    {
        /// <summary>
        /// All flag sets start clear until their query answers are copied in.
        /// </summary>
        public DALI202EmergencyStatus Status = new DALI202EmergencyStatus();
        public DALI202EmergencyMode EmergencyMode = new DALI202EmergencyMode();
        public DALI202EmergencyFeatures Features = new DALI202EmergencyFeatures();
        public DALI202FailureStatus FailureStatus = new DALI202FailureStatus();

        public short ProlongTime = 0;
        public short EmergencyLevel = 254;
        public short EmergencyMinLevel = 0;
        public short EmergencyMaxLevel = 254;
        public short LampEmergencyTime = 0;
        public short LampTotalOperationTime = 0;
        public short RatedDuration = 0;
        public short DurationTestResult = 0;
        /// <summary>
        /// 255 means the charge is not known.
        /// </summary>
        public short BatteryCharge = 255;
        public short FunctionTestInterval = 0;
        public short DurationTestInterval = 0;
        public short TestExecutionTimeout = 0;

        /// <summary>
        /// These are ints here, but DALI102Gear saves and loads them through short.
        /// </summary>
        public int FunctionTestDelayTime = 0;
        public int DurationTestDelayTime = 0;
        /// <summary>
        /// Time until the next test, in 15 min; negative when not known.
        /// </summary>
        public int NextFunctionTestTime = -1;
        /// <summary>
        /// Same unit and meaning of negative values as NextFunctionTestTime.
        /// </summary>
        public int NextDurationTestTime = -1;

        public DALI202EmergencyData() { }
    }

    /// <summary>
    /// The QUERY EMERGENCY STATUS bits of IEC 62386-202.
    /// </summary>
    public class DALI202EmergencyStatus
    {
        public bool InhibitMode = false;
        public bool FunctionTestPassed = false;
        public bool DurationTestPassed = false;
        public bool BatteryFullyCharged = false;
        public bool FunctionTestPending = false;
        public bool DurationTestPending = false;
        public bool IdentificationActive = false;
        public bool PhysicalSelected = false;

        /// <summary>
        /// Sets all eight flags from bit 0 (0x01) up to bit 7 (0x80); no flag keeps an old value.
        /// </summary>
        public void CopyFromByte(byte bb)
        {
            InhibitMode = (bb & 0x01) != 0;
            FunctionTestPassed = (bb & 0x02) != 0;
            DurationTestPassed = (bb & 0x04) != 0;
            BatteryFullyCharged = (bb & 0x08) != 0;
            FunctionTestPending = (bb & 0x10) != 0;
            DurationTestPending = (bb & 0x20) != 0;
            IdentificationActive = (bb & 0x40) != 0;
            PhysicalSelected = (bb & 0x80) != 0;
        }
    }

    /// <summary>
    /// The QUERY EMERGENCY MODE bits of IEC 62386-202 (ResetModeActive is the rest mode).
    /// </summary>
    public class DALI202EmergencyMode
    {
        public bool ResetModeActive = false;
        public bool NormalModeActive = false;
        public bool EmergencyModeActive = false;
        public bool ExtendedEmergencyActive = false;
        public bool FunctionTestInProgress = false;
        public bool DurationTestInProgress = false;
        public bool HardwiredInhibitActive = false;
        public bool HardwiredSwitchOn = false;

        /// <summary>
        /// Sets all eight flags from bit 0 (0x01) up to bit 7 (0x80); no flag keeps an old value.
        /// </summary>
        public void CopyFromByte(byte bb)
        {
            ResetModeActive = (bb & 0x01) != 0;
            NormalModeActive = (bb & 0x02) != 0;
            EmergencyModeActive = (bb & 0x04) != 0;
            ExtendedEmergencyActive = (bb & 0x08) != 0;
            FunctionTestInProgress = (bb & 0x10) != 0;
            DurationTestInProgress = (bb & 0x20) != 0;
            HardwiredInhibitActive = (bb & 0x40) != 0;
            HardwiredSwitchOn = (bb & 0x80) != 0;
        }
    }

    /// <summary>
    /// The QUERY FEATURES bits of IEC 62386-202.
    /// </summary>
    public class DALI202EmergencyFeatures
    {
        public bool IntegralEmergencyGear = false;
        public bool MaintainedControlGear = false;
        public bool SwitchedMaintainedGear = false;
        public bool AutoTestCapability = false;
        public bool AdjustableEmergencyLevel = false;
        public bool HardwiredInhibitSupported = false;
        public bool PhysicalSelectionSupported = false;
        public bool RelightInRestSupported = false;

        /// <summary>
        /// Sets all eight flags from bit 0 (0x01) up to bit 7 (0x80); no flag keeps an old value.
        /// </summary>
        public void CopyFromByte(byte bb)
        {
            IntegralEmergencyGear = (bb & 0x01) != 0;
            MaintainedControlGear = (bb & 0x02) != 0;
            SwitchedMaintainedGear = (bb & 0x04) != 0;
            AutoTestCapability = (bb & 0x08) != 0;
            AdjustableEmergencyLevel = (bb & 0x10) != 0;
            HardwiredInhibitSupported = (bb & 0x20) != 0;
            PhysicalSelectionSupported = (bb & 0x40) != 0;
            RelightInRestSupported = (bb & 0x80) != 0;
        }
    }

    /// <summary>
    /// The QUERY FAILURE STATUS bits of IEC 62386-202.
    /// </summary>
    public class DALI202FailureStatus
    {
        public bool CircuitFailure = false;
        public bool BatteryDurationFailure = false;
        public bool BatteryFailure = false;
        public bool EmergencyLampFailure = false;
        public bool FunctionTestMaxExceeded = false;
        public bool DurationTestMaxExceeded = false;
        public bool FunctionTestFailed = false;
        public bool DurationTestFailed = false;

        /// <summary>
        /// Sets all eight flags from bit 0 (0x01) up to bit 7 (0x80); no flag keeps an old value.
        /// </summary>
        public void CopyFromByte(byte bb)
        {
            CircuitFailure = (bb & 0x01) != 0;
            BatteryDurationFailure = (bb & 0x02) != 0;
            BatteryFailure = (bb & 0x04) != 0;
            EmergencyLampFailure = (bb & 0x08) != 0;
            FunctionTestMaxExceeded = (bb & 0x10) != 0;
            DurationTestMaxExceeded = (bb & 0x20) != 0;
            FunctionTestFailed = (bb & 0x40) != 0;
            DurationTestFailed = (bb & 0x80) != 0;
        }
    }
}
