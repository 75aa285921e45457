/*
 * Keeps the UI's settings in two places: the gateway configuration as a file in a "UIPages" folder
 * under the user's Documents, and small preferences as values under one HKCU registry key. The
 * file is first written to a ".back" temp file and then renamed. openLastFile reads it back,
 * falling back to the temp file, and returns the first gateway. The static parameter objects and
 * flags are shared process-wide state: save methods write the registry and then update the field,
 * and get methods read the registry and cache the value. The getters open the key for writing and
 * create it if it is missing.
 */
using mivanor.agv4.uipages.daemons;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace mivanor.agv4.uipages.simpleui.util {
	public class ConfigurationFile {
		/// <summary>
		/// Resolved under Registry.CurrentUser, so each Windows user has separate settings.
		/// </summary>
		public static readonly String registerykey = "SOFTWARE\\" + mivanor.agv4.configurator.CommonAttributes.DefaultCompany + "\\TablectUI";
		/// <summary>
		/// Every registry value in this class, including display, cloud and feature flags, lives
		/// under this one subkey, not only connection data.
		/// </summary>
		public static readonly String LastConnectionRegKey = registerykey + "\\LastConnection";
		public static String[] MonthString = new String[] { "January", "February", "March", "April", "May", "June",
			"July", "August", "September", "October", "November", "December" };
		public static String[] MonthShortString = new String[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun",
			"Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
		public static readonly String[] FaceColorOptions = new String[] { "Dark", "Light" };
		/// <summary>
		/// Starts empty; nothing in this class adds entries.
		/// </summary>
		public static readonly Dictionary<String, String> LanguageTexts = new Dictionary<String, String>();
		public static readonly String LanguagePack = "lanLocale.txt";
		public static readonly String workFolder = "UIPages";
		public static readonly String LastConfigurationFile = "LastConfiguration.cnf";
		/// <summary>
		/// Temp name used while a save is in progress; openLastFile reads it when the main file is
		/// absent.
		/// </summary>
		public static readonly String LastConfigurationTemp = "LastConfiguration.cnf.back";
        /// <summary>
        /// Cached copy of the registry value; refreshed by getScreenAlwaysOn and
        /// saveScreenAlwaysOn.
        /// </summary>
        public static Boolean ScreenAlwaysOn = false;
		public static Boolean ActiveSyncStatusOn = false;
		/// <summary>
		/// Interval in milliseconds; 100 is also the fallback when the registry value is missing or
		/// unreadable.
		/// </summary>
		public static int ActiveSyncTimeSpeed = 100;
        /// <summary>
        /// These parameter objects are shared state; saveNewUIConfigurationFile fills them and
        /// openLastFile clears their Active flags.
        /// </summary>
        public static AdvanceMiddayRestCCTParameters MidRestCCTParameters = new AdvanceMiddayRestCCTParameters();
        public static AdvanceCircadianLightingParameters CircadianParameters = new AdvanceCircadianLightingParameters();
		public static AdvanceEnergyManagerParameters EnergyManagerParameters = new AdvanceEnergyManagerParameters();
		public static AdvanceOfficeOffControlParameters OfficeOffParameters = new AdvanceOfficeOffControlParameters();
		public static AdvanceModBusTCPParameters ModBusTCPParameters = new AdvanceModBusTCPParameters();
		public static Boolean DetailPageShowResettableValues = true;

		/// <summary>
		/// Returns Documents\UIPages, creating it on first use, or null if it cannot be created.
		/// </summary>
		public static DirectoryInfo getWorkingFolder() {
			String folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			String[] pastFolders = Directory.GetDirectories(folderPath);
			int ownPathLength = folderPath.Length;
			String workingFolder = "";
			for (int i = 0; i < pastFolders.Length; i++) {
				// Strips the parent path and its separator so only the child name is compared; the
				// comparison is case-sensitive, so "uipages" would not match and a new folder
				// would be created.
				if (pastFolders[i].Substring(ownPathLength + 1) == workFolder) {
					workingFolder = pastFolders[i];
					break;
				}
			}
			if (workingFolder.Length == 0) {
				DirectoryInfo folderInfo = new DirectoryInfo(folderPath);
				DirectoryInfo wFolder = folderInfo.CreateSubdirectory(workFolder);
				if ((wFolder == null) || (wFolder.Exists == false)) return null;
				workingFolder = wFolder.FullName;
			}
			return new DirectoryInfo(workingFolder);
		}

		/// <summary>
		/// Copies the UI configuration's feature settings into the shared parameter objects, each
		/// set inactive, and writes the configuration file. Only if that write succeeds are the
		/// settings stored in the registry and the loaded flag set to true. On failure it returns
		/// false, with the in-memory objects already changed and the registry untouched.
		/// </summary>
		public static Boolean saveNewUIConfigurationFile(mivanor.agv4.dali.MivanorConfiguration gw) {
			mivanor.agv4.dali.config.UIConfiguration uiConfig = gw.mainUIFile();
			CircadianParameters.copyFrom(uiConfig, uiConfig.AdvCircadianLighting);
			CircadianParameters.Active = false; // need to loading once
			MidRestCCTParameters.copyFrom(uiConfig, uiConfig.AdvMiddayRest);
			MidRestCCTParameters.Active = false; // need to loading once
			EnergyManagerParameters.copyFrom(uiConfig, uiConfig.AdvEnergyManager);
			EnergyManagerParameters.Active = false; // need to loading once
			OfficeOffParameters.copyFrom(uiConfig, uiConfig.AdvOfficeOff);
			OfficeOffParameters.Active = false; // need to loading once
			ModBusTCPParameters.copyFrom(uiConfig, uiConfig.AdvModBusTCP);
			ModBusTCPParameters.Active = false; // need to loading once
			// Persisting the parameters and the loaded flag only after a successful file write
			// keeps the registry from claiming a configuration that was never saved.
			if (saveUIConfigurationFile(gw)) {
				saveCircadianParameters();
				saveMiddayRestCCTParameters();
				EnergyManagerParameters.copyFrom(uiConfig, uiConfig.AdvEnergyManager);
				EnergyManagerParameters.Active = false; // need to loading once
				saveEnergyManagerParameters ();
				saveOfficeOffControlParameters ();
				saveUIFileLoadedStatus (true);
				return true;
			};
			return false;
		}

		/// <summary>
		/// Writes gw to the temp file first, so a failed serialization never leaves a half-written
		/// main file. Then it replaces the main file by deleting it and renaming the temp. Returns
		/// false only when the working folder is unavailable.
		/// </summary>
		public static Boolean saveUIConfigurationFile(mivanor.agv4.dali.MivanorConfiguration gw) {
			// Reloads energy-manager settings and the screen flag from the registry as a side
			// effect before saving.
			getEnergyManagerParameters();
			getScreenAlwaysOn();
			DirectoryInfo workingFolder = getWorkingFolder();
			if ((workingFolder == null) || (workingFolder.Exists == false)) return false;
			// FileMode.Create truncates any leftover temp file from an earlier interrupted save.
			FileStream writer = new FileStream(workingFolder.FullName + "\\" + LastConfigurationTemp, FileMode.Create, FileAccess.Write);
			StreamWriter sw = new StreamWriter(writer);
			gw.saveToStream(sw);
			sw.Close();
			writer.Close();
			FileInfo checkExistingLastFile = new FileInfo(workingFolder.FullName + "\\" + LastConfigurationFile);
			// MoveTo will not overwrite, so the old file must be removed first; between these two
			// steps only the temp file exists.
			if ( checkExistingLastFile.Exists ) {
				checkExistingLastFile.Delete();
			}
			FileInfo checkTempFileExisting = new FileInfo(workingFolder.FullName + "\\" + LastConfigurationTemp);
			checkTempFileExisting.MoveTo(workingFolder.FullName + "\\" + LastConfigurationFile );
			return true;
		}

		/// <summary>
		/// The connection user is stored as a plain registry string value and the password encrypted
		/// for the current Windows user, together with the device UUID as "UUID1.UUID2".
		/// </summary>
		public static void saveFileTypes(String cnType, String cnName, String usr, String pas, mivanor.agv4.dali.MivanorGateway gw) {
			RegistryKey root = Registry.CurrentUser;
			RegistryKey key = root.OpenSubKey(LastConnectionRegKey, true);
			// CreateSubKey opens the key if another caller created it meanwhile; key is only null
			// if both calls fail.
			if (key == null) key = root.CreateSubKey(LastConnectionRegKey, true);
			if (key != null) {
				key.SetValue("ConnType", cnType);
				key.SetValue("ConnName", cnName);
				key.SetValue("ConnUser", usr);
				key.SetValue("ConnPass", ProtectedData.Protect(System.Text.Encoding.UTF8.GetBytes(pas), null, DataProtectionScope.CurrentUser));
				// Stored as a string in the form "UUID1.UUID2", not as two separate values.
				key.SetValue("ConnUUID", gw.Cache.DeviceInformation.DeviceUUID1.ToString () + "." + gw.Cache.DeviceInformation.DeviceUUID2.ToString());
			}
			root.Close();
		}

		public static void saveDisplayFace(String face) {
			RegistryKey root = Registry.CurrentUser;
			RegistryKey key = root.OpenSubKey(LastConnectionRegKey, true);
			if (key == null) key = root.CreateSubKey(LastConnectionRegKey, true);
			if (key != null) {
				key.SetValue("DisplayFace", face);
			}
			root.Close();
		}

		public static String getDisplayFace() {
			RegistryKey root = Registry.CurrentUser;
			RegistryKey key = root.OpenSubKey(LastConnectionRegKey, true);
			if (key == null) key = root.CreateSubKey(LastConnectionRegKey, true);
			// Returns "Dark" when the value has never been saved.
			Object o = "Dark";
			if (key != null) {
				o = key.GetValue("DisplayFace", "Dark");
			}
			root.Close();
			return o.ToString();
		}

		public static void saveDisplayLanguage(String language) {
			RegistryKey root = Registry.CurrentUser;
			RegistryKey key = root.OpenSubKey(LastConnectionRegKey, true);
			if (key == null) key = root.CreateSubKey(LastConnectionRegKey, true);
			if (key != null) {
				key.SetValue("DisplayLanguage", language);
			}
			root.Close();
		}

		public static String getDisplayLanguage() {
			RegistryKey root = Registry.CurrentUser;
			RegistryKey key = root.OpenSubKey(LastConnectionRegKey, true);
			if (key == null) key = root.CreateSubKey(LastConnectionRegKey, true);
			Object o = "Dark";
			if (key != null) {
				// A missing value yields "EN"; the "Dark" initialiser only applies if the key
				// cannot be opened or created.
				o = key.GetValue("DisplayLanguage", "EN");
			}
			root.Close();
			return o.ToString();
		}

		public static void saveUsingCloudParameter(Boolean useCloud) {
			RegistryKey root = Registry.CurrentUser;
			RegistryKey key = root.OpenSubKey(LastConnectionRegKey, true);
			if (key == null) key = root.CreateSubKey(LastConnectionRegKey, true);
			if (key != null) {
				// Booleans here are stored as "T"/"F" strings rather than registry booleans.
				key.SetValue("UsingCloud", (useCloud == true) ? "T" : "F");
			}
			root.Close();
		}

		public static Boolean getUsingCloudParameter() {
			RegistryKey root = Registry.CurrentUser;
			RegistryKey key = root.OpenSubKey(LastConnectionRegKey, true);
			if (key == null) key = root.CreateSubKey(LastConnectionRegKey, true);
			Object o = "F";
			if (key != null) {
				o = key.GetValue("UsingCloud", "F");
			}
			root.Close();
			// Only the exact string "T" means true; a missing value, "t" or any other type reads
			// as false.
			return ("T".Equals(o));
		}

		public static void saveUIFileLoadedStatus(Boolean loaded) {
			RegistryKey root = Registry.CurrentUser;
			RegistryKey key = root.OpenSubKey(LastConnectionRegKey, true);
			if (key == null) key = root.CreateSubKey(LastConnectionRegKey, true);
			if (key != null) {
				key.SetValue("LoadedUIFile", (loaded == true) ? "T" : "F");
			}
			root.Close();
		}

		public static Boolean getUIFileLoadedStatus() {
			RegistryKey root = Registry.CurrentUser;
			RegistryKey key = root.OpenSubKey(LastConnectionRegKey, true);
			if (key == null) key = root.CreateSubKey(LastConnectionRegKey, true);
			Object o = "F";
			if (key != null) {
				o = key.GetValue("LoadedUIFile", "F");
			}
			root.Close();
			return ("T".Equals(o));
		}

		/// <summary>
		/// Each save/get pair delegates to the parameter object, which handles its own registry
		/// storage.
		/// </summary>
		public static void saveEnergyManagerParameters ()
		{
			EnergyManagerParameters.saveParametersToRegistry ();
		}

		public static Boolean getEnergyManagerParameters() {
			return EnergyManagerParameters.getParametersFromRegistry();
		}

		public static void saveMiddayRestCCTParameters()
		{
			MidRestCCTParameters.saveParametersToRegistry();
		}

		public static Boolean getMiddayRestCCTParameters()
		{
			return MidRestCCTParameters.getParametersFromRegistry();
		}

		public static void saveCircadianParameters()
		{
			CircadianParameters.saveParametersToRegistry();
		}

		public static Boolean getCircadianParameters()
		{
			return CircadianParameters.getParametersFromRegistry();
		}

		public static void saveOfficeOffControlParameters()
		{
			OfficeOffParameters.saveParametersToRegistry();
		}

		public static Boolean getOfficeOffControlParameters()
		{
			return OfficeOffParameters.getParametersFromRegistry();
		}

		public static void saveModBusTCPParameters()
		{
			ModBusTCPParameters.saveParametersToRegistry();
		}

		public static Boolean getModBusTCPParameters()
		{
			return ModBusTCPParameters.getParametersFromRegistry();
		}

		///   set the Screen On/Off Status,
		///   1) set Property
		///   2) save to registry
		public static void saveScreenAlwaysOn (Boolean enable) {
			RegistryKey root = Registry.CurrentUser;
			RegistryKey key = root.OpenSubKey(LastConnectionRegKey, true);
			if (key == null)
				key = root.CreateSubKey(LastConnectionRegKey, true);
			if (key != null) {
				// SetValue stores a Boolean as the string "True"/"False", so getScreenAlwaysOn
				// normally reads back a String.
				key.SetValue("ScreenAlwaysOn", enable );
			}
			root.Close();
			// The cached field is updated even if the key could not be opened, so memory and
			// registry can differ.
			ScreenAlwaysOn = enable;
		}

		///   get Screen On/Off Status,
		public static Boolean getScreenAlwaysOn() {
			RegistryKey root = Registry.CurrentUser;
			RegistryKey key = root.OpenSubKey(LastConnectionRegKey, true);
			if (key == null)
				key = root.CreateSubKey(LastConnectionRegKey, true);
			// Defaults to true when nothing has been stored.
			Object o = true;
			if (key != null) {
				o = key.GetValue("ScreenAlwaysOn", true );
			}
			root.Close();
			if (o is Boolean) {
				ScreenAlwaysOn = (Boolean)o;
			} else if (o is String) {
				// Any string other than a case-insensitive "false" counts as on, e.g. "True", "0"
				// or "".
				ScreenAlwaysOn = (((String)o).ToUpper () != "FALSE");
			} else {
				ScreenAlwaysOn = true;
			}
			return ScreenAlwaysOn;
		}

		///   on/off
		public static void saveActiveSyncStatusOn(Boolean enable) {
			RegistryKey root = Registry.CurrentUser;
			RegistryKey key = root.OpenSubKey(LastConnectionRegKey, true);
			if (key == null)
				key = root.CreateSubKey(LastConnectionRegKey, true);
			if (key != null) {
				key.SetValue("ActiveSyncOn", enable);
			}
			root.Close();
			ActiveSyncStatusOn = enable;
		}

		///   get Active Sync On/Off Status,
		public static Boolean getActiveSyncStatusOn() {
			RegistryKey root = Registry.CurrentUser;
			RegistryKey key = root.OpenSubKey(LastConnectionRegKey, true);
			if (key == null)
				key = root.CreateSubKey(LastConnectionRegKey, true);
			Object o = true;
			if (key != null) {
				o = key.GetValue("ActiveSyncOn", true);
			}
			root.Close();
			if (o is Boolean) {
				ActiveSyncStatusOn = (Boolean)o;
			} else if (o is String) {
				ActiveSyncStatusOn = (((String)o).ToUpper() != "FALSE");
			} else {
				ActiveSyncStatusOn = true;
			}
			return ActiveSyncStatusOn;
		}

		///   set active sync
		public static void saveActiveSyncTimeSpeed(int timespeed) {
			RegistryKey root = Registry.CurrentUser;
			RegistryKey key = root.OpenSubKey(LastConnectionRegKey, true);
			if (key == null)
				key = root.CreateSubKey(LastConnectionRegKey, true);
			if (key != null) {
				// An int is stored as a DWORD and read back as an int, which takes the first
				// branch in getActiveSyncTimeSpeed.
				key.SetValue("ActiveSyncTimeSpeed", timespeed);
			}
			root.Close();
			ActiveSyncTimeSpeed = timespeed;
		}

		///   get Active Sync Time (ms),
		public static int getActiveSyncTimeSpeed() {
			RegistryKey root = Registry.CurrentUser;
			RegistryKey key = root.OpenSubKey(LastConnectionRegKey, true);
			if (key == null)
				key = root.CreateSubKey(LastConnectionRegKey, true);
			Object o = true;
			if (key != null) {
				// When the value is missing, the default true is neither int nor String, so the
				// else branch sets 100.
				o = key.GetValue("ActiveSyncTimeSpeed", true);
			}
			root.Close();
			if (o is int) {
				ActiveSyncTimeSpeed = (int)o;
			} else if (o is String) {
				// TryParse writes directly into the static field; on failure it leaves 0 there,
				// which the next line replaces with 100.
				if (!int.TryParse (o.ToString (), out ActiveSyncTimeSpeed)) {
					// error
					ActiveSyncTimeSpeed = 100;
				}
			} else {
				ActiveSyncTimeSpeed = 100;
			}
			return ActiveSyncTimeSpeed;
		}

		/// <summary>
		/// Returns the first gateway of the last saved configuration, or null when the folder, both
		/// files, the parsed config or its gateways are missing or empty. Before loading it
		/// refreshes the energy-manager parameters and the screen flag from the registry.
		/// </summary>
		public static mivanor.agv4.dali.MivanorGateway openLastFile() {
			getEnergyManagerParameters();
			getScreenAlwaysOn();
			DirectoryInfo workingFolder = getWorkingFolder();
			if ((workingFolder == null) || (workingFolder.Exists == false)) return null;
			mivanor.agv4.dali.MivanorConfiguration config;
			// The main file can be absent if a save stopped between deleting it and renaming the
			// temp; the temp file is then the latest complete copy.
			if (!File.Exists(workingFolder.FullName + "\\" + LastConfigurationFile)) {
				if (!File.Exists(workingFolder.FullName + "\\" + LastConfigurationTemp)) {
					return null;
				}
				// avoiding problem in transfering
				config = mivanor.agv4.configurator.ConfigFileOpener.OpenConfigurationFile(
						workingFolder.FullName + "\\" + LastConfigurationTemp, getUsingCloudParameter());
			} else {
				config = mivanor.agv4.configurator.ConfigFileOpener.OpenConfigurationFile(
						workingFolder.FullName + "\\" + LastConfigurationFile, getUsingCloudParameter());
			}
			if (config == null) return null;
			if (config.Gateways == null) return null;
			if (config.Gateways.Count == 0) return null;
			mivanor.agv4.dali.config.UIConfiguration ui = config.mainUIFile();
			// Features disabled in the loaded UI configuration are forced inactive; enabled ones
			// keep whatever Active value they already had.
			if (! ui.AdvEnergyManager.Enabled) {
				EnergyManagerParameters.Active = false;
			}
			if (! ui.AdvCircadianLighting.Enabled) {
				CircadianParameters.Active = false;
			}
			if (! ui.AdvMiddayRest.Enabled) {
				MidRestCCTParameters.Active = false;
			}
			if (! ui.AdvOfficeOff.Enabled) {
				OfficeOffParameters.Active = false;
			}
			return config.Gateways[0];
		}

        /// <summary>
        /// True if any of the four feature parameter objects is marked Active.
        /// </summary>
        public static Boolean isAnyServiceDaemonOn()
        {
            return (MidRestCCTParameters.Active ||
                    CircadianParameters.Active ||
                    EnergyManagerParameters.Active ||
                    OfficeOffParameters.Active);
        }
	}
}
