using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using mivanor.agv4.configurator;
using mivanor.agv4.configurator.daliforms.gateways;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.objs;
using mivanor.agv4.implement.zenrivan;
using standin;
using Xunit;
using L = mivanor.agv4.configurator.gateways.DALIGatewayOptionLister;

namespace Tests
{
    /// <summary>
    /// ZenriVan DLC-02 gateways: a configuration file holding one, opened in the main window, its
    /// page and channel page working over Modbus TCP against the stand-in's Modbus side.
    /// </summary>
    public class ZenriVanTests : IDisposable
    {
        readonly GatewayServer stand = new GatewayServer(0) { DiscoveryPort = 0, MDnsPort = 0, ModbusPort = 0 };
        /// <summary>
        /// Each test instance gets its own file, which Dispose deletes.
        /// </summary>
        readonly string file = Path.Combine(Path.GetTempPath(), "zenrivan-" + Guid.NewGuid().ToString("N") + ".cnf");

        public ZenriVanTests()
        {
            stand.Start();
        }

        public void Dispose()
        {
            stand.Stop();
            File.Delete(file);
        }

        /// <summary>
        /// Writes a configuration with a ZenriVan gateway at port (signed-in credentials kept, as
        /// the program saves them), opens it in the main window and shows the gateway's page.
        /// </summary>
        void withPage(int port, Action<UiDriver, ConfiguratorMainForm, MivanorGateway, ZenriVanDLC02GatewayOptions> body, bool signedInBefore = true)
        {
            MivanorGateway made = MivanorGatewayManager.createGatewayConnectionByZenriVan("127.0.0.1", port, 2);
            if (signedInBefore)
            {
                // Without these stored credentials, Test Connection reports that the password is
                // not correct.
                made.Configurations[APIMivanorGateway.CONFIGURATOR_USERNAME] = "";
                made.Configurations[APIMivanorGateway.CONFIGURATOR_PASSWORD] = stand.Password;
            }
            MivanorConfiguration cfg = new MivanorConfiguration();
            cfg.Gateways.Add(made);
            using (StreamWriter w = new StreamWriter(file)) cfg.saveToStream(w);
            // The activation code is static and shared with other tests, so it is put back in the
            // finally block.
            string activation = CommonAttributes.ZenriVanActivationCode;
            UiDriver.Run(d =>
            {
                ConfiguratorMainForm main = new ConfiguratorMainForm();
                main.Show();
                try
                {
                    Assert.True(main.openConfiguration(file));
                    MivanorGateway gw = main.Configuration.Gateways.Single();
                    Assert.Equal(2, gw.Channels.Length);
                    main.GatewayTree.SelectedNode = UiDriver.Node(main.gatewayNode(gw).Nodes, L.TYPE_CONFIGURATIONMWDLC02);
                    // The page panel is expected to hold exactly one control, the gateway's
                    // options page.
                    body(d, main, gw, (ZenriVanDLC02GatewayOptions)main.PagePanel.Controls.Cast<Control>().Single());
                }
                finally
                {
                    CommonAttributes.ZenriVanActivationCode = activation;
                    main.Close();
                }
            });
        }

        static T ctl<T>(Control root, string name) where T : Control
        {
            return UiDriver.Find<T>(root, name);
        }

        [Fact]
        public void OpenedGatewayPageShowsItsConnectionAndTestConnectionSignsIn()
        {
            withPage(stand.ModbusPort, (d, main, gw, p) =>
            {
                Assert.Equal("127.0.0.1", ctl<TextBox>(p, "cnnTxt").Text);
                Assert.Equal(stand.ModbusPort.ToString(), ctl<TextBox>(p, "cmPrt").Text);
                Assert.Equal(ComputerIDTool.getCertificationCodes(), ctl<TextBox>(p, "cmdCer").Text);
                UiDriver.Click(ctl<Button>(p, "lbTTC"));
                Assert.Equal(new[] { "Connection okay." }, d.Messages);
                Assert.True(stand.Sessions.Single().SignedIn);
            });
        }

        [Fact]
        public void TestConnectionToAPortNobodyListensOnIsUnableToConnect()
        {
            // Binding to port 0 gets a free port, and stopping at once leaves nothing listening on
            // it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int closed = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            withPage(closed, (d, main, gw, p) =>
            {
                UiDriver.Click(ctl<Button>(p, "lbTTC"));
                Assert.Equal(new[] { "Unable to connect." }, d.Messages);
            });
        }

        [Fact]
        public void TestConnectionWithNoStoredPasswordSaysThePasswordIsNotCorrect()
        {
            withPage(stand.ModbusPort, (d, main, gw, p) =>
            {
                UiDriver.Click(ctl<Button>(p, "lbTTC"));
                Assert.Equal(new[] { "Password is not correct." }, d.Messages);
            }, false);
        }

        [Fact]
        public void DownloadReadsTheDeviceInformation()
        {
            withPage(stand.ModbusPort, (d, main, gw, p) =>
            {
                UiDriver.Click(ctl<Button>(p, "lbTTC"));
                stand.DeviceName = "Modbus Hall";
                UiDriver.Click(ctl<Button>(p, "btnDWN"));
                Assert.Equal(stand.UUID1, gw.Cache.DeviceInformation.DeviceUUID1);
                Assert.Equal("Modbus Hall", gw.Cache.DeviceInformation.DeviceName.Trim());
            });
        }

        [Fact]
        public void ChannelStatusLoadReadsTheGearThroughModbus()
        {
            withPage(stand.ModbusPort, (d, main, gw, p) =>
            {
                UiDriver.Click(ctl<Button>(p, "lbTTC"));
                CommonAttributes.DALI_ListFoundDevices = true;
                CommonAttributes.DALI_ListIncludeUnaddress = false;
                TreeNode gears = UiDriver.Node(main.gatewayNode(gw).Nodes, L.TYPE_DALI_GEAR_LIST, gw.Channels[0]);
                main.GatewayTree.SelectedNode = gears;
                UiDriver.Click(ctl<Button>(main.PagePanel, "btnLALLST"));
                // The node is looked up again after the load, because the one held from before may
                // no longer be the node in the tree.
                gears = UiDriver.Node(main.gatewayNode(gw).Nodes, L.TYPE_DALI_GEAR_LIST, gw.Channels[0]);
                Assert.Equal(new[] { 0, 1, 2, 3, 4 }, gears.Nodes.Cast<TreeNode>().Select(n => ((DALI102Gear)((L)n.Tag).daliObject).ShortAddress.Address).ToArray());
            });
        }

        [Fact]
        public void OfflineAndConnectedSwitchesAreRefusedWithoutAValidActivationCode()
        {
            withPage(stand.ModbusPort, (d, main, gw, p) =>
            {
                // Both an empty code and a code the program does not accept must leave the layer
                // offline and unconnected.
                foreach (string code in new[] { "", "0123-4567-89AB-CDEF" })
                {
                    CommonAttributes.ZenriVanActivationCode = code;
                    ctl<CheckBox>(p, "stOffline").Checked = true;
                    ctl<CheckBox>(p, "stConnected").Checked = true;
                    Assert.False(gw.AccessLayer.isOffline());
                    Assert.False(gw.AccessLayer.isConnected());
                    Assert.Equal(0, stand.ConnectionCount);
                    ctl<CheckBox>(p, "stOffline").Checked = false;
                    ctl<CheckBox>(p, "stConnected").Checked = false;
                }
            });
        }

        /// <summary>
        /// Between the layer and the stand-in's Modbus side: each reply to a read of the reply
        /// registers is changed, to carry another transaction id or to be an exception reply.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AModbusReplyWithAnotherTransactionIdOrAnExceptionFailsTheTest(bool wrongTransaction)
        {
            TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
            proxy.Start();
            Thread t = new Thread(() =>
            {
                try
                {
                    using (TcpClient c = proxy.AcceptTcpClient())
                    using (TcpClient up = new TcpClient("127.0.0.1", stand.ModbusPort))
                    {
                        NetworkStream a = c.GetStream(), b = up.GetStream();
                        while (true)
                        {
                            byte[] req = adu(a);
                            b.Write(req, 0, req.Length);
                            byte[] rep = adu(b);
                            // Byte 7 is the function code, and 0x03 is a read of holding
                            // registers. Flipping bit 0x40 of the transaction id's low byte keeps
                            // the reply well formed but makes it answer another request.
                            if (req[7] == 0x03 && wrongTransaction) rep[1] ^= 0x40;
                            // This is an exception reply that keeps the transaction id and unit
                            // id. 0x83 is function 0x03 with the error bit set, 0x04 is the
                            // exception code, and a length of 3 covers the unit id, function and
                            // code.
                            if (req[7] == 0x03 && !wrongTransaction) rep = new byte[] { rep[0], rep[1], 0, 0, 0, 3, rep[6], 0x83, 0x04 };
                            a.Write(rep, 0, rep.Length);
                        }
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true };
            t.Start();
            ZenriVanModbusTCPAccessImp layer = new ZenriVanModbusTCPAccessImp("127.0.0.1", ((IPEndPoint)proxy.LocalEndpoint).Port);
            try
            {
                Assert.Equal(TestConnectionResult.FAILED, layer.sendTest(1500));
                // Only one frame on channel 0xFF is recorded, so the test request went through
                // just once. FAILED therefore comes from the altered reply, not from the request
                // never arriving.
                Assert.Equal(1, stand.LastFrames.Count(f => !f.Incoming && f.Channel == 0xFF));
            }
            finally
            {
                layer.closeConnection();
                proxy.Stop();
            }
        }

        static byte[] adu(NetworkStream s)
        {
            byte[] head = read(s, 7);
            // The Modbus TCP header is 7 bytes, and its length field at bytes 4–5 counts the unit
            // id byte plus the PDU. The unit id is already in the header, so one less is read; a
            // length of 6 means 5 more bytes.
            byte[] rest = read(s, ((head[4] << 8) | head[5]) - 1);
            return head.Concat(rest).ToArray();
        }

        static byte[] read(NetworkStream s, int n)
        {
            byte[] b = new byte[n];
            for (int got = 0; got < n;)
            {
                int r = s.Read(b, got, n - got);
                // Read returns 0 at end of stream. Throwing stops the loop instead of spinning on
                // a closed socket.
                if (r <= 0) throw new IOException("closed");
                got += r;
            }
            return b;
        }
    }
}
