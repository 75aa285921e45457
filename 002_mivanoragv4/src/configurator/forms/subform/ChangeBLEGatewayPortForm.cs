using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.implement.ble;

namespace mivanor.agv4.configurator.forms.subform
{
    /// <summary>
    /// Moves a BLE gateway to another Bluetooth device found by a scan. The gateway is switched
    /// in place; its link is reopened by the caller's next connection test.
    /// </summary>
    public class ChangeBLEGatewayPortForm : Form
    {
        private readonly MivanorGateway gateway;
        private WinBLEScanner bleScan;

        private Label lbCurrent;
        private Label lbCurDev;
        private ListView lvDevices;
        private ProgressBar blsPssBar;
        private Button btnRescan;
        private Label lbStatus;
        private Button btnOkay;
        private Button btnCancel;
        private Timer bleTimer;

        /// <summary>
        /// One row of the list: the device's address and its BLE name.
        /// </summary>
        private class FoundDevice
        {
            public ulong MacAddress;
            public string BLEName;
            /// <summary>
            /// Empty for devices whose gateway identity was not read.
            /// </summary>
            public string GatewayName;
        }

        private readonly List<FoundDevice> foundDevices = new List<FoundDevice>();

        /// <summary>
        /// Timer ticks since the scan started. Polling ends at the latest after 60 ticks (30 s),
        /// since a scan whose service reading was cut short never reports full progress.
        /// </summary>
        private int scanTicks;
        private const int MaxScanTicks = 60;

        private readonly Dictionary<string, string> suplTexts = new Dictionary<string, string>
        {
            {"msgK1", "Bluetooth is not available on this computer."},
            {"msgK2", "Searching for BLE gateways ..."},
            {"msgK3", "No BLE gateway found."},
            {"msgK4", "Please select a gateway."},
            {"msgK5", "This gateway is not connected through BLE."},
            {"msgK6", "Name"},
            {"msgK7", "Address"},
            {"msgK8", "Gateway"}
        };

        public ChangeBLEGatewayPortForm(MivanorGateway gw)
        {
            gateway = gw;
            InitializeComponent();
            ToolDisplayLanguage.roundDisplayTextByName(this, "CHANGEBLEPORT");
            ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "CHANGEBLEPORT");
            lvDevices.Columns[0].Text = suplTexts["msgK6"];
            lvDevices.Columns[1].Text = suplTexts["msgK7"];
            lvDevices.Columns[2].Text = suplTexts["msgK8"];

            string bleName = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_BLENAME, "");
            string conn = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION, "");
            lbCurDev.Text = bleName + " (" + conn + ")";

            // Only a gateway on a BLE access layer can be moved. Otherwise no scan starts and only
            // Cancel is usable.
            if (!(gateway.AccessLayer is AGV4BLEAccessImp))
            {
                lbStatus.Text = suplTexts["msgK5"];
                btnOkay.Enabled = false;
                btnRescan.Enabled = false;
                return;
            }
            startScan();
        }

        private void InitializeComponent()
        {
            lbCurrent = new Label();
            lbCurDev = new Label();
            lvDevices = new ListView();
            blsPssBar = new ProgressBar();
            btnRescan = new Button();
            lbStatus = new Label();
            btnOkay = new Button();
            btnCancel = new Button();
            bleTimer = new Timer();
            SuspendLayout();

            lbCurrent.Name = "lbCurrent";
            lbCurrent.Text = "Current device:";
            lbCurrent.SetBounds(16, 16, 110, 20);
            lbCurDev.Name = "lbCurDevX";
            lbCurDev.SetBounds(130, 16, 330, 20);

            lvDevices.Name = "lvDevices";
            lvDevices.View = View.Details;
            lvDevices.FullRowSelect = true;
            lvDevices.MultiSelect = false;
            lvDevices.HideSelection = false;
            lvDevices.Columns.Add("Name", 150);
            lvDevices.Columns.Add("Address", 140);
            lvDevices.Columns.Add("Gateway", 150);
            lvDevices.SetBounds(16, 44, 444, 180);
            lvDevices.TabIndex = 0;
            lvDevices.DoubleClick += btnOkay_Click;

            blsPssBar.Name = "blsPssBar";
            blsPssBar.Minimum = 0;
            blsPssBar.Maximum = 120;
            blsPssBar.SetBounds(16, 234, 350, 20);
            btnRescan.Name = "btnRescan";
            btnRescan.Text = "Rescan";
            btnRescan.SetBounds(375, 230, 85, 28);
            btnRescan.TabIndex = 1;
            btnRescan.Click += btnRescan_Click;

            lbStatus.Name = "lbStatusX";
            lbStatus.Text = "";
            lbStatus.SetBounds(16, 264, 444, 20);

            btnOkay.Name = "btnOkay";
            btnOkay.Text = "OK";
            btnOkay.SetBounds(280, 292, 85, 28);
            btnOkay.TabIndex = 2;
            btnOkay.Click += btnOkay_Click;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(375, 292, 85, 28);
            btnCancel.TabIndex = 3;
            btnCancel.DialogResult = DialogResult.Cancel;

            bleTimer.Interval = 500;
            bleTimer.Tick += bleTimer_Tick;

            AcceptButton = btnOkay;
            CancelButton = btnCancel;
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(476, 334);
            Controls.AddRange(new Control[] { lbCurrent, lbCurDev, lvDevices, blsPssBar, btnRescan, lbStatus, btnOkay, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "ChangeBLEGatewayPortForm";
            Text = "Change BLE Device";
            ResumeLayout(false);
        }

        /// <summary>
        /// Starts a new scan. Where the Bluetooth API is missing, the scanner cannot be made and
        /// the dialog says so.
        /// </summary>
        private void startScan()
        {
            // A rescan first ends the previous scanner and its timer, so only one scan feeds the
            // list.
            stopScan();
            foundDevices.Clear();
            lvDevices.Items.Clear();
            blsPssBar.Value = 0;
            try
            {
                bleScan = new WinBLEScanner();
                bleScan.startScanner();
            }
            catch (Exception)
            {
                // A scanner that cannot be made or started is treated as Bluetooth being
                // unavailable.
                bleScan = null;
            }

            if (bleScan == null)
            {
                lbStatus.Text = suplTexts["msgK1"];
                // A full bar marks the scan as ended.
                blsPssBar.Value = blsPssBar.Maximum;
                return;
            }
            lbStatus.Text = suplTexts["msgK2"];
            // Each scan gets its own 60-tick limit.
            scanTicks = 0;
            bleTimer.Enabled = true;
        }

        private void stopScan()
        {
            bleTimer.Enabled = false;
            if (bleScan != null)
            {
                try
                {
                    bleScan.stopScanner();
                }
                catch (Exception)
                {
                }
                bleScan = null;
            }
        }

        /// <summary>
        /// Polls the scanner: the progress is the search share (up to 20) plus the reading share
        /// (up to 100). Gateways whose identity was read are listed with their name; other
        /// devices offering the gateway service are listed by BLE name only.
        /// </summary>
        private void bleTimer_Tick(object sender, EventArgs e)
        {
            if (bleScan == null)
            {
                bleTimer.Enabled = false;
                return;
            }

            // Integer division: search 50 % and reading 30 % give 10 + 30 = 40. Both at 100 give
            // 120, the bar's Maximum.
            int progress = (bleScan.SearchTimePercentage / 5) + bleScan.ReadingTimePercentage;
            // Clamped because ProgressBar.Value throws outside Minimum..Maximum.
            blsPssBar.Value = Math.Max(0, Math.Min(blsPssBar.Maximum, progress));

            List<FoundDevice> list = new List<FoundDevice>();
            try
            {
                foreach (MivanorGateway fg in bleScan.getFoundGateways())
                {
                    // The address is taken from the BLE access layer, so gateways without one are
                    // left out.
                    AGV4BLEAccessImp imp = fg == null ? null : fg.AccessLayer as AGV4BLEAccessImp;
                    if (imp == null)
                    {
                        continue;
                    }
                    list.Add(new FoundDevice
                    {
                        MacAddress = imp.getMacAddressInLong(),
                        BLEName = fg.Cache.DeviceInformation.AGV4Extend.BLEDeviceName,
                        GatewayName = fg.Cache.DeviceInformation.DeviceName
                    });
                }
                // Gateways are listed first. A plain device whose address is already listed is
                // skipped, so each address appears once.
                foreach (BLEDevices dev in bleScan.getFoundDevices())
                {
                    if (list.Exists(d => d.MacAddress == dev.DeviceMacAddress))
                    {
                        continue;
                    }
                    list.Add(new FoundDevice { MacAddress = dev.DeviceMacAddress, BLEName = dev.DeviceName, GatewayName = "" });
                }
            }
            catch (Exception)
            {
            }

            // If reading the scanner's lists throws, the rows gathered before that point are still
            // shown.
            showDevices(list);

            scanTicks++;
            // The scan ends when the bar is full or the tick limit is reached. The status then
            // shows either no gateway found or nothing.
            if (blsPssBar.Value >= blsPssBar.Maximum || scanTicks >= MaxScanTicks)
            {
                blsPssBar.Value = blsPssBar.Maximum;
                bleTimer.Enabled = false;
                lbStatus.Text = foundDevices.Count == 0 ? suplTexts["msgK3"] : "";
            }
        }

        /// <summary>
        /// Replaces the rows only when the list changed, so a selection survives the polling.
        /// </summary>
        private void showDevices(List<FoundDevice> list)
        {
            // Rows are compared in order by address and gateway name, so a change of BLE name
            // alone does not redraw them.
            bool same = list.Count == foundDevices.Count;
            for (int i = 0; same && i < list.Count; i++)
            {
                same = list[i].MacAddress == foundDevices[i].MacAddress && list[i].GatewayName == foundDevices[i].GatewayName;
            }
            if (same)
            {
                return;
            }

            // 0 means nothing was selected.
            ulong selected = 0;
            if (lvDevices.SelectedIndices.Count > 0)
            {
                // Read before foundDevices is replaced, since the selected index still refers to
                // the old rows.
                selected = foundDevices[lvDevices.SelectedIndices[0]].MacAddress;
            }
            foundDevices.Clear();
            foundDevices.AddRange(list);
            lvDevices.BeginUpdate();
            lvDevices.Items.Clear();
            foreach (FoundDevice d in foundDevices)
            {
                ListViewItem item = new ListViewItem(new[] { d.BLEName, formatMacAddress(d.MacAddress), d.GatewayName });
                lvDevices.Items.Add(item);
                // The selection follows the address, as the device may now be at another row.
                item.Selected = selected != 0 && d.MacAddress == selected;
            }
            lvDevices.EndUpdate();
        }

        /// <summary>
        /// Six bytes, lowest first, e.g. 0xA1B2C3D4E5F6 gives F6-E5-D4-C3-B2-A1 as the gateway
        /// list of the Select Gateway dialog shows it.
        /// </summary>
        private static string formatMacAddress(ulong mac)
        {
            string s = "";
            for (int i = 0; i < 6; i++)
            {
                if (i > 0)
                {
                    s += "-";
                }
                s += ((mac >> (8 * i)) & 0xFF).ToString("X2");
            }
            return s;
        }

        private void btnRescan_Click(object sender, EventArgs e)
        {
            startScan();
        }

        /// <summary>
        /// Closes the gateway's current link, points its access layer at the chosen device and
        /// records the address and BLE name in the gateway's configuration.
        /// </summary>
        private void btnOkay_Click(object sender, EventArgs e)
        {
            // A double-click on a row also lands here, so this check does not rely on OK being
            // disabled.
            AGV4BLEAccessImp imp = gateway.AccessLayer as AGV4BLEAccessImp;
            if (imp == null)
            {
                return;
            }
            if (lvDevices.SelectedIndices.Count == 0)
            {
                lbStatus.Text = foundDevices.Count == 0 ? suplTexts["msgK3"] : suplTexts["msgK4"];
                return;
            }
            FoundDevice dev = foundDevices[lvDevices.SelectedIndices[0]];

            // The scanner is stopped before the access layer is pointed elsewhere.
            stopScan();
            try
            {
                // A failure to close is ignored, and the address is changed regardless.
                imp.closeConnection();
            }
            catch (Exception)
            {
            }
            imp.changeBLEDeviceAddress(dev.MacAddress);
            // Hex without separators or leading zeros, e.g. 0xA1B2C3D4E5F6 gives "A1B2C3D4E5F6"
            // and 0x00B2C3D4E5F6 gives "B2C3D4E5F6". The connection and MAC entries get the same
            // text.
            string addr = dev.MacAddress.ToString("X");
            gateway.Configurations[APIMivanorGateway.CONFIGURATOR_CONNECTION] = addr;
            gateway.Configurations[APIMivanorGateway.CONFIGURATOR_MACADDR] = addr;
            gateway.Configurations[APIMivanorGateway.CONFIGURATOR_BLENAME] = dev.BLEName ?? "";

            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // However the dialog closes, the scanner and its timer are stopped.
            stopScan();
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is not among the form's controls, so disposing the form does not
                // dispose it.
                bleTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
