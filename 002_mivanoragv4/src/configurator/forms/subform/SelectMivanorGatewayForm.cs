/*
 * Lets the user pick one gateway, by serial port, BLE scan, network service discovery or a typed
 * IP and port, and shows what is known about it before the form closes. Each gateway type has its
 * own way of filling FoundGateways: a background thread probes the chosen COM port, a worker reads
 * the picked BLE device, or mDNS announcements are added one by one. FoundGateways and the tree
 * nodes of opCGWT are matched by index, and the timers and probe threads copy their findings into
 * the tree. On Connect the checked gateway is tested and signed in, then copied into
 * selectedGateway, and a wait-form step brings it online before the form closes. Cancel sets
 * selectedGateway to null instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;

using mivanor.agv4.dali.api;
using mivanor.agv4.dali;
using Tmds.MDns;
using mivanor.agv4.dali.config;
using mivanor.agv4.configurator.util;
using mivanor.agv4.util;
using mivanor.agv4.implement.v3old;
using mivanor.agv4.implement.v3old.cmdobj;

namespace mivanor.agv4.configurator.forms.subform
{
    public partial class SelectMivanorGatewayForm : Form,LanguagChangable
    {
        /// <summary>
        /// Starts as an empty array. Connect sets it to the chosen gateway and Cancel sets it to
        /// null, so a null value means the dialog was cancelled.
        /// </summary>
        public MivanorGateway[] selectedGateway = new MivanorGateway[0];
        /// <summary>
        /// Matched by position with opCGWT.Nodes: entry i describes tree node i, and every handler
        /// that maps a node to a gateway relies on this.
        /// </summary>
        public List<MivanorGateway> FoundGateways = new List<MivanorGateway>();
        /// <summary>
        /// Volatile because probe threads write these two flags and the UI thread reads them.
        /// Cancel waits on threadrunning and sets meclosing so that probe threads stop before
        /// touching the form.
        /// </summary>
        private volatile Boolean threadrunning = false;
        private volatile Boolean meclosing = false;

        /// <summary>
        /// Holds the mDNS browser only while discovery is active. It is null otherwise, and
        /// startSearchAGV3Server creates it again when needed.
        /// </summary>
        private ServiceBrowser sbrow=null;
        private WinBLEScanner bleScan = new WinBLEScanner();
        private List<BLEDevices> foundBLEs = new List<BLEDevices>();

        /// <summary>
        /// Default message texts, looked up by key. changeLanguageText may replace them with
        /// translated texts, so code must read them through these keys.
        /// </summary>
        private Dictionary<String, String> suplTexts = new Dictionary<string, string>()
            {
                { "msgK1", "The activation code is incorrect."},
                { "msgK2", "The username or password is not correct."},
                { "msgK3", "Please select a gateway."},
                { "msgK4", "No Gateway Selected"},
                { "msgK5", "Please, enter corret ZenriVan DALI Gateway's IP and port number."},
                { "msgK6", "Invalid IP or Port"},
                { "msgK7", "The Connection is invalid. Please, select a different port."},
                { "msgK8", "Type: Serial Port - "},
                { "msgK9", "Version: "},
                { "msgK10", "UUID: "},
                { "msgK11", "Please a gateway and Connect to use."}
            };
        
        public SelectMivanorGatewayForm()
        {
            // changeLanguageText must run after InitializeComponent, because it looks the controls
            // up by name.
            InitializeComponent();
            changeLanguageText();
            // GetPortNames can return an empty array. The port list then stays empty with no
            // selection, and opCOM_SelectedIndexChanged returns at its range check.
            String[] ports = SerialPort.GetPortNames();
            opCOM.Items.Clear();
            opCOM.Items.AddRange(ports);
            if (ports.Length != 0) opCOM.SelectedIndex = 0;

            // The designer places these controls side by side. Here they are stacked: the manual
            // IP group covers the gateway list, and the BLE dropdown covers the COM dropdown. Only
            // one of each pair is shown at a time.
            this.ogMW.Left = this.ogGLST.Left;
            this.ogMW.Top = this.ogGLST.Top;
            this.button3.Top = opCOM.Top;
            // Moves the refresh button left by the same distance the BLE dropdown moves. With the
            // designer values it goes from 683 - (405 - 81) = 359, just to the right of the
            // dropdown, which now spans 81 to 353.
            this.button3.Left -= opIBLE.Left - opCOM.Left;
            this.opIBLE.Top = opCOM.Top;
            this.opIBLE.Left = opCOM.Left;

            // Setting index 0 raises the type handler, which lays out the serial view and starts
            // probing the selected port. The loop that follows keeps only the first three type
            // entries in the dropdown.
            gwTYPES.SelectedIndex = 0;
            while (gwTYPES.Items.Count > 3) gwTYPES.Items.RemoveAt(gwTYPES.Items.Count-1);
            // The certification code is generated only once and then reused. The box shows it
            // read-only, and the activation code is later checked against it.
            if (ComputerIDTool.GeneratedCertificationCode == null || ComputerIDTool.GeneratedCertificationCode.Length == 0)
                ComputerIDTool.getCertificationCodes();
            this.mMachineCertification.Text = ComputerIDTool.GeneratedCertificationCode;
            this.myActivation.Text = CommonAttributes.ZenriVanActivationCode;
        }
        /// <summary>
        /// Stops browsing if it is running and drops the browser, so the next start creates a fresh
        /// one with a new ServiceAdded subscription.
        /// </summary>
        private void stopSearchAGV3Server()
        {
            if (sbrow != null)
            {
                if (sbrow.IsBrowsing)
                    sbrow.StopBrowse();
                sbrow = null;
            }
        }
        private void startSearchAGV3Server()
        {
            try
            {
                // The handler is attached only when the browser is created, so a reused browser
                // never sends the same announcement twice.
                if (sbrow == null)
                {
                    sbrow = new ServiceBrowser();
                    sbrow.ServiceAdded += new EventHandler<ServiceAnnouncementEventArgs>(svrAddGateway);
                }
                if (sbrow.IsBrowsing)
                {
                    sbrow.StopBrowse();
                }
                // Browses for both service types at once. Any gateway announcing either type is
                // passed to svrAddGateway.
                String[] svrs = {"_agstt._tcp","_agsts._tcp"};
                sbrow.StartBrowse(svrs, true);
            }
            catch (Exception e)
            {
                // Discovery errors are swallowed, so a failed start simply leaves the list empty.
                e.ToString();
            }
        }

        /// <summary>
        /// Handles one mDNS announcement. Only its first address is used, and an address already
        /// listed as an AGV3 connection is skipped. Otherwise it builds a gateway from the
        /// announced port, host, instance and TXT records, briefly goes online to learn whether
        /// sign-in is needed and to read the unique ID, then goes offline again and appends the
        /// gateway. timer2_Tick later adds it to the tree.
        /// </summary>
        void svrAddGateway(object sender, ServiceAnnouncementEventArgs e)
        {
            if (e.Announcement.Addresses.Count <= 0)
                return;
            IPAddress addr = e.Announcement.Addresses[0];
            Byte[] bips = addr.GetAddressBytes();
            String ips = addr.ToString();
            Int32 tcpp = e.Announcement.Port;
            String hostn = e.Announcement.Hostname;
            String insn = e.Announcement.Instance;
            // Duplicates are found by comparing the address string, so announcements of the same
            // address under the other service type are ignored.
            for (int i = 0; i < FoundGateways.Count; i++)
            {
                if ((FoundGateways[i].getConfigurationValue("CONNTYPE", "") == APIMivanorGateway.GATEWAY_TYPE_AGV3) &&
                    (FoundGateways[i].getConfigurationValue("CONNECTION", "") == ips))
                {
                    return;
                }
            }
            ControlDeviceInformation rs = new ControlDeviceInformation();
            rs.parseAGV3MDNSText(e.Announcement.Txt.ToArray());

            MivanorGateway gt = MivanorGateway.createGatewayConnectionByAGV3(ips, tcpp, rs.AGV3Extend.DALIChannelCount,
                hostn, insn, 
                CommonAttributes.DefaultUsername, CommonAttributes.DefaultUserPassword);

            MivanorV3AccessImp v3AccessImp = (MivanorV3AccessImp)gt.AccessLayer;

            v3AccessImp.setOnline();
            gt.Cache.DeviceInformation.AGV3Extend.ServiceHostName = e.Announcement.Hostname;
            gt.Cache.DeviceInformation.AGV3Extend.ServiceInstanceName = e.Announcement.Instance;
            gt.Cache.DeviceInformation.parseAGV3MDNSText(e.Announcement.Txt.ToArray());
            gt.Cache.DeviceInformation.AGV3Extend.TCPPort = e.Announcement.Port;
            gt.Cache.DeviceInformation.AGV3Extend.ServerIP = e.Announcement.Addresses[0].ToString();
            // A test connection of 300 ms decides the sign-in flag. Any result other than
            // StatusUserSignInRequired leaves the flag false.
            gt.Cache.DeviceInformation.SigninRequired = v3AccessImp.sendTest(300) == TestConnectionResult.StatusUserSignInRequired;
            AGV3ServerUIDAndVersion up = v3AccessImp.agv3Imp.Configurator.GetUniqueIDAndVersion();
            if (up != null)
            {
                // Packs four 32-bit parts into two 64-bit IDs, high part first. For example,
                // UniqueID1 = 1 and UniqueID2 = 2 give 0x0000000100000002.
                gt.Cache.DeviceInformation.DeviceUUID1 = (((ulong)up.UniqueID1) << 32) | up.UniqueID2;
                gt.Cache.DeviceInformation.DeviceUUID2 = (((ulong)up.UniqueID3) << 32) | up.UniqueID4;
                gt.Cache.DeviceInformation.AGV3Extend.ServiceHostName = v3AccessImp.agv3Imp.Configurator.getServiceHostName();
                gt.Cache.DeviceInformation.AGV3Extend.ServiceInstanceName = v3AccessImp.agv3Imp.Configurator.getServiceInstanceName();
            }
            // The connection is taken offline before the gateway is listed, so Connect must bring
            // it online again.
            v3AccessImp.setOffline();
            FoundGateways.Add(gt);
        }

        /// <summary>
        /// Handles Connect. It first stops discovery and BLE scanning, so no new results change
        /// FoundGateways while the selection is checked. Index 4 is the typed IP and port path.
        /// Every other index uses the checked tree node.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            stopSearchAGV3Server();
            bleScan.stopScanner();
            int selgt = this.gwTYPES.SelectedIndex;
            if (selgt == 4)
            {
                IPAddress ip;
                int port;
                // An IP or port that does not parse switches the type back to 0. This reruns the
                // type handler and its serial probe instead of reporting an error.
                if (!(IPAddress.TryParse(this.myIP.Text, out ip) && int.TryParse(this.myPort.Text, out port)))
                {
                    this.gwTYPES.SelectedIndex = 0;
                }
                else {
                    // The expected activation code is derived from the certification code shown in
                    // the box. The typed code must match it exactly before the check is started
                    // and the code is saved.
                    String code = ComputerIDTool.getActivationCode(this.mMachineCertification.Text, ComputerIDTool.CertificationSubKey);
                    if (this.myActivation.Text != code)
                    {
                        MessageBox.Show(suplTexts["msgK1"]);
                    }
                    else
                    {
                        CommonAttributes.ZenriVanActivationCode = this.myActivation.Text;
                        // The IP and port reach checkZenriVanGateway as pm.Parameter1 and
                        // pm.Parameter2.
                        DaemonBackAccessManager.startProcessWaitForm(checkZenriVanGateway, null, ip, port, null);
                    }
                }
            }
            else
            {
                List<MivanorGateway> selgts = new List<MivanorGateway>();
                // Walks the tree and stops at the first checked node that has a matching list
                // entry, because of the break below. At most one gateway is selected, even when
                // several are checked.
                for (int i = 0; i < opCGWT.Nodes.Count; i++)
                {
                    if (i >= FoundGateways.Count) continue;
                    if (opCGWT.Nodes[i].Checked)
                    {
                        if (FoundGateways[i].AccessLayer.isOffline())
                        {
                            FoundGateways[i].AccessLayer.setOnline();
                        }
                        // A 100 ms test decides whether signIn is needed. signIn uses the username
                        // and password stored for this gateway, which the text box handlers keep
                        // up to date.
                        TestConnectionResult res = FoundGateways[i].testConnection(100);
                        if (res == TestConnectionResult.StatusUserSignInRequired)
                        {
                            if (!FoundGateways[i].signIn())
                            {
                                // On a failed sign-in the node is selected, so its credentials
                                // appear for editing. The method then returns without starting the
                                // wait form.
                                this.opCGWT.SelectedNode = this.opCGWT.Nodes[i];
                                MessageBox.Show(suplTexts["msgK2"]);
                                return;
                            }
                        }
                        // For network gateways the details are read again while the connection is
                        // online: IDs, names, protection flag, firmware, hardware and MAC address.
                        if (FoundGateways[i].AccessLayer is MivanorV3AccessImp)
                        {
                            MivanorV3AccessImp v3AccessImp = (MivanorV3AccessImp)FoundGateways[i].AccessLayer;
                            AGV3ServerUIDAndVersion up = v3AccessImp.agv3Imp.Configurator.GetUniqueIDAndVersion();
                            ControlDeviceInformation cfinf = FoundGateways[i].Cache.DeviceInformation;
                            if (up != null)
                            {
                                cfinf.DeviceUUID1 = (((ulong)up.UniqueID1) << 32) | up.UniqueID2;
                                cfinf.DeviceUUID2 = (((ulong)up.UniqueID3) << 32) | up.UniqueID4;
                                cfinf.AGV3Extend.ServiceHostName = v3AccessImp.agv3Imp.Configurator.getServiceHostName();
                                cfinf.AGV3Extend.ServiceInstanceName = v3AccessImp.agv3Imp.Configurator.getServiceInstanceName();
                                cfinf.AGV3Extend.ProgramProtected = v3AccessImp.agv3Imp.Configurator.isProgramProtected();
                                cfinf.AGV3Extend.FirmwareVersion = v3AccessImp.agv3Imp.Configurator.getFirmwareVersion();
                                cfinf.AGV3Extend.HardwareVersion = v3AccessImp.agv3Imp.Configurator.getHardwareVersion();
                                UInt64 macadr = v3AccessImp.agv3Imp.Configurator.getMacAddressData();
                                // Formats the lower six bytes, lowest byte first, as
                                // dash-separated hex. For example, macadr = 0x665544332211 gives
                                // "11-22-33-44-55-66". The upper two bytes are ignored.
                                String macStr = String.Format("{0:X2}", (macadr & 0xff)) + "-";
                                macStr += String.Format("{0:X2}", ((macadr >> 8) & 0xff)) + "-";
                                macStr += String.Format("{0:X2}", ((macadr >> 16) & 0xff)) + "-";
                                macStr += String.Format("{0:X2}", ((macadr >> 24) & 0xff)) + "-";
                                macStr += String.Format("{0:X2}", ((macadr >> 32) & 0xff)) + "-";
                                macStr += String.Format("{0:X2}", ((macadr >> 40) & 0xff));
                                cfinf.AGV3Extend.MacAddress = macStr;
                            }
                        }
                        selgts.Add(FoundGateways[i]);
                        break;
                    }
                }
                if (selgts.Count == 0)
                {
                    MessageBox.Show(suplTexts["msgK3"], suplTexts["msgK4"], MessageBoxButtons.OK);
                }
                else
                {
                    this.selectedGateway = selgts.ToArray();
                    // checkSelectedGateways runs under the wait form, and afterSelectedGateways
                    // then closes this dialog.
                    DaemonBackAccessManager.startProcessWaitForm(checkSelectedGateways, afterSelectedGateways, this.selectedGateway, null, null);
                    GC.Collect();
                }
            }
        }
        /// <summary>
        /// Runs under the wait form for the typed IP and port. The IP and port text boxes are
        /// parsed again, and those values replace the passed parameters. It creates a gateway with
        /// a channel count of 2 and tests it for up to 1500 ms. Any result other than StatusOK
        /// shows a message and keeps the dialog open. Success sets selectedGateway and closes the
        /// form on the UI thread.
        /// </summary>
        private void checkZenriVanGateway(ProcessingMessage pm)
        {
            IPAddress ip=(IPAddress)pm.Parameter1;
            int port=(int)pm.Parameter2;
            if (!(IPAddress.TryParse(this.myIP.Text, out ip) && int.TryParse(this.myPort.Text, out port)))
            {
                this.gwTYPES.SelectedIndex = 0;
                return;
            }
            else
            {
                MivanorGateway gt = MivanorGateway.createGatewayConnectionByZenriVan(ip.ToString(), port, 2);
                gt.AccessLayer.setOnline();
                TestConnectionResult res = gt.testConnection(1500);
                if (res != TestConnectionResult.StatusOK)
                {
                    this.Invoke(new System.Action(() => {
                        MessageBox.Show(suplTexts["msgK5"], suplTexts["msgK6"]);
                    }));
                }
                else
                {
                    this.selectedGateway = new MivanorGateway[] { gt };
                    this.Invoke(new System.Action(() => {
                        afterSelectedGateways();
                    }));
                }
            }
        }

        private void afterSelectedGateways()
        {
            this.Close();
        }

        /// <summary>
        /// Brings every selected gateway online and gives each one a 3000 ms test connection. The
        /// test results are not checked.
        /// </summary>
        private void checkSelectedGateways(ProcessingMessage pm)
        {
            for (int i = 0; i < this.selectedGateway.Length; i++)
            {
                this.selectedGateway[i].AccessLayer.setOnline();
                this.selectedGateway[i].testConnection(3000);
            }
        }

        /// <summary>
        /// Cancel waits at most 20 × 100 ms = 2 seconds for a serial probe thread to finish.
        /// meclosing makes a late thread skip its UI update. The null selectedGateway then signals
        /// the cancel.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            stopSearchAGV3Server();
            bleScan.stopScanner();
            meclosing = true;
            int count = 20;
            while (threadrunning && count > 0)
            {
                Thread.Sleep(100);
                count--;
            }
            this.selectedGateway = null;
            this.Close();
        }

        /// <summary>
        /// Holds the most recently chosen port. A probe thread compares its own port with this
        /// field to learn whether its result is outdated.
        /// </summary>
        private string bkPortName = "";
        /// <summary>
        /// Also called with null arguments from the type handler to re-probe the current port. Each
        /// call starts a new thread. Older threads keep running, but they drop their results once
        /// bkPortName has changed.
        /// </summary>
        private void opCOM_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((this.opCOM.SelectedIndex < 0) || (this.opCOM.SelectedIndex >= this.opCOM.Items.Count))
                return;
            lock (this)
            {
                bkPortName = opCOM.Items[this.opCOM.SelectedIndex].ToString();
                this.opCGWT.Nodes.Clear();
                this.threadrunning = true;
                Thread thr = new Thread(backgroundCheckComport);
                thr.Start();
            }
        }
        /// <summary>
        /// Wraps the probe so that threadrunning is cleared even when the probe throws.
        /// </summary>
        public void backgroundCheckComport()
        {
            threadrunning = true;
            try
            {
                this.backgroundCheckComport2();
            }
            finally
            {
                this.threadrunning = false;
            }
        }
        public void backgroundCheckComport2()
        {
            this.threadrunning = true;
            String mycnName = bkPortName;
            // Waits 500 ms before opening the port. If another port is chosen during this pause,
            // the result is dropped later by the bkPortName check.
            Thread.Sleep(500);
            MivanorGateway daliGateway = MivanorGateway.createGatewayConnectionBySerialPort(mycnName, "", "");
            daliGateway.AccessLayer.setOnline();
            try
            {
                TestConnectionResult wr = daliGateway.testConnection(3000);
                // StatusConnectionMiss means nothing answered on the port. The window title then
                // shows the invalid-connection message, and no gateway is listed.
                if (wr == TestConnectionResult.StatusConnectionMiss)
                {
                    daliGateway.closeConnection();
                    lock (this)
                    {
                        // Checked under the same lock that writes bkPortName, so a newer selection
                        // or a closing form stops this thread before it calls Invoke.
                        if (mycnName != this.bkPortName) return;
                        if ((meclosing) ||
                        (this.IsDisposed) || (this.Disposing)) return;
                    }
                    // Invoke can still fail if the form closes between the check and the call, so
                    // the exception is caught and ignored.
                    try
                    {
                        this.Invoke((MethodInvoker)(() =>
                        {
                            this.Text = suplTexts["msgK7"];
                        }));
                    }
                    catch (Exception se)
                    {
                        // has been closed
                    }
                    return;
                }
                else
                {
                    // A port that answers but returns no device information is treated the same as
                    // a missing connection.
                    if (!daliGateway.SmartEngineV4.readDeviceOpenInformation(daliGateway.Cache.DeviceInformation))
                    {
                        daliGateway.closeConnection();
                        lock (this)
                        {
                            if (mycnName != this.bkPortName) return;
                            if ((meclosing) ||
                            (this.IsDisposed) || (this.Disposing)) return;
                        }
                        try
                        {
                            this.Invoke((MethodInvoker)(() =>
                            {
                                this.Text = suplTexts["msgK7"];
                            }));
                        }
                        catch (Exception se)
                        {
                            // has been closed
                        }
                        return;
                    }
                }
                // Builds the version text from the four bytes of VersionCode, high byte first. For
                // example, 0x01020304 gives "1.2, 3.4 - " followed by VersionDate.
                String ver = ((daliGateway.Cache.DeviceInformation.VersionCode >> 24) & 0xff).ToString() + "." +
                    ((daliGateway.Cache.DeviceInformation.VersionCode >> 16) & 0xff).ToString() + ", " +
                     ((daliGateway.Cache.DeviceInformation.VersionCode >> 8) & 0xff).ToString() + "." +
                    (daliGateway.Cache.DeviceInformation.VersionCode & 0xff).ToString() + " - " +
                    daliGateway.Cache.DeviceInformation.VersionDate.ToString();
                
                daliGateway.closeConnection();
                lock (this)
                {
                    if (mycnName != this.bkPortName) return;
                    if ((meclosing) ||
                        (this.IsDisposed) || (this.Disposing)) return;
                }
                try
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        // Checked again on the UI thread, because the user may have switched type
                        // or port after the check made under the lock.
                        if ((this.gwTYPES.SelectedIndex != 0) || (mycnName != this.bkPortName)) return;
                        this.FoundGateways.Clear();
                        this.FoundGateways.Add(daliGateway);
                        TreeNode tn = this.opCGWT.Nodes.Add(daliGateway.Cache.DeviceInformation.DeviceName);
                        tn.Nodes.Add(suplTexts["msgK8"] + mycnName);
                        tn.Nodes.Add(suplTexts["msgK9"] + ver);
                        tn.Nodes.Add(suplTexts["msgK10"] + daliGateway.Cache.DeviceInformation.DeviceUUID1.ToString()
                            + "." + daliGateway.Cache.DeviceInformation.DeviceUUID2.ToString());
                        this.Text = suplTexts["msgK11"];
                        // Marks the single serial gateway as checked, so Connect can take it
                        // without any further click.
                        this.opCGWT.Nodes[0].Checked = true;
                    }));
                }
                catch (Exception se)
                {
                    // has been closed
                }
                // The list is replaced on the UI thread inside the Invoke, just before the tree node is added.
                // Node 0 and FoundGateways[0] then refer to the same gateway, and button1_Click
                // skips nodes that have no list entry.
            }
            finally
            {
                // Runs on every path, so the port is released whether the probe succeeds, fails or
                // throws.
                daliGateway.closeConnection();
            }
        }
        /// <summary>
        /// Both timers are stopped first, and each branch turns on only the one it needs. Each
        /// branch clears the tree and shows the matching source controls. Discovery and scanning
        /// for the other types are stopped.
        /// </summary>
        private void tcpiptype_SelectedIndexChanged(object sender, EventArgs e)
        {
            int stt = this.gwTYPES.SelectedIndex;
            this.v3Timer.Enabled = false;
            this.bleTimer.Enabled = false;
            if (stt == 0)
            {
                lock (this)
                {
                    this.opCGWT.Nodes.Clear();
                }
                ogGLST.Visible = true;
                ogMW.Visible = false;
                lbSRC.Visible = true;
                opIBLE.Visible = false;
                opCOM.Visible = true;
                button3.Visible = false;
                // The serial and BLE views make the connection, port and username boxes read-only
                // in appearance by copying the background color of the read-only device name box.
                this.devConn.Enabled = false;
                this.devPort.Enabled = false;
                this.usrName.Enabled = false;
                this.devConn.BackColor = this.devName.BackColor;
                this.devPort.BackColor = this.devName.BackColor;
                this.usrName.BackColor = this.devName.BackColor;
                this.devConn.Text = "";
                this.devPort.Text = "";
                this.usrName.Text = "";
                this.stopSearchAGV3Server();
                this.bleScan.stopScanner();
                // Reprobes the port currently selected in the dropdown, so returning to the serial
                // type refreshes the list.
                this.opCOM_SelectedIndexChanged(null, null);
            }
            if (stt == 1)
            {
                lock (this)
                {
                    this.opCGWT.Nodes.Clear();
                }
                ogGLST.Visible = true;
                ogMW.Visible = false;
                lbSRC.Visible = true;
                opIBLE.Visible = true;
                opCOM.Visible = false;
                button3.Visible = true;
                this.devConn.Enabled = false;
                this.devPort.Enabled = false;
                this.usrName.Enabled = false;
                this.devConn.BackColor = this.devName.BackColor;
                this.devPort.BackColor = this.devName.BackColor;
                this.usrName.BackColor = this.devName.BackColor;
                this.devConn.Text = "";
                this.devPort.Text = "";
                this.usrName.Text = "";
                // Clears the BLE device list before the scanner starts. bleTimer then fills the
                // dropdown again from scratch.
                this.foundBLEs.Clear();
                this.stopSearchAGV3Server();
                this.bleScan.startScanner();
                this.bleTimer.Enabled = true;
            }
            if (stt == 2)
            {
                lock (this)
                {
                    this.opCGWT.Nodes.Clear();
                }
                ogGLST.Visible = true;
                ogMW.Visible = false;
                lbSRC.Visible = false;
                opIBLE.Visible = false;
                opCOM.Visible = false;
                button3.Visible = false;
                // The network view makes these boxes editable and gives them the background color
                // of the editable password box.
                this.devConn.Enabled = true;
                this.devPort.Enabled = true;
                this.usrName.Enabled = true;
                this.devConn.BackColor = this.usrPass.BackColor;
                this.devPort.BackColor = this.usrPass.BackColor;
                this.usrName.BackColor = this.usrPass.BackColor;
                foundBLEs.Clear();
                this.startSearchAGV3Server();
                this.bleScan.stopScanner();
                // v3Timer copies announcements collected by svrAddGateway into the tree once per
                // second.
                this.v3Timer.Enabled = true;
            }
            if (stt == 3)
            {
                lock (this)
                {
                    this.opCGWT.Nodes.Clear();
                }
                ogGLST.Visible = true;
                ogMW.Visible = false;
                lbSRC.Visible = false;
                opIBLE.Visible = false;
                opCOM.Visible = false;
                button3.Visible = false;
                foundBLEs.Clear();
                this.stopSearchAGV3Server();
                this.bleScan.stopScanner();
            }
            if (stt == 4)
            {
                lock (this)
                {
                    this.opCGWT.Nodes.Clear();
                }
                // The manual entry group takes the place of the gateway list, because
                // button1_Click reads the IP, port and activation code from these boxes for index
                // 4.
                ogGLST.Visible = false;
                ogMW.Visible = true;
                lbSRC.Visible = false;
                opIBLE.Visible = false;
                opCOM.Visible = false;
                button3.Visible = false;
                this.stopSearchAGV3Server();
                this.bleScan.stopScanner();
            }
        }

        /// <summary>
        /// Once per second, adds scanner results not yet known, matched by DeviceID, to foundBLEs.
        /// It then makes the dropdown mirror foundBLEs by position: items that differ are replaced,
        /// missing ones appended and extra ones removed. For example, five items and three devices
        /// leave three items.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (bleScan == null)
            {
                this.bleTimer.Enabled = false;
            }
            else
            {
                BLEDevices[] devs = this.bleScan.getFoundDevices();
                for (int i = 0; i < devs.Length; i++)
                {
                    bool exists = false;
                    for (int j = 0; j < foundBLEs.Count; j++)
                    {
                        if (devs[i].DeviceID == foundBLEs[j].DeviceID)
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (exists) continue;
                    foundBLEs.Add(devs[i]);
                }
                for (int i = 0; i < opIBLE.Items.Count; i++)
                {
                    if (i >= foundBLEs.Count)
                    {
                        break;
                    }
                    // Compares references, so an item is replaced only when a different device
                    // object sits at that position.
                    if (opIBLE.Items[i] != foundBLEs[i])
                        opIBLE.Items[i] = foundBLEs[i];
                }
                for (int i = opIBLE.Items.Count; i < foundBLEs.Count;i++)
                {
                    opIBLE.Items.Add(foundBLEs[i]);
                }
                while (opIBLE.Items.Count > foundBLEs.Count)
                    opIBLE.Items.RemoveAt(opIBLE.Items.Count - 1);
            }
        }

        /// <summary>
        /// Clears only the local list. On the next tick the dropdown is emptied and then rebuilt
        /// from what the scanner reports.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            foundBLEs.Clear();
        }

        private void opIBLE_SelectedIndexChanged(object sender, EventArgs e)
        {
            object seltx = opIBLE.SelectedItem;
            if (seltx == null) return;
            // Ignores any selection that is not a BLE device, including a cleared selection.
            if (!(seltx is BLEDevices)) return;
            opCGWT.Nodes.Clear();
            // The chosen device reaches checkBLEDevice as pm.Parameter1.
            DaemonBackAccessManager.startProcessWaitForm(checkBLEDevice, null, seltx, null, null);
        }

        /// <summary>
        /// Reads the device information over BLE into a separate object and closes the connection
        /// either way. A failed read discards the gateway. On the UI thread it then closes every
        /// previously found gateway and replaces both the list and the tree with this one device,
        /// or with nothing if the read failed.
        /// </summary>
        private void checkBLEDevice(ProcessingMessage pm)
        {
            BLEDevices btle = (BLEDevices)pm.Parameter1;
            MivanorGateway gt = MivanorGateway.createGatewayConnectionByBLE(btle, "", "");
            gt.AccessLayer.setOnline();
            ControlDeviceInformation result = new ControlDeviceInformation();
            if (!gt.SmartEngineV4.readDeviceInformation(result))
            {
                gt.closeConnection();
                gt = null;
            }
            else
                gt.closeConnection();
            this.Invoke(new System.Action(() =>
            {
                if (this.FoundGateways != null)
                {
                    for (int i = 0; i < FoundGateways.Count; i++)
                        if (this.FoundGateways[i] != null)
                            ((APIMivanorGateway)FoundGateways[i]).closeConnection();
                }
                opCGWT.Nodes.Clear();
                this.FoundGateways.Clear();
                if (gt != null)
                {
                    this.FoundGateways.Add(gt);
                    opCGWT.Nodes.Add(result.DeviceName);
                }
            }));
        }

        private void SelectMivanorGatewayForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (bleScan != null) bleScan.stopScanner();
        }

        /// <summary>
        /// Runs only for the network type, and only when the tree and the list differ in length.
        /// Existing nodes get the "name - IP" label as their Name. Newly found gateways are
        /// appended as nodes, and nodes beyond the end of the list are removed.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (this.gwTYPES.SelectedIndex != 2) return;
            if (this.opCGWT.Nodes.Count == this.FoundGateways.Count) return;
            for (int i = 0; (i < this.opCGWT.Nodes.Count) && (i < this.FoundGateways.Count); i++)
            {
                String sname = FoundGateways[i].Cache.DeviceInformation.DeviceName + " - " + FoundGateways[i].Cache.DeviceInformation.AGV3Extend.ServerIP;
                this.opCGWT.Nodes[i].Name = sname ;
            }
            for (int i = this.opCGWT.Nodes.Count; i < this.FoundGateways.Count; i++)
            {
                String sname = FoundGateways[i].Cache.DeviceInformation.DeviceName + " - " + FoundGateways[i].Cache.DeviceInformation.AGV3Extend.ServerIP;
                this.opCGWT.Nodes.Add(sname);
            }
            for (int i = this.FoundGateways.Count; i < opCGWT.Nodes.Count; i++)
            {
                this.opCGWT.Nodes.RemoveAt(FoundGateways.Count);
            }
        }

        /// <summary>
        /// Returns early for unchecked nodes, for types other than the network type, and for nodes
        /// that have no list entry.
        /// </summary>
        private void opCGWT_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!e.Node.Checked) return;
            if (this.gwTYPES.SelectedIndex != 2) return;
            int idx = e.Node.Index;
            if ((idx >= FoundGateways.Count) || (idx < 0)) return;
            MivanorGateway gt = FoundGateways[idx];
            if (gt.AccessLayer is MivanorV3AccessImp)
            {
                MivanorV3AccessImp v3AccessImp = (MivanorV3AccessImp)gt.AccessLayer;
            }
        }
        /// <summary>
        /// Makes sure the selected gateway has username and password entries, adding empty ones if
        /// needed, then shows its stored details. Setting usrName.Text and usrPass.Text fires their
        /// TextChanged handlers, which write the same values back to this gateway.
        /// </summary>
        private void opCGWT_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode tn = this.opCGWT.SelectedNode;
            int idx = tn.Index;
            if ((idx >= FoundGateways.Count) || (idx < 0)) return;
            if (!FoundGateways[idx].Configurations.ContainsKey(APIMivanorGateway.CONFIGURATOR_USERNAME))
                FoundGateways[idx].Configurations.Add(APIMivanorGateway.CONFIGURATOR_USERNAME, "");
            if (!FoundGateways[idx].Configurations.ContainsKey(APIMivanorGateway.CONFIGURATOR_PASSWORD))
                FoundGateways[idx].Configurations.Add(APIMivanorGateway.CONFIGURATOR_PASSWORD, "");
            String usnm = FoundGateways[idx].Configurations[APIMivanorGateway.CONFIGURATOR_USERNAME];
            String uspw = FoundGateways[idx].Configurations[APIMivanorGateway.CONFIGURATOR_PASSWORD];
            String dvnm = FoundGateways[idx].Cache.DeviceInformation.DeviceName;
            ckSignIn.Checked = FoundGateways[idx].Cache.DeviceInformation.SigninRequired;
            devConn.Text = FoundGateways[idx].Cache.DeviceInformation.AGV3Extend.ServerIP;
            devPort.Text = FoundGateways[idx].Cache.DeviceInformation.AGV3Extend.TCPPort.ToString();
            dvUUID1.Text = FoundGateways[idx].Cache.DeviceInformation.DeviceUUID1.ToString();
            dvUUID2.Text = FoundGateways[idx].Cache.DeviceInformation.DeviceUUID2.ToString();
            dvVersion.Text = FoundGateways[idx].Cache.DeviceInformation.VersionCode.ToString();
            dvVerDate.Text = FoundGateways[idx].Cache.DeviceInformation.VersionDate.ToString();
            // Shows the number of channels the gateway object holds, not a value from the device
            // information.
            dvDALIChnl.Text = FoundGateways[idx].Channels.Length.ToString();
            usrName.Text = usnm;
            usrPass.Text = uspw;
            devName.Text = dvnm;
        }

        /// <summary>
        /// Stores each edit in the configuration of the selected gateway, which signIn in
        /// button1_Click later uses. Without a selection, or for a node with no list entry, the
        /// edit is not stored.
        /// </summary>
        private void usrName_TextChanged(object sender, EventArgs e)
        {
            TreeNode tn = this.opCGWT.SelectedNode;
            if (tn == null) return;
            int idx = tn.Index;
            if ((idx >= FoundGateways.Count) || (idx < 0)) return;
            if (!FoundGateways[idx].Configurations.ContainsKey(APIMivanorGateway.CONFIGURATOR_USERNAME))
                FoundGateways[idx].Configurations.Add(APIMivanorGateway.CONFIGURATOR_USERNAME, this.usrName.Text);
            else
                FoundGateways[idx].Configurations[APIMivanorGateway.CONFIGURATOR_USERNAME] = this.usrName.Text;
        }

        /// <summary>
        /// Same as the username handler, but for the password entry of the selected gateway.
        /// </summary>
        private void usrPass_TextChanged(object sender, EventArgs e)
        {
            TreeNode tn = this.opCGWT.SelectedNode;
            if (tn == null) return;
            int idx = tn.Index;
            if ((idx >= FoundGateways.Count) || (idx < 0)) return;
            if (!FoundGateways[idx].Configurations.ContainsKey(APIMivanorGateway.CONFIGURATOR_PASSWORD))
                FoundGateways[idx].Configurations.Add(APIMivanorGateway.CONFIGURATOR_PASSWORD, this.usrPass.Text);
            else
                FoundGateways[idx].Configurations[APIMivanorGateway.CONFIGURATOR_PASSWORD] = this.usrPass.Text;
        }

        /// <summary>
        /// Replaces the texts of this form's controls, by name, and the entries of suplTexts with
        /// the texts stored under the SELECTGATEWAY key.
        /// </summary>
        public void changeLanguageText()
        {
            ToolDisplayLanguage.roundDisplayTextByName(this, "SELECTGATEWAY");
            ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "SELECTGATEWAY");
        }
    }
}
