/*
 * Shows an energy dashboard for the gears chosen by a region button on the left: live power, input
 * and temperature figures, plus pie and history charts. Choosing a region, or a daemon callback
 * about a watched gear, asks a background thread to run updateData2. That method reads each gear's
 * live EMS values, summarises the last day of saved records and draws every chart bitmap off the
 * UI thread. Results are published into the cur* fields under lock(this) and raise refreshDisplay,
 * and a one-second WinForms timer copies them into the labels and picture boxes on the UI thread.
 * Until setConfigurationFile supplies uiFile, updateData2 returns without computing anything.
 */
using mivanor.agv4.configurator;
using mivanor.agv4.configurator.util;
using mivanor.agv4.uipages.daemons;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.ems;
using mivanor.agv4.dali.objs;
using mivanor.agv4.uipages.simpleui.util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace mivanor.agv4.uipages.simpleui
{
    public class EMSEnergySubPage : UserControl, PageOptionInterface
    {
        private MivanorConfiguration cnfFile;
        private UIConfiguration uiFile;
        /// <summary>
        /// Gears whose energy figures are summed. Replaced under lock(this) by setSelectedRegion
        /// and copied under the same lock by updateData2, so the worker always iterates a private
        /// snapshot.
        /// </summary>
        private List<DALI102Gear> gears = new List<DALI102Gear>();
        /// <summary>
        /// Set by the worker after it publishes new values, and by configuration or appearance
        /// changes. Cleared only at the end of a successful timerTask, so a failed tick leaves it
        /// set and the next tick retries.
        /// </summary>
        private bool refreshDisplay = true;

        /// <summary>
        /// The cur* values below are the last published results of updateData2. They are written
        /// and read only inside lock(this), so the timer never shows a half-updated set.
        /// </summary>
        private double curTotalInputVA = 0;
        private double curTotalInputPower = 0;
        private double curTotalOutputPower = 0;
        private double curTotalConversionLoss = 0;
        private double curTotalStandbyPower = 0;

        private double curInputVoltage = 0;
        private double curInputFrequency = 0;

        private double curLatestTemperatue = 0;
        private double curTemperatueAvg = 0;
        private double curHighestTemperatureAvg = 0;

        private long curDriverTimeSum = 0;
        private long curLumenTimeSum = 0;
        private double curDriverEnergySum = 0;
        private double curOutputEnergySum = 0;
        private double curOutputLumenSum = 0;
        private double curLumenPowerAtMax = 0;

        private double curArcLevelPer = 0;
        private double curCCTLv = 0;
        private double curCo2Today = 0;

        /// <summary>
        /// Finished chart bitmaps handed from the worker to the UI; each replaces the previous one,
        /// and the timer assigns whichever are non-null to their picture boxes.
        /// </summary>
        private Bitmap curMainPowerPie = null;
        private Bitmap curMainInputPie = null;
        private Bitmap curAllPowers = null;
        private Bitmap curAllInputs = null;

        private Bitmap curTimeUsage = null;
        private Bitmap curPowerUsage = null;
        private Bitmap curDimLvUsage = null;
        private Bitmap curDrTmpUsage = null;

        /// <summary>
        /// Number of pending recalculation requests. It is set to 1 when a worker thread is
        /// started, incremented for each request made while it runs, and decremented after each
        /// pass, so the worker runs one pass per request.
        /// </summary>
        private int RenewCount = 0;
        /// <summary>
        /// The running worker, or null when none runs; a null value is what makes the next request
        /// start a new thread.
        /// </summary>
        private Thread backprocessThread = null;

        /// <summary>
        /// Bitmap sizes for the charts, captured from the designer controls in the constructor and
        /// used by the worker when it creates bitmaps.
        /// </summary>
        private int allChartWidth = 0;
        private int allChartHeight = 0;
        private int chartWidth = 0;
        private int chartHeight = 0;

        private Label[] TopLeftLabel;
        private Label[] TopLeftText;
        private Label[] TopRightLabel;
        private Label[] TopRightText;

        private List<Label> labels = new List<Label>();
        private List<Button> regOptions = new List<Button>();
        private int btnheight = 50;
        private int btnwidth = 200;
        private Pen whitepen = new Pen(Color.Gray, 1.0f);
        private Brush btnTextBrush = new SolidBrush(Color.White);
        /// <summary>
        /// Caption of the first region button, which stands for all regions. renewDisplayFace
        /// replaces it with the localized text.
        /// </summary>
        private string tmpStr = "All";

        private UICnfRegion selectedRegion;

        /// <summary>
        /// Controls that move together when setConfigurationFile rearranges the layout. The first
        /// entry of each list is the anchor whose position decides how far the whole group moves.
        /// </summary>
        private List<Control> Brief1 = new List<Control>();
        private List<Control> Brief2 = new List<Control>();
        private List<Control> InfoBar1 = new List<Control>();
        private List<Control> InfoBar2 = new List<Control>();
        private List<Control> InfoBar3 = new List<Control>();
        private List<Control> InfoBar4 = new List<Control>();

        /// <summary>
        /// Layout measures taken from the designer positions. FuncPanelLeft is the horizontal gap
        /// between the two columns, FuncPanelWidth is the right edge of the left column's value
        /// labels, FuncPanelHeightMain is the height of the top block, and FuncPanelHeightSub is
        /// the height of one lower info bar.
        /// </summary>
        private int FuncPanelLeft = 0;
        private int FuncPanelWidth = 0;
        private int FuncPanelHeightMain = 0;
        private int FuncPanelHeightSub = 0;

        private IContainer components = null;
        private Panel panel1;
        private PictureBox picBoxB1;
        private PictureBox picBoxA1;
        private PictureBox tdjpTimeUsage;
        private PictureBox tdjpPowerUsage;
        private AGLabel appPower;
        private System.Windows.Forms.Timer timer1;
        private AGLabel lbMainB3;
        private AGLabel inpPFV;
        private AGLabel lbMainB2;
        private AGLabel inpFrq;
        private AGLabel lbMainB1;
        private AGLabel inpVlt;
        private AGLabel lbMainA4;
        private AGLabel stbPower;
        private AGLabel lbMainA5;
        private AGLabel cnvLoss;
        private AGLabel lbMainA3;
        private AGLabel outPower;
        private AGLabel lbMainA2;
        private AGLabel inpPower;
        private AGLabel lbMainA1;
        private AGLabel lbSubB2;
        private AGLabel oLMPercent;
        private AGLabel lbSubB1;
        private AGLabel lbSubA1;
        private PictureBox allInputChart;
        private PictureBox allPowerChart;
        private AGLabel lbSubD2;
        private AGLabel olEnergy;
        private AGLabel lbSubD1;
        private AGLabel lbSubC1;
        private PictureBox tdjpTemperatures;
        private PictureBox tdjpDimLvUsage;
        private AGLabel lbMainB4;
        private AGLabel drTemp;
        private AGLabel oLMCCTK;
        private AGLabel lbSubB3;
        private AGLabel olLumen;
        private AGLabel lbMainB5;
        private AGLabel co2Emm;
        private Panel panel2;
        private Button regAll;

        public EMSEnergySubPage()
        {
            InitializeComponent();

            // These sizes are read straight after InitializeComponent, so the charts are drawn at
            // the designer sizes of allPowerChart and tdjpPowerUsage.
            allChartWidth = allPowerChart.Width;
            allChartHeight = allPowerChart.Height;
            chartWidth = tdjpPowerUsage.Width;
            chartHeight = tdjpPowerUsage.Height;

            TopLeftLabel = new Label[] {lbMainA1, lbMainA2, lbMainA3, lbMainA4, lbMainA5 };
            TopLeftText = new Label[]  {appPower, inpPower, outPower, stbPower, cnvLoss };
            TopRightLabel = new Label[]{lbMainB1, lbMainB2, lbMainB3, lbMainB4, lbMainB5 };
            TopRightText = new Label[] {inpVlt, inpFrq, inpPFV, drTemp, co2Emm };

            // regAll is hidden in the designer and serves only as a template. Every generated
            // region button copies its size, font, margins and top position.
            btnheight = regAll.Height;
            btnwidth = regAll.Width;

            Brief1.Add(picBoxA1);
            Brief1.Add(lbMainA1);
            Brief1.Add(lbMainA2);
            Brief1.Add(lbMainA3);
            Brief1.Add(lbMainA4);
            Brief1.Add(lbMainA5);
            Brief1.Add(allPowerChart);
            Brief1.Add(appPower);
            Brief1.Add(inpPower);
            Brief1.Add(outPower);
            Brief1.Add(stbPower);
            Brief1.Add(cnvLoss);

            Brief2.Add(picBoxB1);
            Brief2.Add(lbMainB1);
            Brief2.Add(lbMainB2);
            Brief2.Add(lbMainB3);
            Brief2.Add(lbMainB4);
            Brief2.Add(lbMainB5);
            Brief2.Add(allInputChart);
            Brief2.Add(inpVlt);
            Brief2.Add(inpFrq);
            Brief2.Add(inpPFV);
            Brief2.Add(drTemp);
            Brief2.Add(co2Emm);

            InfoBar1.Add(lbSubA1);
            InfoBar1.Add(oLMPercent);
            InfoBar1.Add(oLMCCTK);
            InfoBar1.Add(tdjpDimLvUsage);

            InfoBar2.Add(lbSubB1);
            InfoBar2.Add(lbSubB2);
            InfoBar2.Add(lbSubB3);
            InfoBar2.Add(tdjpTemperatures);

            InfoBar3.Add(lbSubC1);
            InfoBar3.Add(olEnergy);
            InfoBar3.Add(olLumen);
            InfoBar3.Add(tdjpPowerUsage);

            InfoBar4.Add(lbSubD1);
            InfoBar4.Add(lbSubD2);
            InfoBar4.Add(tdjpTimeUsage);

            // With the designer positions, FuncPanelLeft is 690 - 4 = 686. FuncPanelHeightMain is
            // 537, and FuncPanelHeightSub is 748 - 537 = 211.
            FuncPanelLeft = picBoxB1.Left - picBoxA1.Left;
            FuncPanelWidth = appPower.Left + appPower.Width + appPower.Margin.Right;
            FuncPanelHeightMain = lbSubA1.Top;
            FuncPanelHeightSub = lbSubC1.Top - lbSubA1.Top;

            // Applies localized text and colours, which also builds the region list and selects
            // the all-regions button.
            renewDisplayFace();
        }

        /// <summary>
        /// Re-applies translated texts to the controls by their Tag keys, then refreshes colours
        /// and rebuilds the region buttons. The buttons are rebuilt so the all-regions caption
        /// picks up the new text.
        /// </summary>
        public void renewDisplayFace()
        {
            DisplayLanguage.roundDisplayTextByTag(this);

            tmpStr = DisplayLanguage.getDisplayText("P5_T4", tmpStr, null);
            changeAppearance();
        }

        /// <summary>
        /// Applies the current ColorUtil theme to every label, the page background and the template
        /// button. It then rebuilds the region buttons, because the old ones keep their old
        /// colours, and reselects the first button. Reselecting means a theme change also resets
        /// the selection to all regions and requests a recalculation.
        /// </summary>
        public void changeAppearance()
        {
            appPower.ForeColor = ColorUtil.TextColor;
            lbMainB3.ForeColor = ColorUtil.TextColor;
            inpPFV.ForeColor = ColorUtil.TextColor;
            lbMainB2.ForeColor = ColorUtil.TextColor;
            inpFrq.ForeColor = ColorUtil.TextColor;
            lbMainB1.ForeColor = ColorUtil.TextColor;
            inpVlt.ForeColor = ColorUtil.TextColor;
            lbMainA4.ForeColor = ColorUtil.TextColor;
            stbPower.ForeColor = ColorUtil.TextColor;
            lbMainA5.ForeColor = ColorUtil.TextColor;
            cnvLoss.ForeColor = ColorUtil.TextColor;
            lbMainA3.ForeColor = ColorUtil.TextColor;
            outPower.ForeColor = ColorUtil.TextColor;
            lbMainA2.ForeColor = ColorUtil.TextColor;
            inpPower.ForeColor = ColorUtil.TextColor;
            lbMainA1.ForeColor = ColorUtil.TextColor;
            lbSubB2.ForeColor = ColorUtil.TextColor;
            oLMPercent.ForeColor = ColorUtil.TextColor;
            lbSubB1.ForeColor = ColorUtil.TextColor;
            lbSubA1.ForeColor = ColorUtil.TextColor;
            lbSubD2.ForeColor = ColorUtil.TextColor;
            olEnergy.ForeColor = ColorUtil.TextColor;
            olLumen.ForeColor = ColorUtil.TextColor;
            lbSubD1.ForeColor = ColorUtil.TextColor;
            lbSubC1.ForeColor = ColorUtil.TextColor;
            lbMainB4.ForeColor = ColorUtil.TextColor;
            drTemp.ForeColor = ColorUtil.TextColor;
            oLMCCTK.ForeColor = ColorUtil.TextColor;
            lbSubB3.ForeColor = ColorUtil.TextColor;
            co2Emm.ForeColor = ColorUtil.TextColor;
            lbMainB5.ForeColor = ColorUtil.TextColor;

            BackColor = ColorUtil.BackColor;
            btnTextBrush = new SolidBrush(ColorUtil.TextColor);

            regAll.ForeColor = ColorUtil.TextColor;

            regAll.FlatAppearance.MouseOverBackColor = ColorUtil.ButtonFlatOnOver;
            regAll.FlatAppearance.MouseDownBackColor = ColorUtil.ButtonFlatOnDown;

            updateRegionList();
            // regOptions[0] always exists because updateRegionList adds the all-regions button
            // before anything else.
            onRegionSelected(regOptions[0], null);
            refreshDisplay = true;
        }

        /// <summary>
        /// Stores the configuration and registers onGearChange with the daemon on every call. The
        /// layout pass and the rebuilding of the region buttons happen only on the first call,
        /// detected by cnfFile still being null; later calls only swap the files and flag a
        /// refresh. recallScene is not read here.
        /// </summary>
        public void setConfigurationFile(MivanorConfiguration cfn, UIConfiguration uif, bool recallScene = true)
        {
            bool cftNull = (cnfFile == null);

            cnfFile = cfn;
            uiFile = uif;

            EMSDaemon.DeamonGearUpdateEvent = onGearChange;
            refreshDisplay = true;

            if (!cftNull) return;

            // Without a parent there is no width to fit, so the layout keeps its designer
            // positions.
            if(Parent != null)
            {
                // Usable width is the parent width minus the region button panel and a vertical
                // scrollbar.
                int contentWidth = Parent.Width - panel2.Width - SystemInformation.VerticalScrollBarWidth;
                int fullWidth = contentWidth;
                int twoColumnWidth = FuncPanelWidth * 2;

                // Narrow case: the right-hand groups first move left by FuncPanelLeft, unless they
                // already sit inside the first column. This check keeps a repeated layout pass
                // from shifting them twice. All blocks are then stacked in a single column.
                if(contentWidth < (FuncPanelWidth * 2))
                {
                    if(Brief2[0].Left > FuncPanelWidth)
                    {
                        foreach (Control ctrl in Brief2)
                        {
                            ctrl.Left -= FuncPanelLeft;
                        }
                    }

                    if (InfoBar2[0].Left > FuncPanelWidth)
                    {
                        foreach (Control ctrl in InfoBar2)
                        {
                            ctrl.Left -= FuncPanelLeft;
                        }
                    }

                    if (InfoBar4[0].Left > FuncPanelWidth)
                    {
                        foreach (Control ctrl in InfoBar4)
                        {
                            ctrl.Left -= FuncPanelLeft;
                        }
                    }

                    // Puts Brief2 directly below Brief1, with its anchor FuncPanelHeightMain below
                    // Brief1's anchor.
                    int yDiff = Brief2[0].Top - Brief1[0].Top;

                    foreach(Control ctrl in Brief2)
                    {
                        ctrl.Top = ctrl.Top - yDiff + FuncPanelHeightMain;
                    }

                    // Each info bar is moved so its anchor lands at a fixed offset. With the
                    // designer values 537 and 211, InfoBar1 starts at 1074, InfoBar2 at 1285,
                    // InfoBar3 at 1496 and InfoBar4 at 1707.
                    yDiff = InfoBar1[0].Top - (FuncPanelHeightMain * 2);
                    foreach (Control ctrl in InfoBar1)
                    {
                        ctrl.Top = ctrl.Top - yDiff;
                    }

                    yDiff = InfoBar2[0].Top - ((FuncPanelHeightMain * 2) + FuncPanelHeightSub);
                    foreach (Control ctrl in InfoBar2)
                    {
                        ctrl.Top = ctrl.Top - yDiff;
                    }

                    yDiff = InfoBar3[0].Top - ((FuncPanelHeightMain * 2) + (FuncPanelHeightSub * 2));
                    foreach (Control ctrl in InfoBar3)
                    {
                        ctrl.Top = ctrl.Top - yDiff;
                    }

                    yDiff = InfoBar4[0].Top - ((FuncPanelHeightMain * 2) + (FuncPanelHeightSub * 3));
                    foreach (Control ctrl in InfoBar4)
                    {
                        ctrl.Top = ctrl.Top - yDiff;
                    }

                }
                else
                {
                    // Wide case: each right-hand group moves so its anchor sits at Brief1's left
                    // plus half the content width. For example, with a content width of 1400 and
                    // Brief1 at 4, the right column starts at 704. The positions within each group
                    // are kept.
                    int xDiff = Brief2[0].Left - Brief1[0].Left;

                    foreach (Control ctrl in Brief2)
                    {
                        ctrl.Left = ctrl.Left - xDiff + (contentWidth / 2);
                    }

                    xDiff = InfoBar2[0].Left - Brief1[0].Left;

                    foreach (Control ctrl in InfoBar2)
                    {
                        ctrl.Left = ctrl.Left - xDiff + (contentWidth / 2);
                    }

                    xDiff = InfoBar4[0].Left - Brief1[0].Left;

                    foreach (Control ctrl in InfoBar4)
                    {
                        ctrl.Left = ctrl.Left - xDiff + (contentWidth / 2);
                    }
                }
            }

            updateRegionList();
            onRegionSelected(regOptions[0], null);
        }

        #region region option list
        /// <summary>
        /// Removes the old region buttons, detaching their click handlers first so they are not
        /// kept alive by the event. It then creates the all-regions button with Tag 0, followed by
        /// one button per configured region with Tag i + 1. Without uiFile or its regions, only the
        /// all-regions button exists.
        /// </summary>
        private void updateRegionList()
        {
            int i;

            for (i = 0; i < regOptions.Count; i++)
            {
                regOptions[i].Click -= onRegionSelected;
                panel2.Controls.Remove(regOptions[i]);
            }
            regOptions.Clear();

            Button regionButton = generateButtonObject(tmpStr, 0);
            regOptions.Add(regionButton);
            panel2.Controls.Add(regionButton);
            regionButton.Click += onRegionSelected;

            if (uiFile != null && uiFile.Regions != null)
            {
                for (i = 0; i < uiFile.Regions.Count; i++)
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
        /// Maps the button Tag to a region. Tag 0, or any index outside 1..Regions.Count, means all
        /// regions. The check on btnOrderIndex &gt; 0 comes first, so uiFile is not touched for Tag
        /// 0. The Tag is cast straight to int, so it must hold the int set by generateButtonObject.
        /// </summary>
        private void onRegionSelected(object sender, EventArgs e)
        {
            if (sender == null || !(sender is Button)) return;

            Button regionButton = (Button)sender;
            int btnOrderIndex = (int)regionButton.Tag;

            selectedRegion = null;

            if (btnOrderIndex > 0 && btnOrderIndex <= uiFile.Regions.Count)
            {
                selectedRegion = uiFile.Regions[btnOrderIndex - 1];
            }
            setSelectedRegion(selectedRegion);
            updateRegionButtonSelection(regionButton);
        }

        /// <summary>
        /// Highlights only the clicked button with the pressed colour and resets the others to the
        /// page background.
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
        /// Stacks buttons below the template. With the designer values, Top = 18 + (6 + 6 + 50) ×
        /// orderIndex, which gives 18, 80 and 142 for indexes 0, 1 and 2. The Tag holds the index
        /// that onRegionSelected reads back.
        /// </summary>
        private Button generateButtonObject(string btntxt, int orderIndex)
        {
            Button output = new Button();
            output.Height = btnheight;
            output.Width = btnwidth;
            output.Left = regAll.Margin.Left;
            output.Top = regAll.Top + (regAll.Margin.Bottom + regAll.Margin.Top + output.Height) * orderIndex;
            output.Font = regAll.Font;
            output.Tag = orderIndex;

            ColorUtil.generateButtonObject(output, btntxt, true);

            return output;
        }
        #endregion

        /// <summary>
        /// Chooses which gears feed the dashboard, then requests a recalculation. A null region
        /// collects every gear marked energyMeter across all regions. The list for all regions is
        /// built outside the lock and swapped in, so the worker never sees it half-filled. If
        /// uiFile or its regions are missing, the previous list stays unchanged.
        /// </summary>
        private void setSelectedRegion(UICnfRegion region)
        {
            if (region == null)
            {
                if (uiFile != null && uiFile.Regions != null)
                {
                    List<DALI102Gear> gears = new List<DALI102Gear>();
                    foreach (UICnfRegion reg in uiFile.Regions)
                    {
                        foreach (UICnfDeviceAccessParameter para in reg.MemberUIs)
                        {
                            if (para.UIControlOptions.Contains(UICnfDeviceAccessParameter.UIControlOption.energyMeter))
                            {
                                gears.Add(para.MemberGear);
                            }
                        }
                    }
                    lock (this)
                    {
                        this.gears.Clear();
                        this.gears.AddRange(gears);
                    }
                }
            }
            else
            {
                lock (this)
                {
                    this.gears.Clear();
                    foreach (UICnfDeviceAccessParameter para in region.MemberUIs)
                    {
                        if (para.UIControlOptions.Contains(UICnfDeviceAccessParameter.UIControlOption.energyMeter))
                        {
                            this.gears.Add(para.MemberGear);
                        }
                    }
                }
            }

            // Starts a worker only if none is running. Otherwise the running worker is told to do
            // one more pass, so a burst of requests never runs two threads at once.
            lock(this)
            {
                if(backprocessThread == null)
                {
                    RenewCount = 1;

                    backprocessThread = new Thread(updateData);
                    backprocessThread.Start();
                }
                else
                {
                    RenewCount++;
                }
            }
        }

        //-------------------------------------------------
        #region page show/leave
        public void doOnFocus()
        {
            // Re-registers the callback, since doOnLeave may have removed it, and raises the
            // daemon flag while the page is shown.
            EMSDaemon.DeamonGearUpdateEvent = onGearChange;
            EMSDaemon.OnPageReadAll = true;
        }

        public void doOnLeave()
        {
            // Delegate equality compares target and method, so a fresh delegate for onGearChange
            // equals the registered one only when this page still owns the callback. This keeps
            // the page from clearing another page's handler.
            if (EMSDaemon.DeamonGearUpdateEvent == new EMSDaemon.ProcessHandler(onGearChange))
                EMSDaemon.DeamonGearUpdateEvent = null;

            EMSDaemon.OnPageReadAll = false;
        }
        #endregion

        /// <summary>
        /// Called by the daemon for any gear update. Updates for gears outside the current
        /// selection are ignored; otherwise a recalculation is requested in the same way as
        /// setSelectedRegion.
        /// </summary>
        private void onGearChange(DALI102Gear gr)
        {
            if (!gears.Contains(gr))
                return;

            lock (this)
            {
                if (backprocessThread == null)
                {
                    RenewCount = 1;

                    backprocessThread = new Thread(updateData);
                    backprocessThread.Start();
                }
                else
                {
                    RenewCount++;
                }
            }
        }

        /// <summary>
        /// Worker loop. It recalculates until every request counted in RenewCount has been served,
        /// then clears backprocessThread so the next request starts a new thread. An exception
        /// leaves the loop through the catch, is logged and also clears backprocessThread.
        /// </summary>
        private void updateData()
        {
            try
            {
                while (true)
                {
                    updateData2();
                    lock (this)
                    {
                        RenewCount--;
                        if (RenewCount <= 0)
                        {
                            backprocessThread = null;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                UtilClass.logError(e);
                lock (this)
                {
                    backprocessThread = null;
                }
            }
        }

        /// <summary>
        /// Does one full recalculation. It sums the live values of the selected gears, summarises
        /// their saved records into the history window, draws all chart bitmaps, and then publishes
        /// everything at once under lock(this). Local variables are used until the very end, so the
        /// UI never shows a mix of old and new values.
        /// </summary>
        private void updateData2()
        {
            List<DALI102Gear> gears;
            lock (this)
            {
                gears = new List<DALI102Gear>(this.gears);
            }

            if (gears == null || uiFile == null) return;

            double totalInputVA = 0;
            double totalInputPower = 0;
            double totalOutputPower = 0;
            double standbyPower = 0;
            double conversionLossPower = 0;

            double inputVoltage = 0;
            double inputFrequency = 0;

            double totalTemperature = 0;
            double totalLuminaireTemperature = 0;
            // Temperature maxima start at -100, so the first real reading always replaces them.
            double latestTemperature = -100;
            double highestTemperature = -100;

            int totalRecordCount = 0;
            double todayInputEnergy = 0;
            DateTime day = DateTime.Now;

            double totalArcLevelPer = 0;
            double totalColorTempLevel = 0;
            int totalColorTempCounter = 0;

            long totalDriverTime = 0;
            long totalLumenTime = 0;
            double totalDriverEnergy = 0;
            double totalOutputEnergy = 0;
            double highestInputPower = 0;
            double totalLumenPower = 0;

            double totalHourOutputLumen = 0;

            // CO2 factor per kWh, taken from the configuration with invariant-culture parsing. The
            // value 0.5 is used when the text does not parse.
            double co2kWh = 0.5;

            if (!Double.TryParse(ConfigurationFile.EnergyManagerParameters.CO2eKW, 
                NumberStyles.Any, CultureInfo.InvariantCulture, out co2kWh))
            {
                co2kWh = 0.5;
            }

            foreach (DALI102Gear gear in gears)
            {
                // Each gear is locked while its EMS data is read, so its values come from a single
                // consistent state.
                lock(gear)
                { 
                    double inputVA, inputP, outputP;
                    inputVA = gear.EMSData.getInputApparentPower();
                    inputP = gear.EMSData.getInputActivePower();
                    outputP = gear.EMSData.getOutputPower();

                    totalInputVA += inputVA;
                    totalInputPower += inputP;
                    totalOutputPower += outputP;

                    if (inputP > highestInputPower) {
                        highestInputPower = inputP;
                    }

                    // A gear with zero output adds its whole input to standby power. Otherwise
                    // only a positive input - output gap counts as conversion loss; for example,
                    // 10 W in and 8 W out adds 2 W. A gear whose output exceeds its input adds
                    // nothing to either.
                    if (outputP == 0)
                    {
                        standbyPower += inputP;
                    }
                    else if (inputP - outputP > 0)
                    {
                        conversionLossPower += inputP - outputP;
                    }

                    double iVoltage, iFrequency;
                    int driverTemp, lumenTemp;
                    iVoltage = gear.EMSData.getDriverInputVoltage();
                    iFrequency = gear.EMSData.getDriverInputFrequency();

                    inputVoltage += iVoltage;
                    inputFrequency += iFrequency;

                    driverTemp = gear.EMSData.getDriverTemperature();
                    lumenTemp = gear.EMSData.getLuminaireTemperature();

                    totalTemperature += (double)driverTemp;
                    totalLuminaireTemperature += (double)lumenTemp;

                    // Despite its name, latestTemperature keeps the highest driver temperature
                    // across gears.
                    if (latestTemperature < driverTemp)
                    {
                        latestTemperature = driverTemp;
                    }

                    // Gears with ArcLevel 0xFF add nothing to the dimming sum, but the average
                    // below still divides by the count of all gears.
                    if (gear.ArcLevel < 0xFF)
                    {
                        totalArcLevelPer += DALI102Gear.getDimmingPercentage(gear.ArcLevel);
                    }

                    // Only gears currently in colour-temperature mode count towards the CCT
                    // average, which has its own counter.
                    if(gear.DT8Color.CurrentColorType == DALI209Color.COLOR_TYPE_COLOR_TEMPERATURE)
                    {
                        totalColorTempLevel += gear.DT8Color.currentCTinKelvin();
                        totalColorTempCounter++;
                    }

                }
            }

            // get Average Value
            if (gears.Count > 0)
            {
                inputVoltage = inputVoltage / gears.Count;
                inputFrequency = inputFrequency / gears.Count;
                totalTemperature = totalTemperature / gears.Count;
                totalLuminaireTemperature = totalLuminaireTemperature / gears.Count;
                totalArcLevelPer = totalArcLevelPer / gears.Count;

                if (totalColorTempCounter > 0)
                {
                    totalColorTempLevel /= totalColorTempCounter;
                }
                else
                {
                    totalColorTempLevel = 0;
                }
            }

            // get all emm record
            List<EMSRecord> records = EMSDaemon.ems.getLastRecordsOfGears(gears.ToArray(), 24 * (60 / EMSDaemon.ems.EMSSavePeriod) + 2);

            // Define window width： 24Hours in 15minutes every period => 24 * 60 / 15
            int EMSChartSavingRecord = 24 * (60 / 15);

            // update saved data of all gear
            List<EMSSummaryData> summaryData =
                EMSSummaryData.analysisGernalEMSRecordsOfAll(gears, records, EMSDaemon.ems.EMSSavePeriod,
                EMSChartSavingRecord + 2);

            // Keeps only the newest 96 summary entries, dropping the oldest from the front. All
            // totals below cover that window.
            if (summaryData.Count > EMSChartSavingRecord)
            {
                summaryData.RemoveRange(0, summaryData.Count - EMSChartSavingRecord);
            }               

            foreach(EMSSummaryData data in summaryData)
            {
                // Only entries dated today, compared against the time captured at the start of
                // this pass, add to the energy used for today's CO2 figure.
                if(data.isOnTheSameDate(day))
                {
                    todayInputEnergy += data.InputEnergy;
                }

                totalDriverTime += data.DriverUsedTime;
                totalLumenTime += data.LumenUsedTime;
                totalDriverEnergy += data.InputEnergy;
                totalOutputEnergy += data.OutputEnergy;
                totalHourOutputLumen += data.OutputLumenHour;

                if (highestTemperature < data.HighestDriverTemperature)
                {
                    highestTemperature = data.HighestDriverTemperature;
                }

                if (highestTemperature < data.HighestLumenTemperature)
                {
                    highestTemperature = data.HighestLumenTemperature;
                }

                totalRecordCount += data.RecordCount;

                totalLumenPower += data.TotalInputMaxPower;
            }

            // When history exists, the dimming level, average temperature and CCT shown come from
            // the newest summary's per-record averages instead of the live averages above.
            if(summaryData.Count > 0)
            {
                EMSSummaryData lastData = summaryData[summaryData.Count - 1];

                if (lastData.RecordCount > 0)
                {
                    if(lastData.DimmingCTInKelvin / lastData.RecordCount > 0)
                    {
                        // Converts the per-record average by taking 1,000,000 divided by it; for
                        // example, an average of 250 gives 4000. A non-positive average leaves the
                        // live CCT average in place.
                        totalColorTempLevel = 1000000.0 / (lastData.DimmingCTInKelvin / lastData.RecordCount);
                    }
                    totalArcLevelPer = (lastData.DimmingLv / lastData.RecordCount);
                    totalTemperature = (lastData.DriverTemperature / lastData.RecordCount);
                }
            }

            // A summary object filled with the live totals only, used as input for the two pie
            // charts.
            EMSSummaryData erc = new EMSSummaryData();
            erc.InputApparentVA = totalInputVA;
            erc.InputPower = totalInputPower;
            erc.OutputPower = totalOutputPower;
            erc.StandbyPower = standbyPower;
            erc.ConversionLossPower = conversionLossPower;
            erc.DriverTemperature = latestTemperature;
            erc.InputVoltage = inputVoltage;

            Bitmap mainbmp = new Bitmap(picBoxA1.Width, picBoxA1.Height);
            ChartDrawer.drawMainPowerPie(mainbmp, picBoxA1.Width, picBoxA1.Height, erc);

            Bitmap inpmainbmp = new Bitmap(picBoxA1.Width, picBoxA1.Height);
            ChartDrawer.drawMainInputPie(inpmainbmp, picBoxB1.Width, picBoxB1.Height, erc);

            Bitmap allbmp = new Bitmap(allChartWidth, allChartHeight);
            ChartDrawer.drawMainPowerChart(allbmp, allChartWidth, allChartHeight, summaryData);

            Bitmap allibmp = new Bitmap(allChartWidth, allChartHeight);
            ChartDrawer.drawMainInputChart(allibmp, allChartWidth, allChartHeight, summaryData);

            Bitmap timbmp = new Bitmap(chartWidth, chartHeight);
            ChartDrawer.drawTimmingUsage(timbmp, chartWidth, chartHeight, summaryData, gears.Count);

            Bitmap powbmp = new Bitmap(chartWidth, chartHeight);
            ChartDrawer.drawPowerUsage(powbmp, chartWidth, chartHeight, summaryData);

            Bitmap dimbmp = new Bitmap(chartWidth, chartHeight);
            ChartDrawer.drawDimmingLvUsage(dimbmp, chartWidth, chartHeight, summaryData);

            Bitmap tmpbmp = new Bitmap(chartWidth, chartHeight);
            ChartDrawer.drawTemperatureUsage(tmpbmp, chartWidth, chartHeight, summaryData);

            GC.Collect();

            lock (this)
            {
                curTotalInputVA = totalInputVA;
                curTotalInputPower = totalInputPower;
                curTotalOutputPower = totalOutputPower;
                curTotalStandbyPower = standbyPower;
                curTotalConversionLoss = conversionLossPower;

                curInputVoltage = inputVoltage;
                curInputFrequency = inputFrequency;

                curLatestTemperatue = latestTemperature;
                curTemperatueAvg = totalTemperature;
                curHighestTemperatureAvg = highestTemperature;

                curArcLevelPer = totalArcLevelPer;
                curCCTLv = totalColorTempLevel;
                // For example, 2.4 units of input energy today with the default factor 0.5 gives
                // 1.2.
                curCo2Today = todayInputEnergy * co2kWh;

                curMainPowerPie = mainbmp;
                curMainInputPie = inpmainbmp;
                curAllPowers = allbmp;
                curAllInputs = allibmp;

                curDriverTimeSum = totalDriverTime;
                curLumenTimeSum = totalLumenTime;
                curDriverEnergySum = totalDriverEnergy;
                curOutputEnergySum = totalOutputEnergy;
                curOutputLumenSum = totalHourOutputLumen;

                if(curOutputEnergySum < totalLumenPower)
                {
                    curLumenPowerAtMax = totalLumenPower;
                }
                else
                {
                    curLumenPowerAtMax = -1;
                }
                
                curTimeUsage = timbmp;
                curPowerUsage = powbmp;
                curDimLvUsage = dimbmp;
                curDrTmpUsage = tmpbmp;

                refreshDisplay = true;
            }
        }

        /// <summary>
        /// Runs every 1000 ms on the UI thread. An exception from timerTask is appended to
        /// ErrorLog_LastAlpha.txt in the working folder, with the type, message and stack trace of
        /// each exception in the inner-exception chain.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                timerTask();
            }
            catch (Exception er)
            {
                using (StreamWriter sw = new StreamWriter(ConfigurationFile.getWorkingFolder()?.ToString() + "\\ErrorLog_LastAlpha.txt", true))
                {
                    sw.WriteLine("-----------------------------------------------------------------------------");
                    sw.WriteLine("Date : " + DateTime.Now.ToString());
                    sw.WriteLine();

                    for (; er != null; er = er.InnerException)
                    {
                        sw.WriteLine(er.GetType().FullName);
                        sw.WriteLine("Message : " + er.Message);
                        sw.WriteLine("StackTrace : " + er.StackTrace);

                    }
                }
            }
        }

        /// <summary>
        /// Copies the published values into the controls. The method returns at once when nothing
        /// has changed, and holds lock(this) so the worker cannot publish halfway through.
        /// refreshDisplay is cleared only as the last step.
        /// </summary>
        private void timerTask()
        {
            if (!refreshDisplay) return;

            lock (this)
            {
                string driverTemp, driverTempAvg, driverTempTop;

                // Temperatures of 100 or more are shown truncated to an integer, for example 123.7
                // becomes 123. Lower values get one decimal, for example 45.26 becomes 45.3. The
                // latest temperature uses > rather than >=, so exactly 100 still shows as 100.0.
                if (curLatestTemperatue > 100)
                {
                    driverTemp = ((int)curLatestTemperatue).ToString();
                }
                else
                {
                    driverTemp = curLatestTemperatue.ToString("0.0");
                }

                if (curTemperatueAvg >= 100)
                {
                    driverTempAvg = ((int)curTemperatueAvg).ToString();
                }
                else
                {
                    driverTempAvg = curTemperatueAvg.ToString("0.0");
                }

                if (curHighestTemperatureAvg >= 100)
                {
                    driverTempTop = ((int)curHighestTemperatureAvg).ToString();
                }
                else
                {
                    driverTempTop = curHighestTemperatureAvg.ToString("0.0");
                }

                appPower.Text = curTotalInputVA.ToString("0.00") + "VA";
                inpPower.Text = curTotalInputPower.ToString("0.00") + "W";
                outPower.Text = curTotalOutputPower.ToString("0.00") + "W";
                cnvLoss.Text = curTotalConversionLoss.ToString("0.00") + "W";
                stbPower.Text = curTotalStandbyPower.ToString("0.00") + "W";

                inpVlt.Text = curInputVoltage.ToString("0.00") + "V";
                inpFrq.Text = curInputFrequency.ToString("0.0") + "Hz";

                // Power factor is active power over apparent power; for example, 80 W over 100 VA
                // shows 0.80. When there is no apparent power, 0.00 is shown instead of dividing
                // by zero.
                if (curTotalInputVA > 0)
                {
                    inpPFV.Text = (curTotalInputPower / curTotalInputVA).ToString("0.00");
                }
                else
                {
                    inpPFV.Text = "0.00";
                }

                drTemp.Text = driverTemp + "C";
                lbSubB2.Text = driverTempAvg + "C";
                lbSubB3.Text = ", " + "Top: " + driverTempTop + "C";

                // The dimming text chooses its precision by range: 100 or more shows 100%, 10 to
                // under 100 shows one decimal, exactly 0 shows Off, and anything else, negatives
                // included, shows two decimals.
                if (curArcLevelPer >= 100)
                {
                    oLMPercent.Text = "100%";
                }
                else if (curArcLevelPer >= 10)
                {
                    oLMPercent.Text = curArcLevelPer.ToString("0.0") + "%";
                }
                else if (curArcLevelPer == 0)
                {
                    oLMPercent.Text = "Off";
                }
                else
                {
                    oLMPercent.Text = curArcLevelPer.ToString("0.00") + "%";
                }

                // CCT values under 1000 show as ----K. Otherwise the value is rounded to tens:
                // 4567 becomes 456.7, which formats as 457 with a 0 appended, giving 4570K.
                if (curCCTLv < 1000)
                {
                    oLMCCTK.Text = ", " + "CCT: ----K";
                }
                else
                {
                    oLMCCTK.Text = ", " + "CCT: " + (curCCTLv / 10).ToString("0") + "0K";
                }

                co2Emm.Text = DisplayTextFormat.convertCarton(curCo2Today);

                if (curMainPowerPie != null)
                {
                    picBoxA1.Image = curMainPowerPie;
                }

                if (curMainInputPie != null)
                {
                    picBoxB1.Image = curMainInputPie;
                }

                if (curAllPowers != null)
                {
                    allPowerChart.Image = curAllPowers;
                }

                if (curAllInputs != null)
                {
                    allInputChart.Image = curAllInputs;
                }

                if (curTimeUsage != null)
                {
                    tdjpTimeUsage.Image = curTimeUsage;
                }

                if (curPowerUsage != null)
                {
                    tdjpPowerUsage.Image = curPowerUsage;
                }

                if (curDimLvUsage != null)
                {
                    tdjpDimLvUsage.Image = curDimLvUsage;
                }

                if (curDrTmpUsage != null)
                {
                    tdjpTemperatures.Image = curDrTmpUsage;
                }

                double curTotalLumenTimeRate = 0;

                // The time-usage rate is the lumen time sum over a product of the gear count and
                // the save period. For example, 2 gears with a period of 15 give 60 × 2 × (15 × 24
                // × 4) = 172800, so a sum of 86400 shows 50.0%. With no gears the rate stays 0.
                if (gears != null && gears.Count > 0)
                {
                    // 1Day 60min 24hours 
                    long totalWorkingTime = 60 * gears.Count * (EMSDaemon.ems.EMSSavePeriod * 24 * 4);
                    curTotalLumenTimeRate = (curLumenTimeSum * 100.0 / totalWorkingTime);
                }
                lbSubD2.Text = curTotalLumenTimeRate.ToString("0.0") + "%";

                olEnergy.Text = DisplayTextFormat.convertEnergy(curDriverEnergySum);

                // The lumen-hour sum is divided by the number of records per hour, 60 /
                // EMSSavePeriod in integer division. A period of 15 divides it by 4.
                double lumenValue = curOutputLumenSum / (60/EMSDaemon.ems.EMSSavePeriod);
                olLumen.Text = ", " + DisplayTextFormat.convertLumenHour(lumenValue);

                refreshDisplay = false;
            }
        }

        /// <summary>
        /// Disposes the designer container, which holds the timer, and then the control itself.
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
        /// Designer-generated layout. It creates the labels and picture boxes in panel1 and the
        /// hidden regAll template in panel2, and starts the one-second timer that drives timerTask.
        /// The Tag strings on the labels are the keys used by DisplayLanguage, and the positions
        /// here are the base that setConfigurationFile measures and moves.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel1 = new Panel();
            this.lbMainB5 = new AGLabel();
            this.co2Emm = new AGLabel();
            this.olLumen = new AGLabel();
            this.lbSubB3 = new AGLabel();
            this.oLMCCTK = new AGLabel();
            this.lbMainB4 = new AGLabel();
            this.drTemp = new AGLabel();
            this.lbSubD2 = new AGLabel();
            this.olEnergy = new AGLabel();
            this.lbSubD1 = new AGLabel();
            this.lbSubC1 = new AGLabel();
            this.tdjpTemperatures = new PictureBox();
            this.tdjpDimLvUsage = new PictureBox();
            this.lbSubB2 = new AGLabel();
            this.oLMPercent = new AGLabel();
            this.lbSubB1 = new AGLabel();
            this.lbSubA1 = new AGLabel();
            this.allInputChart = new PictureBox();
            this.allPowerChart = new PictureBox();
            this.lbMainB3 = new AGLabel();
            this.inpPFV = new AGLabel();
            this.lbMainB2 = new AGLabel();
            this.inpFrq = new AGLabel();
            this.lbMainB1 = new AGLabel();
            this.inpVlt = new AGLabel();
            this.lbMainA4 = new AGLabel();
            this.stbPower = new AGLabel();
            this.lbMainA5 = new AGLabel();
            this.cnvLoss = new AGLabel();
            this.lbMainA3 = new AGLabel();
            this.outPower = new AGLabel();
            this.lbMainA2 = new AGLabel();
            this.inpPower = new AGLabel();
            this.lbMainA1 = new AGLabel();
            this.appPower = new AGLabel();
            this.tdjpTimeUsage = new PictureBox();
            this.tdjpPowerUsage = new PictureBox();
            this.picBoxB1 = new PictureBox();
            this.picBoxA1 = new PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel2 = new Panel();
            this.regAll = new Button();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.tdjpTemperatures)).BeginInit();
            ((ISupportInitialize)(this.tdjpDimLvUsage)).BeginInit();
            ((ISupportInitialize)(this.allInputChart)).BeginInit();
            ((ISupportInitialize)(this.allPowerChart)).BeginInit();
            ((ISupportInitialize)(this.tdjpTimeUsage)).BeginInit();
            ((ISupportInitialize)(this.tdjpPowerUsage)).BeginInit();
            ((ISupportInitialize)(this.picBoxB1)).BeginInit();
            ((ISupportInitialize)(this.picBoxA1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AllowDrop = true;
            this.panel1.AutoScroll = true;
            this.panel1.AutoScrollMargin = new Size(0, 30);
            this.panel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panel1.BackColor = Color.Transparent;
            this.panel1.Controls.Add(this.lbMainB5);
            this.panel1.Controls.Add(this.co2Emm);
            this.panel1.Controls.Add(this.olLumen);
            this.panel1.Controls.Add(this.lbSubB3);
            this.panel1.Controls.Add(this.oLMCCTK);
            this.panel1.Controls.Add(this.lbMainB4);
            this.panel1.Controls.Add(this.drTemp);
            this.panel1.Controls.Add(this.lbSubD2);
            this.panel1.Controls.Add(this.olEnergy);
            this.panel1.Controls.Add(this.lbSubD1);
            this.panel1.Controls.Add(this.lbSubC1);
            this.panel1.Controls.Add(this.tdjpTemperatures);
            this.panel1.Controls.Add(this.tdjpDimLvUsage);
            this.panel1.Controls.Add(this.lbSubB2);
            this.panel1.Controls.Add(this.oLMPercent);
            this.panel1.Controls.Add(this.lbSubB1);
            this.panel1.Controls.Add(this.lbSubA1);
            this.panel1.Controls.Add(this.allInputChart);
            this.panel1.Controls.Add(this.allPowerChart);
            this.panel1.Controls.Add(this.lbMainB3);
            this.panel1.Controls.Add(this.inpPFV);
            this.panel1.Controls.Add(this.lbMainB2);
            this.panel1.Controls.Add(this.inpFrq);
            this.panel1.Controls.Add(this.lbMainB1);
            this.panel1.Controls.Add(this.inpVlt);
            this.panel1.Controls.Add(this.lbMainA4);
            this.panel1.Controls.Add(this.stbPower);
            this.panel1.Controls.Add(this.lbMainA5);
            this.panel1.Controls.Add(this.cnvLoss);
            this.panel1.Controls.Add(this.lbMainA3);
            this.panel1.Controls.Add(this.outPower);
            this.panel1.Controls.Add(this.lbMainA2);
            this.panel1.Controls.Add(this.inpPower);
            this.panel1.Controls.Add(this.lbMainA1);
            this.panel1.Controls.Add(this.appPower);
            this.panel1.Controls.Add(this.tdjpTimeUsage);
            this.panel1.Controls.Add(this.tdjpPowerUsage);
            this.panel1.Controls.Add(this.picBoxB1);
            this.panel1.Controls.Add(this.picBoxA1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(280, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(848, 754);
            this.panel1.TabIndex = 36;
            // 
            // lbMainB5
            // 
            this.lbMainB5.Enabled = false;
            this.lbMainB5.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbMainB5.ForeColor = Color.White;
            this.lbMainB5.Location = new Point(935, 202);
            this.lbMainB5.Name = "lbMainB5";
            this.lbMainB5.Size = new Size(237, 40);
            this.lbMainB5.TabIndex = 103;
            this.lbMainB5.Tag = "P5_T29";
            this.lbMainB5.Text = "CO2 Today:";
            // 
            // co2Emm
            // 
            this.co2Emm.Enabled = false;
            this.co2Emm.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.co2Emm.ForeColor = Color.White;
            this.co2Emm.Location = new Point(1178, 202);
            this.co2Emm.Name = "co2Emm";
            this.co2Emm.Size = new Size(170, 40);
            this.co2Emm.TabIndex = 102;
            this.co2Emm.Text = "0.00kg";
            // 
            // olLumen
            // 
            this.olLumen.Enabled = false;
            this.olLumen.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.olLumen.ForeColor = Color.White;
            this.olLumen.Location = new Point(445, 748);
            this.olLumen.Name = "olLumen";
            this.olLumen.Size = new Size(188, 50);
            this.olLumen.TabIndex = 101;
            // 
            // lbSubB3
            // 
            this.lbSubB3.Enabled = false;
            this.lbSubB3.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbSubB3.ForeColor = Color.White;
            this.lbSubB3.Location = new Point(1093, 537);
            this.lbSubB3.Name = "lbSubB3";
            this.lbSubB3.Size = new Size(250, 50);
            this.lbSubB3.TabIndex = 100;
            this.lbSubB3.Text = ", Max: 555.5C";
            // 
            // oLMCCTK
            // 
            this.oLMCCTK.Enabled = false;
            this.oLMCCTK.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.oLMCCTK.ForeColor = Color.White;
            this.oLMCCTK.Location = new Point(445, 537);
            this.oLMCCTK.Name = "oLMCCTK";
            this.oLMCCTK.Size = new Size(188, 50);
            this.oLMCCTK.TabIndex = 99;
            this.oLMCCTK.Text = ", 100K";
            // 
            // lbMainB4
            // 
            this.lbMainB4.Enabled = false;
            this.lbMainB4.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbMainB4.ForeColor = Color.White;
            this.lbMainB4.Location = new Point(935, 159);
            this.lbMainB4.Name = "lbMainB4";
            this.lbMainB4.Size = new Size(237, 40);
            this.lbMainB4.TabIndex = 98;
            this.lbMainB4.Tag = "P5_T28";
            this.lbMainB4.Text = "Driver Temp.:";
            // 
            // drTemp
            // 
            this.drTemp.Enabled = false;
            this.drTemp.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.drTemp.ForeColor = Color.White;
            this.drTemp.Location = new Point(1178, 159);
            this.drTemp.Name = "drTemp";
            this.drTemp.Size = new Size(170, 40);
            this.drTemp.TabIndex = 97;
            this.drTemp.Text = "0.00";
            // 
            // lbSubD2
            // 
            this.lbSubD2.Enabled = false;
            this.lbSubD2.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbSubD2.ForeColor = Color.White;
            this.lbSubD2.Location = new Point(956, 748);
            this.lbSubD2.Name = "lbSubD2";
            this.lbSubD2.Size = new Size(387, 50);
            this.lbSubD2.TabIndex = 96;
            this.lbSubD2.Text = "%";
            // 
            // olEnergy
            // 
            this.olEnergy.Enabled = false;
            this.olEnergy.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.olEnergy.ForeColor = Color.White;
            this.olEnergy.Location = new Point(270, 748);
            this.olEnergy.Name = "olEnergy";
            this.olEnergy.Size = new Size(169, 50);
            this.olEnergy.TabIndex = 95;
            // 
            // lbSubD1
            // 
            this.lbSubD1.Enabled = false;
            this.lbSubD1.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbSubD1.ForeColor = Color.White;
            this.lbSubD1.Location = new Point(690, 748);
            this.lbSubD1.Name = "lbSubD1";
            this.lbSubD1.Size = new Size(260, 50);
            this.lbSubD1.TabIndex = 94;
            this.lbSubD1.Tag = "P5_T33";
            this.lbSubD1.Text = "Time Usage:";
            // 
            // lbSubC1
            // 
            this.lbSubC1.Enabled = false;
            this.lbSubC1.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbSubC1.ForeColor = Color.White;
            this.lbSubC1.Location = new Point(4, 748);
            this.lbSubC1.Name = "lbSubC1";
            this.lbSubC1.Size = new Size(260, 50);
            this.lbSubC1.TabIndex = 93;
            this.lbSubC1.Tag = "P5_T32";
            this.lbSubC1.Text = "Energy, Lumen:";
            // 
            // tdjpTemperatures
            // 
            this.tdjpTemperatures.BackgroundImageLayout = ImageLayout.None;
            this.tdjpTemperatures.Enabled = false;
            this.tdjpTemperatures.Location = new Point(690, 590);
            this.tdjpTemperatures.Name = "tdjpTemperatures";
            this.tdjpTemperatures.Size = new Size(580, 130);
            this.tdjpTemperatures.TabIndex = 92;
            this.tdjpTemperatures.TabStop = false;
            // 
            // tdjpDimLvUsage
            // 
            this.tdjpDimLvUsage.BackgroundImageLayout = ImageLayout.None;
            this.tdjpDimLvUsage.Enabled = false;
            this.tdjpDimLvUsage.Location = new Point(4, 590);
            this.tdjpDimLvUsage.Name = "tdjpDimLvUsage";
            this.tdjpDimLvUsage.Size = new Size(580, 130);
            this.tdjpDimLvUsage.TabIndex = 91;
            this.tdjpDimLvUsage.TabStop = false;
            // 
            // lbSubB2
            // 
            this.lbSubB2.Enabled = false;
            this.lbSubB2.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbSubB2.ForeColor = Color.White;
            this.lbSubB2.Location = new Point(956, 537);
            this.lbSubB2.Name = "lbSubB2";
            this.lbSubB2.Size = new Size(131, 50);
            this.lbSubB2.TabIndex = 90;
            this.lbSubB2.Text = "555.5C";
            // 
            // oLMPercent
            // 
            this.oLMPercent.Enabled = false;
            this.oLMPercent.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.oLMPercent.ForeColor = Color.White;
            this.oLMPercent.Location = new Point(270, 537);
            this.oLMPercent.Name = "oLMPercent";
            this.oLMPercent.Size = new Size(169, 50);
            this.oLMPercent.TabIndex = 89;
            this.oLMPercent.Text = "100%";
            // 
            // lbSubB1
            // 
            this.lbSubB1.Enabled = false;
            this.lbSubB1.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbSubB1.ForeColor = Color.White;
            this.lbSubB1.Location = new Point(690, 537);
            this.lbSubB1.Name = "lbSubB1";
            this.lbSubB1.Size = new Size(260, 50);
            this.lbSubB1.TabIndex = 88;
            this.lbSubB1.Tag = "P5_T31";
            this.lbSubB1.Text = "Temperatures:";
            // 
            // lbSubA1
            // 
            this.lbSubA1.Enabled = false;
            this.lbSubA1.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbSubA1.ForeColor = Color.White;
            this.lbSubA1.Location = new Point(4, 537);
            this.lbSubA1.Name = "lbSubA1";
            this.lbSubA1.Size = new Size(260, 50);
            this.lbSubA1.TabIndex = 87;
            this.lbSubA1.Tag = "P5_T30";
            this.lbSubA1.Text = "Dimming Level:";
            // 
            // allInputChart
            // 
            this.allInputChart.BackgroundImageLayout = ImageLayout.None;
            this.allInputChart.Enabled = false;
            this.allInputChart.Location = new Point(690, 300);
            this.allInputChart.Name = "allInputChart";
            this.allInputChart.Size = new Size(660, 200);
            this.allInputChart.TabIndex = 86;
            this.allInputChart.TabStop = false;
            // 
            // allPowerChart
            // 
            this.allPowerChart.BackgroundImageLayout = ImageLayout.None;
            this.allPowerChart.Enabled = false;
            this.allPowerChart.Location = new Point(4, 300);
            this.allPowerChart.Name = "allPowerChart";
            this.allPowerChart.Size = new Size(660, 200);
            this.allPowerChart.TabIndex = 85;
            this.allPowerChart.TabStop = false;
            // 
            // lbMainB3
            // 
            this.lbMainB3.Enabled = false;
            this.lbMainB3.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbMainB3.ForeColor = Color.White;
            this.lbMainB3.Location = new Point(935, 116);
            this.lbMainB3.Name = "lbMainB3";
            this.lbMainB3.Size = new Size(237, 40);
            this.lbMainB3.TabIndex = 84;
            this.lbMainB3.Tag = "P5_T27";
            this.lbMainB3.Text = "Power Factor:";
            // 
            // inpPFV
            // 
            this.inpPFV.Enabled = false;
            this.inpPFV.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.inpPFV.ForeColor = Color.White;
            this.inpPFV.Location = new Point(1178, 116);
            this.inpPFV.Name = "inpPFV";
            this.inpPFV.Size = new Size(170, 40);
            this.inpPFV.TabIndex = 83;
            this.inpPFV.Text = "0.00";
            // 
            // lbMainB2
            // 
            this.lbMainB2.Enabled = false;
            this.lbMainB2.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbMainB2.ForeColor = Color.White;
            this.lbMainB2.Location = new Point(935, 73);
            this.lbMainB2.Name = "lbMainB2";
            this.lbMainB2.Size = new Size(237, 40);
            this.lbMainB2.TabIndex = 82;
            this.lbMainB2.Tag = "P5_T26";
            this.lbMainB2.Text = "Input Frequency:";
            // 
            // inpFrq
            // 
            this.inpFrq.Enabled = false;
            this.inpFrq.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.inpFrq.ForeColor = Color.White;
            this.inpFrq.Location = new Point(1178, 73);
            this.inpFrq.Name = "inpFrq";
            this.inpFrq.Size = new Size(170, 40);
            this.inpFrq.TabIndex = 81;
            this.inpFrq.Text = "0Hz";
            // 
            // lbMainB1
            // 
            this.lbMainB1.Enabled = false;
            this.lbMainB1.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbMainB1.ForeColor = Color.White;
            this.lbMainB1.Location = new Point(935, 30);
            this.lbMainB1.Name = "lbMainB1";
            this.lbMainB1.Size = new Size(237, 40);
            this.lbMainB1.TabIndex = 80;
            this.lbMainB1.Tag = "P5_T25";
            this.lbMainB1.Text = "Input Voltage:";
            // 
            // inpVlt
            // 
            this.inpVlt.Enabled = false;
            this.inpVlt.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.inpVlt.ForeColor = Color.White;
            this.inpVlt.Location = new Point(1178, 30);
            this.inpVlt.Name = "inpVlt";
            this.inpVlt.Size = new Size(170, 40);
            this.inpVlt.TabIndex = 79;
            this.inpVlt.Text = "0V";
            // 
            // lbMainA4
            // 
            this.lbMainA4.Enabled = false;
            this.lbMainA4.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbMainA4.ForeColor = Color.White;
            this.lbMainA4.Location = new Point(249, 159);
            this.lbMainA4.Name = "lbMainA4";
            this.lbMainA4.Size = new Size(237, 40);
            this.lbMainA4.TabIndex = 78;
            this.lbMainA4.Tag = "P5_T23";
            this.lbMainA4.Text = "Standby Power:";
            // 
            // stbPower
            // 
            this.stbPower.Enabled = false;
            this.stbPower.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.stbPower.ForeColor = Color.White;
            this.stbPower.Location = new Point(492, 159);
            this.stbPower.Name = "stbPower";
            this.stbPower.Size = new Size(170, 40);
            this.stbPower.TabIndex = 77;
            this.stbPower.Text = "0W";
            // 
            // lbMainA5
            // 
            this.lbMainA5.Enabled = false;
            this.lbMainA5.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbMainA5.ForeColor = Color.White;
            this.lbMainA5.Location = new Point(249, 202);
            this.lbMainA5.Name = "lbMainA5";
            this.lbMainA5.Size = new Size(237, 40);
            this.lbMainA5.TabIndex = 76;
            this.lbMainA5.Tag = "P5_T24";
            this.lbMainA5.Text = "Conversion Lose:";
            // 
            // cnvLoss
            // 
            this.cnvLoss.Enabled = false;
            this.cnvLoss.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cnvLoss.ForeColor = Color.White;
            this.cnvLoss.Location = new Point(492, 202);
            this.cnvLoss.Name = "cnvLoss";
            this.cnvLoss.Size = new Size(170, 40);
            this.cnvLoss.TabIndex = 75;
            this.cnvLoss.Text = "0W";
            // 
            // lbMainA3
            // 
            this.lbMainA3.Enabled = false;
            this.lbMainA3.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbMainA3.ForeColor = Color.White;
            this.lbMainA3.Location = new Point(249, 116);
            this.lbMainA3.Name = "lbMainA3";
            this.lbMainA3.Size = new Size(237, 40);
            this.lbMainA3.TabIndex = 74;
            this.lbMainA3.Tag = "P5_T22";
            this.lbMainA3.Text = "Output Power:";
            // 
            // outPower
            // 
            this.outPower.Enabled = false;
            this.outPower.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.outPower.ForeColor = Color.White;
            this.outPower.Location = new Point(492, 116);
            this.outPower.Name = "outPower";
            this.outPower.Size = new Size(170, 40);
            this.outPower.TabIndex = 73;
            this.outPower.Text = "0W";
            // 
            // lbMainA2
            // 
            this.lbMainA2.Enabled = false;
            this.lbMainA2.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbMainA2.ForeColor = Color.White;
            this.lbMainA2.Location = new Point(249, 73);
            this.lbMainA2.Name = "lbMainA2";
            this.lbMainA2.Size = new Size(237, 40);
            this.lbMainA2.TabIndex = 72;
            this.lbMainA2.Tag = "P5_T21";
            this.lbMainA2.Text = "Input Power:";
            // 
            // inpPower
            // 
            this.inpPower.Enabled = false;
            this.inpPower.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.inpPower.ForeColor = Color.White;
            this.inpPower.Location = new Point(492, 73);
            this.inpPower.Name = "inpPower";
            this.inpPower.Size = new Size(170, 40);
            this.inpPower.TabIndex = 71;
            this.inpPower.Text = "0W";
            // 
            // lbMainA1
            // 
            this.lbMainA1.Enabled = false;
            this.lbMainA1.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbMainA1.ForeColor = Color.White;
            this.lbMainA1.Location = new Point(249, 30);
            this.lbMainA1.Name = "lbMainA1";
            this.lbMainA1.Size = new Size(237, 40);
            this.lbMainA1.TabIndex = 70;
            this.lbMainA1.Tag = "P5_T20";
            this.lbMainA1.Text = "Apparent Power:";
            // 
            // appPower
            // 
            this.appPower.Enabled = false;
            this.appPower.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.appPower.ForeColor = Color.White;
            this.appPower.Location = new Point(492, 30);
            this.appPower.Name = "appPower";
            this.appPower.Size = new Size(170, 40);
            this.appPower.TabIndex = 69;
            this.appPower.Text = "9999.00W";
            // 
            // tdjpTimeUsage
            // 
            this.tdjpTimeUsage.BackgroundImageLayout = ImageLayout.None;
            this.tdjpTimeUsage.Enabled = false;
            this.tdjpTimeUsage.Location = new Point(690, 801);
            this.tdjpTimeUsage.Name = "tdjpTimeUsage";
            this.tdjpTimeUsage.Size = new Size(580, 130);
            this.tdjpTimeUsage.TabIndex = 58;
            this.tdjpTimeUsage.TabStop = false;
            // 
            // tdjpPowerUsage
            // 
            this.tdjpPowerUsage.BackgroundImageLayout = ImageLayout.None;
            this.tdjpPowerUsage.Enabled = false;
            this.tdjpPowerUsage.Location = new Point(4, 801);
            this.tdjpPowerUsage.Name = "tdjpPowerUsage";
            this.tdjpPowerUsage.Size = new Size(580, 130);
            this.tdjpPowerUsage.TabIndex = 57;
            this.tdjpPowerUsage.TabStop = false;
            // 
            // picBoxB1
            // 
            this.picBoxB1.BackgroundImageLayout = ImageLayout.None;
            this.picBoxB1.Enabled = false;
            this.picBoxB1.Location = new Point(690, 18);
            this.picBoxB1.Name = "picBoxB1";
            this.picBoxB1.Size = new Size(240, 240);
            this.picBoxB1.TabIndex = 42;
            this.picBoxB1.TabStop = false;
            // 
            // picBoxA1
            // 
            this.picBoxA1.BackgroundImageLayout = ImageLayout.None;
            this.picBoxA1.Enabled = false;
            this.picBoxA1.Location = new Point(4, 18);
            this.picBoxA1.Name = "picBoxA1";
            this.picBoxA1.Size = new Size(240, 240);
            this.picBoxA1.TabIndex = 37;
            this.picBoxA1.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.Transparent;
            this.panel2.Controls.Add(this.regAll);
            this.panel2.Dock = DockStyle.Left;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(280, 754);
            this.panel2.TabIndex = 38;
            // 
            // regAll
            // 
            this.regAll.FlatAppearance.BorderColor = Color.Gray;
            this.regAll.FlatAppearance.BorderSize = 0;
            this.regAll.FlatAppearance.MouseDownBackColor = Color.FromArgb(103, 109, 114);
            this.regAll.FlatAppearance.MouseOverBackColor = Color.FromArgb(85, 90, 94);
            this.regAll.FlatStyle = FlatStyle.Flat;
            this.regAll.Font = new Font("Segoe UI", 18F);
            this.regAll.ForeColor = Color.White;
            this.regAll.Location = new Point(16, 18);
            this.regAll.Margin = new Padding(20, 6, 3, 6);
            this.regAll.Name = "regAll";
            this.regAll.Size = new Size(256, 50);
            this.regAll.TabIndex = 89;
            this.regAll.Text = "ALL";
            this.regAll.TextAlign = ContentAlignment.TopCenter;
            this.regAll.Visible = false;
            // 
            // EMSEnergySubPage
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.FromArgb(67, 71, 74);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Font = new Font("Segoe UI", 24F);
            this.Margin = new Padding(8, 9, 8, 9);
            this.Name = "EMSEnergySubPage";
            this.Size = new Size(1128, 754);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.tdjpTemperatures)).EndInit();
            ((ISupportInitialize)(this.tdjpDimLvUsage)).EndInit();
            ((ISupportInitialize)(this.allInputChart)).EndInit();
            ((ISupportInitialize)(this.allPowerChart)).EndInit();
            ((ISupportInitialize)(this.tdjpTimeUsage)).EndInit();
            ((ISupportInitialize)(this.tdjpPowerUsage)).EndInit();
            ((ISupportInitialize)(this.picBoxB1)).EndInit();
            ((ISupportInitialize)(this.picBoxA1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
