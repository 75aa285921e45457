/*
 * Shows DALI gears grouped by region: a left column of region buttons and a scrolling right panel
 * with one block of status icons and text rows per gear. The first setConfigurationFile builds the
 * buttons, selects "All" and builds the view. A region click rebuilds the rows through
 * setSelectedRegion and updateViewList. EMSDaemon calls onGearChange, which queues the gear in
 * backGears and starts onRenewGearDetails on a worker thread. That thread polls every 500 ms and
 * hands text changes to the UI thread with Invoke. doOnFocus and doOnLeave attach and detach the
 * daemon callback and start or stop that loop through backRenewCount.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;
using mivanor.agv4.uipages.simpleui.util;
using mivanor.agv4.uipages.daemons;
using mivanor.agv4.Properties;
using mivanor.agv4.configurator.util;

namespace mivanor.agv4.uipages.simpleui
{
    public partial class EMSDetailSubPage : UserControl, PageOptionInterface
    {
        /// <summary>
        /// Holds the controls built for one displayed gear, so the background refresh can find and
        /// rewrite them without searching the panel.
        /// </summary>
        private class DeviceViewObject
        {
            internal UICnfDeviceAccessParameter Gear;
            internal AGLabel MainText;
            /// <summary>
            /// Slots are 0 power, 1 light, 2 alert, 3 heat and 4 link. createStateIcon fills them
            /// and luminaireUpdateState sets their images.
            /// </summary>
            internal PictureBox[] StateImage = new PictureBox[5];
            /// <summary>
            /// Slot index matches OptStrings. These slots stay null when the gear lacks
            /// OPT_EMSStatus, which is why the refresh checks each one for null.
            /// </summary>
            internal AGLabel[] CaptionText = new AGLabel[5];
            internal AGLabel[] StateText = new AGLabel[5];
        }

        MivanorConfiguration cnfFile;
        UIConfiguration uiFile;

        /// <summary>
        /// One entry per gear in the current view, in display order. updateViewList rebuilds it,
        /// and the worker thread reads it only through Invoke.
        /// </summary>
        List<DeviceViewObject> gearStateObjects = new List<DeviceViewObject>();
        /// <summary>
        /// Every dynamically created row label and icon is kept here so the next updateViewList can
        /// dispose all of them before building new ones.
        /// </summary>
        List<AGLabel> labels = new List<AGLabel>();
        List<PictureBox> sttIcons = new List<PictureBox>();
        /// <summary>
        /// Regions currently shown: all of uiFile.Regions for the "All" button, or the single
        /// clicked region.
        /// </summary>
        List<UICnfRegion> selRegions = new List<UICnfRegion>();

        /// <summary>
        /// Set to panel3 in the constructor. The first updateViewList clears it, which also removes
        /// the designer's sample labels.
        /// </summary>
        Control cntPanel;
        
        /// <summary>
        /// Captions for the five detail rows, overwritten with localized text in renewDisplayFace.
        /// Index i goes with CaptionText[i] and StateText[i].
        /// </summary>
        string[] OptStrings = new string[5] { "Main Input:", "Luminaire:", "Driver Power-On:", "Luminaire Light-On:", "Diagnostic:" };
        /// <summary>
        /// Tinted on/off variants built in changeAppearance and assigned by luminaireUpdateState.
        /// </summary>
        Image power_off, power_on, light_off, light_on, alert_off, alert_on, heat_off, heat_on, linked_off, linked_on;

        List<Button> regOptions = new List<Button>();
        UICnfRegion selectedRegion;
        /// <summary>
        /// These defaults are replaced in the constructor by the designer size of regAll.
        /// </summary>
        int btnheight = 50;
        int btnwidth = 200;
        Pen whitepen = new Pen(Color.Gray, 1);
        Brush btnTextBrush = new SolidBrush(Color.White);
        /// <summary>
        /// Copied from label1 in the constructor. txtHeight is both the row pitch of every dynamic
        /// row and the side length of each icon.
        /// </summary>
        int txtHeight;
        int txtWidth;
        int txtMargin;
        Font txtFont;

        /// <summary>
        /// Sizes are read from the designer controls before renewDisplayFace, because
        /// renewDisplayFace reaches generateButtonObject through changeAppearance and
        /// updateRegionList, and that needs btnheight and btnwidth.
        /// </summary>
        public EMSDetailSubPage()
        {
            InitializeComponent();
            cntPanel = panel3;
            btnheight = regAll.Height;
            btnwidth = regAll.Width;
            txtWidth = label1.Width;
            txtHeight = label1.Height;
            txtFont = label1.Font;
            renewDisplayFace();
        }


        /// <summary>
        /// English fallbacks, replaced per key in renewDisplayFace. They are read every time a
        /// string is built, so a language change shows on the next refresh.
        /// </summary>
        string tmpStr1 = " (Offline)";
        string tmpStr2 = "Color";
        string tmpStr3 = "Efficiency";
        string tmpStr4 = "Load";
        string tmpStr5 = "Power-Off";
        string tmpStr6 = "Unstable Input";
        string tmpStr7 = "Over-heated";
        string tmpStr8 = "Over-drived";
        string tmpStr9 = "Light-source Error";
        string tmpStr10 = "Good Condition";
        string tmpStr11 = "All";
        /// <summary>
        /// Used as indentation: region names have none, gear lines one copy, and detail captions
        /// two copies.
        /// </summary>
        string AppendSpace = "        ";
        /// <summary>
        /// Localizes the tagged controls and the strings first, then calls changeAppearance. That
        /// order matters because changeAppearance recreates the region buttons with tmpStr11 as the
        /// "All" caption. It also resets the selection to "All".
        /// </summary>
        public void renewDisplayFace()
        {
            DisplayLanguage.roundDisplayTextByTag(this);
            tmpStr1 = DisplayLanguage.getDisplayText("P5_T81", tmpStr1);
            tmpStr2 = DisplayLanguage.getDisplayText("P5_T82", tmpStr2);
            tmpStr3 = DisplayLanguage.getDisplayText("P5_T83", tmpStr3);
            tmpStr4 = DisplayLanguage.getDisplayText("P5_T84", tmpStr4);
            tmpStr5 = DisplayLanguage.getDisplayText("P5_T85", tmpStr5);
            tmpStr6 = DisplayLanguage.getDisplayText("P5_T86", tmpStr6);
            tmpStr7 = DisplayLanguage.getDisplayText("P5_T87", tmpStr7);
            tmpStr8 = DisplayLanguage.getDisplayText("P5_T88", tmpStr8);
            tmpStr9 = DisplayLanguage.getDisplayText("P5_T89", tmpStr9);
            tmpStr10 = DisplayLanguage.getDisplayText("P5_T90", tmpStr10);
            tmpStr11 = DisplayLanguage.getDisplayText("P5_T4", tmpStr11);
            DisplayLanguage.setDisplayText(OptStrings, "P5_T91");

            changeAppearance();
        }

        // -------------------------------------------- Appearance 관련
        public string luminaireDisplayString(UICnfDeviceAccessParameter lum)
        {
            // Returns an empty string when no gear is bound to the parameter.
            if (lum.MemberGear == null) return "";

            string levstr = "";
            DALI102Gear gear = lum.MemberGear;
            if (gear.Status.NoReply)
            {
                return gear.DisplayName + tmpStr1;
            }

            // Levels above 254 (for example 255) show only the name. Exactly 254 shows "100%".
            // Other levels show one decimal at 10% or more and two below it, for example 5.123
            // becomes "5.12%".
            double dmpercentage = DALI102Gear.getDimmingPercentage(gear.ArcLevel);

            if (gear.ArcLevel > 254)
                return gear.DisplayName;
            else if (gear.ArcLevel == 254)
                levstr = "100%";
            else if (dmpercentage >= 10)
                levstr = dmpercentage.ToString("0.0") + "%";
            else
                levstr = dmpercentage.ToString("0.00") + "%";

            // A colour-temperature gear appends kelvin, and an RGBWAF gear appends the localized
            // "Color" word. Any other colour type leaves only the level.
            if (gear.DT8Color.CurrentColorType == DALI209Color.COLOR_TYPE_COLOR_TEMPERATURE)
            {
                // The value is in mirek, so 1000000 divided by it gives kelvin, for example 370
                // gives 2702k. A zero or negative value is written back to the gear as 1 so the
                // division cannot be by zero.
                if (gear.DT8Color.CurrentColorTemperature <= 0) gear.DT8Color.CurrentColorTemperature = 1;
                int ctemp = 1000000 / gear.DT8Color.CurrentColorTemperature;
                levstr = levstr + " ; " + ctemp.ToString() + "k";
            }
            else if (gear.DT8Color.CurrentColorType == DALI209Color.COLOR_TYPE_RGBWAF)
            {
                levstr = levstr + " ; " + tmpStr2;
            }

            // Example result: "Desk (45.0% ; 2702k)".
            return gear.DisplayName + " (" + levstr + ")";
        }

        /// <summary>
        /// Sets all five icons from the gear status flags and the EMS counters. It must run on the
        /// UI thread and needs StateImage already filled by createStateIcon.
        /// </summary>
        private void luminaireUpdateState(DeviceViewObject dv)
        {
            if (dv.Gear.MemberGear == null) return;

            // Power shows off when the gear gives no reply or has no short address.
            if (dv.Gear.MemberGear.Status.NoReply || dv.Gear.MemberGear.Status.MissingShortAddr)
                dv.StateImage[0].Image = power_off;
            else
                dv.StateImage[0].Image = power_on;

            // Light shows on only when the gear replies and either reports arc power on or has a
            // level from 1 to 254.
            if (!dv.Gear.MemberGear.Status.NoReply
                && (dv.Gear.MemberGear.Status.ArcPowerOn || (dv.Gear.MemberGear.ArcLevel > 0 && dv.Gear.MemberGear.ArcLevel <= 254)))
                dv.StateImage[1].Image = light_on;
            else
                dv.StateImage[1].Image = light_off;

            // Any lamp or gear failure flag, any non-zero over-power, short-circuit or
            // open-circuit counter, or a corrupted reply lights the alert icon.
            if (dv.Gear.MemberGear.Status.LampFailure
                || dv.Gear.MemberGear.Status.GearFailure
                || dv.Gear.MemberGear.EMSData.getDriverOverPowerLimitCounter(0) > 0
                || dv.Gear.MemberGear.EMSData.getLuminaireShortCircuitCounter(0) > 0
                || dv.Gear.MemberGear.EMSData.getLuminaireOpenCircuitCounter(0) > 0
                || dv.Gear.MemberGear.Status.ReplyCorrupted)
                dv.StateImage[2].Image = alert_on;
            else
                dv.StateImage[2].Image = alert_off;

            if (dv.Gear.MemberGear.EMSData.getDriverThermalDeratedCounter(0) > 0
                || dv.Gear.MemberGear.EMSData.getDriverThermalShutdownCounter(0) > 0
                || dv.Gear.MemberGear.EMSData.getLuminaireThermalDeratedCounter(0) > 0
                || dv.Gear.MemberGear.EMSData.getLuminaireThermalShutdownCounter(0) > 0)
                dv.StateImage[3].Image = heat_on;
            else
                dv.StateImage[3].Image = heat_off;

            // changeAppearance builds linked_off from the State_on tint, so the highlighted icon
            // marks the gear that does not reply.
            if (dv.Gear.MemberGear.Status.NoReply)
                dv.StateImage[4].Image = linked_off;
            else
                dv.StateImage[4].Image = linked_on;
        }


        /// <summary>
        /// Efficiency is cur*vol/10/mpower, taking current in mA as luminaireOutputString labels
        /// it. That equals output watts over input watts times 100; for example 350 mA at 30 V with
        /// 12 W input gives 87.5%. With zero input power, efficiency stays 0. A frequency of 1 Hz
        /// or less is shown as DC, without frequency or power factor.
        /// </summary>
        public string mainInputString(DALIData EMSData)
        {
            double mpower = EMSData.getInputActivePower();
            double freq = EMSData.getDriverInputFrequency();

            double vol = EMSData.getLuminaireVoltage();
            double cur = EMSData.getLuminaireCurrent();
            double efficiency = 0;
            if (mpower != 0)
                efficiency = (cur * vol) / 10 / mpower;

            if (freq <= 1)
                return EMSData.getDriverInputVoltage().ToString("0.00") + "V DC ; "
                        + mpower.ToString("0.00") + "W ; " + tmpStr3 + ": " + efficiency.ToString("0.00") + "%";
            else
                return EMSData.getDriverInputVoltage().ToString("0.00") + "V AC ; "
                        + freq.ToString("0.0") + "Hz ; "
                        + "PF " + EMSData.getDriverInputPowerFactor().ToString("0.00") + " ; " + EMSData.getInputActivePower().ToString("0.00") + "W ; " + tmpStr3 + ": " + efficiency.ToString("0.00") + "%";
        }

        /// <summary>
        /// Watts are volts times mA divided by 1000, for example 30 V and 350 mA give "10.5W".
        /// </summary>
        public string luminaireOutputString(DALIData EMSData)
        {
            double vol = EMSData.getLuminaireVoltage();
            double cur = EMSData.getLuminaireCurrent();
            return vol.ToString("0.00") + "V ; "
                    + cur.ToString("0.0") + "mA ; "
                    + ((cur * vol) / 1000).ToString("0.0") + "W";
        }

        /// <summary>
        /// Formats the start count followed by the running time string that EMSData builds.
        /// </summary>
        public string driverUsageString(DALIData EMSData)
        {
            return EMSData.getDriverStartCount() + " times ; " + EMSData.getDriverRunningTimeInString("");
        }
        public string luminaireUsageString(DALIData EMSData)
        {
            return EMSData.getLuminaireTurnOnCount() + " times ; " + EMSData.getLuminaireTurnOnTimeInString("");
        }

        /// <summary>
        /// Joins entries with " | ". A null or empty src returns morestr alone, so the list never
        /// starts with a separator.
        /// </summary>
        string appendString(string src, string morestr)
        {
            if (src == null || src.Length == 0) return morestr;
            else return src + " | " + morestr;
        }

        /// <summary>
        /// Builds a " | "-separated diagnosis, for example "Load (30.0%) | 41C | Good Condition".
        /// </summary>
        public string diagnosticString(DALI102Gear gear)
        {
            DALIData EMSData = gear.EMSData;
            string diagStr = "";
            double mpower = EMSData.getInputActivePower();
            // The load entry, input power over maximum driver power times 100, is added only when
            // DriverMaxInputPower is above 1. For example 12 W of 40 W gives "Load (30.0%)".
            double tpower = EMSData.DriverMaxInputPower;
            if (tpower <= 1) tpower = EMSData.InputPowerAtMax;
            else diagStr = appendString(diagStr,  tmpStr4 + " (" + ((mpower / tpower) * 100).ToString("0.0") + "%)");

            bool hasError = false;
            // A communication fault reports the localized power-off text instead of a temperature.
            // Otherwise the temperature is appended only when it reads -60 or more.
            if (gear.Status.NoReply
                || gear.Status.MissingShortAddr 
                || gear.Status.ReplyCorrupted)
            {
                diagStr = appendString(diagStr, tmpStr5);
                hasError = true;
            }
            else if (EMSData.getDriverTemperature(0) >= -60)
                diagStr = appendString(diagStr, EMSData.getDriverTemperature(0).ToString() + "C");

            if (EMSData.getDriverOvervoltageCounter(0) > 0
                || EMSData.getDriverUndervoltageCounter(0) > 0)
            {
                diagStr = appendString(diagStr, tmpStr6);
                hasError = true;
            }
            if (EMSData.getDriverThermalDeratedCounter(0) > 0
                || EMSData.getDriverThermalShutdownCounter(0) > 0
                || EMSData.getLuminaireThermalDeratedCounter(0) > 0
                || EMSData.getLuminaireThermalShutdownCounter(0) > 0)
            {
                diagStr = appendString(diagStr, tmpStr7);
                hasError = true;
            }
            if (EMSData.getDriverOverPowerLimitCounter(0) > 0)
            {
                diagStr = appendString(diagStr, tmpStr8);
                hasError = true;
            }
            if (EMSData.getLuminaireShortCircuitCounter(0) > 0
                || EMSData.getLuminaireOpenCircuitCounter(0) > 0)
            {
                diagStr = appendString(diagStr, tmpStr9);
                hasError = true;
            }
            // "Good Condition" appears only when none of the error branches matched. Load and
            // temperature entries do not count as errors.
            if (!hasError)
            {
                diagStr = appendString(diagStr, tmpStr10);
            }
            return diagStr;
        }

        /// <summary>
        /// Rebuilds the tinted state images and button colours from ColorUtil, then recreates the
        /// region buttons and selects "All". updateRegionList always adds the "All" button first,
        /// so regOptions[0] exists here.
        /// </summary>
        public void changeAppearance()
        {
            this.BackColor = ColorUtil.BackColor;
            power_off = ColorUtil.converStateImage(Resources.tbl_pwr0, ColorUtil.State_off);
            power_on = ColorUtil.converStateImage(Resources.tbl_pwr1, ColorUtil.State_on);
            light_off = ColorUtil.converStateImage(Resources.tbl_light1, ColorUtil.State_off);
            light_on = ColorUtil.converStateImage(Resources.tbl_light1, ColorUtil.State_on);
            alert_off = ColorUtil.converStateImage(Resources.tbl_alert, ColorUtil.State_off);
            alert_on = ColorUtil.converStateImage(Resources.tbl_alert, ColorUtil.State_on);
            heat_off = ColorUtil.converStateImage(Resources.tbl_heat, ColorUtil.State_off);
            heat_on = ColorUtil.converStateImage(Resources.tbl_heat, ColorUtil.State_on);
            linked_off = ColorUtil.converStateImage(Resources.tbl_offline, ColorUtil.State_on);
            linked_on = ColorUtil.converStateImage(Resources.tbl_offline, ColorUtil.State_off);

            btnTextBrush = new SolidBrush(ColorUtil.TextColor);
            regAll.ForeColor = ColorUtil.TextColor;
            regAll.FlatAppearance.MouseOverBackColor = ColorUtil.ButtonFlatOnOver;
            regAll.FlatAppearance.MouseDownBackColor = ColorUtil.ButtonFlatOnDown;

            updateRegionList();
            onRegionSelected(regOptions[0], null);
        }

        // 컨피규레이션설정이 된 경우 데몬이 진행한다. 아직 컨피규레이션이 없다면 백그라운드로 만들어준다.
        public void setConfigurationFile(MivanorConfiguration cfn, UIConfiguration uif, bool recallScene = true)
        {
            // True only when no configuration was set before. Later calls do not rebuild the view:
            // they queue every shown gear into backGears and make sure the refresh thread runs.
            bool initial = cnfFile == null;

            cnfFile = cfn;
            uiFile = uif;

            // 처음으로 컨피그 파일을 받았다면.. Update를 하고 데몬을 연결해준다.
            if (!initial)
            {
                lock (this)
                {                   
                    for (int i = 0; i < gearStateObjects.Count; i++)
                        backGears.Add(gearStateObjects[i].Gear);

                    if (backprocessThread == null)
                    {
                        backRenewCount = 1;
                        backprocessThread = new System.Threading.Thread(this.onRenewGearDetails);
                        backprocessThread.Start();
                    }
                }
                return;
            }

            // On the first call, selecting "All" goes through setSelectedRegion and already builds
            // the rows. The daemon callback is hooked only after the view exists, so onGearChange
            // can find entries.
            updateRegionList();
            onRegionSelected(regOptions[0], null);

            // Update
            updateViewList();
            EMSDaemon.DeamonGearUpdateEvent = this.onGearChange;
        }


        /// <summary>
        /// Unhooks and removes the old buttons, then builds the "All" button with Tag 0 and one
        /// button per region with Tag i+1. onRegionSelected reads these tags as region indexes.
        /// </summary>
        private void updateRegionList()
        {
            // 이전 정보를 삭제한다.
            for (int i = 0; i < regOptions.Count; i++)
            {
                regOptions[i].Click -= onRegionSelected;
                panel2.Controls.Remove(regOptions[i]);
            }
            regOptions.Clear();
            int orderIdx = 0;
            // 모든 그룹을 가리키는 버토을 먼저 만든다
            Button regionButton = generateButtonObject(tmpStr11, orderIdx);
            regOptions.Add(regionButton);
            panel2.Controls.Add(regionButton);
            regionButton.Click += onRegionSelected;

            if (uiFile != null && uiFile.Regions != null)
            {
                for (int i = 0; i < uiFile.Regions.Count; i++)
                {
                    regionButton = generateButtonObject(uiFile.Regions[i].Name, i + 1);
                    regOptions.Add(regionButton);
                    panel2.Controls.Add(regionButton);
                    regionButton.Click += onRegionSelected;
                    panel2.Controls.Add(regOptions[i + 1]);
                }
            }

        }

        /// <summary>
        /// The Tag must be a boxed int, which holds for buttons from generateButtonObject. Tag 0,
        /// or an index beyond the region count, leaves the region null, meaning all regions. When
        /// the tag is 0, uiFile is not read, so this also works before any configuration is set.
        /// </summary>
        private void onRegionSelected(object sender, EventArgs e)
        {
            if (sender == null || !(sender is Button)) return;

            Button gbtn = (Button)sender;

            int itemIndex = (int)gbtn.Tag;
            selectedRegion = null;
            if (itemIndex > 0 && itemIndex <= uiFile.Regions.Count)
                selectedRegion = uiFile.Regions[itemIndex - 1];

            setSelectedRegion(selectedRegion);

            updateRegionButtonSelection(gbtn);
        }

        /// <summary>
        /// The clicked button takes the pressed colour and every other button takes the page
        /// background.
        /// </summary>
        private void updateRegionButtonSelection(Button selectedButton)
        {
            for (int i = 0; i < regOptions.Count; i++)
            {
                if (regOptions[i] == selectedButton)
                {
                    regOptions[i].BackColor = ColorUtil.ButtonFlatOnDown;
                }
                else
                {
                    regOptions[i].BackColor = this.BackColor;
                }
            }
        }

        /// <summary>
        /// Stacks buttons under regAll. With the designer values, Top is 18 + (6+6+50) *
        /// orderIndex, so index 2 lands at 142, and Left is regAll's left margin of 20.
        /// </summary>
        private Button generateButtonObject(string btntxt, int orderIndex)
        {
            Button btn = new Button();
            btn.Height = btnheight;
            btn.Width = btnwidth;
            btn.Left = regAll.Margin.Left;
            btn.Top = regAll.Top + (regAll.Margin.Bottom + regAll.Margin.Top + btn.Height) * orderIndex;
            btn.Font = regAll.Font;
            btn.Tag = orderIndex;
            ColorUtil.generateButtonObject(btn, btntxt, true);
            return btn;
        }

        /// <summary>
        /// A null region shows every region. Without uiFile, selRegions stays empty and the rows
        /// are not rebuilt.
        /// </summary>
        private void setSelectedRegion(UICnfRegion region)
        {
            selRegions.Clear();

            // uiFile이 설정되지 않은 경우.. null
            if ( uiFile == null || uiFile.Regions == null) return;

            // r이 null이면 모든 리젼을 그룹핑한다..
            if (region == null) selRegions.AddRange(uiFile.Regions);
            else selRegions.Add(region);

            updateViewList();
        }

        // ------------------------------------------- Command 관련

        public void doOnFocus()
        {
            // backRenewCount is set to 1 before Start so the new loop does not exit at once. The
            // lock keeps onGearChange from starting a second thread at the same time.
            EMSDaemon.DeamonGearUpdateEvent = this.onGearChange;
            lock (this)
            {
                if (backprocessThread == null)
                {
                    backRenewCount = 1;
                    backprocessThread = new System.Threading.Thread(this.onRenewGearDetails);
                    backprocessThread.Start();
                }
            }
            EMSDaemon.OnPageReadAll = true;
        }
        /// <summary>
        /// Clears the daemon callback only if it still points at this page, so a handler set by
        /// another page is kept. Setting backRenewCount to 0 makes the loop exit at its next check,
        /// and its finally block then frees backprocessThread.
        /// </summary>
        public void doOnLeave()
        {
            if (EMSDaemon.DeamonGearUpdateEvent == this.onGearChange)
                EMSDaemon.DeamonGearUpdateEvent = null;

            backRenewCount = 0;
            EMSDaemon.OnPageReadAll = false;
        }

        /// <summary>
        /// Places a label on row AddingUP. Top is AddingUP * txtHeight + regAll.Top; for example a
        /// 46 px pitch puts row 3 at 156. The label is only recorded in labels, and updateViewList
        /// later adds it to the panel.
        /// </summary>
        private AGLabel createTextLabel(int AddingUP, string txt)
        {
            AGLabel lbl = new AGLabel();
            lbl.AutoSize = true;
            lbl.Text = txt;
            lbl.Width = cntPanel.Width - cntPanel.Padding.Left - cntPanel.Padding.Right;
            lbl.Height = txtHeight;
            lbl.Left = cntPanel.Padding.Left;
            lbl.Top = AddingUP * txtHeight + regAll.Top;
            lbl.Font = txtFont;
            lbl.ForeColor = ColorUtil.TextColor;
            lbl.BorderStyle = BorderStyle.None;
            labels.Add(lbl);
            return lbl;
        }

        private void createStateIcon(int AddingUP, DeviceViewObject dv)
        {

            // Icons start at half the primary screen's working-area width, not at a position taken
            // from the panel. Each later icon moves right by its width plus 8, so 46 px icons sit
            // at offsets 0, 54, 108, 162 and 216.
            int center = Screen.PrimaryScreen.WorkingArea.Width / 2;

            PictureBox pbox = new PictureBox();
            pbox.SizeMode = PictureBoxSizeMode.Zoom;
            pbox.Width = txtHeight;
            pbox.Height = txtHeight;
            pbox.Left = center;
            pbox.Top = AddingUP * txtHeight + regAll.Top;
            dv.StateImage[0] = pbox;
            sttIcons.Add(pbox);

            pbox = new PictureBox();
            pbox.SizeMode = PictureBoxSizeMode.Zoom;
            pbox.Width = txtHeight;
            pbox.Height = txtHeight;
            pbox.Left = center + pbox.Width + 8;
            pbox.Top = AddingUP * txtHeight + regAll.Top;
            dv.StateImage[1] = pbox;
            sttIcons.Add(pbox);

            pbox = new PictureBox();
            pbox.SizeMode = PictureBoxSizeMode.Zoom;
            pbox.Width = txtHeight;
            pbox.Height = txtHeight;
            pbox.Left = center + (pbox.Width + 8) * 2;
            pbox.Top = AddingUP * txtHeight + regAll.Top;
            dv.StateImage[2] = pbox;
            sttIcons.Add(pbox);

            pbox = new PictureBox();
            pbox.SizeMode = PictureBoxSizeMode.Zoom;
            pbox.Width = txtHeight;
            pbox.Height = txtHeight;
            pbox.Left = center + (pbox.Width + 8) * 3;
            pbox.Top = AddingUP * txtHeight + regAll.Top;
            dv.StateImage[3] = pbox;
            sttIcons.Add(pbox);

            pbox = new PictureBox();
            pbox.SizeMode = PictureBoxSizeMode.Zoom;
            pbox.Width = txtHeight;
            pbox.Height = txtHeight;
            pbox.Left = center + (pbox.Width + 8) * 4;
            pbox.Top = AddingUP * txtHeight + regAll.Top;
            dv.StateImage[4] = pbox;
            sttIcons.Add(pbox);
        }

        /// <summary>
        /// The caption starts at the panel padding. The value starts txtWidth (label1's width)
        /// further right, so all values line up in one column.
        /// </summary>
        private void createTextLabel(int AddingUP, DeviceViewObject dv, int inx, string txt1, string txt2)
        {
            AGLabel lbl = new AGLabel();
            lbl.AutoSize = true;
            lbl.Text = txt1;
            lbl.Width = cntPanel.Width - cntPanel.Padding.Left - cntPanel.Padding.Right;
            lbl.Height = txtHeight;
            lbl.Left = cntPanel.Padding.Left;
            lbl.Top = AddingUP * txtHeight + regAll.Top;
            lbl.Font = txtFont;
            lbl.ForeColor = ColorUtil.TextColor;
            lbl.BorderStyle = BorderStyle.None;
            dv.CaptionText[inx] = lbl;
            labels.Add(lbl);

            lbl = new AGLabel();
            lbl.AutoSize = true;
            lbl.Text = txt2;
            lbl.Width = cntPanel.Width - cntPanel.Padding.Left - cntPanel.Padding.Right;
            lbl.Height = txtHeight;
            lbl.Left = cntPanel.Padding.Left + txtWidth;
            lbl.Top = AddingUP * txtHeight + regAll.Top;
            lbl.Font = txtFont;
            lbl.ForeColor = ColorUtil.TextColor;
            lbl.BorderStyle = BorderStyle.None;
            dv.StateText[inx] = lbl;
            labels.Add(lbl);
        }

        /// <summary>
        /// Disposes the previous rows and rebuilds them. Each region gets a header row. Each gear
        /// gets icons and its name on one row, then five detail rows if it has OPT_EMSStatus.
        /// AddingUP counts rows and fixes each control's Top.
        /// </summary>
        private void updateViewList()
        {
            gearStateObjects.Clear();
            foreach (AGLabel lbl in labels) lbl.Dispose();
            foreach (PictureBox pbox in sttIcons) pbox.Dispose();
            labels.Clear();
            sttIcons.Clear();
            int gindex = 0;
            int AddingUP = 0;
            for (int i = 0; i < selRegions.Count; i++)
            {
                UICnfRegion selreg = selRegions[i];
                createTextLabel(AddingUP, selreg.Name);
                AddingUP++;

                for (int j = 0; j < selreg.MemberUIs.Count; j++)
                {
                    DeviceViewObject gsobj = new DeviceViewObject();
                    gearStateObjects.Add(gsobj);
                    DALI102Gear gr = selreg.MemberUIs[j].MemberGear;
                    gsobj.Gear = selreg.MemberUIs[j];
                    createStateIcon(AddingUP, gsobj);
                    luminaireUpdateState(gsobj);


                    // Gear names are indented one step so the icons and the region header stay
                    // visually distinct from them.
                    string str = luminaireDisplayString(selreg.MemberUIs[j]);
                        gsobj.MainText = createTextLabel(AddingUP, AppendSpace + str);
                    AddingUP++;

                    if (gsobj.Gear.UIControlOptions.Contains(UICnfDeviceAccessParameter.UIControlOption.OPT_EMSStatus))
                    {
                        str = mainInputString(gr.EMSData);
                        createTextLabel(AddingUP, gsobj, 0, AppendSpace + AppendSpace + OptStrings[0], str);
                        AddingUP++;

                        str = luminaireOutputString(gr.EMSData);
                        createTextLabel(AddingUP, gsobj, 1, AppendSpace + AppendSpace + OptStrings[1], str);
                        AddingUP++;

                        str = driverUsageString(gr.EMSData);
                        createTextLabel(AddingUP, gsobj, 2, AppendSpace + AppendSpace + OptStrings[2], str);
                        AddingUP++;

                        str = luminaireUsageString(gr.EMSData);
                        createTextLabel(AddingUP, gsobj, 3, AppendSpace + AppendSpace + OptStrings[3], str);
                        AddingUP++;

                        str = diagnosticString(gr);
                        createTextLabel(AddingUP, gsobj, 4, AppendSpace + AppendSpace + OptStrings[4], str);
                        AddingUP++;
                    }

                    gindex++;

                }

            }

            // Clearing the panel drops both the disposed controls and the designer labels.
            // Disabled controls do not take mouse or keyboard input.
            cntPanel.Controls.Clear();
            for (int i = labels.Count - 1; i >= 0; i--)
            {
                cntPanel.Controls.Add(labels[i]);
                labels[i].Enabled = false;
            }
            for (int i = sttIcons.Count - 1; i >= 0; i--)
            {
                cntPanel.Controls.Add(sttIcons[i]);
                sttIcons[i].Enabled = false;
            }



            cntPanel.ResumeLayout();
        }

        /// <summary>
        /// Only a gear that has an entry in the current view is queued, and only once. The refresh
        /// thread is started either way if none is running.
        /// </summary>
        private void onGearChange(DALI102Gear gr)
        {
            
            lock (this)
            {
                foreach (DeviceViewObject gsobj in gearStateObjects)
                    if (gsobj.Gear.MemberGear == gr)
                    {
                        if (!backGears.Contains(gsobj.Gear))
                            backGears.Add(gsobj.Gear);
                        break;
                    }
                if (backprocessThread == null)
                {
                    backRenewCount = 1;
                    backprocessThread = new System.Threading.Thread(this.onRenewGearDetails);
                    backprocessThread.Start();
                }
            }
        }

        /// <summary>
        /// Parameters whose rows the worker refreshes. updateViewList does not clear this list, so
        /// a stale entry just matches no entry in the current view.
        /// </summary>
        List<UICnfDeviceAccessParameter> backGears = new List<UICnfDeviceAccessParameter>();

        /// <summary>
        /// The first pass refreshes every queued gear unconditionally. After each 500 ms sleep it
        /// takes a new snapshot and repeats only if a gear's update time or EMS change time is
        /// newer than the latest one seen. updateTime starts at MinValue, so after the first pass
        /// any gear that has a time set triggers one more refresh.
        /// </summary>
        private void onRenewGearDetails() // nonblocking
        {
            UICnfDeviceAccessParameter[] bgrs;
            bool again = true;
            DateTime updateTime = DateTime.MinValue;
            try
            {
                lock (backGears)
                {
                    bgrs = backGears.ToArray();
                }
                while (backRenewCount > 0 && !DaemonServer.ServiceAllStop)
                {
                    if (again)
                    {
                        // The entry list is copied on the UI thread because updateViewList may be
                        // rebuilding it there at the same moment.
                        DeviceViewObject[] gsos = (DeviceViewObject[])this.Invoke(new Func<DeviceViewObject[]>(() => gearStateObjects.ToArray()));
                        foreach (UICnfDeviceAccessParameter dival in bgrs)
                        {
                            if (backRenewCount == 0) break;
                            if (dival != null)
                            {
                                if (DaemonServer.ServiceAllStop) break;

                                for (int i = 0; i < gsos.Length; i++)
                                {
                                    if (backRenewCount == 0
                                            || DaemonServer.ServiceAllStop) break;
                                    DeviceViewObject gso = gsos[i];
                                    if (gso.Gear == dival && dival.MemberGear != null)
                                    { 
                                        // The strings are built on the worker thread, and only the
                                        // assignment to controls is marshalled to the UI thread.
                                        string addTxt0 = AppendSpace + luminaireDisplayString(gso.Gear);
                                        string addTxt1 = mainInputString(dival.MemberGear.EMSData);
                                        string addTxt2 = luminaireOutputString(dival.MemberGear.EMSData);
                                        string addTxt3 = driverUsageString(dival.MemberGear.EMSData);
                                        string addTxt4 = luminaireUsageString(dival.MemberGear.EMSData);
                                        string addTxt5 = diagnosticString(dival.MemberGear);

                                        if (DaemonServer.ServiceAllStop) break;
                                        // The delegate runs on the UI thread and only updates the
                                        // captured entry while it is still in the current view.
                                        this.Invoke(new Action(() =>
                                        {
                                            if (!gearStateObjects.Contains(gso)) return;
                                            luminaireUpdateState(gso);
                                            if (gso.MainText != null)
                                                gso.MainText.Text = addTxt0;

                                            if (gso.StateText[0] != null)
                                                gso.StateText[0].Text = addTxt1;
                                            if (gso.StateText[1] != null)
                                                gso.StateText[1].Text = addTxt2;
                                            if (gso.StateText[2] != null)
                                                gso.StateText[2].Text = addTxt3;
                                            if (gso.StateText[3] != null)
                                                gso.StateText[3].Text = addTxt4;
                                            if (gso.StateText[4] != null)
                                                gso.StateText[4].Text = addTxt5;
                                        }));
                                    }
                                }
                            }
                        }
                    }
                    // Sets the polling interval. ServiceAllStop ends the thread right after the
                    // sleep.
                    System.Threading.Thread.Sleep(500);
                    if (DaemonServer.ServiceAllStop) return;

                    lock (backGears)
                    {
                        bgrs = backGears.ToArray();
                    }
                    // Cleared so the next pass runs only if the time scan below finds a newer
                    // change.
                    again = false;
                    foreach (UICnfDeviceAccessParameter dival in bgrs)
                    {
                        if (DaemonServer.ServiceAllStop) break;
                        if (dival.MemberGear != null && updateTime < dival.MemberGear.ReservedLastUpdateTime)
                        {
                            // updateTime keeps the newest time seen across all gears, so a gear
                            // with an older time does not trigger another pass.
                            updateTime = dival.MemberGear.ReservedLastUpdateTime;
                            again = true;
                        }
                        if (updateTime < dival.ReservedLastEMSChangeTime)
                        {
                            updateTime = dival.ReservedLastEMSChangeTime;
                            again = true;
                        }
                    }
                }
            }
            finally
            {
                // Runs on every exit, including an exception from Invoke, so onGearChange or
                // doOnFocus can start a new loop later.
                backprocessThread = null;
            }
        }

        System.Threading.Thread backprocessThread = null;
        /// <summary>
        /// Acts as the run flag of the loop: 1 keeps it polling, and 0, set by doOnLeave, stops it.
        /// </summary>
        int backRenewCount = 0;
    }
}
