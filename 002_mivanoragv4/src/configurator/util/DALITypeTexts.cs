namespace mivanor.agv4.configurator.util
{
    /// <summary>
    /// Display names of IEC 62386-103 input instance types (parts 301-306) and of instance
    /// feature types (part 300 + feature number), translated through the DALITYPES language set
    /// (keys instType0.. and feature32..).
    /// </summary>
    public static class DALITypeTexts
    {
        private const string LANGUAGE_SET = "DALITYPES";

        /// <summary>
        /// Instance types 0-6: 0 is an instance without a defined type, 1-6 are parts 301-306.
        /// </summary>
        private static readonly string[] instanceTypeNames =
        {
            "Generic",
            "Push Button",
            "Absolute Input",
            "Occupancy Sensor",
            "Light Sensor",
            "Colour Sensor",
            "General Purpose Sensor"
        };

        public static string getInstanceTypeDisplayName(int type)
        {
            string def = (type >= 0 && type < instanceTypeNames.Length)
                ? instanceTypeNames[type]
                : "Unknown Type " + type.ToString();
            return ToolDisplayLanguage.getDisplayText(LANGUAGE_SET, "instType" + type.ToString(), def);
        }

        /// <summary>
        /// Feature 32 is feedback (part 332) and 33 manual configuration (part 333); any other
        /// feature shows its part number.
        /// </summary>
        public static string getFeatureDisplayName(ushort feature)
        {
            string def;
            switch (feature)
            {
                case 32:
                    def = "Feedback";
                    break;
                case 33:
                    def = "Manual Configuration";
                    break;
                default:
                    def = "Feature (IEC 62386-" + (300 + feature).ToString() + ")";
                    break;
            }
            return ToolDisplayLanguage.getDisplayText(LANGUAGE_SET, "feature" + feature.ToString(), def);
        }
    }
}
