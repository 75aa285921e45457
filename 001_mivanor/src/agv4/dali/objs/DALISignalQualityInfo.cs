namespace mivanor.agv4.dali.objs
{
    /// <summary>
    /// DALI bus signal quality as DALIAdvancedCommandsCtrl.readDALIBusSignalQuality measures it:
    /// high and low levels in mV, the worst bit-time deviation, 16 bit-time samples, and a 0-100
    /// rating for voltage and for timing.
    /// </summary>
    public class DALISignalQualityInfo
    {
        public int SignalVoltageRating;
        public int SignalVoltageHigh;
        public int SignalVoltageLow;
        public int SignalTimingWorse;
        public int SignalTimingRating;
        public int[] SingalTimings = new int[16];
    }
}
