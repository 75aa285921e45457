namespace mivanor.agv4.dali.objs
{
    /// <summary>
    /// Instance byte values that address a feature of an input device (IEC 62386-103). The same
    /// values as the DALIINST_ constants of DALI103GenericInputsCtrl.
    /// </summary>
    public static class DALI103Features
    {
        public static readonly int DALIINST_FEATURE_TODEVICE = DALI103GenericInputsCtrl.DALIINST_FEATURE_TODEVICE;
        public static readonly int DALIINST_FEATURE_ALL = DALI103GenericInputsCtrl.DALIINST_FEATURE_ALL;
    }
}
