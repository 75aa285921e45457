using System;
using System.Collections.Generic;
using mivanor.agv4.dali.objs;

namespace mivanor.agv4.dali.ems
{
    /// <summary>
    /// The EMS records of a group of gears summed over one save period (StartTime to StartTime
    /// plus the period). Powers are sums over the period's records, energies in Wh, times in
    /// seconds; DimmingLv, DimmingCTInKelvin (mirek) and DriverTemperature are sums that the
    /// reader divides by RecordCount.
    /// </summary>
    public class EMSSummaryData
    {
        public DateTime StartTime;
        public int RecordCount;
        public double InputApparentVA;
        public double InputPower;
        public double OutputPower;
        public double StandbyPower;
        public double ConversionLossPower;
        public double InputVoltage;
        public double InputEnergy;
        public double OutputEnergy;
        public double OutputLumenHour;
        public double TotalInputMaxPower;
        public double HighestDriverTemperature = -100;
        public double HighestLumenTemperature = -100;
        public double DimmingLv;
        public double DimmingCTInKelvin;
        public double DriverTemperature;
        public long DriverUsedTime;
        public long LumenUsedTime;

        public bool isOnTheSameDate(DateTime day)
        {
            return StartTime.Date == day.Date;
        }

        /// <summary>
        /// Sums the records of the listed gears per save period (savePeriod minutes, periods
        /// counted from midnight), oldest first, and keeps the newest maxCount periods. Each record
        /// stands for one gear over one period: its powers times the period give the energies,
        /// and it adds the period's seconds to the driver time when the gear takes input power and
        /// to the lumen time when the lamp is on. InputVoltage is the mean over the records.
        /// </summary>
        public static List<EMSSummaryData> analysisGernalEMSRecordsOfAll(List<DALI102Gear> gears, List<EMSRecord> records,
            int savePeriod, int maxCount)
        {
            if (savePeriod <= 0) savePeriod = 15;
            SortedDictionary<DateTime, EMSSummaryData> periods = new SortedDictionary<DateTime, EMSSummaryData>();
            double hours = savePeriod / 60.0;
            foreach (EMSRecord rc in records)
            {
                if (rc == null || !gears.Contains(rc.Gear)) continue;
                DateTime t = rc.RecordTime;
                int minute = t.Hour * 60 + t.Minute;
                DateTime start = t.Date.AddMinutes(minute - minute % savePeriod);
                EMSSummaryData sm;
                if (!periods.TryGetValue(start, out sm))
                {
                    sm = new EMSSummaryData();
                    sm.StartTime = start;
                    periods.Add(start, sm);
                }
                sm.RecordCount++;
                sm.InputApparentVA += rc.InputApparentPower;
                sm.InputPower += rc.InputPower;
                sm.OutputPower += rc.OutputPower;
                if (rc.OutputPower == 0) sm.StandbyPower += rc.InputPower;
                else if (rc.InputPower > rc.OutputPower) sm.ConversionLossPower += rc.InputPower - rc.OutputPower;
                sm.InputVoltage += rc.InputVoltage;
                sm.InputEnergy += rc.InputPower * hours;
                sm.OutputEnergy += rc.OutputPower * hours;
                if (rc.ArcLevel > 0 && rc.ArcLevel < 255)
                {
                    sm.OutputLumenHour += DALI102Gear.getDimmingPercentage(rc.ArcLevel) / 100.0 * rc.Gear.EMSData.OutputLumenAtMax;
                    sm.LumenUsedTime += savePeriod * 60;
                    sm.DimmingLv += DALI102Gear.getDimmingPercentage(rc.ArcLevel);
                }
                if (rc.InputPower > 0) sm.DriverUsedTime += savePeriod * 60;
                sm.TotalInputMaxPower += rc.Gear.EMSData.InputPowerAtMax * hours;
                sm.DimmingCTInKelvin += rc.ColorTemperature;
                sm.DriverTemperature += rc.DriverTemperature;
                if (rc.DriverTemperature > sm.HighestDriverTemperature) sm.HighestDriverTemperature = rc.DriverTemperature;
                if (rc.LuminaireTemperature > sm.HighestLumenTemperature) sm.HighestLumenTemperature = rc.LuminaireTemperature;
            }
            List<EMSSummaryData> list = new List<EMSSummaryData>(periods.Values);
            foreach (EMSSummaryData sm in list)
                sm.InputVoltage /= sm.RecordCount;
            if (maxCount >= 0 && list.Count > maxCount)
                list.RemoveRange(0, list.Count - maxCount);
            return list;
        }
    }
}
