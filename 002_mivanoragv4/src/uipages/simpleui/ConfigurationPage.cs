/*
 * Provides a settings page that shows the first gateway's name, UUID, firmware version and
 * connection status. It also lets the user change face color, language, screen always-on, active
 * sync, start at logon and the ModBus TCP server, saving each choice through ConfigurationFile or
 * the registry. setConfigurationFile must run before the gateway actions do anything. It fills the
 * controls while stopHandleEvents is set, so their change handlers do not write the loaded values
 * back. While the page is visible, timer2 refreshes the status line. renewDisplayFace pulls
 * translated texts at construction and after a language change. Reading states loads every member
 * gear in a cancellable dialog, then averages member scene levels into the group gears and saves.
 */
using mivanor.agv4.configurator;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.api;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;
using mivanor.agv4.implement.smpip;
using mivanor.agv4.implement.v3old;
using mivanor.agv4.implement.v3old.cmdobj;
using mivanor.agv4.uipages.daemons;
using mivanor.agv4.uipages.simpleui.msgbox;
using mivanor.agv4.uipages.simpleui.util;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

namespace mivanor.agv4.uipages.simpleui
{
    /// <summary>
    /// Settings page that other pages reach through PageOptionInterface and UIChangable.
    /// </summary>
    public class ConfigurationPage : UserControl, PageOptionInterface, UIChangable
    {

        int mitmheight = 50;
        /// <summary>
        /// Null until setConfigurationFile runs; the timer and the gateway handlers return early
        /// while it is null.
        /// </summary>
        private MivanorConfiguration cnfFile;
        private UIConfiguration uiFile;
        /// <summary>
        /// True only while setConfigurationFile fills the controls, so the CheckedChanged and
        /// TextChanged handlers return without saving or restarting servers; it is reset in a
        /// finally block.
        /// </summary>
        private bool stopHandleEvents;
        /// <summary>
        /// Label, checkbox, label and text box of one settings row, shown or hidden together.
        /// </summary>
        private Control[] ModBus;
        private Control[] WebServer;
        /// <summary>
        /// Position matters: onConnectionChange treats index 0 as going offline and index 1 as
        /// going online.
        /// </summary>
        private string[] ConnecOps = new string[] { "Stay Offline", "Reconnect and online" };
        private string[] ColorOps = new string[] { "Dark Color", "Light Color" };
        /// <summary>
        /// Parallel to ColorOps and to ConfigurationFile.FaceColorOptions, where index 0 is dark
        /// and index 1 is light.
        /// </summary>
        private string[] ColorOpsSave = new string[] { "Dark", "Light" };
        /// <summary>
        /// getConnectionDisplayName picks entries by position, so the order must match its mapping;
        /// index 2 belongs to the AGV3 gateway type.
        /// </summary>
        private string[] ConnectionTypes = new string[] { "USB", "BLE", "SmartLink IP", "ZenriVan DC02", "Simple IP", "Advacne IP" };
        /// <summary>
        /// Each entry is "code.name": the part before the first dot is saved as the language code
        /// and the rest is shown.
        /// </summary>
        private string[] LanguageOps = new string[] { "0.English", "1.中文", "2.日本語" };

        /// <summary>
        /// Fallback texts. renewDisplayFace replaces tmpWarm1 through tmpWarm6 with translations.
        /// The status suffixes are appended to the connection type name. tmpWarm6 is a template
        /// with #0# for the position, #1# for the total and #2# for the gear name.
        /// </summary>
        private String tmpWarm1 = "Mivanor Green Co., Ltd.";
        private String tmpWarm2 = "Change Gateway";
        private String tmpWarm3 = " - (Offline)";
        private String tmpWarm4 = " - (Diconnected)";
        private String tmpWarm5 = " - (Active)";
        private String tmpWarm6 = "Reading (#0#/#1#): #2#";
        private String tmpWarm7 = " - (On Cloud)";

        /// <summary>
        /// Owns timer2 so that Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel4;
        private AGLabel label12;
        private System.Windows.Forms.Panel panel2;
        private AGLabel label15;
        private AGLabel label16;
        private AGLabel label13;
        private AGLabel label10;
        private AGLabel label11;
        private AGLabel label8;
        private AGLabel label9;
        private AGLabel label1;
        private AGLabel label5;
        private AGLabel label2;
        private AGLabel label3;
        private AGLabel label4;
        private System.Windows.Forms.Timer timer2;
        private AGLabel label20;
        private System.Windows.Forms.TextBox wbPort;
        private AGCheckBox wbOption;
        private AGLabel label19;
        private AGCheckBox alwaysOn;
        private System.Windows.Forms.Button regAll;
        private AGLabel label14;
        private AGLabel label17;
        private AGCheckBox ckRunOnStart;
        private AGLabel label6;
        private AGLabel label7;
        private AGLabel label18;
        private AGLabel label21;
        private System.Windows.Forms.TextBox actSynTime;
        private AGCheckBox ckActiveSync;
        private AGLabel label22;
        private System.Windows.Forms.TextBox mdbPort;
        private AGCheckBox mdbOption;
        private AGLabel label23;

        /// <summary>
        /// Maps a gateway type constant to its translated display name; a type that matches none of
        /// them is returned unchanged.
        /// </summary>
        public string getConnectionDisplayName(string cnn)
        {
            if (cnn == APIMivanorGateway.GATEWAY_TYPE_SERIAL) return ConnectionTypes[0];
            if (cnn == APIMivanorGateway.GATEWAY_TYPE_BLE) return ConnectionTypes[1];
            if (cnn == APIMivanorGateway.GATEWAY_TYPE_ZENRIVAN) return ConnectionTypes[3];
            if (cnn == APIMivanorGateway.GATEWAY_TYPE_SIMPLE_IP) return ConnectionTypes[4];
            if (cnn == APIMivanorGateway.GATEWAY_TYPE_ADVANCE_IP) return ConnectionTypes[5];
            if (cnn == APIMivanorGateway.GATEWAY_TYPE_AGV3) return ConnectionTypes[2];
            return cnn;

        }
        public ConfigurationPage()
        {
            // Must come first: renewDisplayFace and the row arrays below use the controls that
            // this call creates.
            InitializeComponent();
            renewDisplayFace();
            ModBus = new Control[] { label23, mdbOption, label22, mdbPort };
            WebServer = new Control[] { label19, wbOption, label20, wbPort };
        }

        public void renewDisplayFace()
        {
            // Sets the tagged control texts and passes each option array with its text key to
            // DisplayLanguage.
            DisplayLanguage.roundDisplayTextByTag(this);
            DisplayLanguage.setDisplayText(ColorOpsSave, "P4_T60");
            DisplayLanguage.setDisplayText(ColorOps, "P4_T67");
            DisplayLanguage.setDisplayText(ConnecOps, "P4_T68");

            DisplayLanguage.setDisplayText(ConnectionTypes, "P4_T78");


            // The translation is a ';'-separated list; an empty or single-item result keeps the
            // built-in LanguageOps.
            string[] newLanguageOps = DisplayLanguage.getDisplayText("P4_T80", "", null).Split(';');

            if (newLanguageOps.Length > 1)
            {

                LanguageOps = newLanguageOps;

            }

            tmpWarm1 = DisplayLanguage.getDisplayText("P4_T70", tmpWarm1, null);
            tmpWarm2 = DisplayLanguage.getDisplayText("P4_T71", tmpWarm2, null);
            tmpWarm3 = DisplayLanguage.getDisplayText("P4_T72", tmpWarm3, null);
            tmpWarm4 = DisplayLanguage.getDisplayText("P4_T73", tmpWarm4, null);
            tmpWarm5 = DisplayLanguage.getDisplayText("P4_T74", tmpWarm5, null);
            tmpWarm6 = DisplayLanguage.getDisplayText("P4_T75", tmpWarm6, null);
            // Runs after the texts are updated so the regAll button is rebuilt with the new
            // tmpWarm2.
            changeAppearance();
        }


        /// <summary>
        /// This page never blocks navigation away from it.
        /// </summary>
        public bool isAllowedToChangePage()
        {
            return true;
        }

        /// <summary>
        /// Writes or removes an entry under the current user's Run key. The entry name is company
        /// and keyword joined by "_", and the value is the quoted executable path plus a " UI"
        /// argument. The one-argument DeleteValue throws when the entry is absent, so clearing
        /// expects the entry to exist.
        /// </summary>
        private void setAutoRun(bool autoRun)
        {
            RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
            string KeyName = CommonAttributes.DefaultCompany + "_" + CommonAttributes.DefaultKeywork;
            string valu = "\"" + Application.ExecutablePath + "\" UI";
            if (autoRun) rk.SetValue(KeyName, valu);
            else rk.DeleteValue(KeyName);
        }

        /// <summary>
        /// Returns true only when the Run entry is a string equal to what setAutoRun writes. For
        /// example, "\"C:\\App\\x.exe\" UI" matches only while the program runs from C:\App\x.exe.
        /// </summary>
        private bool isAutoRun()
        {
            RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
            string KeyName = CommonAttributes.DefaultCompany + "_" + CommonAttributes.DefaultKeywork;
            string valu = "\"" + Application.ExecutablePath + "\" UI";

            Object rv = rk.GetValue(KeyName);
            if (rv == null || (!(rv is string))) return false;
            else return valu.Equals(rv);
        }

        /// <summary>
        /// Recolors this page, then rebuilds regAll with the current tmpWarm2 text.
        /// </summary>
        public void changeAppearance()
        {
            ColorUtil.updateControlColors(this);
            ColorUtil.generateButtonObject(regAll, tmpWarm2, false);
        }

        public void setConfigurationFile(MivanorConfiguration cfn, UIConfiguration uif, Boolean recallScene = true)
        {
            cnfFile = cfn;
            uiFile = uif;

            try
            {

                stopHandleEvents = true;

                // With no gateways, the property labels show placeholders instead of device data.
                if (cnfFile.Gateways.Count == 0)
                {
                    label3.Text = tmpWarm1;
                    label1.Text = "-----";
                    label8.Text = "--.--.--";
                    label10.Text = "Unknown";

                }
                else
                {
                    MivanorGateway gateway = cnfFile.Gateways[0];
                    String statusText = "";

                    label3.Text = gateway.Cache.DeviceInformation.DeviceName;
                    // UUID halves that are both zero mean no UUID is known. Otherwise each half is
                    // 16 hex digits, for example 1 and 255 give 0000000000000001.00000000000000FF.
                    if (gateway.Cache.DeviceInformation.DeviceUUID1 == 0 && gateway.Cache.DeviceInformation.DeviceUUID2 == 0)
                    {
                        label1.Text = "";
                    }
                    else
                    {
                        label1.Text = gateway.Cache.DeviceInformation.DeviceUUID1.ToString("X16") + "." + gateway.Cache.DeviceInformation.DeviceUUID2.ToString("X16");
                    }


                    // V3 access layers carry their version in the AGV3Extend object rather than in
                    // VersionCode.
                    if (gateway.AccessLayer is MivanorV3AccessImp)
                    {
                        label8.Text = ((AGV3ServerParameters)gateway.Cache.DeviceInformation.AGV3Extend).FirmwareVersion + " - " + ((AGV3ServerParameters)gateway.Cache.DeviceInformation.AGV3Extend).FirmProtocol;
                    }
                    else
                    {
                        if (gateway.Cache.DeviceInformation.VersionCode == 0 && gateway.Cache.DeviceInformation.VersionDate == 0)
                        {
                            label8.Text = "";
                        }
                        else
                        {
                            // VersionCode holds four bytes from high to low. For example,
                            // 0x01020304 with date D is shown as "1.2, 3.4 - D".
                            label8.Text = ((gateway.Cache.DeviceInformation.VersionCode >> 24) & 0xFF) + "." + ((gateway.Cache.DeviceInformation.VersionCode >> 16) & 0xFF) + ", " + ((gateway.Cache.DeviceInformation.VersionCode >> 8) & 0xFF) + "." + ((gateway.Cache.DeviceInformation.VersionCode >> 0) & 0xFF) + " - " + gateway.Cache.DeviceInformation.VersionDate;
                        }
                    }
                    // Status suffix precedence is offline, then disconnected, then cloud or active
                    // depending on the access layer type.
                    statusText = getConnectionDisplayName(gateway.getGatewayType());

                    if (gateway.isOffline())
                    {
                        statusText += tmpWarm3;
                    }
                    else if (!gateway.isConnected())
                    {
                        statusText += tmpWarm4;
                    }
                    else if (gateway.AccessLayer is AGV4SimpleIPAccessImp)
                    {

                        if (((AGV4SimpleIPAccessImp)gateway.AccessLayer).isCloudMode())
                            statusText += tmpWarm7;
                        else
                            statusText += tmpWarm5;
                    }
                    else if (gateway.AccessLayer is MivanorV3AccessImp)
                    {

                        if (((MivanorV3AccessImp)gateway.AccessLayer).agv3Imp.isCloudMode())
                            statusText += tmpWarm7;
                        else
                            statusText += tmpWarm5;
                    }
                    else
                    {
                        statusText += tmpWarm5;
                    }

                    label10.Text = statusText;
                }


                // Shows Dark only when the saved face equals FaceColorOptions[0]; any other value
                // shows Light.
                label15.Text = ColorOpsSave[ConfigurationFile.FaceColorOptions[0] == ConfigurationFile.getDisplayFace() ? 0 : 1];



                alwaysOn.Checked = ConfigurationFile.getScreenAlwaysOn();
                ckActiveSync.Checked = ConfigurationFile.getActiveSyncStatusOn();
                actSynTime.Text = ConfigurationFile.getActiveSyncTimeSpeed() + "";
                ckRunOnStart.Checked = isAutoRun();

                string languageCode = ConfigurationFile.getDisplayLanguage();

                // Takes the first entry that starts with the saved code and drops the code and its
                // dot; "1.中文" with code "1" shows "中文". When nothing matches, label7 keeps its
                // previous text.
                for (int i = 0; i < LanguageOps.Length; i++)
                {
                    if (LanguageOps[i].StartsWith(languageCode))
                    {
                        label7.Text = LanguageOps[i].Substring(languageCode.Length + 1);
                        break;
                    }
                }

                // The ModBus row appears only when the UI configuration enables it; the web server
                // row is always hidden here.
                if (uiFile.AdvModBusTCP.Enabled)
                {
                    foreach (Control it in ModBus) it.Visible = true;
                    mdbOption.Checked = ConfigurationFile.ModBusTCPParameters.Active;
                    mdbPort.Text = ConfigurationFile.ModBusTCPParameters.TCPPort.ToString();
                }
                else
                {
                    foreach (Control it in ModBus) it.Visible = false;
                }
                foreach (Control it in WebServer) it.Visible = false;
            }
            finally
            {
                stopHandleEvents = false;
            }

        }

        /// <summary>
        /// Walks up from this control to the ancestor whose parent is SimpleUIMainProgram. It stops
        /// the status timer, sets every gateway offline and closes it, then asks the main program
        /// for the login page. With no such ancestor, nothing happens.
        /// </summary>
        private void regAll_Click(object sender, EventArgs e)
        {

            Control parent = this;

            while (parent != null)
            {
                if (parent.Parent is SimpleUIMainProgram)
                {
                    timer2.Enabled = false;
                    foreach (MivanorGateway gw in cnfFile.Gateways)
                    {
                        gw.setOffline();
                        gw.closeConnection();
                    }
                    ((SimpleUIMainProgram)parent.Parent).changeToLoginPage();
                    break;
                }
                parent = parent.Parent;
            }
        }

        /// <summary>
        /// panel2 fills the space between the header and the bottom button, and both are centred
        /// horizontally. With height 645, header 83, button 60 and margins 32 and 42, panel2 gets
        /// 428 and the button top becomes 543.
        /// </summary>
        private void ConfigurationPage_SizeChanged(object sender, EventArgs e)
        {
            panel2.Top = panel4.Height;
            panel2.Height = this.Height - panel4.Height - regAll.Height - regAll.Margin.Top - regAll.Margin.Bottom;
            panel2.Left = (this.Width - panel2.Width) / 2;

            regAll.Top = panel2.Top + panel2.Height + regAll.Margin.Top;
            regAll.Left = (this.Width - regAll.Width) / 2;
        }

        /// <summary>
        /// Repeats the status logic of setConfigurationFile for label10 only, using the first
        /// gateway. Any exception is ignored so that a failed status query does not stop the ticks.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (cnfFile == null) return;
            try
            {
                if (cnfFile.Gateways == null || cnfFile.Gateways.Count == 0) return;


                if (cnfFile.Gateways.Count > 0)
                {

                    MivanorGateway gateway = cnfFile.Gateways[0];
                    String statusText = getConnectionDisplayName(gateway.getGatewayType());
                    if (gateway.isOffline()) statusText += tmpWarm3;
                    else if (!gateway.isConnected()) statusText += tmpWarm4;
                    else if (gateway.AccessLayer is AGV4SimpleIPAccessImp)
                    {
                        if (((AGV4SimpleIPAccessImp)gateway.AccessLayer).isCloudMode())
                            statusText += tmpWarm7;
                        else
                            statusText += tmpWarm5;
                    }
                    else if (gateway.AccessLayer is MivanorV3AccessImp)
                    {

                        if (((MivanorV3AccessImp)gateway.AccessLayer).agv3Imp.isCloudMode())
                            statusText += tmpWarm7;
                        else
                            statusText += tmpWarm5;
                    }
                    else
                    {
                        statusText += tmpWarm5;
                    }

                    label10.Text = statusText;
                }
            }
            catch (Exception) { }
        }



        private void ConfigurationPage_VisibleChanged(object sender, EventArgs e)
        {
            // The status timer runs only while the page is visible.
            timer2.Enabled = this.Visible;
        }

        private void label15_Click(object sender, EventArgs e)
        {
            // Opens a popup menu of ColorOps under the label, as wide as the label;
            // onFaceColorChange receives the choice.
            MenuStripPopupForm.showDiaglogMessage((Control)sender, ColorOps, new MenuStripPopupForm.ProcessHandler(onFaceColorChange), label15.Width, -1);
        }

        /// <summary>
        /// Saves the chosen face and switches the color scheme before any changeAppearance call. It
        /// then recolors the nearest MainAccessPage ancestor so the whole UI follows, or only this
        /// page when there is none.
        /// </summary>
        private void onFaceColorChange(Control sender, object selectedObject, int selectedIndex)
        {
            String text = ColorOpsSave[selectedIndex];
            ConfigurationFile.saveDisplayFace(ConfigurationFile.FaceColorOptions[selectedIndex]);
            if (selectedIndex == 0) ColorUtil.changeToDarkFace();
            else ColorUtil.changeToLightFace();
            label15.Text = text;


            MainAccessPage mainPage = null;
            Control ancestor = this.Parent;

            while (ancestor != null)
            {
                if (ancestor is MainAccessPage)
                {
                    mainPage = (MainAccessPage)ancestor;
                    break;
                }
                ancestor = ancestor.Parent;
            }
            if (mainPage != null) mainPage.changeAppearance();
            else changeAppearance();


        }

        void PageOptionInterface.doOnFocus()
        {

        }

        void PageOptionInterface.doOnLeave()
        {

        }

        /// <summary>
        /// Offers the ConnecOps choices; the result goes to onConnectionChange.
        /// </summary>
        private void label10_Click(object sender, EventArgs e)
        {
            MenuStripPopupForm.showDiaglogMessage((Control)sender, ConnecOps, new MenuStripPopupForm.ProcessHandler(onConnectionChange), label10.Width, -1);

        }

        /// <summary>
        /// Applies the choice to every gateway, not just the first. Going online also runs
        /// testConnection(1000). Errors are ignored, and the next timer tick shows the resulting
        /// status.
        /// </summary>
        private void onConnectionChange(Control sender, Object selectedObject, int selectedIndex)
        {
            if (cnfFile == null) return;
            try
            {
                if (cnfFile.Gateways == null || cnfFile.Gateways.Count == 0) return;
                for (int i = 0; i < cnfFile.Gateways.Count; i++)
                {
                    MivanorGateway gateway = cnfFile.Gateways[i];

                    if (selectedIndex == 0)//Stay Offline
                    {
                        gateway.setOffline();
                    }
                    if (selectedIndex == 1)//Reconnect and online
                    {
                        gateway.setOnline();
                        gateway.testConnection(1000);
                    }
                }
            }
            catch (Exception) { }
        }


        private void onTimeSyncSelected(Control sender, Object selectedObject, int selectedIndex)
        {

            // Runs syncDeviceClock inside a modal ProcessForm.
            new ProcessForm(new ProcessForm.ProcessHandler(syncDeviceClock)).ShowDialog();
        }

        /// <summary>
        /// Sets the first gateway's clock to the local time taken at entry. It reads the device
        /// clock first when none is cached, so a clock object exists to fill. After writing, it
        /// reads the clock back so the cache holds what the device reports. Errors are ignored.
        /// </summary>
        private void syncDeviceClock()
        {
            DateTime dateTime = DateTime.Now;
            if (cnfFile == null) return;
            try
            {
                if (cnfFile.Gateways == null || cnfFile.Gateways.Count == 0) return;


                if (cnfFile.Gateways.Count > 0)
                {

                    MivanorGateway gateway = cnfFile.Gateways[0];

                    if (gateway.Cache.DeviceInformation.Clock == null)
                        gateway.Cache.DeviceInformation.Clock = gateway.SmartEngineV4.getDeviceClock();
                    gateway.Cache.DeviceInformation.Clock.fromDateTime(dateTime);
                    gateway.SmartEngineV4.setDeviceClock(gateway.Cache.DeviceInformation.Clock);
                    gateway.Cache.DeviceInformation.Clock = gateway.SmartEngineV4.getDeviceClock();
                }
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Saves only user changes that differ from the stored value.
        /// </summary>
        private void alwaysOn_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (ConfigurationFile.getScreenAlwaysOn() == alwaysOn.Checked) return;
            ConfigurationFile.saveScreenAlwaysOn(alwaysOn.Checked);
        }

        private void label14_Click(object sender, EventArgs e)
        {
            // Runs readAllStates in a modal cancellable dialog.
            new CancellableProcessForm(new CancellableProcessForm.ProcessHandler(readAllStates)).ShowDialog();
        }

        /// <summary>
        /// Gathers the member gear of every region, then loads all attributes of each gear through
        /// the first gateway. The cancel flag is passed by reference to the loader. Progress text
        /// such as "Reading (3/10): Lamp" is set through Invoke on this control's thread.
        /// </summary>
        private void readAllStates(ref Boolean cancel, ref Label txt)
        {
            List<DALI102Gear> gears = new List<DALI102Gear>();
            for (int i = 0; i < this.uiFile.Regions.Count; i++)
            {
                for (int j = 0; j < this.uiFile.Regions[i].MemberUIs.Count; j++)
                {
                    gears.Add(this.uiFile.Regions[i].MemberUIs[j].MemberGear);
                }
            }

            for (int i = 0; i < gears.Count; i++)
            {

                DALI102Gear gear = gears[i];
                // Per-iteration copies, so the delegate uses this iteration's label and text.
                Label tl = txt;
                string tmp = tmpWarm6.Replace("#0#", (i + 1) + "").Replace("#1#", gears.Count+"").Replace("#2#",gear.DisplayName);
                this.Invoke((Action)delegate
                {
                    tl.Text = tmp;
                });
                this.cnfFile.Gateways[0].DALIQuicks.loadDALI102AllAttributes(gear.OwnerChannel, gear, ref cancel);
            }
            // For each region that has members and a DALI group number from 0 to 15, the group
            // gear comes from the first member's channel cache. Each of its 16 scenes gets the
            // truncated integer average of the members' levels, for example 100 and 101 give 100.
            for (int i=0;i<uiFile.Regions.Count;i++)
            {
                if (uiFile.Regions[i].MemberUIs.Count>0 &&
                    uiFile.Regions[i].DALIGroupNo>=0 && uiFile.Regions[i].DALIGroupNo<16)
                {
                    DALI102Gear groupGear = ((APIDALIChannelControl)uiFile.Regions[i].MemberUIs[0].MemberGear.OwnerChannel).Cache.GearGroups[uiFile.Regions[i].DALIGroupNo];
                    for(int j = 0; j <16; j++)
                    {
                        int sceneSum =0;
                        for(int k=0;k<uiFile.Regions[i].MemberUIs.Count; k++)
                        {
                            sceneSum += uiFile.Regions[i].MemberUIs[k].MemberGear.Scenes[j];
                        }
                        sceneSum = sceneSum / uiFile.Regions[i].MemberUIs.Count;
                        groupGear.Scenes[j] = (short)sceneSum;
                    }
                }
            }
            // Saves the configuration after the group scene values are updated.
            ConfigurationFile.saveUIConfigurationFile(cnfFile);
        }

        /// <summary>
        /// Writes the registry directly on every user toggle, without comparing to the current
        /// state.
        /// </summary>
        private void ckRunOnStart_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            setAutoRun(ckRunOnStart.Checked);
        }

        /// <summary>
        /// Lists LanguageOps without their code prefixes; an entry without a dot is shown whole.
        /// </summary>
        private void label7_Click(object sender, EventArgs e)
        {
            String[] options = new string[LanguageOps.Length];

            int idx;
            for (int k = 0; k < LanguageOps.Length; k++)
            {

                idx = LanguageOps[k].IndexOf('.');

                if (idx >= 0)
                {
                    options[k] = LanguageOps[k].Substring(idx + 1);
                }
                else
                {
                    options[k] = LanguageOps[k];
                }
            }

            MenuStripPopupForm.showDiaglogMessage((Control)sender, options, new MenuStripPopupForm.ProcessHandler(onLanguageChange), label7.Width, -1);
        }

        /// <summary>
        /// Saves the code before the first dot, so each LanguageOps entry needs a dot. It then
        /// reloads the language packs and lets a UIChangable parent refresh its texts. Finally,
        /// setConfigurationFile refills this page's labels in the new language.
        /// </summary>
        private void onLanguageChange(Control sender, object selectedObject, int selectedIndex)
        {

            if (selectedIndex >= 0 && selectedIndex < LanguageOps.Length)
            {

                int idx = LanguageOps[selectedIndex].IndexOf('.');

                ConfigurationFile.saveDisplayLanguage(LanguageOps[selectedIndex].Substring(0, idx));


                SimpleUIMainProgram.initLanguagePacks();

                if (this.Parent is UIChangable)
                {
                    ((UIChangable)this.Parent).renewDisplayFace();
                }

                setConfigurationFile(cnfFile, uiFile);

            }
        }

        /// <summary>
        /// Saves only user changes that differ from the stored value.
        /// </summary>
        private void ckActiveSync_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            if (ConfigurationFile.getActiveSyncStatusOn() == ckActiveSync.Checked) return;
            ConfigurationFile.saveActiveSyncStatusOn(ckActiveSync.Checked);
        }

        /// <summary>
        /// Runs on every keystroke, so typing 120 saves 1, then 12, then 120; non-numeric text is
        /// ignored.
        /// </summary>
        private void actSynTime_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            int val;
            if (!int.TryParse(actSynTime.Text, out val)) return;
            if (ConfigurationFile.getActiveSyncTimeSpeed() == val) return;
            ConfigurationFile.saveActiveSyncTimeSpeed(val);
        }

        /// <summary>
        /// On a new numeric port, it stops the ModBus server, stores the port and restarts the
        /// server only if ModBus is active. It then saves, without checking AdvModBusTCP.
        /// </summary>
        private void dmbPort_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            int val;
            if (!int.TryParse(mdbPort.Text, out val)) return;
            if (val != ConfigurationFile.ModBusTCPParameters.TCPPort)
            {
                ModBusTCPServerDaemon.stopServer();
                ConfigurationFile.ModBusTCPParameters.TCPPort = val;
                if (ConfigurationFile.ModBusTCPParameters.Active)
                {
                    ModBusTCPServerDaemon.startServer("", ConfigurationFile.ModBusTCPParameters.TCPPort, cnfFile);
                }
                ConfigurationFile.saveModBusTCPParameters();
            }
        }

        /// <summary>
        /// Starts the server only when the UI configuration enables ModBus and the option is
        /// checked; otherwise it stops the server. The new state is saved either way.
        /// </summary>
        private void mdbOption_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            ConfigurationFile.ModBusTCPParameters.Active = mdbOption.Checked;
            if (uiFile.AdvModBusTCP.Enabled && ConfigurationFile.ModBusTCPParameters.Active)
                ModBusTCPServerDaemon.startServer("", ConfigurationFile.ModBusTCPParameters.TCPPort, cnfFile);
            else
                ModBusTCPServerDaemon.stopServer();

            ConfigurationFile.saveModBusTCPParameters();
        }

        /// <summary>
        /// Disposes the components container, which holds timer2, along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout. Tag values are the text keys used for translation. timer2
        /// starts enabled with the default interval, and the web server row starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label12 = new AGLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label22 = new AGLabel();
            this.mdbPort = new System.Windows.Forms.TextBox();
            this.mdbOption = new AGCheckBox();
            this.label23 = new AGLabel();
            this.label21 = new AGLabel();
            this.label7 = new AGLabel();
            this.label18 = new AGLabel();
            this.actSynTime = new System.Windows.Forms.TextBox();
            this.ckRunOnStart = new AGCheckBox();
            this.ckActiveSync = new AGCheckBox();
            this.label6 = new AGLabel();
            this.label14 = new AGLabel();
            this.label17 = new AGLabel();
            this.alwaysOn = new AGCheckBox();
            this.label20 = new AGLabel();
            this.wbPort = new System.Windows.Forms.TextBox();
            this.wbOption = new AGCheckBox();
            this.label19 = new AGLabel();
            this.label15 = new AGLabel();
            this.label16 = new AGLabel();
            this.label13 = new AGLabel();
            this.label10 = new AGLabel();
            this.label11 = new AGLabel();
            this.label8 = new AGLabel();
            this.label9 = new AGLabel();
            this.label1 = new AGLabel();
            this.label5 = new AGLabel();
            this.label2 = new AGLabel();
            this.label3 = new AGLabel();
            this.label4 = new AGLabel();
            this.regAll = new System.Windows.Forms.Button();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.AllowDrop = true;
            this.panel4.Controls.Add(this.label12);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(997, 83);
            this.panel4.TabIndex = 12;
            // 
            // label12
            // 
            this.label12.Dock = System.Windows.Forms.DockStyle.Top;
            this.label12.Font = new System.Drawing.Font("Segoe UI", 26.25F);
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(0, 0);
            this.label12.Name = "label12";
            this.label12.Padding = new System.Windows.Forms.Padding(10, 16, 10, 10);
            this.label12.Size = new System.Drawing.Size(997, 80);
            this.label12.TabIndex = 2;
            this.label12.Tag = "P4_T51";
            this.label12.Text = "Settings";
            // 
            // panel2
            // 
            this.panel2.AllowDrop = true;
            this.panel2.AutoScroll = true;
            this.panel2.AutoScrollMargin = new System.Drawing.Size(0, 30);
            this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel2.Controls.Add(this.label22);
            this.panel2.Controls.Add(this.mdbPort);
            this.panel2.Controls.Add(this.mdbOption);
            this.panel2.Controls.Add(this.label23);
            this.panel2.Controls.Add(this.label21);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label18);
            this.panel2.Controls.Add(this.actSynTime);
            this.panel2.Controls.Add(this.ckRunOnStart);
            this.panel2.Controls.Add(this.ckActiveSync);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.alwaysOn);
            this.panel2.Controls.Add(this.label20);
            this.panel2.Controls.Add(this.wbPort);
            this.panel2.Controls.Add(this.wbOption);
            this.panel2.Controls.Add(this.label19);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.label16);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Location = new System.Drawing.Point(0, 83);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 40);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 40);
            this.panel2.Size = new System.Drawing.Size(997, 438);
            this.panel2.TabIndex = 13;
            // 
            // label22
            // 
            this.label22.Enabled = false;
            this.label22.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.label22.ForeColor = System.Drawing.Color.White;
            this.label22.Location = new System.Drawing.Point(616, 720);
            this.label22.Name = "label22";
            this.label22.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label22.Size = new System.Drawing.Size(221, 50);
            this.label22.TabIndex = 104;
            this.label22.Tag = "P4_T64";
            this.label22.Text = "TCP Port:";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mdbPort
            // 
            this.mdbPort.BackColor = System.Drawing.Color.FromArgb(67, 71, 74);
            this.mdbPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mdbPort.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mdbPort.ForeColor = System.Drawing.Color.White;
            this.mdbPort.Location = new System.Drawing.Point(843, 726);
            this.mdbPort.Name = "mdbPort";
            this.mdbPort.Size = new System.Drawing.Size(105, 39);
            this.mdbPort.TabIndex = 102;
            this.mdbPort.Text = "553";
            this.mdbPort.TextChanged += new System.EventHandler(this.dmbPort_TextChanged);
            // 
            // mdbOption
            // 
            this.mdbOption.Checked = true;
            this.mdbOption.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mdbOption.EditableColor = System.Drawing.Color.FromArgb(67, 71, 74);
            this.mdbOption.FocusedColor = System.Drawing.Color.Transparent;
            this.mdbOption.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.mdbOption.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.mdbOption.ForeColor = System.Drawing.Color.White;
            this.mdbOption.LeftAlight = true;
            this.mdbOption.Location = new System.Drawing.Point(424, 720);
            this.mdbOption.Name = "mdbOption";
            this.mdbOption.ReadOnly = false;
            this.mdbOption.Size = new System.Drawing.Size(289, 50);
            this.mdbOption.TabIndex = 101;
            this.mdbOption.Tag = "P4_T84";
            this.mdbOption.Text = "Allow";
            this.mdbOption.TickColor = System.Drawing.Color.White;
            this.mdbOption.UseVisualStyleBackColor = false;
            this.mdbOption.CheckedChanged += new System.EventHandler(this.mdbOption_CheckedChanged);
            // 
            // label23
            // 
            this.label23.Enabled = false;
            this.label23.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.label23.ForeColor = System.Drawing.Color.White;
            this.label23.Location = new System.Drawing.Point(156, 720);
            this.label23.Name = "label23";
            this.label23.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label23.Size = new System.Drawing.Size(262, 50);
            this.label23.TabIndex = 103;
            this.label23.Tag = "P4_T83";
            this.label23.Text = "ModBus TCP";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label21
            // 
            this.label21.Enabled = false;
            this.label21.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.label21.ForeColor = System.Drawing.Color.White;
            this.label21.Location = new System.Drawing.Point(742, 600);
            this.label21.Name = "label21";
            this.label21.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label21.Size = new System.Drawing.Size(95, 50);
            this.label21.TabIndex = 100;
            this.label21.Tag = "P4_T82";
            this.label21.Text = "Speed:";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(424, 480);
            this.label7.Name = "label7";
            this.label7.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label7.Size = new System.Drawing.Size(524, 50);
            this.label7.TabIndex = 3;
            this.label7.Tag = "";
            this.label7.Text = "English";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label7.Click += new System.EventHandler(this.label7_Click);
            // 
            // label18
            // 
            this.label18.Enabled = false;
            this.label18.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.label18.ForeColor = System.Drawing.Color.White;
            this.label18.Location = new System.Drawing.Point(156, 480);
            this.label18.Name = "label18";
            this.label18.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label18.Size = new System.Drawing.Size(262, 50);
            this.label18.TabIndex = 96;
            this.label18.Tag = "P4_T79";
            this.label18.Text = "Language:";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // actSynTime
            // 
            this.actSynTime.BackColor = System.Drawing.Color.FromArgb(67, 71, 74);
            this.actSynTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.actSynTime.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.actSynTime.ForeColor = System.Drawing.Color.White;
            this.actSynTime.Location = new System.Drawing.Point(843, 606);
            this.actSynTime.Name = "actSynTime";
            this.actSynTime.Size = new System.Drawing.Size(105, 39);
            this.actSynTime.TabIndex = 6;
            this.actSynTime.Text = "80";
            this.actSynTime.TextChanged += new System.EventHandler(this.actSynTime_TextChanged);
            // 
            // ckRunOnStart
            // 
            this.ckRunOnStart.Checked = true;
            this.ckRunOnStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckRunOnStart.EditableColor = System.Drawing.Color.FromArgb(67, 71, 74);
            this.ckRunOnStart.FocusedColor = System.Drawing.Color.Transparent;
            this.ckRunOnStart.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.ckRunOnStart.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.ckRunOnStart.ForeColor = System.Drawing.Color.White;
            this.ckRunOnStart.LeftAlight = true;
            this.ckRunOnStart.Location = new System.Drawing.Point(424, 660);
            this.ckRunOnStart.Name = "ckRunOnStart";
            this.ckRunOnStart.ReadOnly = false;
            this.ckRunOnStart.Size = new System.Drawing.Size(524, 50);
            this.ckRunOnStart.TabIndex = 7;
            this.ckRunOnStart.Tag = "P4_T77";
            this.ckRunOnStart.Text = "Automatically run on startup";
            this.ckRunOnStart.TickColor = System.Drawing.Color.White;
            this.ckRunOnStart.UseVisualStyleBackColor = false;
            this.ckRunOnStart.CheckedChanged += new System.EventHandler(this.ckRunOnStart_CheckedChanged);
            // 
            // ckActiveSync
            // 
            this.ckActiveSync.Checked = true;
            this.ckActiveSync.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckActiveSync.EditableColor = System.Drawing.Color.FromArgb(67, 71, 74);
            this.ckActiveSync.FocusedColor = System.Drawing.Color.Transparent;
            this.ckActiveSync.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.ckActiveSync.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.ckActiveSync.ForeColor = System.Drawing.Color.White;
            this.ckActiveSync.LeftAlight = true;
            this.ckActiveSync.Location = new System.Drawing.Point(424, 600);
            this.ckActiveSync.Name = "ckActiveSync";
            this.ckActiveSync.ReadOnly = false;
            this.ckActiveSync.Size = new System.Drawing.Size(312, 50);
            this.ckActiveSync.TabIndex = 5;
            this.ckActiveSync.Tag = "P4_T81";
            this.ckActiveSync.Text = "Active sync";
            this.ckActiveSync.TickColor = System.Drawing.Color.White;
            this.ckActiveSync.UseVisualStyleBackColor = false;
            this.ckActiveSync.CheckedChanged += new System.EventHandler(this.ckActiveSync_CheckedChanged);
            // 
            // label6
            // 
            this.label6.Enabled = false;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(156, 660);
            this.label6.Name = "label6";
            this.label6.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label6.Size = new System.Drawing.Size(262, 50);
            this.label6.TabIndex = 93;
            this.label6.Tag = "P4_T76";
            this.label6.Text = "Run on Start:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label14.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(424, 540);
            this.label14.Name = "label14";
            this.label14.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label14.Size = new System.Drawing.Size(524, 50);
            this.label14.TabIndex = 4;
            this.label14.Tag = "P4_T62";
            this.label14.Text = "Start reading luminaires status";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label14.Click += new System.EventHandler(this.label14_Click);
            // 
            // label17
            // 
            this.label17.Enabled = false;
            this.label17.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.label17.ForeColor = System.Drawing.Color.White;
            this.label17.Location = new System.Drawing.Point(156, 540);
            this.label17.Name = "label17";
            this.label17.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label17.Size = new System.Drawing.Size(262, 50);
            this.label17.TabIndex = 92;
            this.label17.Tag = "P4_T61";
            this.label17.Text = "Sync State:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // alwaysOn
            // 
            this.alwaysOn.Checked = true;
            this.alwaysOn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.alwaysOn.EditableColor = System.Drawing.Color.FromArgb(67, 71, 74);
            this.alwaysOn.FocusedColor = System.Drawing.Color.Transparent;
            this.alwaysOn.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.alwaysOn.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.alwaysOn.ForeColor = System.Drawing.Color.White;
            this.alwaysOn.LeftAlight = true;
            this.alwaysOn.Location = new System.Drawing.Point(719, 420);
            this.alwaysOn.Name = "alwaysOn";
            this.alwaysOn.ReadOnly = false;
            this.alwaysOn.Size = new System.Drawing.Size(229, 50);
            this.alwaysOn.TabIndex = 2;
            this.alwaysOn.Tag = "P4_T65";
            this.alwaysOn.Text = "Always On";
            this.alwaysOn.TickColor = System.Drawing.Color.White;
            this.alwaysOn.UseVisualStyleBackColor = false;
            this.alwaysOn.CheckedChanged += new System.EventHandler(this.alwaysOn_CheckedChanged);
            // 
            // label20
            // 
            this.label20.Enabled = false;
            this.label20.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.label20.ForeColor = System.Drawing.Color.White;
            this.label20.Location = new System.Drawing.Point(616, 780);
            this.label20.Name = "label20";
            this.label20.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label20.Size = new System.Drawing.Size(221, 50);
            this.label20.TabIndex = 26;
            this.label20.Tag = "P4_T64";
            this.label20.Text = "TCP Port:";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label20.Visible = false;
            // 
            // wbPort
            // 
            this.wbPort.BackColor = System.Drawing.Color.FromArgb(67, 71, 74);
            this.wbPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.wbPort.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wbPort.ForeColor = System.Drawing.Color.White;
            this.wbPort.Location = new System.Drawing.Point(843, 786);
            this.wbPort.Name = "wbPort";
            this.wbPort.Size = new System.Drawing.Size(105, 39);
            this.wbPort.TabIndex = 9;
            this.wbPort.Text = "80";
            this.wbPort.Visible = false;
            // 
            // wbOption
            // 
            this.wbOption.Checked = true;
            this.wbOption.CheckState = System.Windows.Forms.CheckState.Checked;
            this.wbOption.EditableColor = System.Drawing.Color.FromArgb(67, 71, 74);
            this.wbOption.FocusedColor = System.Drawing.Color.Transparent;
            this.wbOption.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.wbOption.ForeColor = System.Drawing.Color.White;
            this.wbOption.LeftAlight = true;
            this.wbOption.Location = new System.Drawing.Point(424, 780);
            this.wbOption.Name = "wbOption";
            this.wbOption.ReadOnly = false;
            this.wbOption.Size = new System.Drawing.Size(62, 50);
            this.wbOption.TabIndex = 8;
            this.wbOption.TickColor = System.Drawing.Color.White;
            this.wbOption.UseVisualStyleBackColor = false;
            this.wbOption.Visible = false;
            // 
            // label19
            // 
            this.label19.Enabled = false;
            this.label19.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.label19.ForeColor = System.Drawing.Color.White;
            this.label19.Location = new System.Drawing.Point(156, 780);
            this.label19.Name = "label19";
            this.label19.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label19.Size = new System.Drawing.Size(262, 50);
            this.label19.TabIndex = 23;
            this.label19.Tag = "P4_T63";
            this.label19.Text = "Web Server:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label19.Visible = false;
            // 
            // label15
            // 
            this.label15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label15.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(424, 420);
            this.label15.Name = "label15";
            this.label15.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label15.Size = new System.Drawing.Size(289, 50);
            this.label15.TabIndex = 1;
            this.label15.Text = "Dark";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label15.Click += new System.EventHandler(this.label15_Click);
            // 
            // label16
            // 
            this.label16.Enabled = false;
            this.label16.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(156, 420);
            this.label16.Name = "label16";
            this.label16.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label16.Size = new System.Drawing.Size(262, 50);
            this.label16.TabIndex = 17;
            this.label16.Tag = "P4_T59";
            this.label16.Text = "Face Color:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.Enabled = false;
            this.label13.Font = new System.Drawing.Font("Segoe UI", 21.75F);
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(22, 355);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(561, 50);
            this.label13.TabIndex = 14;
            this.label13.Tag = "P4_T58";
            this.label13.Text = "Control Options";
            // 
            // label10
            // 
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label10.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(425, 265);
            this.label10.Name = "label10";
            this.label10.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label10.Size = new System.Drawing.Size(524, 50);
            this.label10.TabIndex = 12;
            this.label10.Text = "------";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label10.Click += new System.EventHandler(this.label10_Click);
            // 
            // label11
            // 
            this.label11.Enabled = false;
            this.label11.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(157, 265);
            this.label11.Name = "label11";
            this.label11.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label11.Size = new System.Drawing.Size(262, 50);
            this.label11.TabIndex = 13;
            this.label11.Tag = "P4_T57";
            this.label11.Text = "Connection:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label8.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(425, 205);
            this.label8.Name = "label8";
            this.label8.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label8.Size = new System.Drawing.Size(524, 50);
            this.label8.TabIndex = 10;
            this.label8.Text = "------";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.Enabled = false;
            this.label9.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(157, 205);
            this.label9.Name = "label9";
            this.label9.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label9.Size = new System.Drawing.Size(262, 50);
            this.label9.TabIndex = 11;
            this.label9.Tag = "P4_T56";
            this.label9.Text = "Version:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(425, 145);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label1.Size = new System.Drawing.Size(524, 50);
            this.label1.TabIndex = 6;
            this.label1.Text = "------";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Enabled = false;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(157, 145);
            this.label5.Name = "label5";
            this.label5.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label5.Size = new System.Drawing.Size(262, 50);
            this.label5.TabIndex = 7;
            this.label5.Tag = "P4_T54";
            this.label5.Text = "UUID:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Enabled = false;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 21.75F);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(22, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(561, 50);
            this.label2.TabIndex = 3;
            this.label2.Tag = "P4_T52";
            this.label2.Text = "Gateway Properties";
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(425, 85);
            this.label3.Name = "label3";
            this.label3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label3.Size = new System.Drawing.Size(524, 50);
            this.label3.TabIndex = 4;
            this.label3.Text = "------";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Enabled = false;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(157, 85);
            this.label4.Name = "label4";
            this.label4.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.label4.Size = new System.Drawing.Size(262, 50);
            this.label4.TabIndex = 5;
            this.label4.Tag = "P4_T53";
            this.label4.Text = "Name:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // regAll
            // 
            this.regAll.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.regAll.FlatAppearance.BorderSize = 0;
            this.regAll.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(103, 109, 114);
            this.regAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(85, 90, 94);
            this.regAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.regAll.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.regAll.ForeColor = System.Drawing.Color.White;
            this.regAll.Location = new System.Drawing.Point(230, 567);
            this.regAll.Margin = new System.Windows.Forms.Padding(20, 32, 3, 42);
            this.regAll.Name = "regAll";
            this.regAll.Size = new System.Drawing.Size(524, 60);
            this.regAll.TabIndex = 90;
            this.regAll.Tag = "P4_T66";
            this.regAll.Text = "Change Gateway";
            this.regAll.Click += new System.EventHandler(this.regAll_Click);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // ConfigurationPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(67, 71, 74);
            this.Controls.Add(this.regAll);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel4);
            this.Font = new System.Drawing.Font("Segoe UI", 24F);
            this.Margin = new System.Windows.Forms.Padding(8, 9, 8, 9);
            this.Name = "ConfigurationPage";
            this.Size = new System.Drawing.Size(997, 645);
            this.SizeChanged += new System.EventHandler(this.ConfigurationPage_SizeChanged);
            this.VisibleChanged += new System.EventHandler(this.ConfigurationPage_VisibleChanged);
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
