using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using mivanor.agv4.dali;
using mivanor.agv4.uipages.daemons;
using mivanor.agv4.uipages.simpleui.util;

namespace mivanor.agv4.uipages.simpleui
{
    /// <summary>
    /// The end-user window (`mivanoragv4.exe UI`): the login page until a configuration with its
    /// gateway is opened, then MainAccessPage with the floor, energy, EMS detail and settings
    /// pages. The face colour and the language come from the last run (ConfigurationFile).
    /// </summary>
    public class SimpleUIMainProgram : Form, UIChangable
    {
        private Control currentPage;
        private MivanorConfiguration cnfFile;

        public SimpleUIMainProgram()
        {
            DaemonServer.ServiceAllStop = false;
            // The settings page reads the autorun value from the Run key that every Windows user
            // has; a registry without it (Mono's) gets it here.
            Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run").Close();
            initLanguagePacks();
            if (ConfigurationFile.getDisplayFace() == ConfigurationFile.FaceColorOptions[1]) ColorUtil.changeToLightFace();
            else ColorUtil.changeToDarkFace();
            this.Name = "SimpleUIMainProgram";
            this.Text = DisplayLanguage.getDisplayText("P1_T1", "Mivanor Green - Lighting");
            this.ClientSize = new Size(1280, 800);
            this.MinimumSize = new Size(1024, 700);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.BackColor = ColorUtil.BackColor;
            changeToLoginPage();
        }

        /// <summary>
        /// Loads the language pack that ConfigurationFile.getDisplayLanguage names ("0"/"EN"
        /// English, "1"/"TW" Chinese, "2"/"JP" Japanese, "3"/"RU" Russian) into DisplayLanguage.
        /// </summary>
        public static void initLanguagePacks()
        {
            string pack;
            switch (ConfigurationFile.getDisplayLanguage())
            {
                case "1":
                case "TW":
                    pack = Properties.Resources.UILocale_TW;
                    break;
                case "2":
                case "JP":
                    pack = Properties.Resources.UILocale_JP;
                    break;
                case "3":
                case "RU":
                    pack = Properties.Resources.UILocale_RU;
                    break;
                default:
                    pack = Properties.Resources.UILocale_EN;
                    break;
            }
            DisplayLanguage.loadLanguagePack(pack);
        }

        /// <summary>The page shown now (the login page or MainAccessPage).</summary>
        public Control CurrentPage
        {
            get { return currentPage; }
        }

        /// <summary>
        /// Shows the login page in place of the current page (the ModBus TCP server stops).
        /// </summary>
        public void changeToLoginPage()
        {
            EMSDaemon.ActiveEMSRegion = null;
            EMSDaemon.OnPageReadAll = false;
            ModBusTCPServerDaemon.stopServer();
            cnfFile = null;
            showPage(new SimpleUILoginPage());
        }

        /// <summary>
        /// Shows the pages of cnf, whose first gateway the login page has connected, and starts
        /// the EMS reader on it, and the ModBus TCP server when it was left on and the file
        /// enables it.
        /// </summary>
        public void changeToMainPage(MivanorConfiguration cnf)
        {
            cnfFile = cnf;
            EMSDaemon.startDaemon(cnf);
            if (ConfigurationFile.ModBusTCPParameters.Active && cnf.mainUIFile().AdvModBusTCP.Enabled)
                ModBusTCPServerDaemon.startServer("", ConfigurationFile.ModBusTCPParameters.TCPPort, cnf);
            showPage(new MainAccessPage(cnf));
        }

        private void showPage(Control page)
        {
            Control old = currentPage;
            page.Dock = DockStyle.Fill;
            currentPage = page;
            this.Controls.Add(page);
            if (old != null)
            {
                this.Controls.Remove(old);
                old.Dispose();
            }
        }

        public void renewDisplayFace()
        {
            this.BackColor = ColorUtil.BackColor;
            if (currentPage is UIChangable) ((UIChangable)currentPage).renewDisplayFace();
        }

        public bool isAllowedToChangePage()
        {
            return true;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            DaemonServer.ServiceAllStop = true;
            ModBusTCPServerDaemon.stopServer();
            if (cnfFile != null)
            {
                foreach (MivanorGateway gw in cnfFile.Gateways) gw.closeConnection();
            }
            base.OnFormClosed(e);
        }
    }
}
