namespace mivanor.agv4.dali.objs
{
    /// <summary>
    /// The DT8 colour data of a control gear (IEC 62386-209): the colour it shows now and the
    /// colours stored with its power-on level, system failure level and 16 scenes.
    /// </summary>
    public class DALI209Color
    {
        /// <summary>
        /// The colour type bits of IEC 62386-209 (colour status / colour type features).
        /// </summary>
        public const int COLOR_TYPE_COLOR_TEMPERATURE = 0x20;
        public const int COLOR_TYPE_RGBWAF = 0x80;

        /// <summary>
        /// 0 when not known, else one of the COLOR_TYPE values.
        /// </summary>
        public int CurrentColorType = 0;
        /// <summary>
        /// In mirek; 0 when not known.
        /// </summary>
        public int CurrentColorTemperature = 0;

        public DALI209ColorOutputState PowerOnLevel = new DALI209ColorOutputState();
        public DALI209ColorOutputState SystemFailureLevel = new DALI209ColorOutputState();
        public DALI209ColorOutputState[] Scenes = new DALI209ColorOutputState[16];

        public DALI209Color()
        {
            for (int i = 0; i < Scenes.Length; i++)
                Scenes[i] = new DALI209ColorOutputState();
        }

        /// <summary>
        /// The current colour temperature in kelvin; 0 when it is not known.
        /// </summary>
        public int currentCTinKelvin()
        {
            if (CurrentColorTemperature <= 0 || CurrentColorTemperature >= 0xFFFF)
                return 0;
            return 1000000 / CurrentColorTemperature;
        }
    }
}
