/*
 * Checks that a MivanorConfiguration keeps its content through saving to text and loading back.
 * The twoGateways helper builds the data, text serializes it through saveToStream, and load parses
 * it with loadFromStream. The first test compares round-tripped text, spot-checks loaded values
 * and object links, and tries the compressed form. The other two feed edited or hand-written text
 * to check how gaps in numbered entries are handled.
 */
using System.IO;
using System.Text;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;
using Xunit;

namespace Tests
{
    public class ConfigurationFileTests
    {
        /// <summary>
        /// Serializes into memory and decodes the bytes as UTF-8, so the result can be compared as
        /// a string or fed back to load.
        /// </summary>
        static string text(MivanorConfiguration cfg)
        {
            MemoryStream ms = new MemoryStream();
            StreamWriter w = new StreamWriter(ms);
            cfg.saveToStream(w);
            // The writer buffers its output, so without Flush the MemoryStream could hold little
            // or none of the saved text.
            w.Flush();
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        static MivanorConfiguration load(string s)
        {
            MivanorConfiguration cfg = new MivanorConfiguration();
            cfg.loadFromStream(new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(s))));
            return cfg;
        }

        /// <summary>
        /// Builds one IP gateway and one serial gateway. It fills the IP gateway with values that
        /// test the format: quotes inside a name, a 64-bit UUID, thread code bytes and NVM values.
        /// It also sets gear and input settings and UI objects that point at each other.
        /// </summary>
        static MivanorConfiguration twoGateways()
        {
            MivanorConfiguration cfg = new MivanorConfiguration();
            MivanorGateway ip = MivanorGatewayManager.createGatewayConnectionByV4SimpleIP("127.0.0.1", 8012, "admin", "PASS", 2);
            MivanorGateway serial = MivanorGatewayManager.createGatewayConnectionBySerialPort("/dev/ttyS7", "admin", "PASS");
            cfg.addOneGateway(ip);
            cfg.addOneGateway(serial);

            ControlDeviceInformation info = ip.Cache.DeviceInformation;
            // The embedded quotes check that the saved text escapes them and that loading restores
            // them.
            info.DeviceName = "Hall \"East\"";
            info.DeviceUUID1 = 0x1122334455667788;
            info.USB_GRID_Enabled = true;
            info.AGV4Extend.GRIDMaxChannel = 2;
            info.AGV4Extend.EthernetV4IP = 0x0A00000B;
            info.StorageInfo.FlashStorageSize = 65536;
            info.ThreadInfo.MaxThread = 4;
            ThreadConfiguration th = new ThreadConfiguration { ThreadID = 1, CodeStartAddress = 128, CodeSize = 3, AutoStart = true };
            th.codes.AddRange(new byte[] { 0x0A, 0xFF, 0x01 });
            ip.Cache.Threads.Add(th);
            // 4000000000 is above int.MaxValue, so this checks that uint values are kept whole.
            ip.Cache.NVMVariables.AddRange(new uint[] { 7, 4000000000 });

            DALI102Gear gear = ip.Channels[1].Cache.Gears[3];
            gear.DisplayName = "Desk";
            gear.MaxLevel = 200;
            gear.FadeTime = 4;
            gear.Groups[2] = true;
            gear.Scenes[5] = 120;

            DALI103Inputs dev = ip.Channels[0].Cache.Inputs[5];
            dev.DisplayName = "Door switch";
            DALI103InputInstance inst = new DALI103InputInstance(dev, 0) { Type = 1, PushButtonShortTimer = 30 };
            inst.Feedback.Capability = 6;
            inst.Feedback.ActivePitch = 9;
            dev.Instances.Add(inst);
            serial.Channels[0].Cache.Gears[0].DisplayName = "Corridor";

            // The region refers to the gear and the input instance, and the floor refers to the
            // region. The test then uses Assert.Same to require that loading resolves these links
            // to the loaded objects and does not create separate copies.
            UICnfRegion region = new UICnfRegion { Name = "Office" };
            region.MemberUIs.Add(new UICnfDeviceAccessParameter { MemberGear = gear });
            UICnfRegionUserInputControl ctrl = new UICnfRegionUserInputControl(UICnfUserInputControls.ControlTypes.TwoState);
            ctrl.addInputInstance(inst, true);
            region.UserInputControls.Add(ctrl);
            ip.UIConfig.Regions.Add(region);
            UICnfFloorPlan floor = new UICnfFloorPlan { DisplayName = "Ground" };
            floor.Regions.Add(region);
            ip.UIConfig.Floors.Add(floor);
            return cfg;
        }

        [Fact]
        public void ConfigurationSavesLoadsAndZipsBackEqual()
        {
            MivanorConfiguration cfg = twoGateways();
            string saved = text(cfg);
            MivanorConfiguration back = load(saved);
            // The first reload also takes the GATEWAY_UUID lines into Configurations; from then on
            // the text stays the same.
            string again = text(back);
            Assert.Equal(again, text(load(again)));

            Assert.Equal(2, back.Gateways.Count);
            MivanorGateway ip = back.Gateways[0];
            Assert.Equal("8012", ip.Configurations["PORT"]);
            Assert.Equal(2, ip.Channels.Length);
            Assert.Equal("Hall \"East\"", ip.Cache.DeviceInformation.DeviceName);
            Assert.Equal(65536, ip.Cache.DeviceInformation.StorageInfo.FlashStorageSize);
            Assert.Equal(4, ip.Cache.DeviceInformation.ThreadInfo.MaxThread);
            Assert.Equal(new byte[] { 0x0A, 0xFF, 0x01 }, ip.Cache.Threads[0].codes.ToArray());
            Assert.Equal(200, ip.Channels[1].Cache.Gears[3].MaxLevel);
            Assert.True(ip.Channels[1].Cache.Gears[3].Groups[2]);
            // The key matches the instance added in twoGateways: gateway 0, channel 0, input
            // device 5, instance index 0.
            DALI103InputInstance inst = back.getCachedInstanceByUUID("0.0.5.0");
            Assert.Equal(30, inst.PushButtonShortTimer);
            Assert.Equal(6, inst.Feedback.Capability);
            Assert.Equal(9, inst.Feedback.ActivePitch);
            UICnfRegion region = ip.UIConfig.Regions[0];
            Assert.Same(ip.Channels[1].Cache.Gears[3], region.MemberUIs[0].MemberGear);
            Assert.Same(inst, region.UserInputControls[0].InputInstance[0]);
            Assert.Same(region, ip.UIConfig.Floors[0].Regions[0]);
            Assert.Equal("Corridor", back.Gateways[1].Channels[0].Cache.Gears[0].DisplayName);

            MivanorConfiguration unzipped = new MivanorConfiguration();
            // The compressed form must unpack to the same text as the reloaded configuration.
            // Plain uncompressed text must be rejected with false.
            Assert.True(unzipped.decompressContent(cfg.compressContent()));
            Assert.Equal(again, text(unzipped));
            Assert.False(new MivanorConfiguration().decompressContent(new MemoryStream(Encoding.UTF8.GetBytes(saved))));
        }

        [Fact]
        public void GatewayEntriesThatMakeNoGatewayAreSkipped()
        {
            // The first Replace renames the second gateway to Gateway_2. The second Replace
            // inserts an empty Gateway_0, so the first real gateway becomes Gateway_1. Loading
            // must skip the empty entry and keep both real gateways in their order.
            string saved = text(twoGateways()).Replace("\"Gateway_1\" : {", "\"Gateway_2\" : {")
                .Replace("\"Gateway_0\" : {", "\"Gateway_0\" : { },\n\"Gateway_1\" : {");
            MivanorConfiguration back = load(saved);
            Assert.Equal(2, back.Gateways.Count);
            Assert.Equal("Hall \"East\"", back.Gateways[0].Cache.DeviceInformation.DeviceName);
            Assert.Equal("Corridor", back.Gateways[1].Channels[0].Cache.Gears[0].DisplayName);
        }

        [Fact]
        public void IndexedListsStopAtTheFirstGap()
        {
            // One token stream feeds both loaders. Regions_1 is missing, so only Regions_0 loads.
            // Instance_2 is missing, so Instance_3 is ignored, which leaves the types 3 and 4.
            var tks = mivanor.agv4.util.SerializeDecoder.parseStreamFile(new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(
                "{ \"Regions_0\" : { \"Name\" : \"A\" }, \"Regions_2\" : { \"Name\" : \"C\" }, " +
                "\"Instance_0\" : { \"Type\" : \"3\" }, \"Instance_1\" : { \"Type\" : \"4\" }, \"Instance_3\" : { } }"))));
            UIConfiguration ui = new UIConfiguration();
            ui.loadFromTokenStream(tks);
            Assert.Single(ui.Regions);
            Assert.Equal("A", ui.Regions[0].Name);
            DALI103Inputs dev = new DALI103Inputs(null);
            dev.loadFromTokenStream(tks);
            Assert.Equal(new ushort[] { 3, 4 }, dev.Instances.ConvertAll(i => i.Type).ToArray());
        }
    }
}
