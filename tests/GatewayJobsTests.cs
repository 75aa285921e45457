/*
 * Runs the gateway client's jobs against an in-process GatewayServer and checks each job from both
 * ends: what the MivanorGateway calls return, and what the server then holds or what the client
 * reads after a server field is set. xUnit builds a new instance for each test, so the constructor
 * starts a fresh server, connects through connect and signs in, and Dispose closes the connection
 * before stopping the server. Two tests skip the server and answer from a raw TcpListener, so they
 * control the exact bytes and timing the client receives. Progress acts as the bulk jobs' progress
 * and cancel sink.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using mivanor.agv4.dali;
using mivanor.agv4.dali.adv;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;
using mivanor.agv4.implement.smpip;
using standin;
using Xunit;

namespace Tests
{
    /// <summary>Progress sink for the bulk jobs, as the program's wait form is.</summary>
    class Progress : ProcessStatusControl
    {
        /// <summary>
        /// isCancel returns this field and getCancelObject hands out a reference to it, so setting
        /// it before a job is seen as a cancel request; the external-flash test sets it to make
        /// writeSmartPhoneUIFile return false.
        /// </summary>
        public bool Cancel;
        public List<string> Messages = new List<string>();
        public bool isCancel() { return Cancel; }
        public void setMessage(string msg) { Messages.Add(msg); }
        public void appendStatusReport(string msg) { Messages.Add(msg); }
        /// <summary>
        /// A ref return gives the caller the field itself rather than a copy, so a job writing
        /// through it and a test setting Cancel see the same value.
        /// </summary>
        public ref bool getCancelObject() { return ref Cancel; }
    }

    public class GatewayJobsTests : IDisposable
    {
        readonly GatewayServer stand = new GatewayServer(0);
        readonly MivanorGateway gw;

        /// <summary>
        /// Sign-in is asserted here, so a test body never starts with a gateway that failed to log
        /// in.
        /// </summary>
        public GatewayJobsTests()
        {
            stand.Start();
            gw = connect("PASS");
            Assert.True(gw.signIn("admin", "PASS"));
        }

        public void Dispose()
        {
            gw.closeConnection();
            stand.Stop();
        }

        /// <summary>
        /// The connection is marked online through its access layer before it is returned, but
        /// signing in is left to the caller, which lets one test connect with a wrong password and
        /// check what it is refused.
        /// </summary>
        MivanorGateway connect(string password)
        {
            MivanorGateway g = MivanorGatewayManager.createGatewayConnectionByV4SimpleIP("127.0.0.1", stand.Port, "admin", password, 2);
            g.AccessLayer.setOnline();
            return g;
        }

        [Fact]
        public void TestAndSignInWithRightAndWrongPassword()
        {
            MivanorGateway other = connect("wrong");
            // With the wrong password the connection test still gets an answer, LOGIN_REQUIRED
            // rather than FAILED, and the sign-in that follows fails.
            Assert.Equal(TestConnectionResult.LOGIN_REQUIRED, other.testConnection(3000));
            Assert.False(other.signIn("admin", "wrong"));
            // Without a successful sign-in the storage query comes back null instead of data.
            Assert.Null(other.SmartEngineV4.getStoragetInformation());
            var otherAccess = (mivanor.agv4.implement.smpip.AGV4SimpleIPAccessImp)other.AccessLayer;
            // Asked three times in a row to show that the answer holds on repeated calls.
            for (int i = 0; i < 3; i++)
                Assert.True(otherAccess.isSignInRequired());
            // Turning the server's flag off changes the client's answer at once, so
            // isSignInRequired follows the server's current state; the flag is set back before the
            // second connection closes.
            stand.SignInRequired = false;
            Assert.False(otherAccess.isSignInRequired());
            stand.SignInRequired = true;
            other.closeConnection();
            Assert.Equal(TestConnectionResult.LOGIN_PASSED, gw.testConnection(3000));
        }

        [Fact]
        public void DeviceInformationChannelStateAndClock()
        {
            ControlDeviceInformation info = gw.Cache.DeviceInformation;
            // readDeviceInformation and readChannelState both fill the cached info object in
            // place, so the assertions read its fields rather than a return value.
            Assert.True(gw.SmartEngineV4.readDeviceInformation(info));
            Assert.Equal(stand.UUID1, info.DeviceUUID1);
            // The name is trimmed before comparing, so padding around the field does not fail the
            // match.
            Assert.Equal(stand.DeviceName, info.DeviceName.Trim());
            Assert.True(gw.SmartEngineV4.readChannelState(0, info));

            DeviceClock clk = new DeviceClock();
            clk.fromDateTime(new DateTime(2030, 1, 2, 3, 4, 5));
            Assert.True(gw.SmartEngineV4.setDeviceClock(clk));
            // Five seconds of slack cover the time the server's clock runs between setting and
            // comparing; the read-back then checks single fields of the returned clock.
            Assert.Equal(new DateTime(2030, 1, 2, 3, 4, 5), stand.Clock, TimeSpan.FromSeconds(5));
            DeviceClock back = gw.SmartEngineV4.getDeviceClock();
            Assert.Equal(2030, back.Years);
            Assert.Equal(4, back.Minutes);
        }

        [Fact]
        public void SmartEngineStorageThreadsVariablesAndFlash()
        {
            MivanorSmartEngine se = gw.SmartEngineV4;
            Assert.Equal(stand.Flash.Length, se.getStoragetInformation().FlashStorageSize);
            Assert.NotNull(se.getSmartEngineInformation());
            Assert.True(se.suspendSmartEngine());
            Assert.True(stand.EngineSuspended);
            Assert.True(se.resumeSmartEngine());
            Assert.False(stand.EngineSuspended);

            // One RAM variable (index 3) and one NVM variable (index 5) are written and each read
            // back once; 4000000000 is above int.MaxValue, so the NVM path has to carry the whole
            // unsigned 32-bit range. Concat keeps RAM first, giving {77, 4000000000}.
            Assert.True(se.changeRAMVariable(3, 77));
            Assert.True(se.changeNVMVariables(5, 4000000000));
            List<uint> ram = new List<uint>(), nvm = new List<uint>();
            Assert.True(se.readRAMVariables(3, 1, ram));
            Assert.True(se.readNVMVariables(5, 1, nvm));
            Assert.Equal(new uint[] { 77, 4000000000 }, ram.Concat(nvm).ToArray());

            // Bytes 0 to 127 make any shift or truncation visible; the region at 256 is erased
            // before it is written, and only the first 128 bytes read are compared, both with the
            // client's read and with the server's Flash at offset 256.
            byte[] page = Enumerable.Range(0, 128).Select(i => (byte)i).ToArray();
            Assert.True(se.eraseFlashMemory(256, 128));
            Assert.True(se.writeFlashPage(256, page, 0, 128));
            List<byte> read = new List<byte>();
            Assert.True(se.readAllFlashStorage(256, 128, read));
            Assert.Equal(page, read.Take(128).ToArray());
            Assert.Equal(page, stand.Flash.Skip(256).Take(128).ToArray());
        }

        [Fact]
        public void ExternalFlashHoldsConfigurationAndParameters()
        {
            var disk = gw.SmartEngineV4.FlashDisk;
            Assert.True(disk.initExtFlash(true));
            byte[] file = Enumerable.Range(0, 300).Select(i => (byte)(i * 7)).ToArray();
            Assert.True(disk.writeConfigureFile(file.Length, file, new Progress()));
            Assert.True(disk.setParameter(2, "Lobby"));
            // The written file must land in the server's external flash starting at offset
            // 0x10000.
            Assert.Equal(file, stand.ExternalFlash.Skip(0x10000).Take(file.Length).ToArray());
            Progress cancelled = new Progress { Cancel = true };
            Assert.False(disk.writeSmartPhoneUIFile(file.Length, file, cancelled));
        }

        [Fact]
        public void GearLevelsLimitsFadesGroupsScenesAndEnergyBanks()
        {
            DALIChannelControl ch = gw.Channels[0];
            DALIAddress a1 = DALIAddress.fromIndividualShortAddress(1);
            // Address 1 on channel 0 answers, and its arc level must match the server's
            // ActualLevel before anything is changed.
            Assert.False(ch.CtrlGear.getDeviceStatus(a1).NoReply);
            Assert.Equal(stand.Channels[0].FindGear(1).ActualLevel, ch.CtrlGear.getDeviceArcLevel(a1));
            Assert.True(ch.CtrlGear.setMaxLevel(a1, 200));
            Assert.True(ch.CtrlGear.setFadeTime(a1, 5));
            Assert.True(ch.CtrlGear.joinDeviceGroup(a1, 7));
            Assert.True(ch.CtrlGear.setDeviceSceneLevel(a1, 3, 150));
            Assert.Equal(200, ch.CtrlGear.getDeviceMaxLevel(a1));
            // The fade time comes back packed with the rate in one value, time in the bits above
            // the low four, so shifting right by 4 recovers the 5 written; group 7 is then checked
            // as bit 7 of the group mask.
            Assert.Equal(5, ch.CtrlGear.getDeviceFadeTimeAndRate(a1) >> 4);
            Assert.NotEqual(0, ch.CtrlGear.getDeviceGroups(a1) & (1 << 7));
            Assert.Equal(150, ch.CtrlGear.getDeviceSceneLevelAt(a1, 3));
            Assert.Equal(200, stand.Channels[0].FindGear(1).MaxLevel);

            // Gear 0's cached object is filled by loadDALI102AllAttributes and then its banks by
            // loadAllDALI102Banks; cancel is passed by reference and starts false, so neither call
            // stops early.
            DALI102Gear gear0 = ch.Cache.Gears[0];
            bool cancel = false;
            Assert.True(gw.DALIQuicks.loadDALI102AllAttributes(ch, gear0, ref cancel));
            Assert.True(DALIQuickAccess.loadAllDALI102Banks(ch, gear0, true, new Progress(), ref cancel, "%1%"));
            Assert.Equal(stand.Channels[0].FindGear(0).Energy.StartCounter, gear0.EMSData.getDriverStartCount());
            Assert.True(gear0.EMSData.getInputActiveAccumatedEnergy() > 0);
        }

        [Fact]
        public void InputDevicesStatusGroupsInstancesAndSettings()
        {
            DALIChannelControl ch = gw.Channels[0];
            DALI103Inputs dev = ch.Cache.Inputs[0];
            bool cancel = false;
            Assert.True(gw.DALIQuicks.loadDALI103AllAttributes(ch, dev, ref cancel, "%1%"));
            Assert.False(dev.Status.NoReply);
            // The loaded input's instance count must match the server's input, and instance 0 must
            // report type 1.
            Assert.Equal(stand.Channels[0].FindInput(0).Instances.Count, dev.Instances.Count);
            Assert.Equal(1, dev.Instances[0].Type);

            DALIAddress a0 = DALIAddress.fromIndividualShortAddress(0);
            // Input groups use a 64-bit mask, so bit 20 needs the long shift 1L << 20.
            Assert.True(ch.CtrlInput.addToGroups(a0, 1L << 20));
            Assert.NotEqual(0L, ch.CtrlInput.getDeviceGroups(a0) & (1L << 20));
            // Uploading 40, zeroing it locally and reloading proves the value came back from the
            // device rather than staying in the local object.
            dev.Instances[1].PushButtonShortTimer = 40;
            Assert.True(gw.DALIQuicks.uploadDALI103Instance(ch, dev.Instances[1], ref cancel));
            dev.Instances[1].PushButtonShortTimer = 0;
            Assert.True(gw.DALIQuicks.loadDALI103InstanceTypeData(ch, dev.Instances[1], ref cancel));
            Assert.Equal(40, dev.Instances[1].PushButtonShortTimer);
        }

        [Fact]
        public void ColourTemperatureAndEmergencyStatus()
        {
            DALIChannelControl ch = gw.Channels[0];
            DALIAddress a2 = DALIAddress.fromIndividualShortAddress(2);
            // The temperature is written and then applied with activateChange before the server's
            // Tc is checked.
            Assert.True(ch.CtrlColor.setColorTemperature(a2, 300, false));
            Assert.True(ch.CtrlColor.activateChange(a2));
            Assert.Equal(300, stand.Channels[0].FindGear(2).Colour.Tc);

            DALIAddress a3 = DALIAddress.fromIndividualShortAddress(3);
            stand.Channels[0].FindGear(3).Emergency.BatteryCharge = 120;
            Assert.Equal(120, ch.CtrlEmergency.getBatteryCharge(a3));
            Assert.NotNull(ch.CtrlEmergency.getEmergencyStatus(a3));
        }

        [Fact]
        public void AddressingGivesTheUnaddressedDevicesShortAddresses()
        {
            DaliBus bus = stand.Channels[1];
            // Channel 1 of the server holds devices with a negative short address; the test needs
            // at least two such gears and one such input.
            int gears = bus.Gears.Count(g => g.ShortAddress < 0);
            int inputs = bus.Inputs.Count(i => i.ShortAddress < 0);
            Assert.True(gears > 1 && inputs > 0);
            DALIDeviceAddressing adr = new DALIDeviceAddressing(gw);
            // Each list gets one entry, so index 0 of the four gear lists and of the four input
            // lists together describe one job: channel 1, gears numbered from 20, inputs from 30.
            adr.GearChannels.Add(1); adr.TargetGears.Add(-1); adr.NoOfGears.Add(0); adr.StartAddrGears.Add(20);
            adr.InputChannels.Add(1); adr.TargetInputs.Add(-1); adr.NoOfInputs.Add(0); adr.StartAddrInputs.Add(30);
            adr.startAutoSearching(new Progress());
            Assert.DoesNotContain(bus.Gears, g => g.ShortAddress < 0);
            Assert.DoesNotContain(bus.Inputs, i => i.ShortAddress < 0);
            // Every formerly unaddressed gear must end up in 20 to 29, below where inputs start,
            // and AllFoundShortAddress must count the gears and inputs together.
            Assert.Equal(gears, bus.Gears.Count(g => g.ShortAddress >= 20 && g.ShortAddress < 30));
            Assert.Equal(gears + inputs, adr.AllFoundShortAddress.Count);
        }

        [Fact]
        public void EventDaemonDeliversAnInputEvent()
        {
            ManualResetEvent got = new ManualResetEvent(false);
            byte[] frame = null;
            DateTime at = DateTime.MinValue;
            // The listener ignores events from other gateways and stores the frame and time of the
            // last event before signalling.
            gw.registerNotifyListeners((g, data, time) => { if (g == gw) { frame = data; at = time; got.Set(); } });
            gw.startDaemonNotifier();
            stand.Channels[0].PressButton(0, 1, 1);
            Assert.True(got.WaitOne(5000));
            Assert.Equal(0xC0, frame[3]);
            got.Reset();
            // Stopping and starting the notifier again must still deliver the next button press.
            gw.stopDaemonNotifier();
            gw.startDaemonNotifier();
            stand.Channels[0].PressButton(0, 1, 1);
            Assert.True(got.WaitOne(5000));
            gw.stopDaemonNotifier();

            // an event still buffered when the connection closes leaves no time behind
            got.Reset();
            // Pressed while the notifier is stopped; the pause gives the event time to reach the
            // client before the connection is closed.
            stand.Channels[0].PressButton(0, 1, 1);
            Thread.Sleep(300);
            Assert.Equal(TestConnectionResult.LOGIN_PASSED, gw.testConnection(1000));
            gw.closeConnection();
            // Taken after the close; the last assertion needs the time handed to the listener for
            // the next event to be no earlier than this, and prints both times to the millisecond
            // when it is earlier.
            DateTime reopened = DateTime.Now;
            Assert.Equal(TestConnectionResult.LOGIN_PASSED, gw.testConnection(1000));
            gw.startDaemonNotifier();
            stand.Channels[0].PressButton(0, 1, 1);
            Assert.True(got.WaitOne(5000));
            Assert.True(at >= reopened, at.ToString("HH:mm:ss.fff") + " < " + reopened.ToString("HH:mm:ss.fff"));
            gw.stopDaemonNotifier();
        }

        [Fact]
        public void FirmwareUpdateRunsOnlyWithTheDeviceKey()
        {
            MivanorSmartEngine se = gw.SmartEngineV4;
            // Device information is read first, so the cache holds the device's access key.
            Assert.True(se.readDeviceInformation(gw.Cache.DeviceInformation));
            byte[] key = gw.Cache.DeviceInformation.getV4AccessKey();
            // A wrong key is refused and leaves the server's update state at Idle.
            Assert.False(se.enableFirmwareUpdate(new byte[16]));
            Assert.Equal(FirmwareUpdateStates.Idle, stand.FirmwareUpdateState);
            Assert.True(se.enableFirmwareUpdate(key));
            Assert.True(se.eraseFlashMemory(0, 256));
            Assert.True(se.writeFlashPage(0, new byte[64], 0, 64));
            // The completing payload is the key followed by three data bytes, after which the
            // server reports Completed; rebooting with the key raises RebootCount to exactly 1.
            List<byte> last = new List<byte>(key);
            last.AddRange(new byte[] { 1, 2, 3 });
            Assert.True(se.completeFirmwareUpdate(last, 0, last.Count));
            Assert.Equal(FirmwareUpdateStates.Completed, stand.FirmwareUpdateState);
            Assert.True(se.reboot(key));
            Assert.Equal(1, stand.RebootCount);
        }

        [Fact]
        public void AReplyWithABadTrailerIsDroppedAndOneAfterMoreBytesThanTheBufferHoldsIsRead()
        {
            // A plain listener takes the gateway server's place, so each reply's bytes are chosen
            // by hand.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            MivanorGateway raw = MivanorGatewayManager.createGatewayConnectionByV4SimpleIP("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, "admin", "PASS", 2);
            raw.AccessLayer.setOnline();
            Task.Run(() =>
            {
                using (TcpClient c = listener.AcceptTcpClient())
                {
                    NetworkStream st = c.GetStream();
                    // trailer of each reply, and the zero bytes sent before it
                    foreach (int[] step in new[] { new[] { 0xD5, 0 }, new[] { 0x00, 0 }, new[] { 0xD5, 20000 } })
                    {
                        byte[] req = new byte[13];
                        // Read may return fewer bytes than asked for, so the loop keeps reading
                        // until the whole 13-byte request is in.
                        for (int n = 0; n < req.Length; ) n += st.Read(req, n, req.Length - n);
                        // Bytes 4 and 5 of the request are copied into the reply, so each reply
                        // matches the request it answers.
                        byte[] reply = { 0xD5, 0xD5, 0x06, 0xFF, req[4], req[5], 0x03, 0x00, (byte)step[0] };
                        st.Write(new byte[step[1]], 0, step[1]);
                        st.Write(reply, 0, reply.Length);
                    }
                    // Keeps the socket open until the client has read the last reply.
                    Thread.Sleep(2000);
                }
            });
            // The three connection tests use the three steps in order: the normal reply passes,
            // the reply with a changed last byte is dropped and the test fails, and the reply
            // preceded by 20000 zero bytes is still found and passes within the longer 2000 ms
            // wait.
            Assert.Equal(TestConnectionResult.LOGIN_PASSED, raw.testConnection(1000));
            Assert.Equal(TestConnectionResult.FAILED, raw.testConnection(1000));
            Assert.Equal(TestConnectionResult.LOGIN_PASSED, raw.testConnection(2000));
            raw.closeConnection();
            listener.Stop();
        }

        [Fact]
        public void ACloudLinkWaitsForTheWholeKey()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port 1 is not listened on here; the cloud address set below points at the listener,
            // and cloud mode is entered before going online, so the client's link goes to the
            // listener.
            MivanorGateway raw = MivanorGatewayManager.createGatewayConnectionByV4SimpleIP("127.0.0.1", 1, "admin", "PASS", 2);
            AGV4SimpleIPAccessImp imp = (AGV4SimpleIPAccessImp)raw.AccessLayer;
            imp.changeCloudIPandPort("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, 1, 2);
            imp.enterCloudMode();
            imp.setOnline();
            Task<int> cloud = Task.Run(() =>
            {
                using (TcpClient c = listener.AcceptTcpClient())
                {
                    NetworkStream st = c.GetStream();
                    // The client's link message is 44 bytes; the 44-byte answer is sent as 20 and
                    // then 24 bytes with pauses, so the client has to keep reading until all of it
                    // arrives.
                    byte[] link = new byte[44];
                    for (int n = 0; n < link.Length; ) n += st.Read(link, n, link.Length - n);
                    Thread.Sleep(200);
                    st.Write(new byte[44], 0, 20);
                    Thread.Sleep(100);
                    st.Write(new byte[44], 20, 24);
                    // The listener then waits up to three seconds for the client's next bytes and
                    // returns how many came, or 0 on timeout or error, so a positive result shows
                    // the client carried on after the split answer.
                    c.ReceiveTimeout = 3000;
                    try { return st.Read(link, 0, link.Length); } catch (Exception) { return 0; }
                }
            });
            raw.testConnection(1000);
            Assert.True(cloud.Result > 0);
            raw.closeConnection();
            listener.Stop();
        }

        [Fact]
        public void NoReplyCorruptedReplyAndCancel()
        {
            DALIChannelControl ch = gw.Channels[0];
            // Address 40 does not answer, so its status shows NoReply and isDeviceExist is false.
            Assert.True(ch.CtrlGear.getDeviceStatus(DALIAddress.fromIndividualShortAddress(40)).NoReply);
            Assert.False(ch.CtrlGear.isDeviceExist(DALIAddress.fromIndividualShortAddress(40)));
            // A query sent with address byte 0xFF gets a reply that is flagged corrupted, and not
            // valid, in slot 0.
            AccessReply all = ch.CtrlGear.directCommand(0xFF, (byte)DALIOpCodes.DALI102Gear_QueryCurrentArcLevel, false);
            Assert.True(all.isReplyCorrupted(0));
            Assert.False(all.isReplyValid(0));
            // Cancel set before the call makes the load return false.
            bool cancel = true;
            Assert.False(gw.DALIQuicks.loadDALI102AllAttributes(ch, ch.Cache.Gears[1], ref cancel));
        }
    }
}
