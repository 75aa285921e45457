namespace mivanor.agv4.dali.objs
{
    /// <summary>
    /// DALI device type numbers (IEC 62386-2xx parts).
    /// </summary>
    public static class DeviceInformation
    {
        public const int DEVICE_TYPE_DT8 = 8;
    }
}
