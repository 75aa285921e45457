using System;
using mivanor.agv4.dali.objs;

namespace mivanor.agv4.dali.ems
{
    /// <summary>
    /// One saved reading of a gear's energy and diagnostics data (IEC 62386-252/253 banks as
    /// cached in DALI102Gear.EMSData), with the level and colour temperature at that time.
    /// </summary>
    public class EMSRecord
    {
        public DateTime RecordTime;
        public DALI102Gear Gear;
        public double InputPower;
        public double InputApparentPower;
        public double OutputPower;
        public double InputVoltage;
        public int DriverTemperature;
        public int LuminaireTemperature;
        public int ArcLevel;
        /// <summary>Colour temperature in mirek, 0 when the gear is not in colour-temperature mode.</summary>
        public int ColorTemperature;

        /// <summary>
        /// The gear's current cached values; readings the gear does not give (-1) count as 0.
        /// </summary>
        public static EMSRecord fromGear(DALI102Gear gear, DateTime time)
        {
            EMSRecord rc = new EMSRecord();
            rc.RecordTime = time;
            rc.Gear = gear;
            rc.InputPower = Math.Max(0, gear.EMSData.getInputActivePower());
            rc.InputApparentPower = Math.Max(0, gear.EMSData.getInputApparentPower());
            rc.OutputPower = Math.Max(0, gear.EMSData.getOutputPower());
            rc.InputVoltage = Math.Max(0, gear.EMSData.getDriverInputVoltage());
            rc.DriverTemperature = gear.EMSData.getDriverTemperature(0);
            rc.LuminaireTemperature = gear.EMSData.getLuminaireTemperature(0);
            rc.ArcLevel = gear.ArcLevel;
            if (gear.DT8Color != null && gear.DT8Color.CurrentColorType == DALI209Color.COLOR_TYPE_COLOR_TEMPERATURE)
                rc.ColorTemperature = gear.DT8Color.CurrentColorTemperature;
            return rc;
        }
    }
}
