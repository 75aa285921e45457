/*
 * Holds the gateway's stored settings: device network addresses, several advanced lighting-control
 * features, floor plans and UI option flags. Most classes write their fields as named tokens
 * through SerializeSaver.saveToStream and read them back from a SerialTokens tree under the same
 * names, so each key written on save must match the key read on load. Classes that refer to
 * regions store them as positions in the owning UIConfiguration's Regions list and turn them back
 * into objects on load. That list must therefore already be filled, in the same order as when
 * saved, before these loaders run. Server addresses that are really IPv4 are kept as IPv4-mapped
 * IPv6 strings, converted both ways by getter and setter pairs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using mivanor.agv4.util;
using System.Runtime.CompilerServices;
using System.IO;
using System.Net;

namespace mivanor.agv4.dali.config
{
    /// <summary>
    /// Network, server and grid settings for one device, persisted under the keys AGV4IP_1 to
    /// AGV4IP_19. The IPv4 Ethernet values are held as ulong numbers. The cloud, MQTT and NAT
    /// bridge servers are held as IPv6 text.
    /// </summary>
    public class AGV4ExtendDeviceInformation
    {
        public string ActiveConnectionIP;
        public string BLEDeviceName = "";
        /// <summary>
        /// Kept as IPv6 text even when the server is IPv4. setCloudServerIPv4 writes the mapped
        /// form, and getCloudServerIPv4 pulls the last four bytes back out.
        /// </summary>
        public string CloudServerV6IP = "0000:0000:0000:0000:0000:0000:0000:0000";
        public ulong EthernetV4IP;
        public ulong EthernetV4Mask;
        public ulong EthernetV4Gateway;
        public ulong EthernetV4MacAddress;

        public string EthernetV6IP = "0000:0000:0000:0000:0000:0000:0000:0000";
        public string EthernetV6Gateway = "0000:0000:0000:0000:0000:0000:0000:0000";
        public int EthernetV6PreFix = 16;

        public int EthernetConnectionType = 4;
        public uint CloudServerPort;

        public int TimeZoneMinutes;
        public string getCloudServerIPv4(){
            byte[] ipBs = null;
            System.Net.IPAddress ipAD;
            if (System.Net.IPAddress.TryParse(CloudServerV6IP, out ipAD))
                ipBs = ipAD.GetAddressBytes();
            if (ipBs != null && ipBs.Length >= 16) {
                // An embedded IPv4 address requires the first ten of the sixteen bytes to be zero.
                for (int i = 0; i < 10; i++) if (ipBs[i] != 0) return "0.0.0.0";
                int com1 = 0xFF;
                int com2 = 0x0;
                // com1 ends as 0xFF only if both bytes 10 and 11 are 0xFF, and com2 ends as 0 only
                // if both are zero. So "::FFFF:a.b.c.d" and "::a.b.c.d" pass. A mixed pair such as
                // 0xFF,0x00 gives com1=0 and com2=0xFF, and is rejected.
                for (int i = 10; i < 12; i++) { com1 &= ipBs[i]; com2 |= ipBs[i]; }
                if (com1 != 0xFF && com2 != 0x0) return "0.0.0.0";

                return (ipBs[12] & 0xFF).ToString() + "." + (ipBs[13] & 0xFF).ToString() + "." + (ipBs[14] & 0xFF).ToString() + "." + (ipBs[15] & 0xFF).ToString();
            }
            return "0.0.0.0";
        }
        public void setCloudServerIPv4(string ip){
            byte[] ipBs = null;
            System.Net.IPAddress ipAD;
            if (System.Net.IPAddress.TryParse(ip, out ipAD))
                ipBs = ipAD.GetAddressBytes();
            if (ipBs != null && ipBs.Length >= 4)
                CloudServerV6IP = "::FFFF:" + ip;
            else
                CloudServerV6IP = "0000:0000:0000:0000:0000:0000:0000:0000";
        }
        public string MQTTServerV6IP = "0000:0000:0000:0000:0000:0000:0000:0000";
        public uint MQTTServerPort;
        public string getMQTTServerIPinIPv4() {
            byte[] ipBs = null;
            System.Net.IPAddress ipAD;
            if (System.Net.IPAddress.TryParse(MQTTServerV6IP, out ipAD))
                ipBs = ipAD.GetAddressBytes();
            if (ipBs != null && ipBs.Length >= 16) {
                for (int i = 0; i < 10; i++) if (ipBs[i] != 0) return "0.0.0.0";
                for (int i = 10; i < 12; i++) if (ipBs[i] != 0xFF) return "0.0.0.0";

                return (ipBs[12] & 0xFF).ToString() + "." + (ipBs[13] & 0xFF).ToString() + "." + (ipBs[14] & 0xFF).ToString() + "." + (ipBs[15] & 0xFF).ToString();
            }
            return "0.0.0.0";
        }
        /// <summary>
        /// Mirrors setCloudServerIPv4 for MQTTServerV6IP. Parsed input is stored as "::FFFF:" plus
        /// the text, and anything else is stored as the all-zero address.
        /// </summary>
        public void setMQTTServerIPv4(string ip) {
            byte[] ipBs = null;
            System.Net.IPAddress ipAD;
            if (System.Net.IPAddress.TryParse(ip, out ipAD))
                ipBs = ipAD.GetAddressBytes();
            if (ipBs != null && ipBs.Length >= 4)
                MQTTServerV6IP = "::FFFF:" + ip;
            else
                MQTTServerV6IP = "0000:0000:0000:0000:0000:0000:0000:0000";
        }
        public uint GRIDChannelID;
        public uint GRIDMaxChannel;
        public uint GRIDGroupKey;
        public string NATBridgeV6IP = "0000:0000:0000:0000:0000:0000:0000:0000";
        public uint NATBridgePort;
        /// <summary>
        /// Writes every persisted field in a fixed key order. The ulong addresses and the ports are
        /// written as decimal text. A new field needs a new key here and a matching read in
        /// loadFromTokenStream.
        /// </summary>
        public void saveToStream(System.IO.StreamWriter otBuf) {
            SerializeSaver.saveToStream(otBuf, "AGV4IP_1", this.BLEDeviceName, true);
            SerializeSaver.saveToStream(otBuf, "AGV4IP_2", this.EthernetV4IP.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "AGV4IP_3", this.EthernetV4Mask.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "AGV4IP_4", this.EthernetV4Gateway.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "AGV4IP_5", this.EthernetV4MacAddress.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "AGV4IP_6", this.CloudServerV6IP.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "AGV4IP_7", this.CloudServerPort.ToString(), true);

            SerializeSaver.saveToStream(otBuf, "AGV4IP_8", this.TimeZoneMinutes.ToString(), true);

            SerializeSaver.saveToStream(otBuf, "AGV4IP_9", this.EthernetV6IP.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "AGV4IP_10", this.EthernetV6Gateway.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "AGV4IP_11", this.EthernetV6PreFix.ToString(), true);

            SerializeSaver.saveToStream(otBuf, "AGV4IP_12", this.MQTTServerV6IP.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "AGV4IP_13", this.MQTTServerPort.ToString(), true);

            SerializeSaver.saveToStream(otBuf, "AGV4IP_14", this.GRIDChannelID.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "AGV4IP_15", this.GRIDMaxChannel.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "AGV4IP_16", this.GRIDGroupKey.ToString(), true);

            SerializeSaver.saveToStream(otBuf, "AGV4IP_17", this.NATBridgeV6IP.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "AGV4IP_18", this.NATBridgePort.ToString(), true);

            SerializeSaver.saveToStream(otBuf, "AGV4IP_19", this.EthernetConnectionType.ToString(), true);
        }
        /// <summary>
        /// A missing key falls back to "" or 0, not to the field initializers. For example, a
        /// stream without AGV4IP_19 leaves EthernetConnectionType at 0 rather than 4, and one
        /// without AGV4IP_9 leaves EthernetV6IP empty rather than all zeros.
        /// </summary>
        public void loadFromTokenStream(SerialTokens tks) {
            this.BLEDeviceName = tks.getSubTokenStringByName("AGV4IP_1", "");
            this.EthernetV4IP = tks.getSubTokenULongByName("AGV4IP_2", 0);
            this.EthernetV4Mask = tks.getSubTokenULongByName("AGV4IP_3", 0);
            this.EthernetV4Gateway = tks.getSubTokenULongByName("AGV4IP_4", 0);
            this.EthernetV4MacAddress = tks.getSubTokenULongByName("AGV4IP_5", 0);

            this.CloudServerV6IP = tks.getSubTokenStringByName("AGV4IP_6", "");
            // The port is read as ulong and cast down to uint. The MQTT, grid and NAT values below
            // are read as int instead.
            this.CloudServerPort = (uint)tks.getSubTokenULongByName("AGV4IP_7", 0);
            this.TimeZoneMinutes = tks.getSubTokenIntByName("AGV4IP_8", 0);
            this.EthernetV6IP = tks.getSubTokenStringByName("AGV4IP_9", "");
            this.EthernetV6Gateway = tks.getSubTokenStringByName("AGV4IP_10", "");
            this.EthernetV6PreFix = tks.getSubTokenIntByName("AGV4IP_11", 0);

            this.MQTTServerV6IP = tks.getSubTokenStringByName("AGV4IP_12", "");
            // An int read cast to uint wraps negatives, so a stored -1 becomes 4294967295.
            this.MQTTServerPort = (uint)tks.getSubTokenIntByName("AGV4IP_13", 0);

            this.GRIDChannelID = (uint)tks.getSubTokenIntByName("AGV4IP_14", 0);
            this.GRIDMaxChannel = (uint)tks.getSubTokenIntByName("AGV4IP_15", 0);
            this.GRIDGroupKey = (uint)tks.getSubTokenIntByName("AGV4IP_16", 0);

            this.NATBridgeV6IP = tks.getSubTokenStringByName("AGV4IP_17", "");
            this.NATBridgePort = (uint)tks.getSubTokenIntByName("AGV4IP_18", 0);

            this.EthernetConnectionType = tks.getSubTokenIntByName("AGV4IP_19", 0);
        }
    }

    /// <summary>
    /// Settings for cross-channel converters. Each entry in Converters is text of the form
    /// "A-&gt;B", "A&lt;-B" or "A&lt;-&gt;B", kept exactly as entered. The helper methods below
    /// turn that list into a one-to-many map or a list of one-way rules.
    /// </summary>
    public class UICnfAdvCtrl_CrossChannel : UICnfUserInputControls
    {
        public bool Active;
        public virtual void saveToStream(UIConfiguration owner, System.IO.StreamWriter otBuf)
        {
            SerializeSaver.saveToStream(otBuf, "Enabled", (this.Enabled ? "TRUE" : "FALSE"), true);
            SerializeSaver.saveToStream(otBuf, "RunInGateway", (this.RunInGateway ? "TRUE" : "FALSE"), true);
            // The raw converter strings are saved as they are, without normalising the direction.
            SerializeSaver.saveToStream(otBuf, "Lists", this.Converters.ToArray(), true);
        }
        /// <summary>
        /// Adds the target r1 to the entry whose LeftOp equals l1, ignoring a target already
        /// listed. If no entry exists, a new one is appended. The result keeps one entry per
        /// source, in first-seen order.
        /// </summary>
        private void appendItem(List<UIXChnl_OneMany> res, string l1, string r1) {
            foreach (UIXChnl_OneMany one in res) {
                if (one.LeftOp == l1) {
                    if (one.RightOp.IndexOf(r1) >=0) return;
                    one.RightOp.Add(r1);
                    return;
                }
            }
            UIXChnl_OneMany res1 = new UIXChnl_OneMany();
            res1.LeftOp = l1;
            res1.RightOp.Add(r1);
            res.Add(res1);
        }
        /// <summary>
        /// One source operand with all the targets it feeds.
        /// </summary>
        public class UIXChnl_OneMany
        {
            public string LeftOp;
            public List<string> RightOp = new List<string>();
        }
        public List<string> Converters = new List<string>();
        /// <summary>
        /// Builds a source-to-targets map from Converters, and turns each rule into forward links.
        /// For example, ["A-&gt;B","C&lt;-A","A&lt;-&gt;D"] gives A:[B,C,D] and D:[A]. Sides are
        /// not trimmed, so "A -&gt; B" produces "A " and " B".
        /// </summary>
        public List<UIXChnl_OneMany> getConverterStrings() {
            List<UIXChnl_OneMany> res = new List<UIXChnl_OneMany>();
            foreach (string s in this.Converters) {
                string l = null,r = null, t = " ";
                int p = s.IndexOf("<->");
                // "<->" is checked first because it contains both "->" and "<-". p > 0 also
                // requires a non-empty left side.
                if (p > 0) {
                    l = s.Substring(0, p);
                    r = s.Substring(p + 3);
                    t = "<->";
                }
                else {
                p = s.IndexOf("->");
                if (p > 0) {
                    l = s.Substring(0, p);
                    r = s.Substring(p + 2);
                    t = "->";
                } else {
                    p = s.IndexOf("<-");
                    // Entries with no arrow, or with the arrow at position 0, are skipped without
                    // error.
                    if (p <= 0) continue;
                    l = s.Substring(0, p);
                    r = s.Substring(p + 2);
                    t = "<-";
                    }
                }
                if (l != null && r != null) {
                    if (t == "->") appendItem(res, l, r);
                    if (t == "<-") appendItem(res, r, l);
                    if (t == "<->") { appendItem(res, l, r); appendItem(res, r, l); }
                }
            }
            return res;
        }
        /// <summary>
        /// Normalises Converters into one-way "X-&gt;Y" rules. "-&gt;" entries are copied as they
        /// are, "A&lt;-B" becomes "B-&gt;A", and "A&lt;-&gt;B" becomes "B-&gt;A" followed by
        /// "A-&gt;B". Unlike getConverterStrings, repeated rules are not merged.
        /// </summary>
        public List<string> regroupConverters() {
            List<string> res = new List<string>();
            foreach (string s in this.Converters)
            {
                string l = null, r = null, t = " ";
                int p = s.IndexOf("<->");
                if (p > 0)
                {
                    l = s.Substring(0, p);
                    r = s.Substring(p + 3);
                    t = "<->";
                }
                else
                {
                    p = s.IndexOf("->");
                    if (p > 0)
                    {
                        l = s.Substring(0, p);
                        r = s.Substring(p + 2);
                        t = "->";
                    }
                    else
                    {
                        p = s.IndexOf("<-");
                        if (p <= 0) continue;
                        l = s.Substring(0, p);
                        r = s.Substring(p + 2);
                        t = "<-";
                    }
                }
                if (l != null && r != null)
                {
                    if (t == "->") res.Add(s);
                    if (t == "<-") res.Add(r + "->" + l);
                    if (t == "<->") { res.Add(r + "->" + l); res.Add(l + "->" + r); }
                }
            }
            return res;
        }
        /// <summary>
        /// Enabled and RunInGateway are true only when the token is exactly "TRUE", so "true" or a
        /// missing token reads as false. Converters is cleared first, so a missing "Lists" token
        /// leaves it empty.
        /// </summary>
        public virtual void loadFromTokenStream(UIConfiguration uiF, SerialTokens tks)
        {
            this.Enabled = tks.getSubTokenStringByName("Enabled", "FALSE") == "TRUE";
            this.RunInGateway = tks.getSubTokenStringByName("RunInGateway", "FALSE") == "TRUE";
            string[] tlists = tks.getSubTokenStringArrayByName("Lists");
            Converters.Clear();
            if (tlists != null && tlists.Length > 0) Converters.AddRange(tlists);
        }
        public int DALIDTRStartIndex;
        public int D103DTR0Var;
        public int D103DTR1Var;
        public int D103DTR2Var;
        public int D102DTR0Var;
        public int D102DTR1Var;
        public int D102DTR2Var;
        public bool EnableColorCommand;
    }
    /// <summary>
    /// MQTT service settings: broker host, port and a prefix string, saved and loaded under
    /// matching key names.
    /// </summary>
    public class UICnfAdvCtrl_MQTTService : UICnfUserInputControls
    {
        public bool Active;
        public virtual void saveToStream(UIConfiguration owner, System.IO.StreamWriter otBuf)
        {
            SerializeSaver.saveToStream(otBuf, "Enabled", (this.Enabled ? "TRUE" : "FALSE"), true);
            SerializeSaver.saveToStream(otBuf, "MQTTServer", MQTTServer, true);
            SerializeSaver.saveToStream(otBuf, "MQTTPort", MQTTPPort.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "PrefixString", PrefixString, true);
        }
        /// <summary>
        /// Missing tokens keep the current values.
        /// </summary>
        public virtual void loadFromTokenStream(MivanorConfiguration cnfFile, UIConfiguration uiF, SerialTokens tks)
        {
            // Enabled is the exception to keeping current values: a missing token sets it to
            // false.
            this.Enabled = tks.getSubTokenStringByName("Enabled", "FALSE") == "TRUE";
            this.MQTTServer = tks.getSubTokenStringByName("MQTTServer", this.MQTTServer);
            this.MQTTPPort = tks.getSubTokenIntByName("MQTTPort", this.MQTTPPort);
            this.PrefixString = tks.getSubTokenStringByName("PrefixString", this.PrefixString);
        }
        public string MQTTServer = "localhost";
        public int MQTTPPort = 502;
        public string PrefixString = "mivanor";
    }
    /// <summary>
    /// Modbus TCP service settings: a port and four permission flags, saved together as one integer
    /// array.
    /// </summary>
    public class UICnfAdvCtrl_ModBusTCP : UICnfUserInputControls
    {
        public virtual void saveToStream(UIConfiguration owner, System.IO.StreamWriter otBuf)
        {
            SerializeSaver.saveToStream(otBuf, "Enabled", (this.Enabled ? "TRUE" : "FALSE"), true);
            SerializeSaver.saveToStream(otBuf, "TCPPort", TCPPort.ToString(), true);
            // The order of the four flags is part of the stored format. loadFromTokenStream reads
            // them back by position 0 to 3.
            SerializeSaver.saveToStream(otBuf, "Parameters", new int[] {
                (this.RegionControls ? 1 : 0),
                (this.EnableDisableAdvFeatures ? 1 : 0),
                (this.ChangeAdvFeatureParameters ? 1 : 0),
                (this.DirectControlLuminaires ? 1 : 0),
                }, true);
        }
        public virtual void loadFromTokenStream(UIConfiguration uiF, SerialTokens tks)
        {
            this.Enabled = tks.getSubTokenStringByName("Enabled", "FALSE") == "TRUE";
            this.TCPPort = tks.getSubTokenIntByName("TCPPort", this.TCPPort);
            uint[] vals = tks.getSubTokenUINTArrayByName("Parameters", 0, 0);
            // With fewer than four values, all four flags keep their current values instead of
            // being partly overwritten.
            if (vals != null && vals.Length >= 4) {
                this.RegionControls = vals[0] != 0;
                this.EnableDisableAdvFeatures = vals[1] != 0;
                this.ChangeAdvFeatureParameters = vals[2] != 0;
                this.DirectControlLuminaires = vals[3] != 0;
            }
        }
        public int TCPPort = 502;
        public bool RegionControls = true;
        public bool EnableDisableAdvFeatures = true;
        public bool ChangeAdvFeatureParameters = true;
        public bool DirectControlLuminaires = true;

    }
    /// <summary>
    /// Settings for turning office lights off on a schedule, limited to the regions in
    /// ControlRegions. Times and the colour temperature level are kept as text, and regions are
    /// stored by position in the owner's Regions list.
    /// </summary>
    public class UICnfAdvCtrl_OfficeOffControl : UICnfUserInputControls
    {
        public bool Active;
        public virtual void saveToStream(UIConfiguration owner, System.IO.StreamWriter otBuf)
        {
            SerializeSaver.saveToStream(otBuf, "Enabled", (this.Enabled ? "TRUE" : "FALSE"), true);
            SerializeSaver.saveToStream(otBuf, "RunInGateway", (this.RunInGateway ? "TRUE" : "FALSE"), true);
            SerializeSaver.saveToStream(otBuf, "TurnOffTime", TurnOffTime.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "TurnOffSpeed", TurnOffSpeed.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "RepeatOffMinute", RepeatOffMinute.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "LastTurnOffTime", LastTurnOffTime.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "TurnOffCCTLv", TurnOffCCTLv.ToString(), true);
            // Converts each region to its index in owner.Regions. Regions no longer in that list
            // are dropped from the saved array.
            List<int> tregions = new List<int>();
            for (int j = 0; j < this.ControlRegions.Count; j++) {
                int it = owner.Regions.IndexOf(ControlRegions[j]);
                if (it == -1) continue;
                tregions.Add(it);
            }
            SerializeSaver.saveToStream(otBuf, "ControlRegions", tregions.ToArray(), false);
        }
        public virtual void loadFromTokenStream(UIConfiguration uiF, SerialTokens tks)
        {
            this.Enabled = tks.getSubTokenStringByName("Enabled", "FALSE") == "TRUE";
            this.RunInGateway = tks.getSubTokenStringByName("RunInGateway", "FALSE") == "TRUE";
            TurnOffSpeed = tks.getSubTokenIntByName("TurnOffSpeed", TurnOffSpeed);
            RepeatOffMinute = tks.getSubTokenIntByName("RepeatOffMinute", RepeatOffMinute);
            TurnOffTime = tks.getSubTokenStringByName("TurnOffTime", TurnOffTime);
            // Time values are copied as text and are not checked against any format here.
            LastTurnOffTime = tks.getSubTokenStringByName("LastTurnOffTime", LastTurnOffTime);
            TurnOffCCTLv = tks.getSubTokenStringByName("TurnOffCCTLv", TurnOffCCTLv);

            // ControlRegions is cleared before reading, so a missing token leaves no regions. Each
            // index is resolved against uiF.Regions; non-numeric or out-of-range entries are
            // skipped. For example, with three regions, the values ["0","5","x","2"] give regions
            // 0 and 2.
            SerialTokens treg = tks.findSubTokenByName("ControlRegions");
            ControlRegions.Clear();
            if (treg != null)
            {
                for (int j = 0; j < treg.values.Count; j++)
                {
                    int po;
                    if (int.TryParse(treg.values[j], out po))
                    {
                        if (po < 0 || po >= uiF.Regions.Count) continue;
                        ControlRegions.Add(uiF.Regions[po]);
                    }
                }
            }
        }
        public string TurnOffTime = "17:00";
        public int TurnOffSpeed = 8;
        public string TurnOffCCTLv = "2700K";
        public int RepeatOffMinute = 60;
        public string LastTurnOffTime = "03:00";
        public List<UICnfRegion> ControlRegions = new List<UICnfRegion>();
    }

    /// <summary>
    /// Energy reading settings for selected regions, with the same save-by-index and
    /// load-with-range-check pattern for ControlRegions as the office-off control.
    /// </summary>
    public class UICnfAdvCtrl_EnergyManagement : UICnfUserInputControls
    {
        public bool Active;
        public virtual void saveToStream(UIConfiguration owner, System.IO.StreamWriter otBuf)
        {
            SerializeSaver.saveToStream(otBuf, "Enabled", (this.Enabled ? "TRUE" : "FALSE"), true);
            SerializeSaver.saveToStream(otBuf, "ReadPeriod", ReadPeriod.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "ReadSpeed", ReadSpeed.ToString(), true);
            List<int> tregions = new List<int>();
            for (int j = 0; j < this.ControlRegions.Count; j++)
            {
                int it = owner.Regions.IndexOf(ControlRegions[j]);
                if (it == -1) continue;
                tregions.Add(it);
            }
            SerializeSaver.saveToStream(otBuf, "ControlRegions", tregions.ToArray(), false);
        }
        public virtual void loadFromTokenStream(UIConfiguration uiF, SerialTokens tks)
        {
            this.Enabled = tks.getSubTokenStringByName("Enabled", "FALSE") == "TRUE";
            ReadPeriod = tks.getSubTokenIntByName("ReadPeriod", ReadPeriod);
            ReadSpeed = tks.getSubTokenIntByName("ReadSpeed", ReadSpeed);
            SerialTokens treg = tks.findSubTokenByName("ControlRegions");
            ControlRegions.Clear();
            if (treg != null)
            {
                for (int j = 0; j < treg.values.Count; j++)
                {
                    int po;
                    if (int.TryParse(treg.values[j], out po))
                    {
                        if (po < 0 || po >= uiF.Regions.Count) continue;
                        ControlRegions.Add(uiF.Regions[po]);
                    }
                }
            }
        }
        public int ReadPeriod = 10;
        public int ReadSpeed = 8;
        public string CO2eKW = "0.58";
        public List<UICnfRegion> ControlRegions = new List<UICnfRegion>();
    }
    /// <summary>
    /// Settings for a midday rest period on selected regions. At StartTime it uses a colour
    /// temperature level, a dim-down count and a fade time. At EndTime it uses a scene number and a
    /// fade time. Regions are stored by index, as in the other controls.
    /// </summary>
    public class UICnfAdvCtrl_MiddayRestCCT : UICnfUserInputControls
    {
        public bool Active;
        public virtual void saveToStream(UIConfiguration owner, System.IO.StreamWriter otBuf)
        {
            SerializeSaver.saveToStream(otBuf, "Enabled", (this.Enabled ? "TRUE" : "FALSE"), true);
            SerializeSaver.saveToStream(otBuf, "RunInGateway", (this.RunInGateway ? "TRUE" : "FALSE"), true);
            SerializeSaver.saveToStream(otBuf, "StartTime", StartTime.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "StartCCTLv", StartCCTLv.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "StartDimDownCount", StartDimDownCount.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "StartFadingTime", StartFadingTime.ToString(), true);

            SerializeSaver.saveToStream(otBuf, "EndTime", EndTime.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "EndScene", EndScene.ToString(), true);
            SerializeSaver.saveToStream(otBuf, "EndFadingTime", EndFadingTime.ToString(), true);
            List<int> tregions = new List<int>();
            for (int j = 0; j < this.ControlRegions.Count; j++) {
                int it = owner.Regions.IndexOf(ControlRegions[j]);
                if (it == -1) continue;
                tregions.Add(it);
            }
            SerializeSaver.saveToStream(otBuf, "ControlRegions", tregions.ToArray(), false);
        }
        public virtual void loadFromTokenStream(UIConfiguration uiF, SerialTokens tks)
        {
            this.Enabled = tks.getSubTokenStringByName("Enabled", "FALSE") == "TRUE";
            this.RunInGateway = tks.getSubTokenStringByName("RunInGateway", "FALSE") == "TRUE";
            StartTime = tks.getSubTokenStringByName("StartTime", StartTime);
            StartCCTLv = tks.getSubTokenStringByName("StartCCTLv", StartCCTLv);
            StartDimDownCount = tks.getSubTokenIntByName("StartDimDownCount", StartDimDownCount);
            StartFadingTime = tks.getSubTokenIntByName("StartFadingTime", StartFadingTime);
            
            EndTime = tks.getSubTokenStringByName("EndTime", EndTime);
            EndScene = tks.getSubTokenIntByName("EndScene", EndScene);
            EndFadingTime = tks.getSubTokenIntByName("EndFadingTime", EndFadingTime);
            
            SerialTokens treg = tks.findSubTokenByName("ControlRegions");
            ControlRegions.Clear();
            if (treg != null) {
                for (int j = 0; j < treg.values.Count; j++) {
                    int po;
                    if (int.TryParse(treg.values[j], out po)) {
                        if (po < 0 || po >= uiF.Regions.Count) continue;
                        ControlRegions.Add(uiF.Regions[po]);
                    }
                }
            }
        }
        public string StartTime = "12:00";
        public string StartCCTLv = "2700K";
        public int StartDimDownCount = 10;
        public int StartFadingTime = 8;
        public string EndTime = "13:00";
        public int EndScene = 15;
        public int EndFadingTime = 8;
        public List<UICnfRegion> ControlRegions = new List<UICnfRegion>();
    }

    /// <summary>
    /// One floor plan. It has a display name, the regions on it, a polygon outline in integer
    /// coordinates and optional light and dark background images.
    /// </summary>
    public class UICnfFloorPlan
    {
        public string DisplayName = "";
        public List<UICnfRegion> Regions = new List<UICnfRegion>();
        public List<UICnfPoint> FloorAreaDimension = new List<UICnfPoint>();
        public byte[] LightImage;
        public byte[] DarkImage;
        public int ReservedLastUsedFloor;
        public List<string> ReservedSceneNames = new List<string>();
        /// <summary>
        /// Fills ReservedSceneNames with the scene names of the first region that also appear in
        /// every other region, in the first region's order. For example, [Work, Meeting, Off] and
        /// [Off, Work] give [Work, Off]. No regions gives an empty list.
        /// </summary>
        public void findSimilarSceneNames() {
            ReservedSceneNames.Clear();
            if (Regions.Count == 0) return;
            UICnfRegion first = Regions[0];
            for (int k = 0; k < first.SceneName.Count; k++) {
                bool allContain = true;
                string opt = first.SceneName[k];
                for (int f = 1; f < Regions.Count; f++) {
                    if (!Regions[f].SceneName.Contains(opt)) {
                        allContain = false;
                        break;
                    }
                }
                if (allContain) ReservedSceneNames.Add(opt);
            }
        }
        /// <summary>
        /// Even-odd point-in-polygon test over FloorAreaDimension. It counts the edges that cross
        /// the row ny at or left of nx, and starts prev at the last vertex so the closing edge is
        /// included. For the square (0,0),(10,0),(10,10),(0,10), the point (5,5) crosses one edge
        /// and is inside, while (15,5) crosses two and is outside.
        /// </summary>
        public bool isInsideArea(int nx, int ny) {
            if (FloorAreaDimension.Count <= 0) return false;
            bool inAreaInd = false;
            UICnfPoint prev = FloorAreaDimension[FloorAreaDimension.Count - 1];
            foreach (UICnfPoint cur in FloorAreaDimension) {
                // A point lying exactly on a vertex, or on a horizontal edge, counts as inside.
                if (cur.X == nx && cur.Y == ny) return true;
                if (cur.Y == prev.Y && ny == prev.Y && (prev.X <= nx && nx <= cur.X || cur.X <= nx && nx <= prev.X)) return true;
                // One end of the edge is strictly below ny and the other at or above it, so prev.Y
                // - cur.Y is never zero in the division. The half-open rule counts a vertex shared
                // by two edges only once.
                if ((cur.Y < ny && prev.Y >= ny || prev.Y < ny && cur.Y >= ny) && 
                    (cur.X + (double)(ny - cur.Y) / (prev.Y - cur.Y) * (prev.X - cur.X) <= nx)) {
                    inAreaInd = !inAreaInd;
                }
                prev = cur;
            }
            return inAreaInd;
        }
        /// <summary>
        /// Writes the name, the region indexes into uiCNF.Regions (skipping regions not in that
        /// list), the outline as a flat X,Y,X,Y list and each image as Base64 text. A missing image
        /// is written as an empty string.
        /// </summary>
        public void saveToStream(System.IO.StreamWriter otBuf, UIConfiguration uiCNF) {
            SerializeSaver.saveToStream(otBuf, "Name", DisplayName, true);
            var strS = new List<string>(); strS.Clear();
            for (int i = 0; i < Regions.Count; i++) {
                int ut = uiCNF.Regions.IndexOf(Regions[i]);
                if (ut < 0) continue;
                strS.Add(ut.ToString());
            }
            SerializeSaver.saveToStream(otBuf, "Regions", strS.ToArray(), true);
            strS.Clear();
            for (int i = 0; i < FloorAreaDimension.Count; i++) {
                strS.Add(FloorAreaDimension[i].X.ToString());
                strS.Add(FloorAreaDimension[i].Y.ToString());
            }
            SerializeSaver.saveToStream(otBuf, "FloorArea", strS.ToArray(), true);
            string bt = "";
            if (LightImage != null) bt = Convert.ToBase64String(LightImage);
            SerializeSaver.saveToStream(otBuf, "FloorImageLight", bt, true);
            // bt is reused, so it must be reset to "" when DarkImage is null, or the light image
            // would be written again.
            if (DarkImage != null) bt = Convert.ToBase64String(DarkImage);
            else bt = "";
            SerializeSaver.saveToStream(otBuf, "FloorImageDark", bt, true);
            // Writes the END marker straight to the writer, after the image tokens.
            otBuf.WriteLine("\"END\":\"END\"");
        }
        /// <summary>
        /// Reverses saveToStream. Region indexes that are out of range or not numeric are skipped,
        /// and the outline and region list are rebuilt from scratch.
        /// </summary>
        public void loadFromTokenStream(UIConfiguration uicnf, SerialTokens tks) {
            DisplayName = tks.getSubTokenStringByName("Name", "");
            Regions.Clear();
            SerialTokens t1 = tks.findSubTokenByName("Regions");
            if (t1 != null && t1.isArray)
            {
                for (int i = 0; i < t1.values.Count; i++) {
                    int c;
                    if (!int.TryParse(t1.values[i], out c)) continue;
                    if (c < 0 || c >= uicnf.Regions.Count) continue;
                    Regions.Add(uicnf.Regions[c]);
                }
            }
            FloorAreaDimension.Clear();
            t1 = tks.findSubTokenByName("FloorArea");
            if (t1 != null && t1.isArray) {
                // Reads coordinates as consecutive X,Y pairs and stops at the first pair that does
                // not parse.
                for (int i = 0; i < t1.values.Count; i += 2) {
                    if (t1.values.Count <= i) break;
                    int px, py;
                    if (!int.TryParse(t1.values[i], out px) || !int.TryParse(t1.values[i+1], out py)) break;
                    FloorAreaDimension.Add(new UICnfPoint(px, py));
                }
            }
            string bt = tks.getSubTokenStringByName("FloorImageLight", "");
            if (bt != null) {
                try
                {
                    // Invalid Base64 is caught and leaves the image null.
                    LightImage = Convert.FromBase64String(bt);
                }
                catch (Exception) { LightImage = null; }
                // An empty token decodes to a zero-length array, which is stored as null so that
                // "no image" has only one form.
                if (LightImage != null && LightImage.Length == 0) LightImage = null;
            }
            bt = tks.getSubTokenStringByName("FloorImageDark", "");
            if (bt != null)
            {
                try
                {
                    DarkImage = Convert.FromBase64String(bt);
                }
                catch (Exception) { DarkImage = null; }
                if (DarkImage != null && DarkImage.Length == 0) DarkImage = null;
            }
        }

    }
    /// <summary>
    /// One polygon vertex of a floor outline, written and read as an X,Y pair.
    /// </summary>
    public class UICnfPoint
    {
        public int X;
        public int Y;
        public UICnfPoint(int x, int y) { X=x; Y=y; }
    }
    /// <summary>
    /// Nine option flags packed into a string of '1' and '0' characters. The defaults give
    /// "111111110".
    /// </summary>
    public class UIConfigOptions
    {
        /// <summary>
        /// The character order here is the stored format, and fromString reads by the same
        /// positions. This is a separate method from object.ToString, so string conversion does not
        /// call it.
        /// </summary>
        public string toString()
        {
            System.Text.StringBuilder ts = new StringBuilder();
            ts.Append((UIUpdateRegionName ? "1" : "0"));
            ts.Append((UIUpdateSceneName ? "1" : "0"));
            ts.Append((UIUpdateLampName ? "1" : "0"));
            ts.Append((ResetAllAttributes ? "1" : "0"));
            ts.Append((AddToRegions ? "1" : "0"));
            ts.Append((RemoveNoneRegionpGroup ? "1" : "0"));
            ts.Append((RenewScenes ? "1" : "0"));
            ts.Append((UpdateFadingTime ? "1" : "0"));
            ts.Append((ActivateCloud ? "1" : "0"));
            return ts.ToString();
        }
        public void fromString(string s)
        {
            char[] arr_c = s.ToCharArray();
            // A string shorter than eight characters changes no flags. Any character other than
            // '1' reads as false.
            if (arr_c.Length < 8) return;
            UIUpdateRegionName = arr_c[0] == '1'; UIUpdateSceneName = arr_c[1] == '1';
            UIUpdateLampName = arr_c[2] == '1'; ResetAllAttributes = arr_c[3] == '1';
            AddToRegions = arr_c[4] == '1'; RemoveNoneRegionpGroup = arr_c[5] == '1';
            RenewScenes = arr_c[6] == '1'; UpdateFadingTime = arr_c[7] == '1';
            // An eight-character string sets the first eight flags and leaves ActivateCloud as it
            // was.
            if (arr_c.Length < 9) return;
            ActivateCloud = arr_c[8] == '1';
        }
        public bool UIUpdateRegionName = true;
        public bool UIUpdateSceneName = true;
        public bool UIUpdateLampName = true;
        public bool ResetAllAttributes = true;
        public bool AddToRegions = true;
        public bool RemoveNoneRegionpGroup = true;
        public bool RenewScenes = true;
        public bool UpdateFadingTime = true;
        public bool ActivateCloud = false;
    }
}
