using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.Win32;
using mivanor.agv4.dali.config;
using mivanor.agv4.uipages.daemons;
using mivanor.agv4.uipages.simpleui;
using mivanor.agv4.uipages.simpleui.util;
using standin;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The simple UI's ModBus TCP server, switched on in the settings page (as a user does) with
    /// the stand-in's configuration open, asked by a small ModBus TCP client on loopback.
    /// </summary>
    [Collection("SimpleUI")]
    public class ModBusTCPServerTests : IDisposable
    {
        readonly GatewayServer stand = new GatewayServer(0) { DiscoveryPort = 0, MDnsPort = 0 };
        readonly string file = Path.Combine(Path.GetTempPath(), "modbus-" + Guid.NewGuid().ToString("N") + ".cnf");
        readonly int port;
        short transaction;

        public ModBusTCPServerTests()
        {
            stand.Start();
            SimpleUITests.saveConfiguration(stand.Port, file);
            // Removes settings saved by an earlier test, so only the last test here finds a last
            // configuration; passing false keeps a missing key from throwing.
            Registry.CurrentUser.DeleteSubKeyTree(ConfigurationFile.registerykey, false);
            // Binding port 0 lets the system pick a free loopback port; the listener is stopped
            // again at once so the ModBus server can take that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
        }

        public void Dispose()
        {
            // stopServer is static, so this covers a server still running when a test ends early
            // or, as in the last test, opens the configuration a second time.
            ModBusTCPServerDaemon.stopServer();
            stand.Stop();
            File.Delete(file);
        }

        /// <summary>The simple UI logged in with the file, ModBus switched on in its settings page.</summary>
        void withModBus(Action<ConfigurationPage, UIConfiguration> body)
        {
            UiDriver.Run(d =>
            {
                SimpleUIMainProgram win = new SimpleUIMainProgram();
                win.Show();
                try
                {
                    Assert.True(((SimpleUILoginPage)win.CurrentPage).openConfigurationFile(file));
                    MainAccessPage main = (MainAccessPage)win.CurrentPage;
                    main.showPage(3);
                    ConfigurationPage settings = (ConfigurationPage)main.SelectedPage;
                    // The port is entered before the box is checked: checking starts the server,
                    // which then listens on the port found in the constructor.
                    UiDriver.Find<TextBox>(settings, "mdbPort").Text = port.ToString();
                    UiDriver.Find<CheckBox>(settings, "mdbOption").Checked = true;
                    body(settings, (UIConfiguration)UiDriver.Field(settings, "uiFile"));
                }
                finally
                {
                    win.Close();
                }
            });
        }

        /// <summary>Sends one frame on a new connection; the reply, or null when the server closes without one.</summary>
        byte[] send(byte[] frame)
        {
            using (TcpClient c = new TcpClient())
            {
                c.Connect(IPAddress.Loopback, port);
                NetworkStream ns = c.GetStream();
                // Bounds the wait for a reply to 5 s; a timeout or reset comes out as IOException
                // and, like a zero-byte read from a closed connection, returns null.
                ns.ReadTimeout = 5000;
                ns.Write(frame, 0, frame.Length);
                byte[] buf = new byte[512];
                int n;
                try
                {
                    n = ns.Read(buf, 0, buf.Length);
                }
                catch (IOException)
                {
                    return null;
                }
                return n <= 0 ? null : buf.Take(n).ToArray();
            }
        }

        /// <summary>An MBAP frame: transaction, protocol 0, length, unit, function, then pdu.</summary>
        byte[] frame(int unit, int function, params byte[] pdu)
        {
            transaction++;
            // The MBAP length counts the unit and function bytes plus the PDU: a read of one
            // register has a 4-byte PDU, so the length is 6.
            int len = pdu.Length + 2;
            return new byte[] { (byte)(transaction >> 8), (byte)transaction, 0, 0, (byte)(len >> 8), (byte)len, (byte)unit, (byte)function }
                .Concat(pdu).ToArray();
        }

        static byte[] words(params int[] w)
        {
            // Big-endian 16-bit words: words(0x100, 2) gives 01 00 00 02.
            return w.SelectMany(v => new[] { (byte)(v >> 8), (byte)v }).ToArray();
        }

        int[] read(int unit, int addr, int count)
        {
            byte[] r = send(frame(unit, 0x03, words(addr, count)));
            // An exception reply sets bit 7 of the function code (0x83), so this fails on any
            // refused read.
            Assert.Equal(0x03, r[7]);
            // Reply layout: a 7-byte MBAP header, the function at 7, the byte count at 8, then two
            // bytes per register from 9.
            return Enumerable.Range(0, r[8] / 2).Select(i => (r[9 + i * 2] << 8) | r[10 + i * 2]).ToArray();
        }

        void write(int unit, int addr, int value)
        {
            byte[] r = send(frame(unit, 0x06, words(addr, value)));
            // A single-register write echoes the address and value after the header.
            Assert.Equal(words(addr, value), r.Skip(8).ToArray());
        }

        [Fact]
        public void LuminaireUnitReadsAndWritesAGearLevel()
        {
            withModBus((settings, ui) =>
            {
                // Unit 0x20 addresses channel 0's gears in blocks of 0x40 registers: gear 1 starts
                // at 0x40, with its level at offset 0 and its group bits at offset 7.
                write(0x20, 1 * 0x40, 100);
                Assert.Equal(100, stand.Channels[0].Gears[1].ActualLevel);
                Assert.Equal(new[] { 100 }, read(0x20, 1 * 0x40, 1));
                write(0x20, 1 * 0x40 + 7, 0x0005);
                Assert.Equal(0x0005, stand.Channels[0].Gears[1].Groups);
                Assert.Equal(new[] { 0x0005 }, read(0x20, 1 * 0x40 + 7, 1));
                // unit 0x21: the luminaires of the second channel
                write(0x21, 1 * 0x40, 100);
                Assert.Equal(100, stand.Channels[1].FindGear(1).ActualLevel);
            });
        }

        [Fact]
        public void RegionUnitRecallsASceneAndReadsTheRegionStatus()
        {
            withModBus((settings, ui) =>
            {
                write(0x3E, 0, 1);
                Assert.Equal(200, stand.Channels[0].Gears[0].ActualLevel);
                Assert.Equal(0, stand.Channels[0].Gears[1].ActualLevel);
                Assert.Equal(1, ui.Regions[0].ReservedLastUsedScene);
                // Registers are unsigned 16-bit, so a status of -1 reads back as 65535.
                Assert.Equal(new[] { 1, -1 & 0xFFFF }, read(0x3E, 0, 2));
                Assert.Equal(new[] { 0, 0 }, read(0x3E, 256, 2));
            });
        }

        [Fact]
        public void FeatureUnitSetsAnActiveFlagAndAParameter()
        {
            withModBus((settings, ui) =>
            {
                // Cleared first so that the write below is what sets it.
                ConfigurationFile.MidRestCCTParameters.Active = false;
                write(0x3F, 0x01, 1);
                Assert.True(ConfigurationFile.MidRestCCTParameters.Active);
                // Write multiple (0x10): start 0x100, 2 registers, byte count 4, then 1230 and
                // 3500; the reply echoes the start and the count.
                byte[] r = send(frame(0x3F, 0x10, words(0x100, 2).Concat(new byte[] { 4 }).Concat(words(1230, 3500)).ToArray()));
                Assert.Equal(words(0x100, 2), r.Skip(8).ToArray());
                // 1230 is taken as hhmm: hour 12, minute 30.
                Assert.Equal(12, ConfigurationFile.MidRestCCTParameters.StartHour);
                Assert.Equal(30, ConfigurationFile.MidRestCCTParameters.StartMinute);
                Assert.Equal(new[] { 1, 1230, 3500 }, read(0x3F, 0x01, 1).Concat(read(0x3F, 0x100, 2)).ToArray());
            });
        }

        [Fact]
        public void FrameChecksAndRegisterMapEdges()
        {
            withModBus((settings, ui) =>
            {
                // Unmapped registers read as 65535 instead of raising an exception.
                Assert.Equal(new[] { 65535, 65535 }, read(0x3F, 0x200, 2));
                // A read of 40 registers returns only 32.
                Assert.Equal(32, read(0x3F, 0x01, 40).Length);
                // Each malformed frame closes the connection without a reply: a length of 1 with
                // no function code, a byte count of 4 for one register, and a non-zero protocol
                // id.
                Assert.Null(send(new byte[] { 0, 1, 0, 0, 0, 1, 0x3F }));
                Assert.Null(send(frame(0x3F, 0x10, words(0x01, 1).Concat(new byte[] { 4 }).Concat(words(1, 1)).ToArray())));
                Assert.Null(send(frame(0x3F, 0x03, words(0x01, 1)).Select((b, i) => i == 2 ? (byte)1 : b).ToArray()));
                // a client that sends nothing is dropped after the receive timeout; the server goes on
                using (TcpClient idle = new TcpClient())
                {
                    idle.Connect(IPAddress.Loopback, port);
                    System.Threading.Thread.Sleep(1500);
                }
                Assert.Single(read(0x3F, 0x01, 1));

                UiDriver.Find<CheckBox>(settings, "mdbOption").Checked = false;
                // Unchecking the box closes the listener, so the port refuses connections.
                Assert.Throws<SocketException>(() => new TcpClient().Connect(IPAddress.Loopback, port));
            });
        }

        [Fact]
        public void ModBusLeftOnServesAgainWhenTheNextStartOpensTheLastConfiguration()
        {
            withModBus((settings, ui) => Assert.Single(read(0x20, 0x40, 1)));
            // Closing the window stopped the server; the saved setting has to bring it back when
            // the last configuration is opened.
            Assert.Throws<SocketException>(() => new TcpClient().Connect(IPAddress.Loopback, port));
            UiDriver.Run(d =>
            {
                SimpleUIMainProgram win = new SimpleUIMainProgram();
                win.Show();
                try
                {
                    Assert.True(((SimpleUILoginPage)win.CurrentPage).openLastConfiguration());
                    write(0x20, 0x40, 77);
                    Assert.Equal(77, stand.Channels[0].Gears[1].ActualLevel);
                }
                finally
                {
                    win.Close();
                }
            });
        }
    }
}
