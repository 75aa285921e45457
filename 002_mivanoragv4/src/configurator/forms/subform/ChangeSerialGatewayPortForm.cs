using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.implement.serial;

namespace mivanor.agv4.configurator.forms.subform
{
    /// <summary>
    /// Moves a USB serial gateway to another serial port. The chosen port is probed through a
    /// connection of its own, and the gateway is then switched to it in place, so every page that
    /// holds the gateway keeps working with it. passedGateway is that gateway after a change, and
    /// null when the dialog was cancelled.
    /// </summary>
    public class ChangeSerialGatewayPortForm : Form
    {
        public MivanorGateway passedGateway;

        private readonly MivanorGateway gateway;
        private readonly SerialPortScanner scanner = new SerialPortScanner();

        private Label lbCurrent;
        private Label lbCurPort;
        private Label lbNewPort;
        private ComboBox opPorts;
        private Button btnRefresh;
        private Label lbStatus;
        private Button btnOkay;
        private Button btnCancel;

        /// <summary>
        /// Outcome of the last probe, written by the worker and read by the completion step.
        /// </summary>
        private enum ProbeResult { NONE, NO_ANSWER, NOT_READABLE, SAME_GATEWAY, OTHER_GATEWAY, UNKNOWN_GATEWAY }
        private ProbeResult probeResult;
        private string probePort;
        private string probeName;

        private readonly Dictionary<string, string> suplTexts = new Dictionary<string, string>
        {
            {"msgK1", "No serial port found."},
            {"msgK2", "No gateway answered on %1%.\r\nUse this port anyway?"},
            {"msgK3", "A gateway answered on %1% but its information could not be read.\r\nUse this port anyway?"},
            {"msgK4", "Another gateway (%2%) answered on %1%.\r\nUse this port anyway?"},
            {"msgK5", "Change Serial Port"},
            {"msgK6", "Checking %1% ..."},
            {"msgK7", "This gateway is not connected through a serial port."},
            {"msgK8", "Please select a serial port."}
        };

        public ChangeSerialGatewayPortForm(MivanorGateway gw)
        {
            gateway = gw;
            InitializeComponent();
            ToolDisplayLanguage.roundDisplayTextByName(this, "CHANGESERIALPORT");
            ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "CHANGESERIALPORT");

            lbCurPort.Text = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION, "");
            if (!(gateway.AccessLayer is AGV4SerialAccessImp))
            {
                lbStatus.Text = suplTexts["msgK7"];
                btnOkay.Enabled = false;
            }
            listPorts();
        }

        private void InitializeComponent()
        {
            lbCurrent = new Label();
            lbCurPort = new Label();
            lbNewPort = new Label();
            opPorts = new ComboBox();
            btnRefresh = new Button();
            lbStatus = new Label();
            btnOkay = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lbCurrent.Name = "lbCurrent";
            lbCurrent.Text = "Current port:";
            lbCurrent.SetBounds(16, 19, 110, 20);
            lbCurPort.Name = "lbCurPortX";
            lbCurPort.SetBounds(130, 19, 220, 20);

            lbNewPort.Name = "lbNewPort";
            lbNewPort.Text = "New port:";
            lbNewPort.SetBounds(16, 53, 110, 20);
            opPorts.Name = "opPorts";
            opPorts.DropDownStyle = ComboBoxStyle.DropDownList;
            opPorts.SetBounds(130, 50, 150, 24);
            opPorts.TabIndex = 0;
            opPorts.SelectedIndexChanged += opPorts_SelectedIndexChanged;
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Text = "Refresh";
            btnRefresh.SetBounds(288, 49, 80, 26);
            btnRefresh.TabIndex = 1;
            btnRefresh.Click += btnRefresh_Click;

            lbStatus.Name = "lbStatusX";
            lbStatus.Text = "";
            lbStatus.SetBounds(16, 86, 352, 36);

            btnOkay.Name = "btnOkay";
            btnOkay.Text = "OK";
            btnOkay.SetBounds(188, 130, 85, 28);
            btnOkay.TabIndex = 2;
            btnOkay.Click += btnOkay_Click;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(283, 130, 85, 28);
            btnCancel.TabIndex = 3;
            btnCancel.DialogResult = DialogResult.Cancel;

            AcceptButton = btnOkay;
            CancelButton = btnCancel;
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(384, 172);
            Controls.AddRange(new Control[] { lbCurrent, lbCurPort, lbNewPort, opPorts, btnRefresh, lbStatus, btnOkay, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "ChangeSerialGatewayPortForm";
            Text = "Change Serial Port";
            ResumeLayout(false);
        }

        /// <summary>
        /// Fills the port list and preselects the gateway's current port when it is present.
        /// </summary>
        private void listPorts()
        {
            string current = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION, "");
            string[] ports = scanner.listAvailablePorts();
            opPorts.Items.Clear();
            opPorts.Items.AddRange(ports);
            if (ports.Length == 0)
            {
                lbStatus.Text = suplTexts["msgK1"];
                return;
            }
            int sel = Array.IndexOf(ports, current);
            opPorts.SelectedIndex = sel >= 0 ? sel : 0;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            listPorts();
        }

        private void opPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (gateway.AccessLayer is AGV4SerialAccessImp)
            {
                lbStatus.Text = "";
            }
        }

        private void btnOkay_Click(object sender, EventArgs e)
        {
            if (opPorts.SelectedItem == null)
            {
                lbStatus.Text = opPorts.Items.Count == 0 ? suplTexts["msgK1"] : suplTexts["msgK8"];
                return;
            }
            probePort = opPorts.SelectedItem.ToString();
            probeResult = ProbeResult.NONE;
            probeName = "";
            lbStatus.Text = suplTexts["msgK6"].Replace("%1%", probePort);
            btnOkay.Enabled = false;
            DaemonBackAccessManager.startProcessWaitForm(probeSerialPort, probeFinished);
        }

        /// <summary>
        /// Worker: opens the chosen port with a new connection made by the gateway manager, using
        /// the gateway's own credentials, and reads the open device information of whatever
        /// answers. The gateway's own link is closed first when it uses the same port, since a
        /// serial port can be opened only once. The probe connection is always closed again.
        /// </summary>
        private void probeSerialPort(ProcessingMessage pm)
        {
            string port = probePort;
            if (port == gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION, ""))
            {
                gateway.AccessLayer.closeConnection();
            }

            MivanorGateway probe = MivanorGatewayManager.createGatewayConnectionBySerialPort(port,
                gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_USERNAME, CommonAttributes.DefaultV4Username),
                gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_PASSWORD, CommonAttributes.DefaultV4UserPassword));
            probe.AccessLayer.setOnline();
            try
            {
                if (probe.testConnection(3000) == TestConnectionResult.FAILED)
                {
                    probeResult = ProbeResult.NO_ANSWER;
                    return;
                }
                if (!probe.SmartEngineV4.readDeviceOpenInformation(probe.Cache.DeviceInformation))
                {
                    probeResult = ProbeResult.NOT_READABLE;
                    return;
                }

                probeName = probe.Cache.DeviceInformation.DeviceName;
                ulong uuid1 = gateway.Cache.DeviceInformation.DeviceUUID1;
                ulong uuid2 = gateway.Cache.DeviceInformation.DeviceUUID2;
                if (uuid1 == 0 && uuid2 == 0)
                {
                    // The gateway was never read, so there is nothing to compare with.
                    probeResult = ProbeResult.UNKNOWN_GATEWAY;
                }
                else if (probe.Cache.DeviceInformation.DeviceUUID1 == uuid1 && probe.Cache.DeviceInformation.DeviceUUID2 == uuid2)
                {
                    probeResult = ProbeResult.SAME_GATEWAY;
                }
                else
                {
                    probeResult = ProbeResult.OTHER_GATEWAY;
                }
            }
            catch (Exception)
            {
                probeResult = ProbeResult.NO_ANSWER;
            }
            finally
            {
                probe.closeConnection();
                probe.AccessLayer.setOffline();
            }
        }

        /// <summary>
        /// Completion step: asks before using a port where the expected gateway did not answer,
        /// then switches the gateway to the port and closes the dialog.
        /// </summary>
        private void probeFinished()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(probeFinished));
                return;
            }
            if (IsDisposed)
            {
                return;
            }
            btnOkay.Enabled = true;
            lbStatus.Text = "";

            string question = null;
            if (probeResult == ProbeResult.NO_ANSWER || probeResult == ProbeResult.NONE)
            {
                question = suplTexts["msgK2"];
            }
            else if (probeResult == ProbeResult.NOT_READABLE)
            {
                question = suplTexts["msgK3"];
            }
            else if (probeResult == ProbeResult.OTHER_GATEWAY)
            {
                question = suplTexts["msgK4"];
            }

            if (question != null)
            {
                question = question.Replace("%1%", probePort).Replace("%2%", probeName);
                if (MessageBox.Show(this, question, suplTexts["msgK5"], MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }

            applyPort(probePort);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Points the gateway's serial access layer at the new port (closing the old one) and
        /// records the port in the gateway's configuration, where the pages and the saved file
        /// read it.
        /// </summary>
        private void applyPort(string port)
        {
            AGV4SerialAccessImp imp = gateway.AccessLayer as AGV4SerialAccessImp;
            if (imp == null)
            {
                return;
            }
            imp.changePortName(port);
            gateway.Configurations[APIMivanorGateway.CONFIGURATOR_CONNECTION] = port;
            passedGateway = gateway;
        }
    }
}
