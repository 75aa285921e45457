using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using mivanor.agv4.configurator;
using mivanor.agv4.configurator.daliforms.gateways;
using mivanor.agv4.configurator.forms.subform;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.extFlash;
using mivanor.agv4.implement.v3old;
using mivanor.agv4.implement.v3old.cmdobj;
using standin;
using Xunit;
using L = mivanor.agv4.configurator.gateways.DALIGatewayOptionLister;

namespace Tests
{
    /// <summary>
    /// SmartLink V3 gateways (issue 9): the V3 access layer over the frame link, against the
    /// gateway stand-in, and the V3 page.
    /// </summary>
    public class V3GatewayTests : IDisposable
    {
        readonly GatewayServer stand = new GatewayServer(0) { DiscoveryPort = 0, MDnsPort = 0 };

        public V3GatewayTests()
        {
            stand.Start();
            stand.UserName = CommonAttributes.DefaultUsername;
            stand.Password = CommonAttributes.DefaultUserPassword;
            Tmds.MDns.ServiceBrowser.QueryAddress = "127.0.0.1";
            Tmds.MDns.ServiceBrowser.QueryPort = stand.MDnsPort;
        }

        public void Dispose()
        {
            stand.Stop();
        }

        MivanorGateway signedIn()
        {
            MivanorGateway gw = MivanorGatewayManager.createGatewayConnectionByAGV3("127.0.0.1", stand.Port, 2, "host", "inst",
                CommonAttributes.DefaultUsername, CommonAttributes.DefaultUserPassword);
            gw.AccessLayer.setOnline();
            Assert.Equal(TestConnectionResult.LOGIN_REQUIRED, gw.AccessLayer.sendTest(3000));
            Assert.True(gw.signIn());
            return gw;
        }

        static AGV3ServerTCP server(MivanorGateway gw)
        {
            return ((MivanorV3AccessImp)gw.AccessLayer).agv3Imp;
        }

        [Fact]
        public void TheConfiguratorReadsIdentityNamesVersionAndMacAndRestarts()
        {
            MivanorGateway gw = signedIn();
            AGV3ServerConfigurator c = server(gw).Configurator;
            AGV3ServerUIDAndVersion id = c.GetUniqueIDAndVersion();
            Assert.Equal(stand.UUID1, (ulong)id.UniqueID1 << 32 | id.UniqueID2);
            Assert.Equal(stand.UUID2, (ulong)id.UniqueID3 << 32 | id.UniqueID4);
            Assert.Equal(stand.DeviceName, c.getServiceInstanceName());
            Assert.Equal(stand.BLEName, c.getServiceHostName());
            stand.VersionCode = 0x031E0105;
            Assert.Equal("30.1.5", c.getFirmwareVersion());
            Assert.Equal("3", c.getHardwareVersion());
            Assert.Equal(0x010000000002UL, c.getMacAddressData());
            Assert.True(server(gw).isConnectionAlive());
            Assert.True(c.restartServer());
            Assert.Equal(1, stand.RebootCount);
        }
    
        /// <summary>
        /// The main window, File / Connect → V3: the stand-in found by mDNS and connected with the
        /// default user; body gets the gateway added (null if none).
        /// </summary>
        void withMain(Action<UiDriver, ConfiguratorMainForm, MivanorGateway> body)
        {
            UiDriver.Run(d =>
            {
                ConfiguratorMainForm main = new ConfiguratorMainForm();
                CommonAttributes.DALI_ListFoundDevices = true;
                CommonAttributes.DALI_ListIncludeUnaddress = false;
                main.Show();
                try
                {
                    d.On<SelectGatewayForm>(f =>
                    {
                        RadioButton v3 = UiDriver.Find<RadioButton>(f, "optGwyType2");
                        if (!v3.Checked) { v3.Checked = true; return false; }
                        if (UiDriver.Find<TreeView>(f, "opCGWT").Nodes.Count == 0) return false;
                        UiDriver.ClickLater(UiDriver.Find<Button>(f, "btnCNT"));
                        return true;
                    });
                    main.connect();
                    body(d, main, main.Configuration.Gateways.SingleOrDefault());
                }
                finally
                {
                    main.Close();
                }
            });
        }

        static TreeNode node(TreeNodeCollection nodes, int type, object obj = null)
        {
            foreach (TreeNode n in nodes)
            {
                L t = (L)n.Tag;
                if (t.TreeNodeType == type && (obj == null || t.daliObject == obj)) return n;
                TreeNode f = node(n.Nodes, type, obj);
                if (f != null) return f;
            }
            return null;
        }

        static T page<T>(ConfiguratorMainForm main, MivanorGateway gw, int type) where T : Control
        {
            main.GatewayTree.SelectedNode = node(main.gatewayNode(gw).Nodes, type, type == L.TYPE_DALI_GEAR_LIST ? gw.Channels[0] : null);
            return (T)main.PagePanel.Controls.Cast<Control>().Single();
        }

        [Fact]
        public void ConnectFindsTheV3StandInByMDnsAndTheChannelPageLoadsAndReboots()
        {
            withMain((d, main, gw) =>
            {
                Assert.IsType<MivanorV3AccessImp>(gw.AccessLayer);
                AGV3ServerParameters p = gw.Cache.DeviceInformation.AGV3Extend;
                Assert.Equal(stand.UUID1, gw.Cache.DeviceInformation.DeviceUUID1);
                Assert.Equal(stand.DeviceName, p.ServiceInstanceName);
                Assert.Equal("02-00-00-00-00-01", p.MacAddress);
                Assert.True(stand.SignInRequired);
                TreeNode top = main.gatewayNode(gw);
                foreach (int t in new[] { L.TYPE_SMART_ENGINE_V3, L.TYPE_SMART_ENGINE_SUB1_V3MONITOR, L.TYPE_SMART_ENGINE_SUB1_V3SMARTSCENE, L.TYPE_CONFIGURATIONV3 })
                    Assert.NotNull(node(top.Nodes, t));

                DALIChannelOptions ch = page<DALIChannelOptions>(main, gw, L.TYPE_DALI_GEAR_LIST);
                UiDriver.Click(UiDriver.Find<Button>(ch, "btnLALLST"));
                Assert.Equal(new[] { 0, 1, 2, 3, 4 }, node(top.Nodes, L.TYPE_DALI_GEAR_LIST, gw.Channels[0]).Nodes.Cast<TreeNode>()
                    .Select(n => ((mivanor.agv4.dali.objs.DALI102Gear)((L)n.Tag).daliObject).ShortAddress.Address));
                UiDriver.Click(UiDriver.Find<Button>(ch, "btnGRBT"));
                Assert.Equal(1, stand.RebootCount);
            });
        }
    }
}
