/*
 * Holds the list of gateways and converts it to and from a text form, optionally wrapped in a zip
 * archive kept in memory. compressContent writes the text through saveToStream, which numbers each
 * gateway and emits one Gateway_N section per gateway. decompressContent unpacks that entry and
 * hands it to loadFromStream. loadFromStream parses the tokens, rebuilds gateway connections by
 * connection type, lets each gateway read its own section, and then raises every UI renew flag.
 * The getCached...ByUUID methods resolve dotted strings such as gateway.channel.index against the
 * loaded gateways' channel caches, returning null for anything that does not parse or is out of
 * range.
 */
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;
using mivanor.agv4.implement.smpip;
using mivanor.agv4.util;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace mivanor.agv4.dali
{
    public class MivanorConfiguration
    {
        /// <summary>
        /// One flag per UI slot, all raised together by renewAllUI after a load; nothing in this
        /// class clears them.
        /// </summary>
        public bool[] RenewFlags = new bool[32];
        public string FileName = "";
        public List<MivanorGateway> Gateways = new List<MivanorGateway>();
        public int[] GatewayStatus = new int[1];

        private UIConfiguration UIConfig = new UIConfiguration();

        public MivanorConfiguration()
        {

        }

        public void renewAllUI()
        {
            for (int i = 0; i < this.RenewFlags.Length; i++)
                this.RenewFlags[i] = true;
        }

        /// <summary>
        /// With no gateways this returns the configuration's own UIConfiguration, so callers always
        /// get an object; otherwise the first gateway's UI file is the main one.
        /// </summary>
        public UIConfiguration mainUIFile()
        {
            if (this.Gateways.Count <= 0)
                return this.UIConfig;

            return this.Gateways[0].UIConfig;
        }

        /// <summary>
        /// Skips gw only when an existing gateway matches it both by connection (type and
        /// connection string) and by device identity (type and both UUID halves); a match on just
        /// one of the two still adds it.
        /// </summary>
        public void addOneGateway(MivanorGateway gw)
        {
            for (int i = 0; i < this.Gateways.Count; i++)
            {
                if (this.Gateways[i].isSameConnection(gw) && this.Gateways[i].isSameGateway(gw))
                    return;
            }

            this.Gateways.Add(gw);
        }

        /// <summary>
        /// Registration is forwarded only to the gateways present at the time of the call; gateways
        /// added later are not registered by this call.
        /// </summary>
        public void registerNotifyListeners(DALIEventListener enot)
        {
            for (int i = 0; i < this.Gateways.Count; i++)
                this.Gateways[i].registerNotifyListeners(enot);
        }

        public void unregisterNotifyListeners(DALIEventListener enot)
        {
            for (int i = 0; i < this.Gateways.Count; i++)
                this.Gateways[i].unregisterNotifyListeners(enot);
        }

        public void saveToStream(StreamWriter writer)
        {
            writer.WriteLine("{");

            // Sequence numbers are set to list positions before writing, so each GWYSequence
            // agrees with the Gateway_N index written below and with the gateway part of cached
            // objects' UUIDs.
            for (int j = 0; j < this.Gateways.Count; j++)
            {
                this.Gateways[j].GWYSequence = j;
            }

            for (int i = 0; i < this.Gateways.Count; i++)
            {
                writer.WriteLine("\"Gateway_" + i.ToString() + "\" : {" );
                this.Gateways[i].saveToStream(writer);
                // Every section but the last ends with a comma: with three gateways, Gateway_0 and
                // Gateway_1 close with "}," and Gateway_2 closes with "}".
                if (i < this.Gateways.Count - 1)
                    writer.WriteLine("},");
                else
                    writer.WriteLine("}");
            }

            writer.WriteLine("}");
        }

        public MemoryStream compressContent()
        {
            MemoryStream zipMemory = new MemoryStream();

            // leaveOpen keeps zipMemory usable after the archive is disposed, and disposing is
            // what finishes the archive, so it must come after the entry stream is closed.
            ZipArchive zipArchive = new ZipArchive(zipMemory, ZipArchiveMode.Create, leaveOpen: true);
            var stampEntry = zipArchive.CreateEntry("FullConfig2.txt");

            var fstream = stampEntry.Open();
            StreamWriter writer = new StreamWriter(fstream);
            this.saveToStream(writer);
            // The writer is closed before the entry stream and the archive, so its buffered text
            // reaches the entry before the archive is finished.
            writer.Close();
            fstream.Close();
            zipArchive.Dispose();

            // The position is not rewound here; decompressContent sets Position to 0 itself before
            // reading.
            return zipMemory;
        }

        public bool decompressContent(MemoryStream zipstream2)
        {
            try
            {
                // Rewinds first, so a stream just written by compressContent can be passed in
                // directly.
                zipstream2.Position = 0;
                ZipArchive zipArchive = new ZipArchive(zipstream2, ZipArchiveMode.Read, leaveOpen: true);
                if (zipArchive.Entries.Count < 1)
                    return false;

                var fileEntry = zipArchive.GetEntry("FullConfig2.txt");
                if (fileEntry == null)
                    return false;

                var fstream = fileEntry.Open();
                byte[] bytes = new byte[fileEntry.Length];
                // Read may return fewer bytes than requested, so this loops until the entry's full
                // Length is read or the stream ends; a short entry leaves zeros at the end of the
                // buffer.
                for (int got = 0, n; got < bytes.Length && (n = fstream.Read(bytes, got, bytes.Length - got)) > 0; got += n) ;
                fstream.Close();

                this.loadFromStream(new StreamReader(new MemoryStream(bytes)));
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public void loadFromStream(StreamReader inRd)
        {
            List<MivanorGateway> newList
                = new List<MivanorGateway>();
            List<SerialTokens> madeTks = new List<SerialTokens>();

            // The whole stream is parsed into a token tree before any gateway is built.
            SerialTokens tks = SerializeDecoder.parseStreamFile(inRd);

            // Sections are read in order from Gateway_0, and reading stops at the first missing
            // index. At most 100 sections are read, and a gap such as a missing Gateway_1 drops
            // every later section.
            for (int i = 0; i < 100; i++)
            {
                var tk = tks.findSubTokenByName("Gateway_" + i.ToString());
                if (tk == null)
                    break;

                var props = tk.findSubTokenByName("Properties");
                // A section without Properties, or without both a connect type and a connection,
                // builds no gateway and is not recorded in madeTks.
                if (props != null)
                {
                    var connectType = props.findSubTokenByName(APIMivanorGateway.CONFIGURATOR_CONNECTTYPE);
                    var connection = props.findSubTokenByName(APIMivanorGateway.CONFIGURATOR_CONNECTION);
                    var userName = props.findSubTokenByName(APIMivanorGateway.CONFIGURATOR_USERNAME);
                    var password = props.findSubTokenByName(APIMivanorGateway.CONFIGURATOR_PASSWORD);

                    if (connectType != null && connection != null)
                    {
                        if (connectType.value == APIMivanorGateway.GATEWAY_TYPE_SERIAL)
                        {
                            MivanorGateway gwserial = MivanorGatewayManager.createGatewayConnectionBySerialPort(connection.value, userName.value, password.value);
                            newList.Add(gwserial);
                        }
                        else if (connectType.value == APIMivanorGateway.GATEWAY_TYPE_ZENRIVAN)
                        {
                            // An unparseable port leaves port at 0.
                            var portT = props.findSubTokenByName(APIMivanorGateway.CONFIGURATOR_PORT);
                            int port = 0;
                            int.TryParse(portT.value, out port);

                            MivanorGateway gw = MivanorGatewayManager.createGatewayConnectionByZenriVan(connection.value, port, 2);
                            newList.Add(gw);
                        }
                        else if (connectType.value == APIMivanorGateway.GATEWAY_TYPE_BLE)
                        {
                            var bleToken = props.findSubTokenByName(APIMivanorGateway.CONFIGURATOR_BLENAME);
                            var bleName = "";
                            var macaddr = 0UL;

                            if (bleToken != null)
                                bleName = bleToken.value;

                            // The MAC address is tried as hex from the connection text first, then
                            // from a separate MAC address entry, and last from the text after the
                            // final '-' with colons removed. For example, "Node-AA:BB:CC:00:11:22"
                            // becomes AABBCC001122. A failed parse leaves macaddr at 0.
                            if (!UInt64.TryParse(connection.value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out macaddr))
                            {
                                bleToken = props.findSubTokenByName(APIMivanorGateway.CONFIGURATOR_MACADDR);
                                if (bleToken != null)
                                {
                                    if (UInt64.TryParse(bleToken.value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out macaddr))
                                    {
                                    }
                                }
                                else
                                {
                                    var str = connection.value;
                                    var pos = str.LastIndexOf('-');
                                    // A '-' at position 0 is not treated as a separator, so the
                                    // whole text is kept.
                                    if (pos > 0)
                                        str = str.Substring(pos + 1);
                                    str = str.Replace(":", "");

                                    UInt64.TryParse(str, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out macaddr);
                                }
                            }

                            var gw = MivanorGatewayManager.createGatewayConnectionByBLE(macaddr, bleName, userName.value, password.value);
                            // When the BLE factory returns null, this section adds no gateway.
                            if (gw != null)
                                newList.Add(gw);
                        }
                        else if (connectType.value == APIMivanorGateway.GATEWAY_TYPE_AGV3)
                        {
                            // Port, host name, instance name and channel count are read with
                            // defaults of 0, empty, empty and 0.
                            int port = props.getSubTokenIntByName(APIMivanorGateway.CONFIGURATOR_PORT, 0);
                            string hostnm = props.getSubTokenStringByName(APIMivanorGateway.CONFIGURATOR_HOSTNAME, "");
                            string instnm = props.getSubTokenStringByName(APIMivanorGateway.CONFIGURATOR_INSTANCENAME, "");
                            int chnls = props.getSubTokenIntByName(APIMivanorGateway.CONFIGURATOR_DALICHANNELS, 0);

                            newList.Add(MivanorGatewayManager.createGatewayConnectionByAGV3(
                                connection.value, port, chnls,
                                hostnm, instnm, userName.value, password.value));
                        }
                        else if (connectType.value == APIMivanorGateway.GATEWAY_TYPE_SIMPLE_IP)
                        {
                            string ipaddrt = connection.value;
                            // The grid channel count stays 0 when its entry is absent or
                            // unparseable; 8011 is passed as the default port.
                            var chT = props.findSubTokenByName(APIMivanorGateway.CONFIGURATOR_GRIDCHNLS);
                            int gridch = 0;

                            if (chT != null && chT.value != null)
                                int.TryParse(chT.value, out gridch);

                            newList.Add(MivanorGatewayManager.createGatewayConnectionByV4SimpleIP(ipaddrt, props.getSubTokenIntByName(APIMivanorGateway.CONFIGURATOR_PORT, 8011), userName.value, password.value, gridch));
                        }
                    }
                }

                // Remembers the entries that made a gateway, so each gateway loads its own entry.
                if (newList.Count > madeTks.Count)
                    madeTks.Add(tk);
            }

            // When there is exactly one gateway both before and after parsing, the existing
            // gateway object is kept and the newly built one is discarded, so only its stored data
            // is reloaded from the file. In every other case, the list is replaced by the new
            // gateways.
            if (this.Gateways.Count == 1 && newList.Count == 1)
                newList.Clear();
            else
            {
                this.Gateways.Clear();
                this.Gateways.AddRange(newList);
            }

            // Gateways[i] loads the i-th entry that made a gateway; skipped entries load nothing.
            for (int i = 0; i < madeTks.Count; i++)
            {
                // madeTks grows only when a gateway is built, so index i names the gateway built
                // from madeTks[i], or the single kept gateway.
                this.Gateways[i].loadFromTokenStream(this, madeTks[i]);
            }
            // Pages bound to the configuration bind again to what was loaded.
            renewAllUI();
        }

        /**
         * uuid 형식: 게이트웨이.채널.인덱스 또는 게이트웨이.채널.(I|G|A).인덱스
         */
        public DALI102Gear getCachedGearByUUID(string uuid)
        {
            // Examples: "0.1.5" returns gear 5 on channel 1 of the first gateway, "0.1.G.3"
            // returns group 3, and "0.1.A.0" returns the channel's GearAll object. Parts after the
            // fourth are ignored.
            string[] tmpVal = uuid.Split('.');
            int gwys = 0;
            int chns = 0;
            int index = 0;
            string key = "I";

            if (tmpVal.Length < 3)
                return null;

            if (tmpVal.Length == 3)
            {
                if (!int.TryParse(tmpVal[0], out gwys))
                    return null;
                if (!int.TryParse(tmpVal[1], out chns))
                    return null;
                if (!int.TryParse(tmpVal[2], out index))
                    return null;
            }
            else if (tmpVal.Length > 3)
            {
                if (!int.TryParse(tmpVal[0], out gwys))
                    return null;
                if (!int.TryParse(tmpVal[1], out chns))
                    return null;

                key = tmpVal[2];

                if (!int.TryParse(tmpVal[3], out index))
                    return null;
            }

            if (gwys >= this.Gateways.Count)
                return null;
            MivanorGateway gwy = this.Gateways[gwys];

            if (chns >= gwy.Channels.Length)
                return null;
            DALIChannelControl chn = gwy.Channels[chns];

            // Individual gears are limited to 0–63 and groups to 0–15. For "A" the index is only
            // range-checked against 64 and is otherwise unused, and any other key returns null.
            if (key == "I")
            {
                if (index >= 64)
                    return null;
                return chn.Cache.Gears[index];
            }
            else if (key == "G")
            {
                if (index >= 16)
                    return null;
                return chn.Cache.GearGroups[index];
            }
            else if (key == "A")
            {
                if (index >= 64)
                    return null;
                return chn.Cache.GearAll;
            }

            return null;
        }


        /**
       * uuid는 DALI Input New Sensor Cached Input의 경우.  ABC.Channel_Index.xx
       */
        public DALI103Inputs getCachedInputByUUID(string uuid)
        {
            // Expects gateway.channel.input, for example "1.0.12" for input 12 on channel 0 of the
            // second gateway. Inputs run 0–63, and parts after the third are ignored.
            string[] tmpVal = uuid.Split('.');
            int gwys = 0;
            int chs = 0;
            int inputNo = 0;

            if (tmpVal.Length < 3)
                return null;

            if (!int.TryParse(tmpVal[0], out gwys))
                return null;
            if (!int.TryParse(tmpVal[1], out chs))
                return null;
            if (!int.TryParse(tmpVal[2], out inputNo))
                return null;

            if (gwys >= this.Gateways.Count)
                return null;
            MivanorGateway gwy = this.Gateways[gwys];

            if (chs >= gwy.Channels.Length)
                return null;
            DALIChannelControl chn = gwy.Channels[chs];

            if (inputNo >= 64)
                return null;

            return chn.Cache.Inputs[inputNo];
        }

        /**
         * uuid의 경우, no == instance index.  ABC.Channel_Index.xx.instance address
         */
        public DALI103InputInstance getCachedInstanceByUUID(string uuid)
        {
            string[] tmpVal = uuid.Split('.');
            int gwys = 0;
            int chs = 0;
            int inputNo = 0;
            int instN = 0;

            if (tmpVal.Length < 4)
                return null;
            if (!int.TryParse(tmpVal[0], out gwys))
                return null;
            if (!int.TryParse(tmpVal[1], out chs))
                return null;
            if (!int.TryParse(tmpVal[2], out inputNo))
                return null;
            if (!int.TryParse(tmpVal[3], out instN))
                return null;

            if (gwys >= this.Gateways.Count)
                return null;
            MivanorGateway gwy = this.Gateways[gwys];

            if (chs >= gwy.Channels.Length)
                return null;
            DALIChannelControl chn = gwy.Channels[chs];

            if (inputNo >= 64)
                return null;

            var inpt = chn.Cache.Inputs[inputNo];
            if (instN >= inpt.Instances.Count)
                return null;

            return inpt.Instances[instN];
        }
    }
}
