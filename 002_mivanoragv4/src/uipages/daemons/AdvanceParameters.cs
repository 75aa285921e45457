using System;
using System.Collections.Generic;
using Microsoft.Win32;
using mivanor.agv4.dali.config;
using mivanor.agv4.uipages.simpleui.util;

namespace mivanor.agv4.uipages.daemons
{
    /// <summary>
    /// Runtime state of one advanced service of the simple UI, kept in the registry under
    /// HKCU\ConfigurationFile.registerykey\(name), one value per field (ints as DWORD, Active as
    /// "T"/"F", region indexes as "0,2,5").
    /// </summary>
    public abstract class AdvanceParametersBase
    {
        /// <summary>
        /// Stored as "T"/"F". Its presence is what marks a key as saved.
        /// </summary>
        public bool Active = false;

        protected abstract string KeyName { get; }
        protected abstract void writeValues(RegistryKey key);
        protected abstract void readValues(RegistryKey key);

        public void saveParametersToRegistry()
        {
            RegistryKey root = Registry.CurrentUser;
            // CreateSubKey creates the missing path. On a null result nothing is written.
            RegistryKey key = root.CreateSubKey(ConfigurationFile.registerykey + "\\" + KeyName);
            if (key != null)
            {
                key.SetValue("Active", Active ? "T" : "F");
                writeValues(key);
                key.Close();
            }
            root.Close();
        }

        /// <summary>
        /// Reads the saved values; false (and the fields unchanged) when none were saved.
        /// </summary>
        public bool getParametersFromRegistry()
        {
            RegistryKey root = Registry.CurrentUser;
            RegistryKey key = root.OpenSubKey(ConfigurationFile.registerykey + "\\" + KeyName, false);
            // A key without an "Active" value counts as never saved, and no other value is read.
            bool found = key != null && key.GetValue("Active") != null;
            if (found)
            {
                // Anything except the exact string "T" reads as false, including a DWORD.
                Active = "T".Equals(key.GetValue("Active"));
                readValues(key);
            }
            if (key != null) key.Close();
            root.Close();
            return found;
        }

        protected static int getInt(RegistryKey key, string name, int def)
        {
            object o = key.GetValue(name);
            // Values written by SetValue(int) come back as int (DWORD). A string such as "15" is
            // parsed. A missing value or unparsable text gives def.
            if (o is int) return (int)o;
            int v;
            if (o != null && int.TryParse(o.ToString(), out v)) return v;
            return def;
        }

        protected static void saveRegions(RegistryKey key, List<int> regions)
        {
            // This method, loadRegions and copyRegions all lock the list itself, so they never
            // interleave on the same list.
            lock (regions)
            {
                // [0, 2, 5] is stored as "0,2,5". An empty list is stored as "".
                key.SetValue("RegionIndexs", string.Join(",", regions));
            }
        }

        protected static void loadRegions(RegistryKey key, List<int> regions)
        {
            lock (regions)
            {
                regions.Clear();
                // A missing value reads as "", whose single empty piece fails to parse, so the
                // list stays empty. Pieces that are not numbers are skipped.
                foreach (string s in (key.GetValue("RegionIndexs", "") + "").Split(','))
                {
                    int v;
                    if (int.TryParse(s, out v)) regions.Add(v);
                }
            }
        }

        /// <summary>The indexes in ui.Regions of the regions a service controls.</summary>
        protected static void copyRegions(UIConfiguration ui, List<UICnfRegion> src, List<int> regions)
        {
            lock (regions)
            {
                regions.Clear();
                foreach (UICnfRegion r in src)
                {
                    // Regions that are not in ui.Regions are dropped. A region listed twice in src
                    // is added twice.
                    int ix = ui.Regions.IndexOf(r);
                    if (ix >= 0) regions.Add(ix);
                }
            }
        }

        /// <summary>"HH:MM" as hour and minute; text that does not parse leaves them.</summary>
        protected static void parseTime(string text, ref int hour, ref int minute)
        {
            // "12:30" gives 12 and 30. "12" or "12:30:00" leaves both unchanged. There is no range
            // check, so "25:99" is taken as is.
            string[] p = (text ?? "").Split(':');
            int h, m;
            if (p.Length == 2 && int.TryParse(p[0], out h) && int.TryParse(p[1], out m))
            {
                hour = h;
                minute = m;
            }
        }

        /// <summary>A colour temperature like "2700K" in kelvin; def when it does not parse.</summary>
        protected static int parseKelvin(string text, int def)
        {
            int v;
            // "2700K" and " 3000k " parse to 2700 and 3000. "K" alone trims to "" and returns def.
            if (int.TryParse((text ?? "").Trim().TrimEnd('K', 'k'), out v)) return v;
            return def;
        }
    }

    public class AdvanceMiddayRestCCTParameters : AdvanceParametersBase
    {
        public List<int> RegionIndexs = new List<int>();
        /// <summary>
        /// These starting values stay in place when copyFrom cannot parse a time or kelvin text, or
        /// when the registry lacks a value.
        /// </summary>
        public int StartHour = 12, StartMinute = 0, StartCCTLv = 2700, StartFadingTime = 8, StartDimDown = 10;
        public int EndHour = 13, EndMinute = 0, EndScene = 15, EndFadingTime = 8;

        protected override string KeyName { get { return "MiddayRestCCT"; } }

        public void copyFrom(UIConfiguration ui, UICnfAdvCtrl_MiddayRestCCT src)
        {
            Active = src.Enabled;
            copyRegions(ui, src.ControlRegions, RegionIndexs);
            parseTime(src.StartTime, ref StartHour, ref StartMinute);
            // The current value is the fallback, so bad text keeps the last good temperature.
            StartCCTLv = parseKelvin(src.StartCCTLv, StartCCTLv);
            StartFadingTime = src.StartFadingTime;
            StartDimDown = src.StartDimDownCount;
            parseTime(src.EndTime, ref EndHour, ref EndMinute);
            EndScene = src.EndScene;
            EndFadingTime = src.EndFadingTime;
        }

        protected override void writeValues(RegistryKey key)
        {
            saveRegions(key, RegionIndexs);
            key.SetValue("StartHour", StartHour);
            key.SetValue("StartMinute", StartMinute);
            key.SetValue("StartCCTLv", StartCCTLv);
            key.SetValue("StartFadingTime", StartFadingTime);
            key.SetValue("StartDimDown", StartDimDown);
            key.SetValue("EndHour", EndHour);
            key.SetValue("EndMinute", EndMinute);
            key.SetValue("EndScene", EndScene);
            key.SetValue("EndFadingTime", EndFadingTime);
        }

        protected override void readValues(RegistryKey key)
        {
            loadRegions(key, RegionIndexs);
            StartHour = getInt(key, "StartHour", StartHour);
            StartMinute = getInt(key, "StartMinute", StartMinute);
            StartCCTLv = getInt(key, "StartCCTLv", StartCCTLv);
            StartFadingTime = getInt(key, "StartFadingTime", StartFadingTime);
            StartDimDown = getInt(key, "StartDimDown", StartDimDown);
            EndHour = getInt(key, "EndHour", EndHour);
            EndMinute = getInt(key, "EndMinute", EndMinute);
            EndScene = getInt(key, "EndScene", EndScene);
            EndFadingTime = getInt(key, "EndFadingTime", EndFadingTime);
        }
    }

    public class AdvanceCircadianLightingParameters : AdvanceParametersBase
    {
        public List<int> RegionIndexs = new List<int>();

        protected override string KeyName { get { return "CircadianLighting"; } }

        public void copyFrom(UIConfiguration ui, UICnfAdvCtrl_CircadianLighting src)
        {
            Active = src.Enabled;
            copyRegions(ui, src.ControlRegions, RegionIndexs);
        }

        protected override void writeValues(RegistryKey key)
        {
            saveRegions(key, RegionIndexs);
        }

        protected override void readValues(RegistryKey key)
        {
            loadRegions(key, RegionIndexs);
        }
    }

    public class AdvanceEnergyManagerParameters : AdvanceParametersBase
    {
        public List<int> RegionIndexs = new List<int>();
        /// <summary>Gears read per pass of the EMS reader.</summary>
        public int EMSReadSpeed = 8;
        /// <summary>Minutes between two saved EMS records of a gear.</summary>
        public int EMSSavePeriod = 15;
        /// <summary>kg CO2 equivalent per kWh, as text.</summary>
        public string CO2eKW = "0.58";

        protected override string KeyName { get { return "EnergyManager"; } }

        public void copyFrom(UIConfiguration ui, UICnfAdvCtrl_EnergyManagement src)
        {
            Active = src.Enabled;
            copyRegions(ui, src.ControlRegions, RegionIndexs);
            EMSReadSpeed = src.ReadSpeed;
            EMSSavePeriod = src.ReadPeriod;
            CO2eKW = src.CO2eKW;
        }

        protected override void writeValues(RegistryKey key)
        {
            saveRegions(key, RegionIndexs);
            key.SetValue("EMSReadSpeed", EMSReadSpeed);
            key.SetValue("EMSSavePeriod", EMSSavePeriod);
            // A null is stored as "".
            key.SetValue("CO2eKW", CO2eKW ?? "");
        }

        protected override void readValues(RegistryKey key)
        {
            loadRegions(key, RegionIndexs);
            EMSReadSpeed = getInt(key, "EMSReadSpeed", EMSReadSpeed);
            EMSSavePeriod = getInt(key, "EMSSavePeriod", EMSSavePeriod);
            // A missing value keeps the current text. Any other stored type is turned into its
            // string form.
            CO2eKW = key.GetValue("CO2eKW", CO2eKW) + "";
        }
    }

    public class AdvanceOfficeOffControlParameters : AdvanceParametersBase
    {
        public List<int> RegionIndexs = new List<int>();
        public int TurnOffHour = 17, TurnOffMinute = 0, LastHour = 3, LastMinute = 0;
        public int TurnOffCCT = 2700, RepeatMinutes = 60, TurnOffSpeed = 8;

        protected override string KeyName { get { return "OfficeOffControl"; } }

        public void copyFrom(UIConfiguration ui, UICnfAdvCtrl_OfficeOffControl src)
        {
            Active = src.Enabled;
            copyRegions(ui, src.ControlRegions, RegionIndexs);
            parseTime(src.TurnOffTime, ref TurnOffHour, ref TurnOffMinute);
            parseTime(src.LastTurnOffTime, ref LastHour, ref LastMinute);
            TurnOffCCT = parseKelvin(src.TurnOffCCTLv, TurnOffCCT);
            RepeatMinutes = src.RepeatOffMinute;
            TurnOffSpeed = src.TurnOffSpeed;
        }

        protected override void writeValues(RegistryKey key)
        {
            saveRegions(key, RegionIndexs);
            key.SetValue("TurnOffHour", TurnOffHour);
            key.SetValue("TurnOffMinute", TurnOffMinute);
            key.SetValue("LastHour", LastHour);
            key.SetValue("LastMinute", LastMinute);
            key.SetValue("TurnOffCCT", TurnOffCCT);
            key.SetValue("RepeatMinutes", RepeatMinutes);
            key.SetValue("TurnOffSpeed", TurnOffSpeed);
        }

        protected override void readValues(RegistryKey key)
        {
            loadRegions(key, RegionIndexs);
            TurnOffHour = getInt(key, "TurnOffHour", TurnOffHour);
            TurnOffMinute = getInt(key, "TurnOffMinute", TurnOffMinute);
            LastHour = getInt(key, "LastHour", LastHour);
            LastMinute = getInt(key, "LastMinute", LastMinute);
            TurnOffCCT = getInt(key, "TurnOffCCT", TurnOffCCT);
            RepeatMinutes = getInt(key, "RepeatMinutes", RepeatMinutes);
            TurnOffSpeed = getInt(key, "TurnOffSpeed", TurnOffSpeed);
        }
    }

    public class AdvanceModBusTCPParameters : AdvanceParametersBase
    {
        /// <summary>
        /// Starts at 502, the standard Modbus TCP port.
        /// </summary>
        public int TCPPort = 502;

        protected override string KeyName { get { return "ModBusTCP"; } }

        public void copyFrom(UIConfiguration ui, UICnfAdvCtrl_ModBusTCP src)
        {
            Active = src.Enabled;
            TCPPort = src.TCPPort;
        }

        protected override void writeValues(RegistryKey key)
        {
            key.SetValue("TCPPort", TCPPort);
        }

        protected override void readValues(RegistryKey key)
        {
            TCPPort = getInt(key, "TCPPort", TCPPort);
        }
    }
}
