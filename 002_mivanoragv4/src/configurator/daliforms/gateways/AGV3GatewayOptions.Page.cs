using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using mivanor.agv4.configurator.daliforms.others;
using mivanor.agv4.configurator.forms.subform;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;
using mivanor.agv4.implement.v3old;
using mivanor.agv4.implement.v3old.cmdobj;

namespace mivanor.agv4.configurator.daliforms.gateways
{
    /// <summary>
    /// The rest of the V3 page: its controls, fields, constructor, entry method and the handlers
    /// that its designer wires. Edits go into the gateway's cached AGV3Extend (and the gateway's
    /// configuration for the address and user); Upload and the command buttons send them through
    /// agv3Imp.
    /// </summary>
    public partial class AGV3GatewayOptions
    {
        private IContainer components = null;
		private System.Windows.Forms.TabControl pageControls;
		private System.Windows.Forms.TabPage tbSVINF;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.GroupBox gbp1_4;
		private System.Windows.Forms.Label lbCFNo;
		private System.Windows.Forms.TextBox svrSNO;
		private System.Windows.Forms.TextBox svrCNO;
		private System.Windows.Forms.Label lbSTNo;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button23;
		private System.Windows.Forms.Button button21;
		private System.Windows.Forms.Label lbSVTME;
		private System.Windows.Forms.TextBox svrTime;
		private System.Windows.Forms.Button btnRE1;
		private System.Windows.Forms.Button button20;
		private System.Windows.Forms.Button btnRE2;
		private System.Windows.Forms.Button btnSNT;
		private System.Windows.Forms.GroupBox gbp1_3;
		private System.Windows.Forms.Label lbCMP;
		private System.Windows.Forms.TextBox svrCompany;
		private System.Windows.Forms.TextBox svrUUID;
		private System.Windows.Forms.TextBox svrURL;
		private System.Windows.Forms.TextBox svrProtocol;
		private System.Windows.Forms.TextBox svrModel;
		private System.Windows.Forms.TextBox ver1;
		private System.Windows.Forms.TextBox svrCHNLs;
		private System.Windows.Forms.Label lbDCNL;
		private System.Windows.Forms.Label lbFMV;
		private System.Windows.Forms.Label lbMDL;
		private System.Windows.Forms.TextBox ver2;
		private System.Windows.Forms.Label lbHWV;
		private System.Windows.Forms.Label lbPTLV;
		private System.Windows.Forms.TextBox svrMac;
		private System.Windows.Forms.Label lbMCADR;
		private System.Windows.Forms.Label lbDVID;
		private System.Windows.Forms.Label lbWBL;
		private System.Windows.Forms.GroupBox gbp1_2;
		private AGRadioButton cnnNAT;
		private AGCheckBox ckSHWN;
		private System.Windows.Forms.Button btnTSTC;
		private AGRadioButton cnnCloud;
		private AGRadioButton cnnLocal;
		private System.Windows.Forms.Label lbCNTYPE;
		private System.Windows.Forms.Label lbUNM;
		private System.Windows.Forms.Label lbPSW;
		private System.Windows.Forms.TextBox usrPass;
		private System.Windows.Forms.TextBox usrName;
		private System.Windows.Forms.Label lbSVIP;
		private System.Windows.Forms.TextBox svrPort;
		private System.Windows.Forms.TextBox svrIP;
		private System.Windows.Forms.Label lbSPRT;
		private System.Windows.Forms.GroupBox gbp1_1;
		private System.Windows.Forms.Label lbSName;
		private System.Windows.Forms.Label lbHName;
		private System.Windows.Forms.Button btnUPNM;
		private System.Windows.Forms.TextBox svrHost;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.TextBox svrInstance;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Button btnENDMSG1;
		private System.Windows.Forms.Button btnDWN1;
		private System.Windows.Forms.TabPage tbSVPPM;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.GroupBox gbp2_3;
		private System.Windows.Forms.TextBox sNATPORT;
		private System.Windows.Forms.Label lbNTIP;
		private System.Windows.Forms.Label lbNTPRT;
		private System.Windows.Forms.TextBox sNATIP;
		private System.Windows.Forms.GroupBox gbp2_7;
		private System.Windows.Forms.GroupBox gbp2_7b;
		private System.Windows.Forms.Button btnRFMT;
		private System.Windows.Forms.Button btnRPPMS;
		private System.Windows.Forms.Button btnUFNGF;
		private System.Windows.Forms.Button btnDNCNF;
		private System.Windows.Forms.Label lbTTF;
		private System.Windows.Forms.TextBox diskMaxFile;
		private System.Windows.Forms.Label lbMFSZ;
		private System.Windows.Forms.TextBox diskSpace;
		private System.Windows.Forms.TextBox diskMaxFileSize;
		private System.Windows.Forms.Label lbSSZE;
		private System.Windows.Forms.GroupBox gbp2_4;
		private System.Windows.Forms.Label lbDIPNT;
		private AGCheckBox dhcpUSE;
		private System.Windows.Forms.TextBox dhcpMK;
		private System.Windows.Forms.TextBox dhcpGP;
		private System.Windows.Forms.Label lbDVMSK;
		private System.Windows.Forms.Label lbDVIP;
		private System.Windows.Forms.Label lbDVGIP;
		private System.Windows.Forms.TextBox dhcpIP;
		private System.Windows.Forms.GroupBox gbp2_1;
		private System.Windows.Forms.Label lbTMGT;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label lbTSS;
		private System.Windows.Forms.ComboBox tmrIP;
		private System.Windows.Forms.Label lbTSIP;
		private System.Windows.Forms.Label lbTSPRT;
		private System.Windows.Forms.TextBox tmrPort;
		private System.Windows.Forms.Label lbTZN;
		private System.Windows.Forms.TextBox tmrZone;
		private System.Windows.Forms.GroupBox gbp2_2;
		private System.Windows.Forms.ComboBox cloudIP;
		private System.Windows.Forms.TextBox cloudIDCRC;
		private System.Windows.Forms.TextBox cloudSID;
		private System.Windows.Forms.Label lbCSIP;
		private System.Windows.Forms.Label lbCSID;
		private System.Windows.Forms.Label lbCSPRT;
		private System.Windows.Forms.TextBox cloudPort;
		private System.Windows.Forms.GroupBox gbp2_6;
		private AGCheckBox fanRunning;
		private System.Windows.Forms.TextBox textBox10;
		private System.Windows.Forms.Label lbFON;
		private System.Windows.Forms.TextBox textBox9;
		private System.Windows.Forms.Label lbFOFF;
		private System.Windows.Forms.TextBox textBox8;
		private System.Windows.Forms.Label lbOHAT;
		private System.Windows.Forms.TextBox textBox7;
		private System.Windows.Forms.Label lbRCAT;
		private System.Windows.Forms.TextBox dalichnl4;
		private System.Windows.Forms.TextBox dalichnl3;
		private System.Windows.Forms.TextBox dalichnl2;
		private System.Windows.Forms.Label lbCNSTS;
		private System.Windows.Forms.TextBox dalichnl1;
		private System.Windows.Forms.GroupBox gbp2_5;
		private AGCheckBox sSecSplTCP;
		private System.Windows.Forms.Label lbMBMS;
		private System.Windows.Forms.TextBox modbusdelay;
		private System.Windows.Forms.Label lbMBDL;
		private AGCheckBox sSecModbus;
		private AGCheckBox sSecSensitive;
		private AGCheckBox sSecUpdate;
		private AGCheckBox sSecRoot;
		private AGCheckBox sSecDis;
		private AGCheckBox sSecPlain;
		private AGCheckBox sSecInternet;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Button btnENDMSG2;
		private System.Windows.Forms.Button btnDWN2;
		private System.Windows.Forms.Button btnUPL2;
		private System.Windows.Forms.TabPage tbGRID;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.GroupBox gbp3_4;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.TextBox grSvrKey2;
		private System.Windows.Forms.TextBox grSvrID;
		private System.Windows.Forms.Label lbGRID;
		private System.Windows.Forms.Label lbGRIDK;
		private System.Windows.Forms.TextBox grSvrKeyAES;
		private System.Windows.Forms.Label lbGREK;
		private System.Windows.Forms.TextBox grSvrKey1;
		private System.Windows.Forms.GroupBox gbp3_1;
		private System.Windows.Forms.TextBox grPort;
		private System.Windows.Forms.TextBox grIP;
		private System.Windows.Forms.Label lbMCTPRT;
		private System.Windows.Forms.Label lbMCTIP;
		private System.Windows.Forms.GroupBox gbp3_2;
		private AGCheckBox grEnSend;
		private AGCheckBox grUnsafeOkay;
		private AGCheckBox grEnRec;
		private AGCheckBox grEnSTC;
		private AGCheckBox grEnDALI;
		private System.Windows.Forms.GroupBox gbp3_3;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Button btnUALGW;
		private System.Windows.Forms.Button btnSALL;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private AGTreeView gridSvrs;
		private AGTreeView svrlist;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Button btnENDMSG3;
		private System.Windows.Forms.Button btnDWN3;
		private System.Windows.Forms.Button btnUPL3;
		private System.Windows.Forms.TabPage tbAdv;
		private System.Windows.Forms.Button btnCGUNPW;
		private System.Windows.Forms.Button btnRBT;
		private System.Windows.Forms.Button btnUPFMWV;
		private System.Windows.Forms.Timer timer1;

        private MivanorGateway gateway;
        private MivanorV3AccessImp agv3Imp;
        private MivanorConfiguration configFile;
        /// <summary>
        /// Set while code writes controls, so the change handlers do not take it as an edit.
        /// </summary>
        private bool stopHandleEvents;

        private Dictionary<string, string> suplTexts = new Dictionary<string, string>() {
            { "msgK1", "Connection okay." }, { "msgK2", "Password is not correct." }, { "msgK3", "Unable to connect." },
            { "msgK4", "Done." }, { "msgK5", "The gateway did not accept the change." },
            { "msgK6", "You are about to reboot this gateway.\r\nPlease, click Yes to continue." }, { "msgK7", "Reboot" },
            { "msgK8", "You are about to upload the GRID settings to all gateways.\r\nPlease click on Yes to continue." },
            { "msgK9", "Upload to all gateways" }, { "msgK10", "The gateway has no configuration file." },
            { "msgTMIP", "203.0.113.10" }, { "msgCLIP", "203.0.113.10" } };

        /// <summary>
        /// Security flags in the order of the access-control boxes (bit 0 first).
        /// </summary>
        private AGCheckBox[] securityBoxes;
        /// <summary>
        /// GRID function flags in the order of the feature boxes (bit 0 first).
        /// </summary>
        private AGCheckBox[] gridBoxes;

        public AGV3GatewayOptions()
        {
            InitializeComponent();
            // The array position is the bit number, so sSecDis is bit 0 and sSecSplTCP is bit 7.
            // updateViews and sSecDis_CheckedChanged both depend on this order, so reordering the
            // array remaps the flags.
            securityBoxes = new AGCheckBox[] { sSecDis, sSecPlain, sSecInternet, sSecRoot, sSecUpdate, sSecSensitive, sSecModbus, sSecSplTCP };
            // The array position is the bit number, so grEnSend is bit 0 and grUnsafeOkay is bit
            // 4. updateViews and gridFlags_CheckedChanged both depend on this order.
            gridBoxes = new AGCheckBox[] { grEnSend, grEnRec, grEnSTC, grEnDALI, grUnsafeOkay };
            usrPass.UseSystemPasswordChar = true;
            changeLanguageTextAtPost();
        }

        public void changeLanguageTextAtPost()
        {
            changeLanguageText();
        }

        /// <summary>
        /// Shows the V3 gateway gw of the configuration cnf.
        /// </summary>
        public void setAccessDevice(MivanorConfiguration cnf, MivanorGateway gw)
        {
            configFile = cnf;
            gateway = gw;
            agv3Imp = gw.AccessLayer as MivanorV3AccessImp;
            updateViews();
        }

        private AGV3ExtendDeviceInformation info
        {
            get { return gateway.Cache.DeviceInformation.AGV3Extend; }
        }

        /// <summary>
        /// Writes the cached values into the controls.
        /// </summary>
        private void updateViews()
        {
            if (gateway == null)
                return;
            AGV3ExtendDeviceInformation p = info;
            // The try/finally restores the flag even if a getter throws. Otherwise every change
            // handler would stay silenced.
            stopHandleEvents = true;
            try
            {
                svrInstance.Text = p.ServiceInstanceName;
                svrHost.Text = p.ServiceHostName;
                // The value kept in the gateway's configuration wins, and the cached value is only
                // the fallback.
                svrIP.Text = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION, p.ServerIP);
                svrPort.Text = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_PORT, p.TCPPort.ToString());
                usrName.Text = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_USERNAME, "");
                usrPass.Text = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_PASSWORD, "");
                svrCompany.Text = p.Company;
                svrURL.Text = p.URL;
                svrModel.Text = p.ModelName;
                svrProtocol.Text = p.FirmProtocol;
                // Each 64-bit half becomes 16 uppercase hex digits, 32 characters in all. For
                // example, DeviceUUID1 = 1 gives "0000000000000001".
                svrUUID.Text = gateway.Cache.DeviceInformation.DeviceUUID1.ToString("X16") + gateway.Cache.DeviceInformation.DeviceUUID2.ToString("X16");
                ver1.Text = p.FirmwareVersion;
                ver2.Text = p.HardwareVersion;
                svrMac.Text = p.MacAddress;
                svrCHNLs.Text = gateway.Channels.Length.ToString();
                svrCNO.Text = p.ConfiguratorNo.ToString();
                svrSNO.Text = p.StateNo.ToString();
                button5.Enabled = !p.ProgramProtected;
                // Local means neither cloud nor NAT.
                cnnLocal.Checked = !agv3Imp.agv3Imp.isCloudMode() && !agv3Imp.agv3Imp.isNATMode();
                cnnCloud.Checked = agv3Imp.agv3Imp.isCloudMode();
                cnnNAT.Checked = agv3Imp.agv3Imp.isNATMode();

                sNATIP.Text = p.AGCloudServer.NATIP;
                sNATPORT.Text = p.AGCloudServer.NATPort.ToString();
                dhcpUSE.Checked = p.EthernetUseStatic;
                dhcpIP.Text = p.EthernetLocalIPv4;
                dhcpMK.Text = p.EthernetMaskv4;
                dhcpGP.Text = p.EthernetGatewayIPv4;
                // Set here as well, because dhcpUSE_CheckedChanged does not fire when Checked
                // keeps its value.
                dhcpIP.Enabled = dhcpMK.Enabled = dhcpGP.Enabled = p.EthernetUseStatic;
                tmrIP.Text = p.TimeServer.ServerIP;
                tmrPort.Text = p.TimeServer.ServerPort.ToString();
                // The time zone lives in the AGV4 part of the cache, not in AGV3Extend.
                tmrZone.Text = gateway.Cache.DeviceInformation.AGV4Extend.TimeZoneMinutes.ToString();
                cloudIP.Text = p.AGCloudServer.ServerIP;
                cloudPort.Text = p.AGCloudServer.ServerPort.ToString();
                // Keys 0 and 1 go in the first box and keys 2 and 3 in the second, each as
                // "X16,X16". This is the same form that parseKeyPair reads back.
                cloudSID.Text = p.CloudServiceKeys[0].ToString("X16") + "," + p.CloudServiceKeys[1].ToString("X16");
                cloudIDCRC.Text = p.CloudServiceKeys[2].ToString("X16") + "," + p.CloudServiceKeys[3].ToString("X16");
                string[] pts = p.DALIThermalPoints.copyToString().Split(',');
                // The box order is overheat, recovered, fan on, fan off. It must match the order
                // that textBox9_TextChanged joins. Missing entries leave a box empty.
                TextBox[] thermal = { textBox8, textBox7, textBox10, textBox9 };
                for (int i = 0; i < thermal.Length; i++)
                    thermal[i].Text = i < pts.Length ? pts[i] : "";
                TextBox[] chnls = { dalichnl1, dalichnl2, dalichnl3, dalichnl4 };
                for (int i = 0; i < chnls.Length; i++)
                    chnls[i].Text = p.DALIChannelTemperature[i].ToString();
                // Bit i of the flag drives securityBoxes[i]. For example, sec = 0x05 checks
                // sSecDis and sSecInternet. Bits above 7 have no box.
                uint sec = p.SecurityFlag.copyToUInt();
                for (int i = 0; i < securityBoxes.Length; i++)
                    securityBoxes[i].Checked = (sec & (1u << i)) != 0;
                modbusdelay.Text = p.ModBusDelay.ToString();
                diskSpace.Text = p.DiskSpace.ToString();
                diskMaxFile.Text = p.MaxFile.ToString();
                diskMaxFileSize.Text = p.MaxFileSize.ToString();

                grIP.Text = p.SmartGrid.GRIDMulticastIP;
                grPort.Text = p.SmartGrid.GRIDMulticastPort.ToString();
                // Bit i of the enable mask drives gridBoxes[i]. For example, en = 0x3 checks Send
                // and Receive.
                uint en = p.SmartGrid.CopyEnableTo();
                for (int i = 0; i < gridBoxes.Length; i++)
                    gridBoxes[i].Checked = (en & (1u << i)) != 0;
                // Node i stands for GRIDServers[i]. selectedGridServer and gridSvrs_AfterCheck
                // depend on that match. A node is checked when its ID equals myGRIDID, and this
                // happens while stopHandleEvents is set, so the check handlers let it through.
                gridSvrs.Nodes.Clear();
                foreach (AGV3SmartGridServerConfig s in p.SmartGrid.GRIDServers)
                    gridSvrs.Nodes.Add("GRID " + s.GRIDID).Checked = s.GRIDID == p.SmartGrid.myGRIDID;
                svrlist.Nodes.Clear();
                if (configFile != null)
                    foreach (MivanorGateway g in configFile.Gateways.Where(g => g.AccessLayer is MivanorV3AccessImp))
                        svrlist.Nodes.Add(g.Cache.DeviceInformation.AGV3Extend.ServiceInstanceName + " - GRID " + g.Cache.DeviceInformation.AGV3Extend.SmartGrid.myGRIDID);
            }
            finally
            {
                stopHandleEvents = false;
            }
        }

        private void message(string key)
        {
            // Jobs started by runJob call this method too. Invoke moves the box onto the UI thread
            // when the caller is not on it. A key that is not in suplTexts throws
            // KeyNotFoundException.
            if (InvokeRequired)
                Invoke(new Action(() => MessageBox.Show(suplTexts[key])));
            else
                MessageBox.Show(suplTexts[key]);
        }

        private void done(bool ok)
        {
            message(ok ? "msgK4" : "msgK5");
        }

        private void runJob(ProcessingMessage.ProcessHandler job)
        {
            // Jobs write only the cache and show messages. updateViews is given as the second
            // handler so the controls can be brought up to date.
            DaemonBackAccessManager.startProcessWaitForm(job, new DaemonBackAccessManager.SimpleHandler(updateViews));
        }

        /// <summary>
        /// Parses "hex,hex" into two 64-bit numbers; false when the text is not that.
        /// </summary>
        private static bool parseKeyPair(string text, out ulong k1, out ulong k2)
        {
            // The out values must be assigned on every path. Callers use them only when the method
            // returns true. Spaces around each half are allowed, "0x" is not, and more than 16 hex
            // digits fail. For example, "FF, 1" gives 255 and 1.
            k1 = k2 = 0;
            string[] parts = text.Split(',');
            return parts.Length == 2
                && ulong.TryParse(parts[0].Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out k1)
                && ulong.TryParse(parts[1].Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out k2);
        }

        #region server information

        // Test Connection: a fresh link, signed in with the page's user when the gateway asks.
        private void button6_Click(object sender, EventArgs e)
        {
            runJob(pm =>
            {
                // The connection is closed first, so the test opens a new link with the current
                // address and port.
                gateway.closeConnection();
                TestConnectionResult r = gateway.testConnection(3000);
                if (r == TestConnectionResult.FAILED)
                    message("msgK3");
                else if (r == TestConnectionResult.LOGIN_REQUIRED && !gateway.signIn())
                    message("msgK2");
                else
                    message("msgK1");
            });
        }

        // Download (server information): identity, names, versions, MAC, protection and clock.
        private void button13_Click(object sender, EventArgs e)
        {
            runJob(pm =>
            {
                AGV3ServerConfigurator c = agv3Imp.agv3Imp.Configurator;
                AGV3ServerUIDAndVersion id = c.GetUniqueIDAndVersion();
                if (id == null)
                {
                    message("msgK3");
                    return;
                }
                AGV3ExtendDeviceInformation p = info;
                // The cast to ulong must come before the shift, because shifting a 32-bit value by
                // 32 leaves it unchanged in C#. For example, UniqueID1 = 0x12345678 and UniqueID2
                // = 0x9ABCDEF0 give 0x123456789ABCDEF0.
                gateway.Cache.DeviceInformation.DeviceUUID1 = (ulong)id.UniqueID1 << 32 | id.UniqueID2;
                gateway.Cache.DeviceInformation.DeviceUUID2 = (ulong)id.UniqueID3 << 32 | id.UniqueID4;
                p.ServiceInstanceName = c.getServiceInstanceName();
                p.ServiceHostName = c.getServiceHostName();
                p.FirmwareVersion = c.getFirmwareVersion();
                p.HardwareVersion = c.getHardwareVersion();
                p.ProgramProtected = c.isProgramProtected();
                ulong mac = c.getMacAddressData();
                // The lowest byte of mac comes first, and only the low 48 bits are used. For
                // example, 0x665544332211 becomes "11-22-33-44-55-66".
                p.MacAddress = string.Join("-", Enumerable.Range(0, 6).Select(i => ((mac >> (8 * i)) & 0xFF).ToString("X2")));
                gateway.Cache.DeviceInformation.Clock = gateway.SmartEngineV4.getDeviceClock();
                if (gateway.Cache.DeviceInformation.Clock != null)
                    Invoke(new Action(() => svrTime.Text = gateway.Cache.DeviceInformation.Clock.getClockString()));
            });
        }

        // Renew the configuration and state numbers: the next numbers, for a changed configuration.
        private void button4_Click(object sender, EventArgs e)
        {
            // Only the cached numbers change here; updateViews shows them.
            info.ConfiguratorNo++;
            info.StateNo++;
            updateViews();
        }

        // Renew the server time: read the gateway's clock.
        private void button10_Click(object sender, EventArgs e)
        {
            gateway.Cache.DeviceInformation.Clock = gateway.SmartEngineV4.getDeviceClock();
            if (gateway.Cache.DeviceInformation.Clock != null)
                svrTime.Text = gateway.Cache.DeviceInformation.Clock.getClockString();
        }

        // Sync Time: set the gateway's clock to this computer's.
        private void button14_Click(object sender, EventArgs e)
        {
            DeviceClock clk = new DeviceClock();
            clk.fromDateTime(DateTime.Now);
            done(gateway.SmartEngineV4.setDeviceClock(clk));
            // The clock is read back whatever the result, so svrTime shows the gateway's time
            // after the attempt.
            button10_Click(sender, e);
        }

        // Update Server Names.
        private void button12_Click(object sender, EventArgs e)
        {
            AGV3ServerConfigurator c = agv3Imp.agv3Imp.Configurator;
            // The non-short-circuit & sends the host name even when setting the instance name
            // fails.
            done(c.setServiceInstanceName(info.ServiceInstanceName) & c.setServiceHostName(info.ServiceHostName));
        }

        // Code Lock: turn program protection on.
        private void button5_Click(object sender, EventArgs e)
        {
            // The cached flag takes the call's result. updateViews then disables button5 when
            // protection is on.
            info.ProgramProtected = agv3Imp.agv3Imp.Configurator.turnonProgramProtection();
            done(info.ProgramProtected);
            updateViews();
        }

        // Enable DALI Bus Messages: the gateway's event frames are passed on to listeners.
        private void button17_Click(object sender, EventArgs e)
        {
            gateway.startDaemonNotifier();
            message("msgK4");
        }

        private void svrInstance_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents || gateway == null)
                return;
            info.ServiceInstanceName = svrInstance.Text;
            // The instance name is also stored as the device name in the cache.
            gateway.Cache.DeviceInformation.DeviceName = svrInstance.Text;
        }

        private void svrHost_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents || gateway == null)
                return;
            info.ServiceHostName = svrHost.Text;
        }

        /// <summary>
        /// The gateway's address as kept in the configuration; the link uses it from its next connect.
        /// </summary>
        private void svrIP_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents || gateway == null)
                return;
            // The configuration entry is written before changeServerConnection runs, because that
            // method reads the address from the configuration and uses info.ServerIP only as a
            // fallback.
            gateway.Configurations[APIMivanorGateway.CONFIGURATOR_CONNECTION] = svrIP.Text;
            info.ServerIP = svrIP.Text;
            changeServerConnection();
        }

        private void svrPort_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents || gateway == null)
                return;
            int port;
            // Text that is not a number keeps the previous port. There is no range check.
            if (!int.TryParse(svrPort.Text, out port))
                return;
            gateway.Configurations[APIMivanorGateway.CONFIGURATOR_PORT] = port.ToString();
            info.TCPPort = port;
            changeServerConnection();
        }

        private void changeServerConnection()
        {
            AGV3ExtendDeviceInformation p1 = info;
            // The address, port, NAT and cloud endpoints and the four keys are handed over
            // together.
            agv3Imp.agv3Imp.changeServerConnection(gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION, p1.ServerIP), p1.TCPPort,
                p1.AGCloudServer.NATIP, p1.AGCloudServer.NATPort, p1.AGCloudServer.ServerIP, p1.AGCloudServer.ServerPort,
                p1.CloudServiceKeys[0], p1.CloudServiceKeys[1], p1.CloudServiceKeys[2], p1.CloudServiceKeys[3]);
            // Closing the link makes the next access reconnect with the settings above.
            agv3Imp.closeConnection();
        }

        private void usrName_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents || gateway == null)
                return;
            gateway.Configurations[APIMivanorGateway.CONFIGURATOR_USERNAME] = usrName.Text;
        }

        private void usrPass_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents || gateway == null)
                return;
            gateway.Configurations[APIMivanorGateway.CONFIGURATOR_PASSWORD] = usrPass.Text;
        }

        // Show: the password in plain text.
        private void agCheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            usrPass.UseSystemPasswordChar = !ckSHWN.Checked;
        }

        #endregion

        #region server parameters

        // Download (server parameters).
        private void funReload_Click(object sender, EventArgs e)
        {
            runJob(pm =>
            {
                if (!agv3Imp.agv3Imp.Configurator.readServerParameters(gateway.Cache.DeviceInformation))
                    message("msgK3");
            });
        }

        // Upload (server parameters): the mask and gateway boxes are taken as they stand.
        private void button2_Click(object sender, EventArgs e)
        {
            // The mask and gateway boxes are copied into the cache only here, just before the
            // upload.
            info.EthernetMaskv4 = dhcpMK.Text;
            info.EthernetGatewayIPv4 = dhcpGP.Text;
            runJob(pm => done(agv3Imp.agv3Imp.Configurator.writeServerParameters(gateway.Cache.DeviceInformation)));
        }

        // Reset Parameters: clears the parameters of the gateway's flash disk.
        private void button11_Click(object sender, EventArgs e)
        {
            runJob(pm => done(gateway.SmartEngineV4.FlashDisk.initParameters(false, null)));
        }

        // Upload Conf. File: a file from this computer becomes the gateway's configuration file.
        private void button15_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog() { Filter = FileOptions })
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                // The file is read on the UI thread before the job starts, and the job keeps the
                // bytes.
                byte[] data = File.ReadAllBytes(dlg.FileName);
                // The configuration file is written only after initExtFlash succeeds.
                runJob(pm => done(gateway.SmartEngineV4.FlashDisk.initExtFlash(true)
                    && gateway.SmartEngineV4.FlashDisk.writeConfigureFile(data.Length, data, pm)));
            }
        }

        // Download Conf. File: the gateway's configuration file saved on this computer.
        private void button16_Click(object sender, EventArgs e)
        {
            MemoryStream ms = new MemoryStream();
            // The file is read before the save dialog opens, so a failed read shows msgK10 and no
            // dialog.
            if (!agv3Imp.agv3Imp.FileStorage.readGenericWholeFile(0, ms, null))
            {
                message("msgK10");
                return;
            }
            using (SaveFileDialog dlg = new SaveFileDialog() { Filter = FileOptions })
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                    File.WriteAllBytes(dlg.FileName, ms.ToArray());
            }
        }

        private void dhcpUSE_CheckedChanged(object sender, EventArgs e)
        {
            // Enabled follows the box before the guard, so it also follows while updateViews
            // writes the box.
            dhcpIP.Enabled = dhcpMK.Enabled = dhcpGP.Enabled = dhcpUSE.Checked;
            if (stopHandleEvents || gateway == null)
                return;
            info.EthernetUseStatic = dhcpUSE.Checked;
        }

        private void dhcpIP_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents || gateway == null)
                return;
            info.EthernetLocalIPv4 = dhcpIP.Text;
        }

        // Time server: address, port, zone (minutes to GMT); a server is in use when it has an address.
        private void tmrIP_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents || gateway == null)
                return;
            AGV3RemoteServerInfo t = info.TimeServer;
            // The address is trimmed. ServerType is 1 when an address is present and 0 when it is
            // empty. Port and zone are copied only when they parse.
            t.ServerIP = tmrIP.Text.Trim();
            t.ServerType = t.ServerIP.Length > 0 ? 1 : 0;
            int v;
            if (int.TryParse(tmrPort.Text, out v))
                t.ServerPort = v;
            if (int.TryParse(tmrZone.Text, out v))
                gateway.Cache.DeviceInformation.AGV4Extend.TimeZoneMinutes = v;
        }

        private void tmrIP_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking an entry from the list goes through the same path as typing.
            tmrIP_TextChanged(sender, e);
        }

        // Cloud server: address, port and the service keys ("hex,hex" each); the cloud is in use
        // when it has an address.
        private void cloudPort_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents || gateway == null)
                return;
            AGV3RemoteServerInfo c = info.AGCloudServer;
            // The address is trimmed, and ServerType is 1 only when an address is present.
            c.ServerIP = cloudIP.Text.Trim();
            c.ServerType = c.ServerIP.Length > 0 ? 1 : 0;
            int port;
            if (int.TryParse(cloudPort.Text, out port))
                c.ServerPort = port;
            // The keys are replaced only when both halves of a box parse. A half-typed pair keeps
            // the old keys.
            ulong k1, k2;
            if (parseKeyPair(cloudSID.Text, out k1, out k2))
            {
                info.CloudServiceKeys[0] = k1;
                info.CloudServiceKeys[1] = k2;
            }
            if (parseKeyPair(cloudIDCRC.Text, out k1, out k2))
            {
                info.CloudServiceKeys[2] = k1;
                info.CloudServiceKeys[3] = k2;
            }
        }

        // Thermal protection points: overheat, recovered, fan on, fan off.
        private void textBox9_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents || gateway == null)
                return;
            // The join order must match the split in updateViews. For example, boxes "1", "2",
            // "3", "4" give "1,2,3,4".
            info.DALIThermalPoints.copyFromString(string.Join(",", new[] { textBox8, textBox7, textBox10, textBox9 }.Select(t => t.Text.Trim())));
        }

        private void sSecDis_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents || gateway == null)
                return;
            // The whole mask is rebuilt from the eight boxes. For example, sSecDis and sSecRoot
            // checked give 1 | 8 = 9. Any bit above 7 becomes 0 on the first edit.
            uint v = 0;
            for (int i = 0; i < securityBoxes.Length; i++)
                if (securityBoxes[i].Checked)
                    v |= 1u << i;
            info.SecurityFlag.copyFromUInt(v);
        }

        private void modbusdelay_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents || gateway == null)
                return;
            int v;
            if (int.TryParse(modbusdelay.Text, out v))
                info.ModBusDelay = v;
        }

        #endregion

        #region GRID

        // Download (GRID).
        private void button3_Click(object sender, EventArgs e)
        {
            runJob(pm =>
            {
                if (!agv3Imp.agv3Imp.SmartGrid.readSmartGrid(info.SmartGrid))
                    message("msgK3");
            });
        }

        // Upload (GRID) to this gateway.
        private void button7_Click(object sender, EventArgs e)
        {
            AGV3SmartGridParameters g = info.SmartGrid;
            AGV3SmartGridAccess a = agv3Imp.agv3Imp.SmartGrid;
            // The steps stop at the first failure. All servers are cleared before the list is
            // written, so no entry from an earlier upload is left behind.
            bool ok = a.setSmartGridEnableness(g.CopyEnableTo()) && a.setSmartGridIPGroup(g.GRIDMulticastIP) && a.setSmartGridPort(g.GRIDMulticastPort) && a.clearAllGridServers();
            // Only as many servers as the gateway reports are sent. Extra entries are dropped, and
            // ok stays true for them.
            for (int j = 0; ok && j < g.GRIDServers.Length && j < a.getGridServerCount(); j++)
                ok = a.setGridServer(j, g.GRIDServers[j]);
            // This gateway's own entry is found by myGRIDID. If no entry has that ID, nothing is
            // sent for it, and the result depends only on the steps above.
            AGV3SmartGridServerConfig mine = g.GRIDServers.FirstOrDefault(s => s.GRIDID == g.myGRIDID);
            done(ok && (mine == null || a.setMySmartGrid(mine)));
        }

        // Sync All: the lists again from the configuration's gateways.
        private void button19_Click(object sender, EventArgs e)
        {
            updateViews();
        }

        private void grIP_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents || gateway == null)
                return;
            info.SmartGrid.GRIDMulticastIP = grIP.Text.Trim();
        }

        private void grPort_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents || gateway == null)
                return;
            uint v;
            // Text that does not parse keeps the old port.
            if (uint.TryParse(grPort.Text, out v))
                info.SmartGrid.GRIDMulticastPort = v;
        }

        private void gridFlags_CheckedChanged()
        {
            if (stopHandleEvents || gateway == null)
                return;
            // Bits 0 to 4 are rebuilt from the boxes. For example, Send and DALI checked give 1 |
            // 8 = 9.
            uint v = 0;
            for (int i = 0; i < gridBoxes.Length; i++)
                if (gridBoxes[i].Checked)
                    v |= 1u << i;
            info.SmartGrid.CopyEnableFrom(v);
        }

        private void grEnSend_CheckedChanged(object sender, EventArgs e) { gridFlags_CheckedChanged(); }
        private void grEnRec_CheckedChanged(object sender, EventArgs e) { gridFlags_CheckedChanged(); }
        private void grEnSTC_CheckedChanged(object sender, EventArgs e) { gridFlags_CheckedChanged(); }
        private void grEnDALI_CheckedChanged(object sender, EventArgs e) { gridFlags_CheckedChanged(); }
        private void grUnsafeOkay_CheckedChanged(object sender, EventArgs e) { gridFlags_CheckedChanged(); }

        /// <summary>
        /// The grid server selected in the list, or null.
        /// </summary>
        private AGV3SmartGridServerConfig selectedGridServer()
        {
            TreeNode n = gridSvrs.SelectedNode;
            // The node index is the array index. A node past the end of the array gives null.
            return n == null || n.Index >= info.SmartGrid.GRIDServers.Length ? null : info.SmartGrid.GRIDServers[n.Index];
        }

        // The selected grid server's ID; a new ID typed with no server selected adds a server.
        private void grSvrID_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents || gateway == null)
                return;
            uint id;
            if (!uint.TryParse(grSvrID.Text, out id))
                return;
            AGV3SmartGridServerConfig s = selectedGridServer();
            if (s == null)
            {
                s = new AGV3SmartGridServerConfig();
                // The array is replaced by a copy one longer, and the node is added at the same
                // position so the indexes still match.
                info.SmartGrid.GRIDServers = info.SmartGrid.GRIDServers.Concat(new[] { s }).ToArray();
                gridSvrs.Nodes.Add("");
                gridSvrs.SelectedNode = gridSvrs.Nodes[gridSvrs.Nodes.Count - 1];
            }
            // Each valid keystroke rewrites the ID, so typing "12" sets 1 and then 12.
            s.GRIDID = id;
            gridSvrs.SelectedNode.Text = "GRID " + id;
        }

        // The grid keys have no place in the grid server record: they are checked as hex only.
        private void grSvrKey1_TextChanged(object sender, EventArgs e) { checkHex(grSvrKey1); }
        private void grSvrKey2_TextChanged(object sender, EventArgs e) { checkHex(grSvrKey2); }
        private void grSvrKeyAES_TextChanged(object sender, EventArgs e) { checkHex(grSvrKeyAES); }

        private static void checkHex(TextBox t)
        {
            ulong v;
            // An empty box is accepted. Otherwise the text must parse as hex of at most 16 digits,
            // or it turns red. Nothing is stored.
            t.ForeColor = t.Text.Length == 0 || ulong.TryParse(t.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v)
                ? System.Drawing.SystemColors.WindowText : System.Drawing.Color.Red;
        }

        // One grid server is this gateway's own: checking one unchecks the others.
        private void gridSvrs_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // A checked node cannot be unchecked by the user, so one entry always stays this
            // gateway's own. While stopHandleEvents is set, code may uncheck nodes.
            if (!stopHandleEvents && e.Node.Checked)
                e.Cancel = true;
        }

        private void gridSvrs_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Only a check that the user sets is acted on. A node with no matching server is
            // ignored.
            if (stopHandleEvents || !e.Node.Checked || e.Node.Index >= info.SmartGrid.GRIDServers.Length)
                return;
            // The flag keeps the unchecking below from running this handler again. It is not
            // protected by try/finally, so an exception here would leave the handlers silenced.
            stopHandleEvents = true;
            foreach (TreeNode n in gridSvrs.Nodes)
                if (n != e.Node)
                    n.Checked = false;
            stopHandleEvents = false;
            // Both the index and the ID are stored. updateViews marks the checked node by the ID.
            info.SmartGrid.myGRIDIndex = (uint)e.Node.Index;
            info.SmartGrid.myGRIDID = info.SmartGrid.GRIDServers[e.Node.Index].GRIDID;
        }

        private void gridSvrs_AfterSelect(object sender, TreeViewEventArgs e)
        {
            AGV3SmartGridServerConfig s = selectedGridServer();
            // Writing the ID box here must not count as an edit of the server ID.
            stopHandleEvents = true;
            grSvrID.Text = s == null ? "" : s.GRIDID.ToString();
            stopHandleEvents = false;
        }

        #endregion

        #region advance

        // Change Super-Username and Password: the user of the page with a new password.
        private void button9_Click(object sender, EventArgs e)
        {
            using (EnterNewGatewayPasswordForm passwordForm = new EnterNewGatewayPasswordForm(usrPass.Text))
            {
                passwordForm.ShowDialog();
                string newPassword = passwordForm.nPSWD.Text.Trim();
                // A blank entry, or a closed dialog, changes nothing.
                if (newPassword.Length <= 0)
                    return;
                if (!gateway.SmartEngineV4.changePassword(usrName.Text, newPassword))
                {
                    done(false);
                    return;
                }
                // Setting the box runs usrPass_TextChanged, which stores the new password in the
                // configuration. A successful change shows no message.
                usrPass.Text = newPassword;
            }
        }

        // Reboot.
        private void button25_Click(object sender, EventArgs e)
        {
            // The reboot is sent only after Yes.
            if (MessageBox.Show(suplTexts["msgK6"], suplTexts["msgK7"], MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            done(agv3Imp.agv3Imp.Configurator.restartServer());
        }

        // Update Firmware.
        private void button26_Click(object sender, EventArgs e)
        {
            AGV3FirmwareUpdater.confirmFirmwareupdate(gateway, agv3Imp, false);
        }

        #endregion

        private void tabControl1_TabIndexChanged(object sender, EventArgs e)
        {
            updateViews();
        }

        // The connection type follows the link's mode.
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (gateway == null || agv3Imp == null)
                return;
            // Setting the radios here must not count as an edit. Local is worked out from the
            // other two after they are set.
            stopHandleEvents = true;
            cnnCloud.Checked = agv3Imp.agv3Imp.isCloudMode();
            cnnNAT.Checked = agv3Imp.agv3Imp.isNATMode();
            cnnLocal.Checked = !cnnCloud.Checked && !cnnNAT.Checked;
            stopHandleEvents = false;
        }
    }
}
