namespace mivanor.agv4.dali.objs
{
    /// <summary>
    /// The feedback feature of an input device or of one of its instances: what it can do, its
    /// settings, and the instance byte its feature commands are sent to.
    /// </summary>
    public class DALI103Feedback
    {
        public static readonly int CAPABLE_VISUAL = 0x01;
        public static readonly int CAPABLE_BRIGHTNESS = 0x02;
        public static readonly int CAPABLE_COLOR = 0x04;
        public static readonly int CAPABLE_AUDIO = 0x08;
        public static readonly int CAPABLE_PITCH = 0x10;
        public static readonly int CAPABLE_VOLUME = 0x20;
        public static readonly int CAPABLE_BRIGHTNESS_DEVICEWISED = 0x40;

        public static readonly int COLOR_CAPABLE_RED_AVAILABLE = 0x01;
        public static readonly int COLOR_CAPABLE_GREEN_AVAILABLE = 0x02;
        public static readonly int COLOR_CAPABLE_BLUE_AVAILABLE = 0x04;
        public static readonly int COLOR_CAPABLE_4LEVELS = 0x08;
        public static readonly int COLOR_CAPABLE_MIXABLE = 0x10;
        public static readonly int COLOR_CAPABLE_COLOR_DEVICEWISED = 0x20;

        public bool Activated = false;
        public ushort Capability = 0;
        /// <summary>
        /// 255 means not known; every colour option is then offered.
        /// </summary>
        public ushort ColorCapability = 255;
        /// <summary>
        /// Bits 0-2 duty, bits 3-5 period, bits 6-7 cycles.
        /// </summary>
        public ushort Timing = 0;
        public ushort ActiveBrightness = 0;
        public ushort InactiveBrightness = 0;
        /// <summary>
        /// Two bits per colour: red in bits 0-1, green in 2-3, blue in 4-5.
        /// </summary>
        public ushort ActiveColor = 0;
        public ushort InactiveColor = 0;
        public ushort ActiveVolume = 0;
        public ushort ActivePitch = 0;
        /// <summary>
        /// The instance byte of the feedback commands. A new feedback belongs to the device.
        /// </summary>
        public int TargetAddress = DALI103GenericInputsCtrl.DALIINST_FEATURE_TODEVICE;

        public DALI103Feedback() { }

        public void asToInstance(int insno)
        {
            TargetAddress = DALI103GenericInputsCtrl.DALIINST_FEATURE_TOINST + (insno & 0x1F);
        }
        public void asToAllInstance()
        {
            TargetAddress = DALI103GenericInputsCtrl.DALIINST_FEATURE_ALLINST;
        }
        public void asToInstanceGroup(int grp)
        {
            TargetAddress = DALI103GenericInputsCtrl.DALIINST_FEATURE_TOINSTGROUP + (grp & 0x1F);
        }
        public void asToInstanceType(int type)
        {
            TargetAddress = DALI103GenericInputsCtrl.DALIINST_FEATURE_TOINSTTYPE + (type & 0x1F);
        }

        public bool isCapableColor()
        {
            return (Capability & CAPABLE_COLOR) != 0;
        }
        /// <summary>
        /// True when the colour can be set but is one colour for the whole device, so the active
        /// and inactive states cannot differ in colour.
        /// </summary>
        public bool isColorSharedColors()
        {
            return isCapableColor() && (ColorCapability & COLOR_CAPABLE_COLOR_DEVICEWISED) != 0;
        }
    }
}
