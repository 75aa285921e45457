using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.config;

namespace mivanor.agv4.configurator.gateways.subforms
{
    /// <summary>
    /// Links V4 IP gateways into one GRID: each gateway takes one channel of the GRID and all
    /// share the channel count and the group key. The gateway of the page takes the chosen
    /// channel; the others are reached at the addresses typed in and are written with the same
    /// settings. On success the page's gateway has GRID enabled and its cache holds the new GRID
    /// settings, from which the caller sizes its channel list.
    /// </summary>
    public class AGV4IPLinkGRIDDevices : Form
    {
        /// <summary>
        /// The configurator shows at most four GRID channels per gateway.
        /// </summary>
        private const int MinChannels = 2;
        private const int MaxChannels = 4;
        /// <summary>
        /// Used when the page's gateway has no port configured, and as the preset port of every
        /// row.
        /// </summary>
        private const int DefaultPort = 8011;

        private readonly MivanorGateway gateway;

        private Label lbThis;
        private Label lbCount;
        private ComboBox opCount;
        private Label lbOwn;
        private ComboBox opOwn;
        private Label lbKey;
        private TextBox grKey;
        private Button btnNewKey;
        private Label lbHdChnl;
        private Label lbHdAddr;
        private Label lbHdPort;
        private Label lbHdState;
        private Panel pnSlots;
        private Button btnLink;
        private Button btnClose;

        /// <summary>
        /// Indexed by GRID channel. Rows at or beyond the chosen count are hidden.
        /// </summary>
        private readonly Label[] slotNames = new Label[MaxChannels];
        private readonly TextBox[] slotAddrs = new TextBox[MaxChannels];
        private readonly TextBox[] slotPorts = new TextBox[MaxChannels];
        private readonly Label[] slotStates = new Label[MaxChannels];

        private bool stopHandleEvents;

        // Inputs and results of one link run, set on the UI thread before the worker starts and
        // read back by the completion step.
        private int linkCount;
        private int linkOwn;
        private uint linkKey;
        private readonly string[] linkAddrs = new string[MaxChannels];
        private readonly int[] linkPorts = new int[MaxChannels];
        private readonly string[] linkStates = new string[MaxChannels];
        /// <summary>
        /// True marks a channel whose link was refused, failed or was cancelled. Only these make
        /// the run count as failed.
        /// </summary>
        private readonly bool[] linkFailed = new bool[MaxChannels];

        private readonly Dictionary<string, string> suplTexts = new Dictionary<string, string>
        {
            {"msgK1", "This gateway: "},
            {"msgK2", "This gateway"},
            {"msgK3", "Linked: %1%"},
            {"msgK4", "No answer."},
            {"msgK5", "Sign-in refused."},
            {"msgK6", "Settings could not be read."},
            {"msgK7", "Settings could not be written."},
            {"msgK8", "This is the gateway of this page."},
            {"msgK9", "Not changed."},
            {"msgK10", "The group key must be a number from 0 to 4294967295."},
            {"msgK11", "The port of channel %1% is not valid."},
            {"msgK12", "Linking channel %1% (%2%) ..."},
            {"msgK13", "Updated."},
            {"msgK14", "Link GRID Channels"},
            {"msgK15", "Some gateways could not be linked. See the list for details."},
            {"msgK16", "Cancelled."}
        };

        public AGV4IPLinkGRIDDevices(MivanorGateway gw)
        {
            gateway = gw;
            InitializeComponent();
            ToolDisplayLanguage.roundDisplayTextByName(this, "LINKGRID");
            ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "LINKGRID");

            string name = gateway.Cache.DeviceInformation.DeviceName;
            string ip = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION, "");
            string port = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_PORT, DefaultPort.ToString());
            lbThis.Text = suplTexts["msgK1"] + name + " (" + ip + " : " + port + ")";

            AGV4ExtendDeviceInformation ext = getExtend(gateway);
            // Clamped to 2..4: a stored count of 0 or 1 shows as 2, 8 shows as 4, and 3 stays 3.
            int count = ext.GRIDMaxChannel < MinChannels ? MinChannels :
                (ext.GRIDMaxChannel > MaxChannels ? MaxChannels : (int)ext.GRIDMaxChannel);
            // A stored channel outside the count falls back to 0, e.g. channel 3 with 2 channels.
            int own = ext.GRIDChannelID < count ? (int)ext.GRIDChannelID : 0;
            // A key of 0 is read as none set, so a fresh key is proposed. It reaches the devices
            // only when Link runs.
            uint key = ext.GRIDGroupKey != 0 ? ext.GRIDGroupKey : newGroupKey();

            // Setting SelectedIndex raises SelectedIndexChanged. The handlers are muted while the
            // combos are filled, and showSlots runs once afterwards.
            stopHandleEvents = true;
            for (int i = MinChannels; i <= MaxChannels; i++)
            {
                opCount.Items.Add(i.ToString());
            }
            // The item index is the count minus 2, e.g. 3 channels is index 1.
            opCount.SelectedIndex = count - MinChannels;
            fillOwnChannels(count, own);
            grKey.Text = key.ToString();
            stopHandleEvents = false;
            showSlots();
        }

        private void InitializeComponent()
        {
            lbThis = new Label();
            lbCount = new Label();
            opCount = new ComboBox();
            lbOwn = new Label();
            opOwn = new ComboBox();
            lbKey = new Label();
            grKey = new TextBox();
            btnNewKey = new Button();
            lbHdChnl = new Label();
            lbHdAddr = new Label();
            lbHdPort = new Label();
            lbHdState = new Label();
            pnSlots = new Panel();
            btnLink = new Button();
            btnClose = new Button();
            SuspendLayout();

            lbThis.Name = "lbThisX";
            lbThis.SetBounds(16, 14, 540, 20);

            lbCount.Name = "lbCount";
            lbCount.Text = "Channels in the GRID:";
            lbCount.SetBounds(16, 47, 170, 20);
            opCount.Name = "opCount";
            opCount.DropDownStyle = ComboBoxStyle.DropDownList;
            opCount.SetBounds(190, 44, 70, 24);
            opCount.SelectedIndexChanged += opCount_SelectedIndexChanged;

            lbOwn.Name = "lbOwn";
            lbOwn.Text = "Channel of this gateway:";
            lbOwn.SetBounds(280, 47, 170, 20);
            opOwn.Name = "opOwn";
            opOwn.DropDownStyle = ComboBoxStyle.DropDownList;
            opOwn.SetBounds(454, 44, 70, 24);
            opOwn.SelectedIndexChanged += opOwn_SelectedIndexChanged;

            lbKey.Name = "lbKey";
            lbKey.Text = "Group key:";
            lbKey.SetBounds(16, 81, 170, 20);
            grKey.Name = "grKey";
            grKey.SetBounds(190, 78, 150, 22);
            btnNewKey.Name = "btnNewKey";
            btnNewKey.Text = "New Key";
            btnNewKey.SetBounds(350, 76, 100, 26);
            btnNewKey.Click += btnNewKey_Click;

            lbHdChnl.Name = "lbHdChnl";
            lbHdChnl.Text = "Channel";
            lbHdChnl.SetBounds(16, 116, 80, 20);
            lbHdAddr.Name = "lbHdAddr";
            lbHdAddr.Text = "Gateway IP address";
            lbHdAddr.SetBounds(100, 116, 160, 20);
            lbHdPort.Name = "lbHdPort";
            lbHdPort.Text = "Port";
            lbHdPort.SetBounds(268, 116, 60, 20);
            lbHdState.Name = "lbHdState";
            lbHdState.Text = "State";
            lbHdState.SetBounds(336, 116, 220, 20);

            pnSlots.Name = "pnSlots";
            pnSlots.SetBounds(16, 138, 540, MaxChannels * 30);
            for (int i = 0; i < MaxChannels; i++)
            {
                slotNames[i] = new Label { Text = "#" + i.ToString(), Name = "slotName" + i.ToString() + "X" };
                slotNames[i].SetBounds(0, i * 30 + 3, 80, 20);
                slotAddrs[i] = new TextBox { Name = "slotAddr" + i.ToString() };
                slotAddrs[i].SetBounds(84, i * 30, 160, 22);
                slotPorts[i] = new TextBox { Name = "slotPort" + i.ToString(), Text = DefaultPort.ToString() };
                slotPorts[i].SetBounds(252, i * 30, 60, 22);
                slotStates[i] = new Label { Name = "slotState" + i.ToString() + "X", Text = "" };
                slotStates[i].SetBounds(320, i * 30 + 3, 220, 20);
                slotStates[i].AutoEllipsis = true;
                pnSlots.Controls.AddRange(new Control[] { slotNames[i], slotAddrs[i], slotPorts[i], slotStates[i] });
            }

            int top = 138 + MaxChannels * 30 + 12;
            btnLink.Name = "btnLink";
            btnLink.Text = "Link";
            btnLink.SetBounds(376, top, 85, 28);
            btnLink.Click += btnLink_Click;
            btnClose.Name = "btnClose";
            btnClose.Text = "Close";
            btnClose.SetBounds(471, top, 85, 28);
            btnClose.DialogResult = DialogResult.Cancel;

            CancelButton = btnClose;
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(572, top + 44);
            Controls.AddRange(new Control[] { lbThis, lbCount, opCount, lbOwn, opOwn, lbKey, grKey, btnNewKey,
                lbHdChnl, lbHdAddr, lbHdPort, lbHdState, pnSlots, btnLink, btnClose });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "AGV4IPLinkGRIDDevices";
            Text = "Link GRID Channels";
            ResumeLayout(false);
        }

        private static AGV4ExtendDeviceInformation getExtend(MivanorGateway gw)
        {
            // Creates the extension in the gateway's cache when missing, so the GRID fields can
            // always be read and set. This changes the cache.
            if (gw.Cache.DeviceInformation.AGV4Extend == null)
            {
                gw.Cache.DeviceInformation.AGV4Extend = new AGV4ExtendDeviceInformation();
            }
            return gw.Cache.DeviceInformation.AGV4Extend;
        }

        /// <summary>
        /// A random key other than 0.
        /// </summary>
        private static uint newGroupKey()
        {
            byte[] b = new byte[4];
            uint key = 0;
            Random rnd = new Random();
            // Repeated until nonzero, since 0 is read as no key.
            while (key == 0)
            {
                rnd.NextBytes(b);
                key = BitConverter.ToUInt32(b, 0);
            }
            return key;
        }

        private void fillOwnChannels(int count, int own)
        {
            opOwn.Items.Clear();
            for (int i = 0; i < count; i++)
            {
                opOwn.Items.Add(i.ToString());
            }
            // The own channel is kept while it still fits the count, otherwise channel 0 is
            // selected.
            opOwn.SelectedIndex = own < count ? own : 0;
        }

        /// <summary>
        /// Shows one row per GRID channel. The row of this gateway's channel names the gateway
        /// instead of asking for an address.
        /// </summary>
        private void showSlots()
        {
            int count = opCount.SelectedIndex + MinChannels;
            int own = opOwn.SelectedIndex;
            for (int i = 0; i < MaxChannels; i++)
            {
                bool shown = i < count;
                slotNames[i].Visible = shown;
                slotStates[i].Visible = shown;
                slotAddrs[i].Visible = shown && i != own;
                slotPorts[i].Visible = shown && i != own;
                // The own row shows only the label. When the own channel moves, that label is
                // cleared from the old row, while the link results of other rows stay.
                if (i == own)
                {
                    slotStates[i].Text = suplTexts["msgK2"];
                    slotStates[i].ForeColor = SystemColors.ControlText;
                }
                else if (slotStates[i].Text == suplTexts["msgK2"])
                {
                    slotStates[i].Text = "";
                }
            }
        }

        private void opCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
            {
                return;
            }
            // Refilling opOwn raises its change event. It is muted here so showSlots runs once.
            stopHandleEvents = true;
            fillOwnChannels(opCount.SelectedIndex + MinChannels, opOwn.SelectedIndex);
            stopHandleEvents = false;
            showSlots();
        }

        private void opOwn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
            {
                return;
            }
            showSlots();
        }

        private void btnNewKey_Click(object sender, EventArgs e)
        {
            grKey.Text = newGroupKey().ToString();
        }

        /// <summary>
        /// Checks the entries, then writes the GRID settings to the other gateways and to this
        /// one on the wait form. Rows left without an address are not touched.
        /// </summary>
        private void btnLink_Click(object sender, EventArgs e)
        {
            // Any whole number from 0 to 4294967295 passes, 0 included.
            if (!uint.TryParse(grKey.Text.Trim(), out linkKey))
            {
                MessageBox.Show(this, suplTexts["msgK10"], suplTexts["msgK14"]);
                grKey.Focus();
                return;
            }
            linkCount = opCount.SelectedIndex + MinChannels;
            linkOwn = opOwn.SelectedIndex;
            // All four entries are reset on each run, so results of an earlier run do not carry
            // over. Hidden rows and the own row keep an empty address.
            for (int i = 0; i < MaxChannels; i++)
            {
                linkAddrs[i] = "";
                linkPorts[i] = DefaultPort;
                linkStates[i] = "";
                linkFailed[i] = false;
                if (i >= linkCount || i == linkOwn)
                {
                    continue;
                }
                linkAddrs[i] = slotAddrs[i].Text.Trim();
                if (linkAddrs[i].Length == 0)
                {
                    continue;
                }
                int port;
                // Ports from 1 to 65535 are accepted. The first bad port stops the check before
                // anything is written.
                if (!int.TryParse(slotPorts[i].Text.Trim(), out port) || port <= 0 || port > 0xFFFF)
                {
                    MessageBox.Show(this, suplTexts["msgK11"].Replace("%1%", i.ToString()), suplTexts["msgK14"]);
                    slotPorts[i].Focus();
                    return;
                }
                linkPorts[i] = port;
            }

            // Disabled until linkFinished, so a second run cannot start over the shared link
            // fields.
            btnLink.Enabled = false;
            // linkFinished may be called off the UI thread, and it marshals itself.
            DaemonBackAccessManager.startProcessWaitForm(linkGRIDChannels, linkFinished);
        }

        /// <summary>
        /// Worker. Each other gateway gets a connection of its own, is signed in with this
        /// gateway's credentials, has its device and GRID settings read, changed and written
        /// back, and is closed again. This gateway is written last; if that fails, its cached
        /// GRID settings are put back as they were.
        /// </summary>
        private void linkGRIDChannels(ProcessingMessage pm)
        {
            // The defaults apply when this gateway has no credentials configured.
            string user = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_USERNAME, CommonAttributes.DefaultV4Username);
            string pass = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_PASSWORD, CommonAttributes.DefaultV4UserPassword);

            for (int i = 0; i < linkCount; i++)
            {
                if (i == linkOwn)
                {
                    continue;
                }
                // A row without an address counts as unchanged, not as failed.
                if (linkAddrs[i].Length == 0)
                {
                    linkStates[i] = suplTexts["msgK9"];
                    continue;
                }
                // Once cancelled, each remaining gateway is marked cancelled without being
                // contacted, and counts as failed.
                if (pm.isCancel())
                {
                    linkStates[i] = suplTexts["msgK16"];
                    linkFailed[i] = true;
                    continue;
                }
                pm.setMessage(suplTexts["msgK12"].Replace("%1%", i.ToString()).Replace("%2%", linkAddrs[i]));
                linkMember(i, user, pass);
            }

            // A cancel at this point leaves this gateway unwritten, and it counts as failed.
            if (pm.isCancel())
            {
                linkStates[linkOwn] = suplTexts["msgK16"];
                linkFailed[linkOwn] = true;
                return;
            }
            pm.setMessage(suplTexts["msgK12"].Replace("%1%", linkOwn.ToString()).Replace("%2%", suplTexts["msgK2"]));
            linkThisGateway();
        }

        private void linkMember(int channel, string user, string pass)
        {
            MivanorGateway member = null;
            try
            {
                member = MivanorGatewayManager.createGatewayConnectionByV4SimpleIP(linkAddrs[channel], linkPorts[channel], user, pass, 0);
                member.AccessLayer.setOnline();

                // FAILED means no answer. LOGIN_REQUIRED needs a sign-in. Any other result goes on
                // without one.
                TestConnectionResult res = member.testConnection(3000);
                if (res == TestConnectionResult.FAILED)
                {
                    fail(channel, "msgK4");
                    return;
                }
                if (res == TestConnectionResult.LOGIN_REQUIRED && !member.signIn(user, pass))
                {
                    fail(channel, "msgK5");
                    return;
                }

                ControlDeviceInformation info = member.Cache.DeviceInformation;
                if (!member.SmartEngineV4.readDeviceInformation(info) || !member.SmartEngineV4.readCloudAndGRIDParameters(info))
                {
                    fail(channel, "msgK6");
                    return;
                }
                // The same UUID pair as this gateway means the address leads back to the page's
                // gateway, which must not take a second channel.
                if (info.DeviceUUID1 == gateway.Cache.DeviceInformation.DeviceUUID1 &&
                    info.DeviceUUID2 == gateway.Cache.DeviceInformation.DeviceUUID2)
                {
                    fail(channel, "msgK8");
                    return;
                }

                // The changes go into the member's own cache, which both writes send.
                info.USB_GRID_Enabled = true;
                getExtend(member).GRIDMaxChannel = (uint)linkCount;
                getExtend(member).GRIDChannelID = (uint)channel;
                getExtend(member).GRIDGroupKey = linkKey;
                if (!member.SmartEngineV4.updateDeviceParameters(info) || !member.SmartEngineV4.updateCloudAndGRIDParameters(info))
                {
                    fail(channel, "msgK7");
                    return;
                }
                linkStates[channel] = suplTexts["msgK3"].Replace("%1%", info.DeviceName);
            }
            catch (Exception)
            {
                // Any exception counts as no answer.
                fail(channel, "msgK4");
            }
            finally
            {
                // Runs on every return above, so every opened member is closed and set offline,
                // early returns included.
                if (member != null)
                {
                    member.closeConnection();
                    member.AccessLayer.setOffline();
                }
            }
        }

        /// <summary>
        /// The device flags are written only when GRID was off, since that write also carries
        /// the other cached device settings of the page.
        /// </summary>
        private void linkThisGateway()
        {
            ControlDeviceInformation info = gateway.Cache.DeviceInformation;
            AGV4ExtendDeviceInformation ext = getExtend(gateway);
            // The old values are kept to restore the cache if the write fails.
            bool oldEnabled = info.USB_GRID_Enabled;
            uint oldMax = ext.GRIDMaxChannel;
            uint oldId = ext.GRIDChannelID;
            uint oldKey = ext.GRIDGroupKey;

            info.USB_GRID_Enabled = true;
            ext.GRIDMaxChannel = (uint)linkCount;
            ext.GRIDChannelID = (uint)linkOwn;
            ext.GRIDGroupKey = linkKey;

            bool ok;
            try
            {
                // Short-circuits: with GRID already on, the device write is skipped, and a failed
                // device write skips the GRID write.
                ok = (oldEnabled || gateway.SmartEngineV4.updateDeviceParameters(info)) &&
                     gateway.SmartEngineV4.updateCloudAndGRIDParameters(info);
            }
            catch (Exception)
            {
                ok = false;
            }

            if (ok)
            {
                linkStates[linkOwn] = suplTexts["msgK13"];
                return;
            }
            info.USB_GRID_Enabled = oldEnabled;
            ext.GRIDMaxChannel = oldMax;
            ext.GRIDChannelID = oldId;
            ext.GRIDGroupKey = oldKey;
            fail(linkOwn, "msgK7");
        }

        private void fail(int channel, string msgKey)
        {
            linkStates[channel] = suplTexts[msgKey];
            linkFailed[channel] = true;
        }

        /// <summary>
        /// Completion step: shows the outcome per channel. The dialog closes by itself when every
        /// gateway was linked; otherwise it stays open so the entries can be corrected.
        /// </summary>
        private void linkFinished()
        {
            // The wait form may call this from the worker thread, so the work is moved to the UI
            // thread.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(linkFinished));
                return;
            }
            // The dialog may have been closed while the worker ran.
            if (IsDisposed)
            {
                return;
            }
            btnLink.Enabled = true;

            bool anyFailed = false;
            // Only rows below the count of this run are updated.
            for (int i = 0; i < linkCount; i++)
            {
                slotStates[i].Text = linkStates[i];
                slotStates[i].ForeColor = linkFailed[i] ? Color.Firebrick : SystemColors.ControlText;
                anyFailed |= linkFailed[i];
            }

            if (anyFailed)
            {
                MessageBox.Show(this, suplTexts["msgK15"], suplTexts["msgK14"]);
                return;
            }
            // Unchanged rows do not block closing, but cancelled rows do.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
