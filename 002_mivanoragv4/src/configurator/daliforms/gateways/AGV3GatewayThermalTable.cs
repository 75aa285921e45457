/*
 * Turns a reading scaled against 1024 (or 4096) into a value from 0 to 125 by lookup in one of two
 * descending tables, five units per entry, with linear interpolation between entries. getADCPoint
 * goes the other way by picking one table entry with no interpolation.
 */
namespace mivanor.agv4.configurator.daliforms.gateways
{
    public class AGV3GatewayThermalTable
    {

        public static readonly double[] NTC4131KR = { 158.214, 122.259, 95.227, 74.73, 59.065, 47.000, 37.643, 30.334, 24.591, 20.048, 16.433, 13.539, 11.209, 9.328, 7.798, 6.544, 5.518, 4.674, 3.972, 3.388, 2.902, 2.494, 2.150, 1.860, 1.615, 1.406 };
        public static readonly double[] NTC4250KR = { 357.012, 272.500, 209.710, 162.651, 127.080, 100.000, 79.222, 63.167, 50.677, 40.904, 33.195, 27.091, 22.224, 18.323, 15.184, 12.635, 10.566, 8.873, 7.481, 6.337, 5.384, 4.594, 3.934, 3.380, 2.916, 2.522 };

        public static double getTemperature(double baseV, double sensP, int table)
        {
            double[] NTC_TAB;
            double R1;

            double senP;

            if (table == 0)
            {

                R1 = 49.9;
                NTC_TAB = NTC4250KR;
                // baseV cancels out, so senP = R1·x/(1−x) with x = sensP/1024. For example, sensP
                // 512 gives x 0.5 and senP 49.9.
                senP = R1 * baseV * sensP / 1024.0 / (baseV - baseV * sensP / 1024.0);
            }
            else if (table == 1)
            {
                R1 = 4.99;
                NTC_TAB = NTC4131KR;
                senP = R1 * baseV * sensP / 1024.0 / (baseV - baseV * sensP / 1024.0);
            } 
            else if (table == 10)
            {
                R1 = 49.9;
                NTC_TAB = NTC4250KR;
                senP = R1 * baseV * sensP / 4096.0 / (baseV - baseV * sensP / 4096.0);
            }
            else
            {
                R1 = 49.99;
                NTC_TAB = NTC4250KR;
                senP = R1 * baseV * sensP / 1024.0 / (baseV - baseV * sensP / 1024.0);
            }

            // A senP above the first entry clamps to 0. One below every entry falls through to
            // 125, which is the last entry's position (25×5).
            if (NTC_TAB[0] < senP) return 0;
            for (int i = 1; i < NTC_TAB.Length; i++)
            {
                if (NTC_TAB[i] < senP)
                {
                    // Interpolates between entries i−1 and i. With senP 49.9, i is 9 (50.677 >
                    // 49.9 > 40.904), the fraction is 0.777/9.773·5 ≈ 0.40, and the result is 8·5
                    // + 0.40 ≈ 40.4.
                    double tTemp = (NTC_TAB[i - 1] - senP) / (NTC_TAB[i - 1] - NTC_TAB[i]) * 5.0;
                    tTemp = (i - 1) * 5 + tTemp;
                    return tTemp;
                }
            }
            return 125;
        }

        /// <summary>
        /// Reads NTC4250KR with R1 49.9. sensP/5, truncated, picks the entry: 42 gives index 8, so
        /// 50.677/(50.677+49.9)·baseV ≈ 0.504·baseV. Indices past the end use the last entry.
        /// </summary>
        public static double getADCPoint(double baseV, double sensP, int table)
        {
            double[] NTC_TAB = NTC4250KR;
            double R2 = NTC_TAB[0];
            double R1 = 49.9;
            int rtIdxi = (int)(sensP / 5.0);
            if (rtIdxi >= NTC_TAB.Length) R2 = NTC_TAB[NTC_TAB.Length - 1];
            else if (rtIdxi > 0) R2 = NTC_TAB[rtIdxi];
            return R2 / (R2 + R1) * baseV;
        }

    }


}
