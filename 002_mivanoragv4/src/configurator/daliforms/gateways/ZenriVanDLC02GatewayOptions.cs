/*
 * Settings panel for an API gateway connection, showing the machine certification code, the stored
 * activation code, the configured address and port, and offline/connected status boxes.
 * setAccessDevice stores the gateway and fills the fields through updateViews. updateViews raises
 * stopHandleEvents so that its own Checked changes do not run the checkbox handlers. Each checkbox
 * handler acts only when an activation code computed from the certification code matches the
 * stored one; it then changes the access layer state and refreshes. The Download button reads
 * device information on a wait form.
 */
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.daliforms.gateways
{
    public class ZenriVanDLC02GatewayOptions : UserControl,LanguagChangable
    {
        private GroupBoxReorder gboxReoder;
        private MivanorGateway gateway;
        /// <summary>
        /// Test Connection results: msgK1 or msgK2 after a successful test, depending on sign-in;
        /// msgK3 on failure; msgK4 for any other result.
        /// </summary>
        private Dictionary<string, string> suplTexts = new Dictionary<string, string>()
        {
            { "msgK1","Connection okay." },
            { "msgK2","Password is not correct." },
            { "msgK3","Unable to connect." },
            { "msgK4","Connection okay." }
        };
        private GroupBox[] groupBoxs = null;
        private IntermediaAccessLayer accLayer = null;
        public ZenriVanDLC02GatewayOptions()
        {
            InitializeComponent();
            changeLanguageTextAtPost();

            groupBoxs = new GroupBox[] { gb1_1 };
            gboxReoder = new GroupBoxReorder(groupBoxs, panel1, components, stOffline, 2);
            gboxReoder.changeGroupBox(groupBoxs);
        }
        /// <summary>
        /// Must run before any handler that uses gateway; updateViews casts it to
        /// APIMivanorGateway.
        /// </summary>
        public void setAccessDevice(MivanorGateway daligateway, IntermediaAccessLayer accessLayer)
        {
            gateway = daligateway;
            accLayer = accessLayer;
            updateViews();
        }

        private void button20_Click(object sender, EventArgs e)
        {
            // The casts here throw InvalidCastException if the gateway is not an
            // APIMivanorGateway.
            TestConnectionResult rs = ((APIMivanorGateway)gateway).testConnection(3000);
            // Both success results sign in with an empty user name and the stored configurator
            // password (empty when none is stored yet).
            if (rs == TestConnectionResult.SUCCESS_WITH_ESTABLISHED || rs == TestConnectionResult.SUCCESS_WITH_NEW_CONNECTION)
            {
                if (((APIMivanorGateway)gateway).signIn("", gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_PASSWORD, "")))
                    MessageBox.Show(suplTexts["msgK1"]);
                else
                {
                    MessageBox.Show(suplTexts["msgK2"]);
                }
                return;
            }
            if (rs == TestConnectionResult.FAILED)
            {
                MessageBox.Show(suplTexts["msgK3"]);
                return;
            }
            MessageBox.Show(suplTexts["msgK4"]);
        }

        private void button6_Click(object sender, EventArgs e)
        {
            // loadDeviceInformation refreshes gateway.Cache.DeviceInformation in place, and
            // updateViews is handed to DaemonBackAccessManager alongside it.
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(loadDeviceInformation), new DaemonBackAccessManager.SimpleHandler(updateViews), null, null, null);
        }
        private void loadDeviceInformation(ProcessingMessage pm)
        {
            gateway.SmartEngineV4.readDeviceInformation(gateway.Cache.DeviceInformation);
        }

        /// <summary>
        /// True while updateViews writes control values, so the CheckedChanged handlers ignore
        /// those programmatic changes.
        /// </summary>
        private bool stopHandleEvents = false;
        private void updateViews()
        {
            stopHandleEvents = true;
            try
            {
                // Uses the cached certification code when it is non-empty; otherwise computes it
                // with getCertificationCodes.
                if (ComputerIDTool.GeneratedCertificationCode == null || ComputerIDTool.GeneratedCertificationCode == "")
                    cmdCer.Text = ComputerIDTool.getCertificationCodes();
                else
                    cmdCer.Text = ComputerIDTool.GeneratedCertificationCode;
                cmdAct.Text = CommonAttributes.ZenriVanActivationCode;

                String gwType = ((APIMivanorGateway)gateway).getGatewayType();
                // Reads connection and port from the gateway configuration only for the ZenriVan
                // type; other types show empty fields.
                if (gwType == APIMivanorGateway.GATEWAY_TYPE_ZENRIVAN)
                {
                    cnnTxt.Text = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION, "");
                    cmPrt.Text = gateway.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_PORT, "");
                }
                else
                {
                    cnnTxt.Text = "";
                    cmPrt.Text = "";
                }
                // Both boxes mirror what the access layer reports, not what the user ticked.
                stOffline.Checked = gateway.AccessLayer.isOffline();
                stConnected.Checked = gateway.AccessLayer.isConnected();
            }
            finally
            {
                // Reset in finally so that an exception while filling the view cannot leave the
                // handlers disabled.
                stopHandleEvents = false;
            }
        }

        private void stOffline_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (gateway == null) return;
            // Same gate as stConnected_CheckedChanged: the activation code derived from the
            // certification code and CertificationSubKey must equal
            // CommonAttributes.ZenriVanActivationCode. Otherwise the handler returns without
            // touching the access layer or refreshing the view.
            String cert = ComputerIDTool.GeneratedCertificationCode;
            if (cert == null || cert.Length == 0) cert = ComputerIDTool.getCertificationCodes();
            String act = ComputerIDTool.getActivationCode(cert, ComputerIDTool.CertificationSubKey);
            if (act != CommonAttributes.ZenriVanActivationCode)
            {
                return;
            }
            if (stOffline.Checked)
                gateway.AccessLayer.setOffline();
            else
                gateway.AccessLayer.setOnline();
            // Refreshing re-reads isOffline and isConnected, under stopHandleEvents, so this
            // handler does not re-enter.
            updateViews();
        }

        private void stConnected_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (gateway == null) return;
            String cert = ComputerIDTool.GeneratedCertificationCode;
            if (cert == null || cert.Length == 0) cert = ComputerIDTool.getCertificationCodes();
            String act = ComputerIDTool.getActivationCode(cert, ComputerIDTool.CertificationSubKey);
            if (act != CommonAttributes.ZenriVanActivationCode)
            {
                return;
            }
            // Ticking calls testConnection(3000), and unticking closes the connection. The test
            // result is not checked here, so the refresh sets the box from isConnected.
            if (stConnected.Checked)
                ((APIMivanorGateway)gateway).testConnection(3000);
            else
                ((APIMivanorGateway)gateway).closeConnection();
            updateViews();
        }
     
        public void changeLanguageTextAtPost()
        {
            ToolDisplayLanguage.roundDisplayTextByName(this, "GATEWAYMW");
            ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "GATEWAYMW");
        }

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.gb1_1 = new GroupBox();
            this.cmdCer = new TextBox();
            this.cmdAct = new TextBox();
            this.lbACC = new Label();
            this.cmPrt = new TextBox();
            this.lbMCC = new Label();
            this.cnnTxt = new TextBox();
            this.stConnected = new AGCheckBox();
            this.stOffline = new AGCheckBox();
            this.lbSTT = new Label();
            this.lbTTC = new Button();
            this.lbCNP = new Label();
            this.panel2 = new Panel();
            this.btnDWN = new Button();
            this.panel1 = new Panel();
            this.gb1_1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb1_1
            // 
            this.gb1_1.Controls.Add(this.cmdCer);
            this.gb1_1.Controls.Add(this.cmdAct);
            this.gb1_1.Controls.Add(this.lbACC);
            this.gb1_1.Controls.Add(this.cmPrt);
            this.gb1_1.Controls.Add(this.lbMCC);
            this.gb1_1.Controls.Add(this.cnnTxt);
            this.gb1_1.Controls.Add(this.stConnected);
            this.gb1_1.Controls.Add(this.stOffline);
            this.gb1_1.Controls.Add(this.lbSTT);
            this.gb1_1.Controls.Add(this.lbTTC);
            this.gb1_1.Controls.Add(this.lbCNP);
            this.gb1_1.Location = new Point(3, 3);
            this.gb1_1.Name = "gb1_1";
            this.gb1_1.Size = new Size(484, 194);
            this.gb1_1.TabIndex = 3;
            this.gb1_1.TabStop = false;
            this.gb1_1.Text = "Connection";
            // 
            // cmdCer
            // 
            this.cmdCer.BorderStyle = BorderStyle.FixedSingle;
            this.cmdCer.Location = new Point(167, 88);
            this.cmdCer.Name = "cmdCer";
            this.cmdCer.ReadOnly = true;
            this.cmdCer.Size = new Size(311, 23);
            this.cmdCer.TabIndex = 37;
            // 
            // cmdAct
            // 
            this.cmdAct.BackColor = Color.LightCyan;
            this.cmdAct.BorderStyle = BorderStyle.FixedSingle;
            this.cmdAct.Location = new Point(167, 118);
            this.cmdAct.Name = "cmdAct";
            this.cmdAct.Size = new Size(311, 23);
            this.cmdAct.TabIndex = 36;
            // 
            // lbACC
            // 
            this.lbACC.Location = new Point(8, 118);
            this.lbACC.Name = "lbACC";
            this.lbACC.Size = new Size(153, 18);
            this.lbACC.TabIndex = 35;
            this.lbACC.Text = "Activation Code:";
            this.lbACC.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cmPrt
            // 
            this.cmPrt.BackColor = Color.LightCyan;
            this.cmPrt.BorderStyle = BorderStyle.FixedSingle;
            this.cmPrt.Location = new Point(406, 58);
            this.cmPrt.Name = "cmPrt";
            this.cmPrt.Size = new Size(72, 23);
            this.cmPrt.TabIndex = 34;
            // 
            // lbMCC
            // 
            this.lbMCC.Location = new Point(8, 88);
            this.lbMCC.Name = "lbMCC";
            this.lbMCC.Size = new Size(153, 18);
            this.lbMCC.TabIndex = 33;
            this.lbMCC.Text = "Machine Certification:";
            this.lbMCC.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cnnTxt
            // 
            this.cnnTxt.BackColor = Color.LightCyan;
            this.cnnTxt.BorderStyle = BorderStyle.FixedSingle;
            this.cnnTxt.Location = new Point(167, 58);
            this.cnnTxt.Name = "cnnTxt";
            this.cnnTxt.Size = new Size(233, 23);
            this.cnnTxt.TabIndex = 32;
            // 
            // stConnected
            // 
            this.stConnected.EditableColor = Color.LightCyan;
            this.stConnected.LeftAlight = true;
            this.stConnected.Location = new Point(328, 26);
            this.stConnected.Name = "stConnected";
            this.stConnected.ReadOnly = false;
            this.stConnected.Size = new Size(128, 20);
            this.stConnected.TabIndex = 31;
            this.stConnected.Text = "Connected";
            this.stConnected.TickColor = SystemColors.ControlText;
            this.stConnected.UseVisualStyleBackColor = true;
            this.stConnected.CheckedChanged += new EventHandler(this.stConnected_CheckedChanged);
            // 
            // stOffline
            // 
            this.stOffline.EditableColor = Color.LightCyan;
            this.stOffline.LeftAlight = true;
            this.stOffline.Location = new Point(168, 26);
            this.stOffline.Name = "stOffline";
            this.stOffline.ReadOnly = false;
            this.stOffline.Size = new Size(128, 20);
            this.stOffline.TabIndex = 30;
            this.stOffline.Text = "Offline";
            this.stOffline.TickColor = SystemColors.ControlText;
            this.stOffline.UseVisualStyleBackColor = true;
            this.stOffline.CheckedChanged += new EventHandler(this.stOffline_CheckedChanged);
            // 
            // lbSTT
            // 
            this.lbSTT.Location = new Point(8, 28);
            this.lbSTT.Name = "lbSTT";
            this.lbSTT.Size = new Size(153, 18);
            this.lbSTT.TabIndex = 14;
            this.lbSTT.Text = "Status:";
            this.lbSTT.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lbTTC
            // 
            this.lbTTC.FlatStyle = FlatStyle.Flat;
            this.lbTTC.Location = new Point(167, 151);
            this.lbTTC.Name = "lbTTC";
            this.lbTTC.Size = new Size(150, 32);
            this.lbTTC.TabIndex = 13;
            this.lbTTC.Text = "Test Connection";
            this.lbTTC.UseVisualStyleBackColor = true;
            this.lbTTC.Click += new EventHandler(this.button20_Click);
            // 
            // lbCNP
            // 
            this.lbCNP.Location = new Point(8, 58);
            this.lbCNP.Name = "lbCNP";
            this.lbCNP.Size = new Size(153, 18);
            this.lbCNP.TabIndex = 10;
            this.lbCNP.Text = "Connection IP/Port:";
            this.lbCNP.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnDWN);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 407);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(651, 42);
            this.panel2.TabIndex = 32;
            // 
            // btnDWN
            // 
            this.btnDWN.FlatStyle = FlatStyle.Flat;
            this.btnDWN.Location = new Point(10, 6);
            this.btnDWN.Name = "btnDWN";
            this.btnDWN.Size = new Size(110, 32);
            this.btnDWN.TabIndex = 10;
            this.btnDWN.Text = "Download";
            this.btnDWN.UseVisualStyleBackColor = true;
            this.btnDWN.Click += new EventHandler(this.button6_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gb1_1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(651, 407);
            this.panel1.TabIndex = 33;
            // 
            // ZenriVanDLC02GatewayOptions
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Font = new Font("Microsoft JhengHei", 9F);
            this.Name = "ZenriVanDLC02GatewayOptions";
            this.Size = new Size(651, 449);
            this.gb1_1.ResumeLayout(false);
            this.gb1_1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private GroupBox gb1_1;
        private Button lbTTC;
        private Label lbCNP;
        private Panel panel2;
        private Button btnDWN;
        private Panel panel1;
        private AGCheckBox stOffline;
        private Label lbSTT;
        private AGCheckBox stConnected;
        private TextBox cnnTxt;
        private TextBox cmPrt;
        private Label lbMCC;
        private TextBox cmdAct;
        private Label lbACC;
        private TextBox cmdCer;
    }
}
