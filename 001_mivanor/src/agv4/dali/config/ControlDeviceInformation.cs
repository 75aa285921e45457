/*
 * Holds a controller device's identity, version numbers, storage and thread limits, DALI bus power
 * and temperature settings, connection flags and clock. parseAGV3MDNSText fills AGV3Extend from
 * "key=value" text lines. saveToStream writes named entries through SerializeSaver, and
 * loadFromTokenStream reads the same names back from SerialTokens; both handle AGV3Extend and
 * AGV4Extend last. The two access-key methods lay DeviceUUID1 and DeviceUUID2 into 16-byte arrays
 * in two different byte orders. A load keeps the field initializers whenever a section is missing
 * or too short.
 */
using mivanor.agv4.dali.objs;
using mivanor.agv4.util;
using System.IO;

namespace mivanor.agv4.dali.config
{
    public class ControlDeviceInformation
    {
        public StorageInfo StorageInfo = new StorageInfo();
        public ThreadControlInformation ThreadInfo = new ThreadControlInformation();
        public ulong DeviceUUID1;
        public ulong DeviceUUID2;
        public uint VersionCode;
        public uint VersionDate;
        public string DeviceName;

        public bool DALIBusHeatDown;
        public bool DALIBusFanOn;
        public bool DALIBusSignalDown;
        public bool DALIModuleLockable;

        /// <summary>
        /// These five are the only DALI bus fields with non-zero initial values. They stay in
        /// effect until loadFromTokenStream finds a DALIBusPara1 entry with at least nine values.
        /// </summary>
        public bool DALIBusPowerEnabled = true;
        public int DALIBusDownTemperature = 80;
        public int DALIBusRestoreTemperature = 50;
        public int DALIBusFanOnTemperature = 50;
        public int DALIBusCurrentTemperature = 9999;
        public AGV4ExtendDeviceInformation AGV4Extend = new AGV4ExtendDeviceInformation();
        public AGV3ExtendDeviceInformation AGV3Extend = new AGV3ExtendDeviceInformation();

        public bool SigninPassed;
        public bool SigninRequired;
        public bool USB_GRID_Enabled;
        public bool BLE_GRIDEvt_Enabled;
        public bool BLEModuleInstalled;
        public bool USBConnected;
        public bool BLEConnected;
        public bool DALIPlusUDP;
        public bool ModBusTCP;

        public DeviceClock Clock = new DeviceClock();
        public bool DALIBusPowerOff;
        public bool DALIQuiescentModeOn;
        public bool SmartEnginePaused;
        public int DALIEngineShortAddress;
        public int DALIBusErrorOnTime;
        public int DALIBusErrorOffTime;
        public int DALIBusVotlageHigh;
        public int DALIBusVotlageLow;
        /// <summary>
        /// Returns everything after the first '=', so "url=a=b" gives "a=b". A line without '='
        /// gives an empty string, not null.
        /// </summary>
        string getAfterEqualText(string tt)
        {
            int pos = tt.IndexOf('=');
            if (pos >= 0)
            {
                return tt.Substring(pos + 1);
            }
            return "";
        }
        /// <summary>
        /// Parses the text after the first '=' as an unsigned number. A missing '=' returns 0, and
        /// so does text that TryParse rejects, because TryParse writes 0 on failure; "c#=12" gives
        /// 12 and "c#=x" gives 0.
        /// </summary>
        ulong getAfterEqualNo(string tt)
        {
            int pos = tt.IndexOf('=');
            if (pos >= 0)
            {
                ulong no = 0;
                ulong.TryParse(tt.Substring(pos + 1), out no);
                return no;
            }
            return 0;
        }
        /// <summary>
        /// Each line is matched by prefix, and lines matching no prefix are ignored. Fields whose
        /// key never appears keep their previous values. The prefixes share no leading text, so
        /// "company=" is never caught by "c#=".
        /// </summary>
        public void parseAGV3MDNSText(string[] lines)
        {
            for (int ii = 0; ii < lines.Length; ii++)
            {
                if (lines[ii].StartsWith("c#="))
                {
                    AGV3Extend.ConfiguratorNo = getAfterEqualNo(lines[ii]);
                }
                else if (lines[ii].StartsWith("s#="))
                {
                    AGV3Extend.StateNo = getAfterEqualNo(lines[ii]);
                }
                else if (lines[ii].StartsWith("ff="))
                {
                    // SupportFeature is also set by "a@sp=", ModelName by both "md=" and "a@mn=",
                    // and FirmProtocol by both "pv=" and "a@fp=". When both keys of a pair are
                    // present, the one later in the array wins.
                    AGV3Extend.SupportFeature = getAfterEqualText(lines[ii]);
                }
                else if (lines[ii].StartsWith("id="))
                {
                    AGV3Extend.UUID = getAfterEqualText(lines[ii]);
                }
                else if (lines[ii].StartsWith("md="))
                {
                    AGV3Extend.ModelName = getAfterEqualText(lines[ii]);
                }
                else if (lines[ii].StartsWith("pv="))
                {
                    AGV3Extend.FirmProtocol = getAfterEqualText(lines[ii]);
                }
                else if (lines[ii].StartsWith("company="))
                {
                    AGV3Extend.Company = getAfterEqualText(lines[ii]);
                }
                else if (lines[ii].StartsWith("url="))
                {
                    AGV3Extend.URL = getAfterEqualText(lines[ii]);
                }
                else if (lines[ii].StartsWith("a@sp="))
                {
                    AGV3Extend.SupportFeature = getAfterEqualText(lines[ii]);
                }
                else if (lines[ii].StartsWith("a@mn="))
                {
                    AGV3Extend.ModelName = getAfterEqualText(lines[ii]);
                }
                else if (lines[ii].StartsWith("a@fp="))
                {
                    AGV3Extend.FirmProtocol = getAfterEqualText(lines[ii]);
                }
                else if (lines[ii].StartsWith("email="))
                {
                    AGV3Extend.Email = getAfterEqualText(lines[ii]);
                }
                else if (lines[ii].StartsWith("a@tcp="))
                {
                    // The ulong result is narrowed to int, so a missing or unparsable port becomes
                    // 0.
                    AGV3Extend.TCPPort = (int)getAfterEqualNo(lines[ii]);
                }
                else if (lines[ii].StartsWith("dalichnl="))
                {
                    AGV3Extend.DALIChannelCount = (int)getAfterEqualNo(lines[ii]);
                }
            }
        }

        /// <summary>
        /// The entry names and array layouts written here must match the names and indices read by
        /// loadFromTokenStream. Storage and Threads are written as single strings produced by their
        /// own serializeSave methods.
        /// </summary>
        public void saveToStream(StreamWriter otBuf)
        {
            SerializeSaver.saveToStream(otBuf, "UUID1", DeviceUUID1.ToString());
            SerializeSaver.saveToStream(otBuf, "UUID2", DeviceUUID2.ToString());
            SerializeSaver.saveToStream(otBuf, "VerCode", VersionCode.ToString());
            SerializeSaver.saveToStream(otBuf, "VerDate", VersionDate.ToString());
            SerializeSaver.saveToStream(otBuf, "Name", DeviceName);
            SerializeSaver.saveToStream(otBuf, "Storage", StorageInfo.serializeSave());
            SerializeSaver.saveToStream(otBuf, "Threads", ThreadInfo.serializeSave());

            {
                int[] fss;
                // Fifteen values in a fixed order, with booleans written as 1 or 0. Indices 0–8
                // are the older set and 9–14 the extension; the loader reads the extension only
                // when all 15 are present.
                fss = new int[] { this.DALIBusPowerEnabled ? 1 : 0, this.DALIBusHeatDown ? 1 : 0, this.DALIBusFanOn ? 1 : 0, this.DALIBusSignalDown ? 1 : 0, this.DALIModuleLockable ? 1 : 0
                ,  this.DALIBusDownTemperature, this.DALIBusRestoreTemperature, this.DALIBusFanOnTemperature, this.DALIBusCurrentTemperature
                ,  this.DALIBusPowerOff ? 1:0, this.DALIEngineShortAddress, this.DALIBusErrorOnTime, this.DALIBusErrorOffTime, this.DALIBusVotlageHigh, this.DALIBusVotlageLow 
                };
                SerializeSaver.saveToStream(otBuf, "DALIBusPara1", fss);
            }
            {
                int[] fss;
                // Nine values, with booleans written as 1 or 0. The loader needs at least the
                // first seven, and treats index 7 (DALIPlusUDP) and index 8 (ModBusTCP) as
                // optional.
                fss = new int[] { this.SigninPassed ? 1 : 0, this.SigninRequired ? 1 : 0, this.USB_GRID_Enabled ? 1 : 0, this.BLE_GRIDEvt_Enabled ? 1 : 0, this.BLEModuleInstalled ? 1 : 0
                    , this.USBConnected ? 1 : 0, this.BLEConnected ? 1 : 0, this.DALIPlusUDP ? 1 : 0, this.ModBusTCP ? 1 : 0
                };
                SerializeSaver.saveToStream(otBuf, "SecCnf", fss);
            }
            AGV3Extend.saveToStream(otBuf);
            AGV4Extend.saveToStream(otBuf);
        }
        /// <summary>
        /// Reads the entries written by saveToStream. VersionCode and VersionDate default to 0, and
        /// the name and the two sub-strings default to "". Each boolean is true only when its
        /// stored value is exactly 1, so a stored 2 reads as false.
        /// </summary>
        public void loadFromTokenStream(SerialTokens tks)
        {
            this.DeviceUUID1 = tks.getSubTokenULongByName("UUID1");
            this.DeviceUUID2 = tks.getSubTokenULongByName("UUID2");
            this.VersionCode = (uint)tks.getSubTokenULongByName("VerCode", 0);
            this.VersionDate = (uint)tks.getSubTokenULongByName("VerDate", 0);
            this.DeviceName = tks.getSubTokenStringByName("Name", "");
            this.StorageInfo.deserializeSave(tks.getSubTokenStringByName("Storage", ""));
            this.ThreadInfo.deserializeSave(tks.getSubTokenStringByName("Threads", ""));
            {
                uint[] fss;
                fss = tks.getSubTokenUINTArrayByName("DALIBusPara1", 0, 0);
                // Fewer than nine values leave every DALI bus field at its current value. The same
                // holds when the entry is absent and the array comes back null.
                if (fss != null && fss.Length >= 9)
                {
                    this.DALIBusPowerEnabled = fss[0] == 1;
                    this.DALIBusHeatDown = fss[1] == 1;
                    this.DALIBusFanOn = fss[2] == 1;
                    this.DALIBusSignalDown = fss[3] == 1;
                    this.DALIModuleLockable = fss[4] == 1;
                    this.DALIBusDownTemperature = (int)fss[5];
                    this.DALIBusRestoreTemperature = (int)fss[6];
                    this.DALIBusFanOnTemperature = (int)fss[7];
                    this.DALIBusCurrentTemperature = (int)fss[8];
                    // An array holding 9 to 14 values loads only the first nine fields; the
                    // power-off, short-address, error-time and voltage fields keep their current
                    // values.
                    if (fss.Length >= 15)
                    {
                        this.DALIBusPowerOff = fss[9] == 1;
                        this.DALIEngineShortAddress = (int)fss[10];
                        this.DALIBusErrorOnTime = (int)fss[11];
                        this.DALIBusErrorOffTime = (int)fss[12];
                        this.DALIBusVotlageHigh = (int)fss[13];
                        this.DALIBusVotlageLow = (int)fss[14];
                    }
                }
            }
            {
                uint[] fss;
                fss = tks.getSubTokenUINTArrayByName("SecCnf", 0, 0);
                // Needs at least the seven older flags. A 7-value array leaves DALIPlusUDP and
                // ModBusTCP unchanged, and an 8-value array updates DALIPlusUDP but not ModBusTCP.
                if (fss != null && fss.Length >= 7)
                {
                    this.SigninPassed = fss[0] == 1;
                    this.SigninRequired = fss[1] == 1;
                    this.USB_GRID_Enabled = fss[2] == 1;
                    this.BLE_GRIDEvt_Enabled = fss[3] == 1;
                    this.BLEModuleInstalled = fss[4] == 1;
                    this.USBConnected = fss[5] == 1;
                    this.BLEConnected = fss[6] == 1;
                    if (fss.Length >= 8)
                    {
                        this.DALIPlusUDP = fss[7] == 1;
                    }
                    if (fss.Length >= 9)
                    {
                        this.ModBusTCP = fss[8] == 1;
                    }
                }
            }
            // Runs after the flat fields, matching the order in saveToStream.
            AGV3Extend.loadFromTokenStream(tks);
            AGV4Extend.loadFromTokenStream(tks);
        }
        /// <summary>
        /// DeviceUUID1 goes into bytes 0–7 and DeviceUUID2 into bytes 8–15, each least significant
        /// byte first. For example, DeviceUUID1 = 0x0102030405060708 gives bytes 0–7 = 08 07 06 05
        /// 04 03 02 01.
        /// </summary>
        public byte[] getV4AccessKey()
        {
            byte[] ackey = new byte[16];
            ackey[7] = (byte)(this.DeviceUUID1 >> 56);
            ackey[6] = (byte)(this.DeviceUUID1 >> 48);
            ackey[5] = (byte)(this.DeviceUUID1 >> 40);
            ackey[4] = (byte)(this.DeviceUUID1 >> 32);
            ackey[3] = (byte)(this.DeviceUUID1 >> 24);
            ackey[2] = (byte)(this.DeviceUUID1 >> 16);
            ackey[1] = (byte)(this.DeviceUUID1 >> 8);
            ackey[0] = (byte)(this.DeviceUUID1);

            ackey[15] = (byte)(this.DeviceUUID2 >> 56);
            ackey[14] = (byte)(this.DeviceUUID2 >> 48);
            ackey[13] = (byte)(this.DeviceUUID2 >> 40);
            ackey[12] = (byte)(this.DeviceUUID2 >> 32);
            ackey[11] = (byte)(this.DeviceUUID2 >> 24);
            ackey[10] = (byte)(this.DeviceUUID2 >> 16);
            ackey[9] = (byte)(this.DeviceUUID2 >> 8);
            ackey[8] = (byte)(this.DeviceUUID2);
            return ackey;
        }
        /// <summary>
        /// DeviceUUID2 fills bytes 0–7 and DeviceUUID1 fills bytes 8–15. Within each 8-byte group
        /// the high 32 bits come first, and each 32-bit half is least significant byte first. For
        /// example, DeviceUUID2 = 0x0102030405060708 gives bytes 0–7 = 04 03 02 01 08 07 06 05.
        /// </summary>
        public byte[] getIPV4AccessKey()
        {
            byte[] ackey = new byte[16];
            {
                ackey[3] = (byte)(this.DeviceUUID2 >> 56);
                ackey[2] = (byte)(this.DeviceUUID2 >> 48);
                ackey[1] = (byte)(this.DeviceUUID2 >> 40);
                ackey[0] = (byte)(this.DeviceUUID2 >> 32);
                ackey[7] = (byte)(this.DeviceUUID2 >> 24);
                ackey[6] = (byte)(this.DeviceUUID2 >> 16);
                ackey[5] = (byte)(this.DeviceUUID2 >> 8);
                ackey[4] = (byte)(this.DeviceUUID2);
            }
            {
                ackey[11] = (byte)(this.DeviceUUID1 >> 56);
                ackey[10] = (byte)(this.DeviceUUID1 >> 48);
                ackey[9] = (byte)(this.DeviceUUID1 >> 40);
                ackey[8] = (byte)(this.DeviceUUID1 >> 32);
                ackey[15] = (byte)(this.DeviceUUID1 >> 24);
                ackey[14] = (byte)(this.DeviceUUID1 >> 16);
                ackey[13] = (byte)(this.DeviceUUID1 >> 8);
                ackey[12] = (byte)(this.DeviceUUID1);
            }
            return ackey;
        }
    }
}
