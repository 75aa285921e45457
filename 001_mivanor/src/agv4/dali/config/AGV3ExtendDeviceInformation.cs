/*
 * Copies the device and extension settings inherited from AGV3ServerParameters to and from a keyed
 * text stream. saveToStream writes each value under a fixed "AGV3_n" key, then the grid-server
 * entries, the two variable arrays and three indexed lists of nested blocks. loadFromTokenStream
 * reads the same keys back into the same fields. The key strings are the only link between the two
 * methods, so a key renamed or renumbered in one must change to match in the other. Numbers, flags
 * and nested objects are turned into text on save and parsed back on load.
 */
using System.Collections.Generic;

namespace mivanor.agv4.dali.config {
    /// <summary>
    /// AGv3 擴充設備資訊，包含智慧分域、智慧場景、智慧觸發等設定。繼承自 AGV3ServerParameters，並提供相關的序列化和反序列化方法。
    /// </summary>
    /// <remarks>
    /// 這個類別是 AGv3 擴充設備資訊的實作，負責管理和維護與智慧分域、智慧場景和智慧觸發相關的設定資料。
    /// 它擴展了 AGV3ServerParameters，提供了將這些資料序列化到 StreamWriter 和從 SerialTokens 反序列化的方法。
    /// 這個類別在 AGv3 裝置的配置和管理中扮演著重要的角色，確保智慧功能的設定能夠被正確地儲存和恢復。
    /// </remarks>
    public class AGV3ExtendDeviceInformation : mivanor.agv4.implement.v3old.cmdobj.AGV3ServerParameters {
        /// <summary>
        /// 將 AGV3ExtendDeviceInformation 的內容序列化到指定的 StreamWriter 中，包含智慧分域、智慧場景、智慧觸發等設定。
        /// </summary>
        /// <param name="otBuf">要序列化到的 StreamWriter，用於寫入序列化後的資料。</param>
        /// <remarks>
        /// 這個方法將 AGV3ExtendDeviceInformation 物件的狀態序列化為一系列的鍵值對，並寫入指定的 StreamWriter 中。
        /// 每個設定項目都使用 SerializeSaver 的 saveToStream 方法進行序列化，確保資料能夠被正確地寫入到輸出流中。
        /// 這個方法在 AGv3 裝置的配置和管理中扮演著重要的角色，確保智慧功能的設定能夠被正確地儲存和恢復。
        /// </remarks>
        public void saveToStream(System.IO.StreamWriter otBuf) {
            // Each call writes one named value. The loader fetches every value by its key name,
            // not by its position in the stream.
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_1", this.ServiceInstanceName);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_2", this.ServiceHostName);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_3", this.ServerIP);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_4", this.ConfiguratorNo.ToString());
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_5", this.StateNo.ToString());
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_6", this.Company);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_7", this.URL);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_8", this.SupportFeature);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_9", this.ModelName);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_10", this.FirmProtocol);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_11", this.Email);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_12", this.UUID);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_13", this.TCPPort.ToString());
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_14", this.DALIChannelCount.ToString());
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_15", this.PreferConnection);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_16", this.MacAddress);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_17", this.TimeServer.asConfigureString());
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_18", this.AGCloudServer.asConfigureString());
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_19", this.CloudServiceKeys);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_20", this.NAT_ExtIP);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_21", this.NAT_ExtPort.ToString());
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_22", this.EthernetIPConfig);
            // The flag is stored as "1" or "0". On load only an exact "1" gives true, so any other
            // text reads as false.
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_23", this.EthernetUseStatic ? "1" : "0");
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_24", this.EthernetLocalIPv4);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_25", this.EthernetGatewayIPv4);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_26", this.EthernetMaskv4);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_27", this.DALIChannelTemperature);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_28", this.DALIChannelOverheat);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_29", this.ModBusDelay.ToString());
            // SecurityFlag and the SmartGrid enable bits are packed into an unsigned number on
            // save and unpacked again by copyFromUInt and CopyEnableFrom on load.
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_31", this.SecurityFlag.copyToUInt().ToString());
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_32", this.DALIThermalPoints.copyToString().ToString());
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_33", this.FirmwareVersion);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_34", this.HardwareVersion);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_35", this.SmartGrid.CopyEnableTo().ToString());
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_36", this.SmartGrid.GRIDMulticastPort.ToString());
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_37", this.SmartGrid.GRIDMulticastIP);
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_38", this.SmartGrid.myGRIDIndex.ToString());
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_39", this.SmartGrid.myGRIDID.ToString());
            // Each server gets its own key, suffixed with its array index: three servers give
            // AGV3_40_0, AGV3_40_1 and AGV3_40_2. The loader reads at most 256 of them and stops
            // at the first index whose text is empty, so only a gap-free run of non-empty entries
            // comes back.
            for (int i = 0; i < this.SmartGrid.GRIDServers.Length; i++) {
                mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_40_" + i.ToString(), this.SmartGrid.GRIDServers[i].serializeData());
            }
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_41", this.DiskSpace.ToString());
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_42", this.DiskFreeSpace.ToString());
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_43", this.MaxFile.ToString());
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_44", this.MaxFileSize.ToString());
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_45", this.DALIChannelPowerFlag.ToString());
            // The two uint lists are written as arrays and read back with
            // getSubTokenUINTArrayByName.
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_GVLS", this.GlobalSceneVariables.ToArray());
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_NVMS", this.NonVolatiledVariables.ToArray());
            // The count is written ahead of the blocks, but loadFromTokenStream does not read it.
            // It finds the blocks by probing AGV3_SMScene_0, _1, ... until one is missing.
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_SMScene_SIZE", this.SmartScenes.Count.ToString());
            for (int i = 0; i < this.SmartScenes.Count; i++) {
                // The braces are written raw around the scene's own keys so that each scene
                // becomes a nested token. On load, findSubTokenByName returns that token and the
                // scene parses it with its own loadFromTokenStream.
                otBuf.WriteLine("\"AGV3_SMScene_" + i.ToString() + "\" : { ");
                this.SmartScenes[i].saveToStream(otBuf);
                otBuf.WriteLine("}, ");
            }
            // Triggers use the same nested-block layout as the scenes, under AGV3_SMTrigger_i.
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_SMTrigger_SIZE", this.SmartTriggers.Count.ToString());
            for (int i = 0; i < this.SmartTriggers.Count; i++) {
                otBuf.WriteLine("\"AGV3_SMTrigger_" + i.ToString() + "\" : { ");
                this.SmartTriggers[i].saveToStream(otBuf);
                otBuf.WriteLine("}, ");
            }
            // Running scenes use the same nested-block layout, under AGV3_RunSMSCE_i.
            mivanor.agv4.util.SerializeSaver.saveToStream(otBuf, "AGV3_RunSMSCE_SIZE", this.RunningScenes.Count.ToString());
            for (int i = 0; i < this.RunningScenes.Count; i++) {
                otBuf.WriteLine("\"AGV3_RunSMSCE_" + i.ToString() + "\" : { ");
                this.RunningScenes[i].saveToStream(otBuf);
                otBuf.WriteLine("}, ");
            }
        }

        /// <summary>
        /// 從指定的 SerialTokens 中反序列化 AGV3ExtendDeviceInformation 的內容，恢復智慧分域、智慧場景、智慧觸發等設定。
        /// </summary>
        /// <param name="tks">用於反序列化的 SerialTokens，包含序列化後的資料。</param>
        /// <remarks>
        /// 這個方法將指定的 SerialTokens 中的資料反序列化到 AGV3ExtendDeviceInformation 物件的對應屬性中，恢復智慧分域、智慧場景、智慧觸發等設定。
        /// 每個設定項目都使用 SerialTokens 的 getSubTokenStringByName 或 getSubTokenULongByName 方法進行反序列化，確保資料能夠被正確地解析和恢復。
        /// 這個方法在 AGv3 裝置的配置和管理中扮演著重要的角色，確保智慧功能的設定能夠被正確地恢復和應用。
        /// </remarks>
        public void loadFromTokenStream(mivanor.agv4.util.SerialTokens tks) {
            // Scalar fields are assigned unconditionally, so each previous value is replaced by
            // whatever this call returns for its key.
            this.ServiceInstanceName = tks.getSubTokenStringByName("AGV3_1", "");
            this.ServiceHostName = tks.getSubTokenStringByName("AGV3_2", "");
            this.ServerIP = tks.getSubTokenStringByName("AGV3_3", "");
            this.ConfiguratorNo = tks.getSubTokenULongByName("AGV3_4", 0);
            this.StateNo = tks.getSubTokenULongByName("AGV3_5", 0);
            this.Company = tks.getSubTokenStringByName("AGV3_6", "");
            this.URL = tks.getSubTokenStringByName("AGV3_7", "");
            this.SupportFeature = tks.getSubTokenStringByName("AGV3_8", "");
            this.ModelName = tks.getSubTokenStringByName("AGV3_9", "");
            this.FirmProtocol = tks.getSubTokenStringByName("AGV3_10", "");
            this.Email = tks.getSubTokenStringByName("AGV3_11", "");
            this.UUID = tks.getSubTokenStringByName("AGV3_12", "");
            // Numbers are read as ulong and then cast down to the field's type (int or uint). A
            // value must fit that type to come back unchanged.
            this.TCPPort = (int)tks.getSubTokenULongByName("AGV3_13", 0);
            this.DALIChannelCount = (int)tks.getSubTokenULongByName("AGV3_14", 0);
            this.PreferConnection = tks.getSubTokenStringByName("AGV3_15", "");
            this.MacAddress = tks.getSubTokenStringByName("AGV3_16", "");
            // TimeServer and AGCloudServer are not replaced. Their existing objects parse the
            // string that asConfigureString wrote.
            this.TimeServer.asFromString(tks.getSubTokenStringByName("AGV3_17", ""));
            this.AGCloudServer.asFromString(tks.getSubTokenStringByName("AGV3_18", ""));
            // Cloud keys are read only when AGV3_19 is an array with at least CLOUD_KEY_COUNT
            // values; otherwise the current keys stay as they were. The loop runs over
            // CloudServiceKeys.Length, so the array's own length decides how many values are used.
            mivanor.agv4.util.SerialTokens cldtk = tks.findSubTokenByName("AGV3_19");
            if (cldtk != null && cldtk.isArray && cldtk.values.Count >= CLOUD_KEY_COUNT) {
                for (int i = 0; i < this.CloudServiceKeys.Length; i++) {
                    // ulong.TryParse stores 0 in the element when a value does not parse, so one
                    // bad entry zeroes that key without stopping the loop.
                    ulong.TryParse(cldtk.values[i], out this.CloudServiceKeys[i]);
                }
            }
            this.NAT_ExtIP = tks.getSubTokenStringByName("AGV3_20", "");
            this.NAT_ExtPort = (int)tks.getSubTokenULongByName("AGV3_21", 0);
            this.EthernetIPConfig = tks.getSubTokenStringByName("AGV3_22", "");
            this.EthernetUseStatic = tks.getSubTokenStringByName("AGV3_23", "") == "1";
            this.EthernetLocalIPv4 = tks.getSubTokenStringByName("AGV3_24", "");
            this.EthernetGatewayIPv4 = tks.getSubTokenStringByName("AGV3_25", "");
            this.EthernetMaskv4 = tks.getSubTokenStringByName("AGV3_26", "");
            cldtk = tks.findSubTokenByName("AGV3_27");
            // This follows the same rule as the cloud keys, with CHANNEL_COUNT as the minimum
            // length. A short or missing array leaves every channel's temperature untouched.
            if (cldtk != null && cldtk.isArray && cldtk.values.Count >= CHANNEL_COUNT) {
                for (int i = 0; i < this.DALIChannelTemperature.Length; i++) {
                    uint.TryParse(cldtk.values[i], out this.DALIChannelTemperature[i]);
                }
            }
            cldtk = tks.findSubTokenByName("AGV3_28");
            // Overheat values follow the same rule, and a value that fails uint.TryParse becomes
            // 0.
            if (cldtk != null && cldtk.isArray && cldtk.values.Count >= CHANNEL_COUNT) {
                for (int i = 0; i < this.DALIChannelOverheat.Length; i++) {
                    uint.TryParse(cldtk.values[i], out this.DALIChannelOverheat[i]);
                }
            }
            this.ModBusDelay = (int)tks.getSubTokenULongByName("AGV3_29", 0);
            this.SecurityFlag.copyFromUInt((uint)tks.getSubTokenULongByName("AGV3_31", 0));
            this.DALIThermalPoints.copyFromString(tks.getSubTokenStringByName("AGV3_32", ""));
            this.FirmwareVersion = tks.getSubTokenStringByName("AGV3_33", "");
            this.HardwareVersion = tks.getSubTokenStringByName("AGV3_34", "");
            this.SmartGrid.CopyEnableFrom((uint)tks.getSubTokenULongByName("AGV3_35", 0));
            this.SmartGrid.GRIDMulticastPort = (uint)tks.getSubTokenULongByName("AGV3_36", 0);
            this.SmartGrid.GRIDMulticastIP = tks.getSubTokenStringByName("AGV3_37", "");
            this.SmartGrid.myGRIDIndex = (uint)tks.getSubTokenULongByName("AGV3_38", 0);
            this.SmartGrid.myGRIDID = (uint)tks.getSubTokenULongByName("AGV3_39", 0u);
            // The grid-server list is rebuilt from scratch and assigned as a new array. The
            // previous GRIDServers array is therefore dropped even when no AGV3_40_ keys exist, in
            // which case the result is empty.
            List<mivanor.agv4.implement.v3old.AGV3SmartGridServerConfig> gsvrs = new List<agv4.implement.v3old.AGV3SmartGridServerConfig>();
            for (int i = 0; i < 256; i++) {
                string gsvr = tks.getSubTokenStringByName("AGV3_40_" + i.ToString(), "");
                // An empty or missing entry ends the list. For example, keys _0, _1 and _3 yield
                // two servers, because the absent _2 stops the scan.
                if (gsvr == null || gsvr.Length == 0) {
                    break;
                }
                mivanor.agv4.implement.v3old.AGV3SmartGridServerConfig cnfg = new agv4.implement.v3old.AGV3SmartGridServerConfig();
                cnfg.deserializeData(gsvr);
                gsvrs.Add(cnfg);
            }
            this.SmartGrid.GRIDServers = gsvrs.ToArray();
            this.DiskSpace = tks.getSubTokenULongByName("AGV3_41", 0);
            this.DiskFreeSpace = tks.getSubTokenULongByName("AGV3_42", 0);
            this.MaxFile = (uint)tks.getSubTokenULongByName("AGV3_43", 0);
            this.MaxFileSize = (uint)tks.getSubTokenULongByName("AGV3_44", 0);
            this.DALIChannelPowerFlag = (uint)tks.getSubTokenULongByName("AGV3_45", 0);
            uint[] v;
            // The variable lists change only when their key gives a non-null array. Unlike the
            // scene lists below, a missing key keeps the current contents.
            v = tks.getSubTokenUINTArrayByName("AGV3_GVLS");
            if (v != null) {
                this.GlobalSceneVariables.Clear();
                this.GlobalSceneVariables.AddRange(v);
            }
            v = tks.getSubTokenUINTArrayByName("AGV3_NVMS");
            if (v != null) {
                this.NonVolatiledVariables.Clear();
                this.NonVolatiledVariables.AddRange(v);
            }
            // Each list is built in a local first and then copied into the existing list object
            // with Clear and AddRange, so other holders of SmartScenes keep seeing the same
            // instance. A missing AGV3_SMScene_0 leaves the list empty.
            List<mivanor.agv4.implement.v3old.AGV3SmartScene> sslst = new List<agv4.implement.v3old.AGV3SmartScene>();
            // At most 500 blocks are read per list, and the scan stops at the first absent index.
            for (int i = 0; i < 500; i++) {
                cldtk = tks.findSubTokenByName("AGV3_SMScene_" + i.ToString());
                if (cldtk == null) {
                    break;
                }
                mivanor.agv4.implement.v3old.AGV3SmartScene item = new agv4.implement.v3old.AGV3SmartScene();
                item.loadFromTokenStream(cldtk);
                sslst.Add(item);
            }
            this.SmartScenes.Clear();
            this.SmartScenes.AddRange(sslst);
            List<mivanor.agv4.implement.v3old.AGV3Trigger> tglst = new List<agv4.implement.v3old.AGV3Trigger>();
            // Triggers are loaded under the same 500-block limit and first-gap rule.
            for (int i = 0; i < 500; i++) {
                cldtk = tks.findSubTokenByName("AGV3_SMTrigger_" + i.ToString());
                if (cldtk == null) {
                    break;
                }
                mivanor.agv4.implement.v3old.AGV3Trigger item = new agv4.implement.v3old.AGV3Trigger();
                item.loadFromTokenStream(cldtk);
                tglst.Add(item);
            }
            this.SmartTriggers.Clear();
            this.SmartTriggers.AddRange(tglst);
            List<mivanor.agv4.implement.v3old.AGV3ActiveSmartScene> rslst = new List<agv4.implement.v3old.AGV3ActiveSmartScene>();
            // Running scenes are loaded under the same 500-block limit and first-gap rule.
            for (int i = 0; i < 500; i++) {
                cldtk = tks.findSubTokenByName("AGV3_RunSMSCE_" + i.ToString());
                if (cldtk == null) {
                    break;
                }
                mivanor.agv4.implement.v3old.AGV3ActiveSmartScene item = new agv4.implement.v3old.AGV3ActiveSmartScene();
                item.loadFromTokenStream(cldtk);
                rslst.Add(item);
            }
            this.RunningScenes.Clear();
            this.RunningScenes.AddRange(rslst);
        }
    }
}
