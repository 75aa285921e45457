using System;
using System.Globalization;

namespace mivanor.agv4.configurator.util
{
    /// <summary>
    /// Texts of the IEC 62386-102 fade times, indexed by the 4-bit fade time code, so a list
    /// filled from them gives back the code as its selected index.
    /// </summary>
    public static class FadingTimeCalculator
    {
        /// <summary>
        /// Code 0 is no fade (or the extended fade time, where the gear has one); code n (1-15)
        /// is 0.5 * sqrt(2^n) seconds: 0.7, 1.0, 1.4 ... 90.5 s.
        /// </summary>
        public static readonly string[] FadeTime = buildFadeTimes();

        private static string[] buildFadeTimes()
        {
            string[] texts = new string[16];
            texts[0] = "0 s";
            for (int n = 1; n < 16; n++)
            {
                double seconds = 0.5 * Math.Sqrt(Math.Pow(2, n));
                texts[n] = seconds.ToString("0.0", CultureInfo.InvariantCulture) + " s";
            }
            return texts;
        }
    }
}
