/*
 * Holds the application's process-wide settings as static fields, and saves some of them to the
 * current user's registry. loadAllAttributes opens or creates the settings key, then overwrites
 * the DALI flags, the activation code and the language index from the stored values.
 * saveAllAttributes writes those same values back. Boolean options are stored as the strings "1"
 * and "0", while the language index is stored as an integer. Every member is static, so a change
 * made anywhere is seen by all code in the process.
 */
using System;

namespace mivanor.agv4.configurator
{
    public class CommonAttributes
    {
        public static string VersionCode = "2026-06-01"; //DO NOT delete this version assign

        public static readonly int V4RecommendVersion = 20260421;
        public static readonly int V4IPRecommendVersion = 20260421;
        public static bool ClosingApp = false;

        public static int ExecutorControlFlag;

        public static System.Drawing.FontFamily MainFontFamily = System.Drawing.FontFamily.GenericSansSerif;
        public static System.Drawing.Font MainFont = null;

        public static float MainScale = 1f;

        /// <summary>
        /// Holds the moment the class was first initialized, not a fixed point in time.
        /// </summary>
        public static DateTime DALI_MuteTempStop = DateTime.Now;
        public static bool DALI_MuteAllDevices = false;
        public static bool DALI_102LoadAllBanks = false;
        public static bool DALI_ListIncludeUnaddress = true;

        public static bool DALI_AutoUploadChanges = false;
        public static bool DALI_ListFoundDevices = false;
        public static bool DALI_DisplayInMireds = false;
        public static bool DALI_DisplayInArcLevel = true;
        public static bool DALI_XYDisplayInRealNumber = true;
        
        public static int SelectedLanguagePack = 0;
        //list of DALI languages
        public static readonly int[] LanguageList = new int[]{     0, 1, 3 };

        public static readonly string DefaultUsername = "mivanor";
        public static readonly string DefaultUserPassword = "pass";

        public static readonly string DefaultV4Username = "admin";
        public static readonly string DefaultV4UserPassword = "PASS";

        public static readonly string DefaultKeywork = "AG04";
        public static readonly string DefaultCompany = "MivanorGreen";

        public static string VarCompanyName = "Mivanor Green Co., Ltd."; //Default company name.
        /// <summary>
        /// This is a single string holding several gateway type names separated by semicolons, so
        /// callers must split it to get the individual entries.
        /// </summary>
        public static string VarGatewayTypes = "USB Serial Gateways;BLE Serial Gateways;Mivanor SmartLink V3 Gateways;Mivanor SmartGeneration Gateway;ZenriVan DLC-02 DALI Gateway";
        public static string VarCloudServer = "cloud.mivanorgreen.example"; // default cloud server address
        public static string VarCloudPort = "8048"; // default cloud server port
        public static string VarServerModel = "Mivanor SmartLink DAlI Server3"; //Default master server...
        public static string VarServerCode = "MIVANOR"; //Default server code...

        public static string ZenriVanActivationCode = "";

        /// <summary>
        /// Settings live under HKEY_CURRENT_USER\SOFTWARE\MivanorGreen\AG04. Changing
        /// DefaultCompany or DefaultKeywork moves that path, so earlier saved settings are no
        /// longer found.
        /// </summary>
        public static readonly string registerykey = @"SOFTWARE\" + DefaultCompany + "\\" + DefaultKeywork;
        /// <summary>
        /// These subkey paths are built from registerykey, so they sit beneath the main settings
        /// key. C# runs static initializers in textual order, so every derived path must stay below
        /// the fields it concatenates; a field read before its initializer runs is null, which
        /// concatenates as empty.
        /// </summary>
        public static readonly string LastConnectionRegKey = registerykey + "\\LastConnection";
        public static readonly string SimpleUIRegKey = registerykey + "\\SimpleUI";
        /// <summary>
        /// These are value names, not paths: each Cnf name, along with the activation and language
        /// names below, is read and written as a value directly inside registerykey.
        /// </summary>
        public static readonly string CnfMuteAllDeviceRegKey = "MuteAllDevice";
        public static readonly string CnfAutoUploadChangesRegKey = "AutoUploadChanges";
        public static readonly string CnfListFoundDevicesRegKey = "ListFoundDevices";
        public static readonly string CnfDisplayInMiredsRegKey = "DisplayInMireds";
        public static readonly string CnfDisplayInDALIArcRegKey = "DisplayInDALIArcLevel";
        public static readonly string CnfDisplayXYInRealNumberRegKey = "DisplayXYInRealNumber";
        public static readonly string CnfLoadAll102BanksRegKey = "LoadAll102Banks";

        public static readonly string CnfDALIChannelIncludeUnaddress = "DALIIncludeUnaddress";
        public static readonly string ZenriVanActivationRegKey = "ZenriVanDLC02Act";
        public static readonly string CnfSelectedLanguageRegKey = "SelectLanguage";

        /// <summary>
        /// These are filled from embedded resources when the class is first initialized, and being
        /// readonly they cannot be reassigned afterwards.
        /// </summary>
        public static readonly string DEFAULT_LAN_TXT = Properties.Resources.UILocale_EN;
        public static readonly string DEFAULT_LAN_ADV_TXT = Properties.Resources.ToolLocaleAdv_EN;




        public static void loadAllAttributes()//called by load setting only
        {
            Microsoft.Win32.RegistryKey myHKey = Microsoft.Win32.Registry.CurrentUser;

            // The key is opened writable and created when absent, so on a first run it is empty
            // and every GetValue below returns null.
            Microsoft.Win32.RegistryKey MyReg = myHKey.OpenSubKey(registerykey, true);
            if (MyReg == null)
                MyReg = myHKey.CreateSubKey(registerykey, true);

            object value = MyReg.GetValue(CnfMuteAllDeviceRegKey);
            // "1".Equals(value) compares against an object, so it is true only when the stored
            // value is the string "1"; a numeric registry value of 1 or a missing value both give
            // false.
            CommonAttributes.DALI_MuteAllDevices = (value != null && "1".Equals(value));

            value = MyReg.GetValue(CnfAutoUploadChangesRegKey);
            CommonAttributes.DALI_AutoUploadChanges = (value != null && "1".Equals(value));

            value = MyReg.GetValue(CnfListFoundDevicesRegKey);
            CommonAttributes.DALI_ListFoundDevices = (value != null && "1".Equals(value));

            value = MyReg.GetValue(CnfDisplayInMiredsRegKey);
            CommonAttributes.DALI_DisplayInMireds = (value != null && "1".Equals(value));

            value = MyReg.GetValue(CnfDisplayInDALIArcRegKey);
            // This is the only flag that treats a missing value as true, so arc levels are shown
            // until the option is saved. Any stored value other than "1" still turns it off.
            CommonAttributes.DALI_DisplayInArcLevel = (value == null || "1".Equals(value));

            value = MyReg.GetValue(CnfDisplayXYInRealNumberRegKey);
            CommonAttributes.DALI_XYDisplayInRealNumber = (value != null && "1".Equals(value));

            value = MyReg.GetValue(CnfLoadAll102BanksRegKey);
            CommonAttributes.DALI_102LoadAllBanks = (value != null && "1".Equals(value));

            value = MyReg.GetValue(ZenriVanActivationRegKey);
            // A missing value becomes an empty string rather than null, which lets
            // saveAllAttributes write it back, since RegistryKey.SetValue rejects null.
            CommonAttributes.ZenriVanActivationCode = (value == null) ? "" : value.ToString();

            value = MyReg.GetValue(CnfDALIChannelIncludeUnaddress);
            CommonAttributes.DALI_ListIncludeUnaddress = (value != null && "1".Equals(value));

            value = MyReg.GetValue(CnfSelectedLanguageRegKey);
            // When the value is absent the field keeps its current value. When it is present but
            // not an integer, TryParse writes 0 through the out argument: a stored "3" gives 3,
            // and a stored "x" resets the field to 0.
            if (value != null)
                int.TryParse(value.ToString(), out CommonAttributes.SelectedLanguagePack);

            MyReg.Close();
        }

        /// <summary>
        /// This mirrors loadAllAttributes value by value, so a setting added to one method needs a
        /// matching line in the other or it will not survive a restart.
        /// </summary>
        public static void saveAllAttributes()
        {
            Microsoft.Win32.RegistryKey myHKey = Microsoft.Win32.Registry.CurrentUser;

            Microsoft.Win32.RegistryKey MyReg = myHKey.OpenSubKey(registerykey, true);
            if (MyReg == null)
                MyReg = myHKey.CreateSubKey(registerykey, true);


            MyReg.SetValue(CnfMuteAllDeviceRegKey, CommonAttributes.DALI_MuteAllDevices ? "1" : "0");
            MyReg.SetValue(CnfAutoUploadChangesRegKey, CommonAttributes.DALI_AutoUploadChanges ? "1" : "0");
            MyReg.SetValue(CnfListFoundDevicesRegKey, CommonAttributes.DALI_ListFoundDevices ? "1" : "0");
            MyReg.SetValue(CnfDisplayInMiredsRegKey, CommonAttributes.DALI_DisplayInMireds ? "1" : "0");
            MyReg.SetValue(CnfDisplayInDALIArcRegKey, CommonAttributes.DALI_DisplayInArcLevel ? "1" : "0");
            MyReg.SetValue(CnfDisplayXYInRealNumberRegKey, CommonAttributes.DALI_XYDisplayInRealNumber ? "1" : "0");
            MyReg.SetValue(CnfLoadAll102BanksRegKey, CommonAttributes.DALI_102LoadAllBanks ? "1" : "0");

            MyReg.SetValue(CnfDALIChannelIncludeUnaddress, CommonAttributes.DALI_ListIncludeUnaddress ? "1" : "0");
            MyReg.SetValue(ZenriVanActivationRegKey, CommonAttributes.ZenriVanActivationCode);            
            // The value is passed as an int, so SetValue stores it as a DWORD rather than a
            // string. loadAllAttributes reads it back through ToString and int.TryParse.
            MyReg.SetValue(CnfSelectedLanguageRegKey, CommonAttributes.SelectedLanguagePack);

            // Flush forces the written values out to the registry before the handle is closed.
            MyReg.Flush();
            MyReg.Close();
        }
    }
}
