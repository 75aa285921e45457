using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using mivanor.agv4.configurator;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.uipages.simpleui.util;

namespace mivanor.agv4.uipages.simpleui
{
    /// <summary>
    /// The simple UI's login page: shows the last connection (ConfigurationFile's registry
    /// record) and opens either the last configuration (ConfigurationFile.openLastFile) or a
    /// configuration file saved by the configurator. The file's first gateway is connected as its
    /// connection type says (test, then sign-in with the file's user when the gateway asks, then
    /// its device information is read); a
    /// new file becomes the last configuration (saveNewUIConfigurationFile) and the connection is
    /// recorded (saveFileTypes). Then the window shows MainAccessPage.
    /// </summary>
    public class SimpleUILoginPage : UserControl, UIChangable
    {
        private Label lbTitle;
        private Label lbLast;
        private Button btnLast;
        private Label lbFile;
        private TextBox tbFile;
        private Button btnBrowse;
        private Button btnOpen;
        private Label lbMessage;

        /// <summary>
        /// showLastConnection replaces #0# with the connection type and #1# with the name, so a
        /// translation under P2_T10 must keep both markers or that value is not shown.
        /// </summary>
        private string tmpST1 = "Last connection: #0# - #1#";
        private string tmpST2 = "No last connection";
        private string tmpST3 = "The configuration file cannot be read.";
        private string tmpST4 = "The gateway does not answer.";
        private string tmpST5 = "Connecting...";
        private string tmpST6 = "The configuration holds no gateway.";

        public SimpleUILoginPage()
        {
            InitializeComponent();
            // This must run before showLastConnection, which builds the line from tmpST1/tmpST2;
            // in the other order the line would stay in the default language.
            renewDisplayFace();
            showLastConnection();
        }

        public void renewDisplayFace()
        {
            DisplayLanguage.roundDisplayTextByTag(this);
            tmpST1 = DisplayLanguage.getDisplayText("P2_T10", tmpST1);
            tmpST2 = DisplayLanguage.getDisplayText("P2_T11", tmpST2);
            tmpST3 = DisplayLanguage.getDisplayText("P2_T12", tmpST3);
            tmpST4 = DisplayLanguage.getDisplayText("P2_T13", tmpST4);
            tmpST5 = DisplayLanguage.getDisplayText("P2_T14", tmpST5);
            tmpST6 = DisplayLanguage.getDisplayText("P2_T15", tmpST6);
            ColorUtil.updateControlColors(this);
            ColorUtil.generateButtonObject(btnLast, btnLast.Text, true);
            ColorUtil.generateButtonObject(btnBrowse, btnBrowse.Text, true);
            ColorUtil.generateButtonObject(btnOpen, btnOpen.Text, true);
            // Set after updateControlColors(this), so the highlight colour is what the message
            // label ends up with.
            lbMessage.ForeColor = ColorUtil.HighlightColor;
        }

        public bool isAllowedToChangePage()
        {
            return true;
        }

        /// <summary>The text of the last-connection line.</summary>
        public string LastConnectionText
        {
            get { return lbLast.Text; }
        }

        /// <summary>The page's message (empty when none).</summary>
        public string MessageText
        {
            get { return lbMessage.Text; }
        }

        /// <summary>
        /// Shows the connection type and name that saveFileTypes recorded at the last login.
        /// </summary>
        private void showLastConnection()
        {
            // Opened read-only. Before any login the key does not exist, OpenSubKey gives null,
            // and the page shows tmpST2 with btnLast disabled.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(ConfigurationFile.LastConnectionRegKey, false);
            object type = key == null ? null : key.GetValue("ConnType");
            object name = key == null ? null : key.GetValue("ConnName");
            if (key != null) key.Close();
            // Only the type decides whether a last connection exists. A missing name is shown as
            // empty, because null + "" is "".
            if (type == null)
            {
                lbLast.Text = tmpST2;
                btnLast.Enabled = false;
            }
            else
            {
                lbLast.Text = tmpST1.Replace("#0#", type + "").Replace("#1#", name + "");
                btnLast.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the last configuration, with the service settings of the last run, and logs in
        /// to its gateway; false (with the page's message) when it cannot be read or the gateway
        /// does not answer.
        /// </summary>
        public bool openLastConfiguration()
        {
            // Only this path reads these service settings; openConfigurationFile does not.
            ConfigurationFile.getMiddayRestCCTParameters();
            ConfigurationFile.getCircadianParameters();
            ConfigurationFile.getOfficeOffControlParameters();
            ConfigurationFile.getModBusTCPParameters();
            MivanorGateway gw = ConfigurationFile.openLastFile();
            if (gw == null)
            {
                lbMessage.Text = tmpST3;
                return false;
            }
            // The last file yields one gateway, so it is wrapped in a configuration and both paths
            // share login.
            MivanorConfiguration cnf = new MivanorConfiguration();
            cnf.addOneGateway(gw);
            // newFile false: the last configuration is not saved again as a new one, but
            // saveFileTypes still records the connection.
            return login(cnf, false);
        }

        /// <summary>
        /// Opens the configuration file at path and logs in to its first gateway; false (with the
        /// page's message) when it cannot be read or the gateway does not answer.
        /// </summary>
        public bool openConfigurationFile(string path)
        {
            MivanorConfiguration cnf = ConfigFileOpener.OpenConfigurationFile(path, false);
            if (cnf == null)
            {
                lbMessage.Text = tmpST3;
                return false;
            }
            return login(cnf, true);
        }

        private bool login(MivanorConfiguration cnf, bool newFile)
        {
            // An empty configuration stops here, before any gateway is put online.
            if (cnf.Gateways.Count == 0)
            {
                lbMessage.Text = tmpST6;
                return false;
            }
            lbMessage.Text = tmpST5;
            // The connection below runs on this thread. Refresh paints "Connecting..." now;
            // otherwise it would not appear until login returns.
            lbMessage.Refresh();
            // Only the first gateway is connected. Any others go on to the main page in cnf
            // without being connected here.
            MivanorGateway gw = cnf.Gateways[0];
            string user = gw.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_USERNAME);
            string pass = gw.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_PASSWORD);
            if (!connect(gw, user, pass))
            {
                // setOnline has already run, so the link is closed again before giving up.
                gw.closeConnection();
                lbMessage.Text = tmpST4;
                return false;
            }
            lbMessage.Text = "";
            gw.SmartEngineV4.readDeviceInformation(gw.Cache.DeviceInformation);
            // New files become the last configuration only after the gateway answered and its
            // device information was read.
            if (newFile) ConfigurationFile.saveNewUIConfigurationFile(cnf);
            // The user and password come from the file, not from the gateway's answer.
            ConfigurationFile.saveFileTypes(gw.getGatewayType(), gw.getConfigurationValue(APIMivanorGateway.CONFIGURATOR_CONNECTION),
                user, pass, gw);
            // If the page is not directly inside SimpleUIMainProgram, the login still returns true
            // but the page does not change.
            SimpleUIMainProgram host = this.Parent as SimpleUIMainProgram;
            if (host != null) host.changeToMainPage(cnf);
            return true;
        }

        /// <summary>
        /// Tests the gateway's link and signs in when the gateway asks for it.
        /// </summary>
        private static bool connect(MivanorGateway gw, string user, string pass)
        {
            gw.setOnline();
            TestConnectionResult rs = gw.testConnection(2000);
            if (rs == TestConnectionResult.LOGIN_REQUIRED)
                return gw.signIn(user, pass);
            // With LOGIN_REQUIRED, the sign-in result decides. Any result other than PASSED or
            // LOGIN_PASSED counts as no answer.
            return rs == TestConnectionResult.PASSED || rs == TestConnectionResult.LOGIN_PASSED;
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            openLastConfiguration();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog d = new OpenFileDialog { Filter = "Configuration (*.cnf)|*.cnf|All files (*.*)|*.*" })
            {
                // Cancelling the dialog leaves the typed path unchanged.
                if (d.ShowDialog(this) == DialogResult.OK) tbFile.Text = d.FileName;
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Spaces around a typed or pasted path are dropped before opening.
            openConfigurationFile(tbFile.Text.Trim());
        }

        private void InitializeComponent()
        {
            this.lbTitle = new Label();
            this.lbLast = new Label();
            this.btnLast = new Button();
            this.lbFile = new Label();
            this.tbFile = new TextBox();
            this.btnBrowse = new Button();
            this.btnOpen = new Button();
            this.lbMessage = new Label();
            this.SuspendLayout();
            this.lbTitle.Font = new Font("Microsoft Sans Serif", 20F);
            this.lbTitle.Location = new Point(60, 60);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new Size(700, 50);
            this.lbTitle.Tag = "P2_T1";
            this.lbTitle.Text = "Lighting Control";
            this.lbLast.Font = new Font("Microsoft Sans Serif", 12F);
            this.lbLast.Location = new Point(60, 140);
            this.lbLast.Name = "lbLast";
            this.lbLast.Size = new Size(700, 30);
            this.btnLast.Font = new Font("Microsoft Sans Serif", 12F);
            this.btnLast.Location = new Point(60, 180);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new Size(320, 50);
            this.btnLast.Tag = "P2_T2";
            this.btnLast.Text = "Open Last Configuration";
            this.btnLast.Click += new EventHandler(this.btnLast_Click);
            this.lbFile.Font = new Font("Microsoft Sans Serif", 12F);
            this.lbFile.Location = new Point(60, 270);
            this.lbFile.Name = "lbFile";
            this.lbFile.Size = new Size(700, 30);
            this.lbFile.Tag = "P2_T3";
            this.lbFile.Text = "Configuration file:";
            this.tbFile.Font = new Font("Microsoft Sans Serif", 12F);
            this.tbFile.Location = new Point(60, 305);
            this.tbFile.Name = "tbFile";
            this.tbFile.Size = new Size(560, 30);
            this.btnBrowse.Font = new Font("Microsoft Sans Serif", 12F);
            this.btnBrowse.Location = new Point(630, 300);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(60, 40);
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            this.btnOpen.Font = new Font("Microsoft Sans Serif", 12F);
            this.btnOpen.Location = new Point(60, 350);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new Size(320, 50);
            this.btnOpen.Tag = "P2_T4";
            this.btnOpen.Text = "Open and Connect";
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            this.lbMessage.Font = new Font("Microsoft Sans Serif", 12F);
            this.lbMessage.Location = new Point(60, 420);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new Size(700, 60);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.lbLast);
            this.Controls.Add(this.btnLast);
            this.Controls.Add(this.lbFile);
            this.Controls.Add(this.tbFile);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.lbMessage);
            this.Name = "SimpleUILoginPage";
            this.Size = new Size(1280, 800);
            this.ResumeLayout(false);
        }
    }
}
