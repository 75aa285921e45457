using System;

namespace mivanor.agv4.uipages.simpleui.util
{
    /// <summary>
    /// Texts of the energy page's totals, each value with the unit that fits its size.
    /// </summary>
    public static class DisplayTextFormat
    {
        /// <summary>
        /// CO2 equivalent, given in g (Wh times kg per kWh): "850.0 g", "12.50 kg", "3.20 t".
        /// </summary>
        public static string convertCarton(double g)
        {
            if (g < 0) g = 0;
            if (g < 1000) return g.ToString("0.0") + " g";
            if (g < 1000000) return (g / 1000).ToString("0.00") + " kg";
            return (g / 1000000).ToString("0.00") + " t";
        }

        /// <summary>Energy, given in Wh: "850.0 Wh", "12.50 kWh", "3.20 MWh".</summary>
        public static string convertEnergy(double wh)
        {
            if (wh < 0) wh = 0;
            if (wh < 1000) return wh.ToString("0.0") + " Wh";
            if (wh < 1000000) return (wh / 1000).ToString("0.00") + " kWh";
            return (wh / 1000000).ToString("0.00") + " MWh";
        }

        /// <summary>Light output, given in lumen-hours: "850 lmh", "12.50 klmh", "3.20 Mlmh".</summary>
        public static string convertLumenHour(double lmh)
        {
            if (lmh < 0) lmh = 0;
            if (lmh < 1000) return lmh.ToString("0") + " lmh";
            if (lmh < 1000000) return (lmh / 1000).ToString("0.00") + " klmh";
            return (lmh / 1000000).ToString("0.00") + " Mlmh";
        }
    }
}
