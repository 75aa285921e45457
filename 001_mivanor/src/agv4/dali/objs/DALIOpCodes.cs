namespace mivanor.agv4.dali.objs
{
    /// <summary>
    /// DALI command numbers: IEC 62386-102 gear commands (opcode byte) and special commands (first
    /// byte), IEC 62386-103 device and instance opcodes and the 0xC1 special instructions (second
    /// byte), the feedback feature commands of IEC 62386-332 and the DT8 colour commands of IEC
    /// 62386-209. Commands that take a group or scene number have that number ORed in.
    /// </summary>
    public static class DALIOpCodes
    {
        /// <summary>
        /// Gear opcodes go in the byte after the address byte of a forward frame. The queries from
        /// 0x90 up answer with one backward byte.
        /// </summary>
        public const int DALI102Gear_Off = 0x00;
        public const int DALI102Gear_Up = 0x01;
        public const int DALI102Gear_Down = 0x02;
        public const int DALI102Gear_StepUp = 0x03;
        public const int DALI102Gear_StepDown = 0x04;
        public const int DALI102Gear_RecallMaxLv = 0x05;
        public const int DALI102Gear_RecallMinLv = 0x06;
        public const int DALI102Gear_StepDownOff = 0x07;
        public const int DALI102Gear_OnStepUp = 0x08;
        public const int DALI102Gear_GotoLastActiveLevel = 0x0A;
        /// <summary>
        /// The scene number 0 to 15 is ORed in, so this spans 0x10 to 0x1F; scene 3 gives 0x13.
        /// </summary>
        public const int DALI102Gear_GoToScene = 0x10;
        /// <summary>
        /// From Reset up to EnableWriteMemory these are configuration commands. Gear acts on them
        /// only when it gets them twice in a row, which is what the twice flag of the DTR senders
        /// is for.
        /// </summary>
        public const int DALI102Gear_Reset = 0x20;
        public const int DALI102Gear_StoreActiveLevelToDTR0 = 0x21;
        public const int DALI102Gear_SavePersistData = 0x22;
        public const int DALI102Gear_SetOperateMode = 0x23;
        public const int DALI102Gear_ResetMemoryBank = 0x24;
        public const int DALI102Gear_IdentifyDevice = 0x25;
        public const int DALI102Gear_StoreDTR0AsMax = 0x2A;
        public const int DALI102Gear_StoreDTR0AsMin = 0x2B;
        public const int DALI102Gear_StoreDTR0AsSystemFailureLevel = 0x2C;
        public const int DALI102Gear_StoreDTR0ASPowerOnLevel = 0x2D;
        public const int DALI102Gear_StoreDTR0AsFadeTime = 0x2E;
        public const int DALI102Gear_StoreDTR0AsFadeRate = 0x2F;
        public const int DALI102Gear_StoreDTR0AsExtFadeTime = 0x30;
        /// <summary>
        /// The scene number is ORed in (0x40 to 0x4F), and the level is taken from DTR0.
        /// </summary>
        public const int DALI102Gear_StoreDTR0AsScene = 0x40;
        /// <summary>
        /// The group number 0 to 15 is ORed in: AddToGroup spans 0x60 to 0x6F and RemoveGroup spans
        /// 0x70 to 0x7F.
        /// </summary>
        public const int DALI102Gear_AddToGroup = 0x60;
        public const int DALI102Gear_RemoveGroup = 0x70;
        public const int DALI102Gear_StoreDTR0AsAddr = 0x80;
        public const int DALI102Gear_EnableWriteMemory = 0x81;
        public const int DALI102Gear_QueryStatus = 0x90;
        public const int DALI102Gear_QueryControlGearExist = 0x91;
        public const int DALI102Gear_QueryLampFailure = 0x92;
        public const int DALI102Gear_QueryPowerOn = 0x93;
        public const int DALI102Gear_QueryLimitError = 0x94;
        public const int DALI102Gear_QueryResetState = 0x95;
        public const int DALI102Gear_QueryMissSAddr = 0x96;
        public const int DALI102Gear_QueryVerNo = 0x97;
        public const int DALI102Gear_QueryDTR0 = 0x98;
        public const int DALI102Gear_QueryDeviceType = 0x99;
        public const int DALI102Gear_QueryPhysicalMinLv = 0x9A;
        public const int DALI102Gear_QueryPowerCycleSeen = 0x9B;
        public const int DALI102Gear_QueryDTR1 = 0x9C;
        public const int DALI102Gear_QueryDTR2 = 0x9D;
        public const int DALI102Gear_QueryOperateMode = 0x9E;
        public const int DALI102Gear_QueryLightSource = 0x9F;
        public const int DALI102Gear_QueryCurrentArcLevel = 0xA0;
        public const int DALI102Gear_QueryMaxLevel = 0xA1;
        public const int DALI102Gear_QueryMinLevel = 0xA2;
        public const int DALI102Gear_QueryPowerOnLevel = 0xA3;
        public const int DALI102Gear_QuerySystemFailLeve = 0xA4;
        public const int DALI102Gear_QueryFadeTimeRate = 0xA5;
        public const int DALI102Gear_QueryVendorSpecificMode = 0xA6;
        public const int DALI102Gear_QueryNextDeviceType = 0xA7;
        public const int DALI102Gear_QueryExtFadeTime = 0xA8;
        public const int DALI102Gear_QueryControlGearError = 0xAA;
        /// <summary>
        /// The scene number is ORed in, giving 0xB0 to 0xBF.
        /// </summary>
        public const int DALI102Gear_QuerySceneLevel = 0xB0;
        /// <summary>
        /// Each answers with one bit per group, bit 0 being the lowest group of its range.
        /// </summary>
        public const int DALI102Gear_QueryGroup0to7 = 0xC0;
        public const int DALI102Gear_QueryGroup8to15 = 0xC1;
        /// <summary>
        /// Answered only after EnableDeviceX for a device type the gear supports.
        /// </summary>
        public const int DALI102Gear_QueryExtendedVersionNo = 0xFF;

        /// <summary>
        /// These values are the whole first byte. They are odd values that no address byte uses,
        /// and the second byte carries the data, such as the value for SetDTR0.
        /// </summary>
        public const int DALI102Special_Terminate = 0xA1;
        public const int DALI102Special_SetDTR0 = 0xA3;
        public const int DALI102Special_Initialise = 0xA5;
        public const int DALI102Special_Randomise = 0xA7;
        public const int DALI102Special_Compare = 0xA9;
        public const int DALI102Special_Withdraw = 0xAB;
        public const int DALI102Special_SearchAddrH = 0xB1;
        public const int DALI102Special_SearchAddrM = 0xB3;
        public const int DALI102Special_SearchAddrL = 0xB5;
        public const int DALI102Special_ProgramShortAddr = 0xB7;
        public const int DALI102Special_QueryShortAddr = 0xBB;
        /// <summary>
        /// The data byte names the device type, and the next command then reaches only gear of that
        /// type.
        /// </summary>
        public const int DALI102Special_EnableDeviceX = 0xC1;
        public const int DALI102Special_SetDTR1 = 0xC3;
        public const int DALI102Special_SetDTR2 = 0xC5;
        public const int DALI102Special_WriteMemoryLocation = 0xC7;

        /// <summary>
        /// These values overlap the gear opcodes; only the kind of frame they go into tells them
        /// apart.
        /// </summary>
        public const int DALI103Input_IDENTIFY = 0x00;
        public const int DALI103Input_RESET_POWER_CYCLE = 0x01;
        public const int DALI103Input_RESET = 0x10;
        public const int DALI103Input_RESET_MEMORY_BANK = 0x11;
        public const int DALI103Input_SET_SHORT_ADDRESS = 0x14;
        public const int DALI103Input_ENABLE_WRITE_MEMROY = 0x15;
        public const int DALI103Input_ENABLE_APP_CONTROL = 0x16;
        public const int DALI103Input_DISABLE_APP_CONTROL = 0x17;
        public const int DALI103Input_SET_OPERATE_MODE = 0x18;
        public const int DALI103Input_ADD_TO_GROUP_0_15 = 0x19;
        public const int DALI103Input_ADD_TO_GROUP_16_31 = 0x1A;
        public const int DALI103Input_REMOVE_GROUP_0_15 = 0x1B;
        public const int DALI103Input_REMOVE_GROUP_16_31 = 0x1C;
        public const int DALI103Input_START_QUIESCENT_MODE = 0x1D;
        public const int DALI103Input_STOP_QUIESCENT_MODE = 0x1E;
        public const int DALI103Input_ENABLE_POWER_CYCLE_NOTIFY = 0x1F;
        public const int DALI103Input_DISABLE_POWER_CYCLE_NOTIFY = 0x20;
        public const int DALI103Input_SAVE_PERSISTENT_VARIABLES = 0x21;
        public const int DALI103Input_QUERY_STATUS = 0x30;
        public const int DALI103Input_QUERY_APP_CONTROL_ERROR = 0x31;
        public const int DALI103Input_QUERY_INPUT_DEVICE_ERROR = 0x32;
        public const int DALI103Input_QUERY_MISSING_SHORT_ADDRESS = 0x33;
        public const int DALI103Input_QUERY_VERSION_NO = 0x34;
        public const int DALI103Input_QUERY_NO_OF_INSTANCES = 0x35;
        public const int DALI103Input_QUERY_APP_CONTROLLER_ENABLED = 0x3D;
        public const int DALI103Input_QUERY_OPERATE_MODE = 0x3E;
        public const int DALI103Input_QUERY_MANUFACTURE_MODE = 0x3F;
        public const int DALI103Input_QUERY_QUIESCENT_MODE = 0x40;
        public const int DALI103Input_QUERY_GROUP_0_7 = 0x41;
        public const int DALI103Input_QUERY_GROUP_8_15 = 0x42;
        public const int DALI103Input_QUERY_GROUP_16_23 = 0x43;
        public const int DALI103Input_QUERY_GROUP_24_31 = 0x44;
        public const int DALI103Input_QUERY_POWER_CYCLE_NOTIFY = 0x45;
        public const int DALI103Input_QUERY_DEVICE_CAPABILITIES = 0x46;
        public const int DALI103Input_QUERY_RESET_STATE = 0x48;
        public const int DALI103Input_QUERY_APP_CONTROLLER_ALWAYS_ON = 0x49;

        /// <summary>
        /// Sent to an instance of an input device rather than to the device itself.
        /// </summary>
        public const int DALI103INSTANCE_ENABLE_INSTANCE = 0x62;
        public const int DALI103INSTANCE_DISABLE_INSTANCE = 0x63;
        public const int DALI103INSTANCE_QUERY_FEATURE_TYPE = 0x8E;
        public const int DALI103INSTANCE_QUERY_NEXT_FEATURE_TYPE = 0x8F;

        /// <summary>
        /// Feature command numbers restart at 0x00 and mean something only when sent to a feedback
        /// feature.
        /// </summary>
        public const int DALI103FEATURE_FEEDBACK_ACTIVATE = 0x00;
        public const int DALI103FEATURE_FEEDBACK_STOP = 0x01;
        public const int DALI103FEATURE_FEEDBACK_SET_ACT_BRIGHTNESS = 0x02;
        public const int DALI103FEATURE_FEEDBACK_SET_ACT_COLOR = 0x03;

        /// <summary>
        /// These go in the second byte after a first byte of 0xC1, the same value as
        /// DALI102Special_EnableDeviceX. Their numbers overlap the DALI103Input values.
        /// </summary>
        public const int DALI103_0xC1_TERMINATE = 0x00;
        public const int DALI103_0xC1_INITIALISE = 0x01;
        public const int DALI103_0xC1_RANDOMISE = 0x02;
        public const int DALI103_0xC1_COMPARE = 0x03;
        public const int DALI103_0xC1_WITHDRAW = 0x04;
        public const int DALI103_0xC1_SEARCH_ADDR_H = 0x05;
        public const int DALI103_0xC1_SEARCH_ADDR_M = 0x06;
        public const int DALI103_0xC1_SEARCH_ADDR_L = 0x07;
        public const int DALI103_0xC1_PROGRAM_SHORT_ADDR = 0x08;
        public const int DALI103_0xC1_QUERY_SHORT_ADDR = 0x0A;
        public const int DALI103_0xC1_WRITE_MEMORY = 0x20;

        /// <summary>
        /// Device type 8 commands are sent behind EnableDeviceX with 8, for example through
        /// sendDALI102DeviceTypeCommandWithDTRs, and take their values from the DTRs.
        /// </summary>
        public const int DALI209Color_SetTempColorTemperature = 0xE7;
        public const int DALI209Color_SetTempRGB = 0xEB;
        public const int DALI209Color_SetTempWAF = 0xEC;
    }
}
