/*
 * Hosts the screen that builds and uploads a gateway's user-interface scripts, with tabs for
 * regions, a floor view, advance features, gateway features, luminaire options and the upload log.
 * setAccessDevice binds the configuration, gateway and channel. updateViews then copies the
 * gateway's UIConfig into tree nodes and check boxes, and the check and tree handlers write user
 * edits back into that same UIConfig. The stopHandleEvents flag stops that write-back while the
 * code itself is refreshing controls. The generate button passes uploadQuickSetup to
 * DaemonBackAccessManager.startProcessWaitForm, which runs a V3 or V4 script generator one step at
 * a time and stops at the first failed step or cancel request. After a full run the generator is
 * kept, so edited script text can be compiled and uploaded again.
 */
using mivanor.agv4.configurator.engines.advfeat;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.config.codegen;
using mivanor.agv4.implement.ble;
using mivanor.agv4.implement.serial;
using mivanor.agv4.implement.smpip;
using mivanor.agv4.implement.v3old;
using mivanor.agv4.implement.v3old.cmdobj;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.engines {
    /// <summary>
    /// The user control for this screen; its shown state all lives in the gateway's UIConfig, and
    /// this control holds only references to it plus the last generation result.
    /// </summary>
    public class AGV4UI_Main : UserControl, LanguagChangable {
        /// <summary>
        /// Configuration file bound by setAccessDevice; it is passed to the V3 generator, the
        /// smartphone descriptor step, the cross-channel editor and the QR popup.
        /// </summary>
        private MivanorConfiguration cnfFile = null;
        /// <summary>
        /// Gateway whose AccessLayer type chooses the V3 or V4 path and whose UIConfig every view
        /// and handler reads and writes; most methods dereference it without a null check, so
        /// setAccessDevice must bind it first.
        /// </summary>
        private MivanorGateway gateway = null;
        private DALIChannelControl channel = null;
        /// <summary>
        /// Generators from the last run that reached the end; button4_Click clears both and only
        /// one is set per successful run, so button1_Click finds at most one of them non-null.
        /// </summary>
        private SimpleUIScriptGeneratorV4 LastGeneratorV4;
        private AGV3UIScriptGeneratorV3 LastGeneratorV3;
        /// <summary>
        /// Message ids mapped to display texts, which changeLanguageTextAtPost replaces with
        /// translations; advance-feature nodes are found by comparing their Text to these values,
        /// so a node is bound only while its text equals the current entry.
        /// </summary>
        private Dictionary<string, string> suplTexts = new Dictionary<string, string> { { "msgK03", "Initialize..." }, { "msgK04", "Setup input devices..." },
        { "msgK05", "Generate codes and save..." }, { "msgK06", "Generate Simple UI Description" }, { "msgK07", "Completed..." },
        { "msgK08", "Please, confirm that you would like to make changes to the user interfaces.\r\nPlease, click on Yes to continue." },
        { "msgK09", "Make User Interfaces" }, { "msgK51", "Circadian Lighting" }, { "msgK52", "Midday Rest CCT" },
        {"msgK53","Energy Manager" },{"msgK54","Off Hour Manager" },{"msgK55","Cross Talk"},{ "msgK56","ModBus TCP Service"}
        ,{ "msgK57","MQTT Service"},{ "msgK58","Cross Channel"}
        };

        /// <summary>
        /// Cloud server address and port strings, refreshed from the "COMPANY" text set; the ports
        /// are parsed to numbers only when a generation run writes them into the gateway's device
        /// information.
        /// </summary>
        private Dictionary<string, string> suplTexts2 = new Dictionary<string, string> { { "msgTMIP", "203.0.113.10" }, { "msgTMPR", "8028" },
            { "msgCLIP", "203.0.113.10" }, { "msgCLPR", "8018" } };

        /// <summary>
        /// Editor panels are created once and reused; a selection handler swaps the matching one
        /// into a split container's right panel.
        /// </summary>
        private AdvanceFeature_CircadianCCT advCircLight = new AdvanceFeature_CircadianCCT();
        private AdvanceFeature_MiddayRestCCT advMidday = new AdvanceFeature_MiddayRestCCT();
        private AdvanceFeature_OfficeOffManager advOfficeOff = new AdvanceFeature_OfficeOffManager();
        private engines.advfeat.AdvanceFeature_EMSManager advEMS = new AdvanceFeature_EMSManager();
        /// <summary>
        /// The ModBus, MQTT and cross-channel editors can be shown from either tree, and a WinForms
        /// control has a single parent, so adding one to a panel takes it out of the other.
        /// </summary>
        private AdvanceFeature_ModBusTCP advModBus = new AdvanceFeature_ModBusTCP();
        private AdvanceFeature_MQTTService advMQTT = new AdvanceFeature_MQTTService();
        private AdvanceFeature_CrossChannelTalk advCXChnl = new AdvanceFeature_CrossChannelTalk();

        /// <summary>
        /// Off labels in seven languages, three per language.
        /// </summary>
        private string[] DefaultOffValues = new string[] {"LIGHT OFF" , "TURN OFF" , "OFF"     ,
"ライトオフ"   , "電源オフ"   , "オフ"     ,
"выключить свет", "Выключение" , "выключенный",
"關燈"     , "關閉電源"   , "關閉"      ,
"LUMIÈRE ÉTEINTE", "ÉTEINDRE"    , "DÉSACTIVÉ"   ,
"LICHT AUS" , "ABSCHALTEN" , "AUS"       ,
"LUCI SPENTE" , "SPEGNERE"    , "SPENTO"      };

        /// <summary>
        /// Script text from the last successful run, which the Show Scripts button copies into the
        /// log box.
        /// </summary>
        private string generatedCodes = "";
        /// <summary>
        /// While true, the check and tree handlers return at once, so controls set by code are not
        /// written back into UIConfig.
        /// </summary>
        private bool stopHandleEvents = false;

        private IContainer components = null;
        private Button btnGSUP;
        private TabControl tabControl1;
        private TabPage tbRGCTL;
        private TabPage tbADVFET;
        private TabPage tbCTLUPL;
        private Panel panel2;
        private Panel panel1;
        private TextBox xF2_Note;
        private SplitContainer splitAdvFeatures;
        private AGTreeView advCtrlList;
        private Label xF3_lbNOTE2;
        private Label xF3_lbNOTE;
        private TabPage tbFlrCtrl;
        private AGV4UI_UIGraphicFloors ignoreGraphicFloor;
        private AGV4UI_UIRegion ignoreUIRegions;
        private Panel tbCTLOpt;
        private AGCheckBox cbRmvGrpLum;
        private AGCheckBox cbAddGrpLum;
        private AGCheckBox cbRstAllLum;
        private Label lbUPLM;
        private AGCheckBox cbUPDLSce;
        private AGCheckBox cbUpScene;
        private AGCheckBox cbUpRegion;
        private Label lbUPDOpt;
        private AGCheckBox cbUpLamp;
        private AGCheckBox cbRenFDTme;
        private AGCheckBox cbActCloud;
        private Button btnQRCDGen;
        private TabPage tbSrvFuncs;
        private SplitContainer splitAdvGateFuns;
        private AGTreeView advFunList;
        private Label xF3_lbNOTE3;
        private Button btnRecNUpd;
        private Button btnShnScpt;
        private Label label1;
        private TabPage tbCTLPara;
        private Panel panel4;

        /// <summary>
        /// Translation runs before the node renames below, so nodes take the translated texts that
        /// updateViews later compares against.
        /// </summary>
        public AGV4UI_Main()    {
            InitializeComponent();
            changeLanguageTextAtPost();
            advCtrlList.Nodes[0].Text = suplTexts["msgK51"];
            advCtrlList.Nodes[1].Text = suplTexts["msgK52"];
            // Node 2 takes the msgK53 text in place of the text set by InitializeComponent, which
            // updateViews needs in order to match and bind this node.
            advCtrlList.Nodes[2].Text = suplTexts["msgK53"];
            advCtrlList.Nodes[3].Text = suplTexts["msgK54"];
            advCtrlList.Nodes[4].Text = suplTexts["msgK56"];
            advCtrlList.Nodes[5].Text = suplTexts["msgK57"];
            // Removes the MQTT node at index 5, leaving five advance-feature nodes.
            advCtrlList.Nodes.RemoveAt(5);

            advCircLight.Dock = DockStyle.Fill;
            advMidday.Dock = DockStyle.Fill;
            advOfficeOff.Dock = DockStyle.Fill;
            advEMS.Dock = DockStyle.Fill;
            advModBus.Dock = DockStyle.Fill;
            advMQTT.Dock = DockStyle.Fill;
            advCXChnl.Dock = DockStyle.Fill;
        }

        private void onDataChange(object source, object p1, int p2, int p3, int p4) {
        }

        /// <summary>
        /// Rebinds only when the configuration's first renew flag is set (the flag is cleared as it
        /// is used) or when both the gateway and the channel differ from the current ones;
        /// otherwise the earlier binding stays. In every case the gateway-feature list and all
        /// views are rebuilt afterwards.
        /// </summary>
        public void setAccessDevice(MivanorConfiguration cF, MivanorGateway daligateway, DALIChannelControl chnl) {
            bool isChange = false;
            if (cF != null && cF.RenewFlags[0]) {
                cF.RenewFlags[0] = false;
                isChange = true;
            }

            if (gateway != daligateway && channel != chnl) {
                isChange = true;
            }

            if (isChange) {
                gateway = daligateway;
                channel = chnl;
                cnfFile = cF;

                // The floor view also receives the configuration's main UI file, so cF must not be
                // null when a rebind happens.
                ignoreGraphicFloor.setAccessDevice(daligateway, cF.mainUIFile());
                ignoreUIRegions.setAccessDevice(daligateway);
            }

            splitAdvFeatures.SplitterWidth = 10;
            // Clearing and adding nodes must not fire the check handlers against UIConfig.
            stopHandleEvents = true;
            // Clears the cross-channel node added by InitializeComponent; it is added again only
            // for V3 and simple-IP access layers, along with the cloud check box and the QR-code
            // button.
            advFunList.Nodes.Clear();
            // Uses the gateway field, which still holds the earlier gateway when no rebind
            // happened.
            if (gateway.AccessLayer is MivanorV3AccessImp || gateway.AccessLayer is AGV4SimpleIPAccessImp) {
                advFunList.Nodes.Add(suplTexts["msgK58"]);
                cbActCloud.Visible = true;
                btnQRCDGen.Visible = true;
            }
            else {
                advFunList.Nodes.Clear();
                cbActCloud.Visible = false;
                btnQRCDGen.Visible = false;
            }

            updateViews();
            stopHandleEvents = false;
        }

        /// <summary>
        /// Copies UIConfig into the controls with events muted. Each node whose text matches a
        /// known feature gets that feature object as Tag and is checked from its Enabled flag. A
        /// node that matches nothing keeps its old Tag, so a fresh one stays untagged and
        /// BeforeCheck blocks checking it.
        /// </summary>
        private void updateViews() {
            stopHandleEvents = true;
            for (int i = 0; i < advCtrlList.Nodes.Count; i++) {
                if (advCtrlList.Nodes[i].Text == suplTexts["msgK51"]) {
                    advCtrlList.Nodes[i].Tag = gateway.UIConfig.AdvCircadianLighting;
                    advCtrlList.Nodes[i].Checked = gateway.UIConfig.AdvCircadianLighting.Enabled;
                }
                if (advCtrlList.Nodes[i].Text == suplTexts["msgK52"]) {
                    advCtrlList.Nodes[i].Tag = gateway.UIConfig.AdvMiddayRest;
                    advCtrlList.Nodes[i].Checked = gateway.UIConfig.AdvMiddayRest.Enabled;
                }
                if (advCtrlList.Nodes[i].Text == suplTexts["msgK53"]) {
                    advCtrlList.Nodes[i].Tag = gateway.UIConfig.AdvEnergyManager;
                    advCtrlList.Nodes[i].Checked = gateway.UIConfig.AdvEnergyManager.Enabled;
                }
                if (advCtrlList.Nodes[i].Text == suplTexts["msgK54"]) {
                    advCtrlList.Nodes[i].Tag = gateway.UIConfig.AdvOfficeOff;
                    advCtrlList.Nodes[i].Checked = gateway.UIConfig.AdvOfficeOff.Enabled;
                }
                if (advCtrlList.Nodes[i].Text == suplTexts["msgK55"]) {
                    advCtrlList.Nodes[i].Tag = gateway.UIConfig.AdvCrossChnl;
                    advCtrlList.Nodes[i].Checked = gateway.UIConfig.AdvCrossChnl.Enabled;
                }
                if (advCtrlList.Nodes[i].Text == suplTexts["msgK56"]) {
                    advCtrlList.Nodes[i].Tag = gateway.UIConfig.AdvModBusTCP;
                    advCtrlList.Nodes[i].Checked = gateway.UIConfig.AdvModBusTCP.Enabled;
                }
                if (advCtrlList.Nodes[i].Text == suplTexts["msgK57"]) {
                    advCtrlList.Nodes[i].Tag = gateway.UIConfig.AdvMQTT;
                    advCtrlList.Nodes[i].Checked = gateway.UIConfig.AdvMQTT.Enabled;
                }
            }

            // The gateway-feature list holds at most the cross-channel node after setAccessDevice,
            // but all three gateway features are matched here.
            for (int i = 0; i < advFunList.Nodes.Count; i++) {
                if (advFunList.Nodes[i].Text == suplTexts["msgK58"]) {
                    advFunList.Nodes[i].Tag = gateway.UIConfig.AdvCrossChnl;
                    advFunList.Nodes[i].Checked = gateway.UIConfig.AdvCrossChnl.Enabled;
                }
                if (advFunList.Nodes[i].Text == suplTexts["msgK56"]) {
                    advFunList.Nodes[i].Tag = gateway.UIConfig.AdvModBusTCP;
                    advFunList.Nodes[i].Checked = gateway.UIConfig.AdvModBusTCP.Enabled;
                }
                if (advFunList.Nodes[i].Text == suplTexts["msgK57"]) {
                    advFunList.Nodes[i].Tag = gateway.UIConfig.AdvMQTT;
                    advFunList.Nodes[i].Checked = gateway.UIConfig.AdvMQTT.Enabled;
                }
            }

            // Reloads the option check boxes from ConifgOptions, overriding their designer
            // defaults such as the pre-checked region-group box.
            cbRstAllLum.Checked = gateway.UIConfig.ConifgOptions.ResetAllAttributes;
            cbAddGrpLum.Checked = gateway.UIConfig.ConifgOptions.AddToRegions;
            cbRmvGrpLum.Checked = gateway.UIConfig.ConifgOptions.RemoveNoneRegionpGroup;
            cbUPDLSce.Checked = gateway.UIConfig.ConifgOptions.RenewScenes;
            cbRenFDTme.Checked = gateway.UIConfig.ConifgOptions.UpdateFadingTime;
            cbUpRegion.Checked = gateway.UIConfig.ConifgOptions.UIUpdateRegionName;
            cbUpScene.Checked = gateway.UIConfig.ConifgOptions.UIUpdateSceneName;
            cbUpLamp.Checked = gateway.UIConfig.ConifgOptions.UIUpdateLampName;
            cbActCloud.Checked = gateway.UIConfig.ConifgOptions.ActivateCloud;
            stopHandleEvents = false;
        }

        /// <summary>
        /// Linear search with exact, case-sensitive comparison; returns the first region whose name
        /// matches, or null.
        /// </summary>
        public UICnfRegion isRegionNameFound(string name) {
            for (int i = 0; i < gateway.UIConfig.Regions.Count; i++) {
                if (gateway.UIConfig.Regions[i].Name == name) {
                    return gateway.UIConfig.Regions[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Raises grpNo until no region uses it, rescanning from the start after each bump.
        /// Example: regions using groups 3, 4 and 6 with grpNo 3 go 3→4→5, and 5 is returned; no
        /// upper limit is applied.
        /// </summary>
        private int nextAvailableGroupNo(int grpNo) {
            bool foundDup = true;
            while (foundDup) {
                foundDup = false;
                for (int i = 0; i < gateway.UIConfig.Regions.Count; i++) {
                    if (gateway.UIConfig.Regions[i].DALIGroupNo == grpNo) {
                        grpNo++;
                        foundDup = true;
                        break;
                    }
                }
            }
            return grpNo;
        }

        private void button4_Click(object sender, EventArgs e) {
            // Nothing runs unless the user confirms with Yes.
            if (MessageBox.Show(suplTexts["msgK08"], suplTexts["msgK09"], MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            // Takes a snapshot of the five luminaire options in the order that
            // stepUpdateLuminaires expects; the three UI-name options are not included and are
            // read live from ConifgOptions during the run.
            bool[] sets = new bool[] { gateway.UIConfig.ConifgOptions.ResetAllAttributes ,gateway.UIConfig.ConifgOptions.AddToRegions ,
                gateway.UIConfig.ConifgOptions.RemoveNoneRegionpGroup , gateway.UIConfig.ConifgOptions.RenewScenes, gateway.UIConfig.ConifgOptions.UpdateFadingTime};
            // Hides the recompile panel and forgets the earlier generator, so recompiling stays
            // unavailable until this run finishes; the log box starts empty.
            panel4.Visible = false;
            LastGeneratorV3 = null;
            LastGeneratorV4 = null;
            xF2_Note.Text = "";
            DaemonBackAccessManager.startProcessWaitForm(uploadQuickSetup, sets, null, null);
        }

        /// <summary>
        /// Control.Invoke runs the append on the thread that owns the control and waits for it, so
        /// the worker's log lines arrive in order.
        /// </summary>
        private void appendProcessMsg(string msg) {
            this.Invoke(new Action(() => {
                xF2_Note.Text += msg;
            }));
        }

        /// <summary>
        /// Runs the full generation as a sequence of steps. Each step that fails logs its name and
        /// returns, and a cancel check between steps ends the run quietly. Success only stores the
        /// generator and code and shows the recompile panel.
        /// </summary>
        private void uploadQuickSetup(ProcessingMessage pm) {
            appendProcessMsg("Start Processing...\r\n");

            string returnErrorMSG = "";
            // DALI_MuteTempStop is moved 30 minutes ahead for the run; the finally block sets it
            // back to now on every exit, including early returns and exceptions. The try has no
            // catch, so exceptions still reach the caller.
            CommonAttributes.DALI_MuteTempStop = DateTime.Now.AddMinutes(30);
            try {
                // Parameter1 carries the bool array built by button4_Click.
                bool[] sets = (bool[])pm.Parameter1;
                // V3 path. An access layer that fits neither branch logs only the start message
                // and ends.
                if (gateway.AccessLayer is MivanorV3AccessImp) {//V3////////////////////////////////////////////
                    AGV3UIScriptGeneratorV3 v3 = new AGV3UIScriptGeneratorV3(cnfFile, gateway);

                    appendProcessMsg("  Initialize...\r\n");
                    if (!v3.step1Initialize()) {
                        appendProcessMsg("Error at: step1Initialize");
                        return;
                    }

                    if (pm.Cancel.Value) return;
                    var v3c = (MivanorV3AccessImp)gateway.AccessLayer;

                    // The cloud service id is generated before the server settings below are
                    // filled in.
                    gateway.Cache.DeviceInformation.AGV3Extend.generateCloudServiceID(v3c);
                    // With cloud on, the server info gets type 1 and the configured address and
                    // port; int.TryParse leaves the port at 0 if the text does not parse. With
                    // cloud off it gets type 0, an all-zero address and port 0, and an info object
                    // is created first if none exists.
                    if (gateway.UIConfig.ConifgOptions.ActivateCloud) {
                        if (gateway.Cache.DeviceInformation.AGV3Extend.AGCloudServer == null) {
                            gateway.Cache.DeviceInformation.AGV3Extend.AGCloudServer = new AGV3RemoteServerInfo();
                        }

                        gateway.Cache.DeviceInformation.AGV3Extend.AGCloudServer.ServerType = 1;
                        gateway.Cache.DeviceInformation.AGV3Extend.AGCloudServer.ServerIP = suplTexts2["msgCLIP"];
                        int.TryParse(suplTexts2["msgCLPR"], out gateway.Cache.DeviceInformation.AGV3Extend.AGCloudServer.ServerPort);
                        gateway.Cache.DeviceInformation.AGV3Extend.AGCloudServer.ServerType = 1;
                    }
                    else {
                        if (gateway.Cache.DeviceInformation.AGV3Extend.AGCloudServer == null) {
                            gateway.Cache.DeviceInformation.AGV3Extend.AGCloudServer = new AGV3RemoteServerInfo();
                        }
                        gateway.Cache.DeviceInformation.AGV3Extend.AGCloudServer.ServerType = 0;
                        gateway.Cache.DeviceInformation.AGV3Extend.AGCloudServer.ServerIP = "0.0.0.0";
                        gateway.Cache.DeviceInformation.AGV3Extend.AGCloudServer.ServerPort = 0;
                    }

                    appendProcessMsg("  Clean up the gateway's resources...\r\n");
                    // Steps that take the cancel flag by ref can read a cancel request made while
                    // they are still running.
                    if (!v3.step2ClearResource(ref pm.Cancel.Value)) {
                        appendProcessMsg("Error at: step2ClearResource");
                        return;
                    }

                    if (pm.Cancel.Value) return;
                    appendProcessMsg("  Organize all resources...\r\n");
                    if (!v3.step3GenerateRegionAndInputVariables()) {
                        appendProcessMsg("Error at: step3GenerateRegionAndInputVariables");
                        return;
                    }

                    if (pm.Cancel.Value) return;
                    appendProcessMsg("  Reset and clean up input instances' parameters...\r\n");
                    if (!v3.step4ClearnupInputInstances(ref pm.Cancel.Value)) {
                        appendProcessMsg("Error at: step4ClearnupInputInstances");
                        return;
                    }

                    if (pm.Cancel.Value) return;
                    appendProcessMsg("  Initialize input instance parameters...\r\n");
                    if (!v3.step5SetupInputInstances(ref pm.Cancel.Value)) {
                        appendProcessMsg("Error at: step5SetupInputInstances");
                        return;
                    }

                    if (pm.Cancel.Value) return;
                    appendProcessMsg("  Script code auto-generation...\r\n");
                    if (!v3.step6GenerateCodes(ref pm.Cancel.Value)) {
                        appendProcessMsg("Error at: step6GenerateCodes");
                        return;
                    }

                    if (pm.Cancel.Value) return;
                    appendProcessMsg("  Compile and upload codes...\r\n");
                    int ErrorIndex = v3.step7CompileCodes(true, ref pm.Cancel.Value);
                    if (ErrorIndex >= 0) {
                        appendProcessMsg("Error at: step7CompileCodes \r\n" +
                            "          Error Line #" + (ErrorIndex + 1) + "\r\n" +
                            "          The completed scripts are:\r\n"+
                            "          \r\n" +
                            "          \r\n" +
                            v3.Codes.ToString()
                            );
                        return;
                    }

                    if (pm.Cancel.Value) return;
                    appendProcessMsg("  Generate user access files...\r\n");
                    // The three UI-name options are read from ConifgOptions at this point, not
                    // from the snapshot.
                    if (!v3.step8GenerateSimpleUIDescriptor(ref pm.Cancel.Value,
                        gateway.UIConfig.ConifgOptions.UIUpdateRegionName,
                        gateway.UIConfig.ConifgOptions.UIUpdateSceneName,
                        gateway.UIConfig.ConifgOptions.UIUpdateLampName)) {
                        appendProcessMsg("Error at: step8GenerateSimpleUIDescriptor");
                        return;
                    }

                    if (pm.Cancel.Value) return;
                    appendProcessMsg("  Save all files to the gateway...\r\n");
                    if (!v3.stepSaveCodeToGateway(ref pm.Cancel.Value, false, ref returnErrorMSG)) {
                        appendProcessMsg("Error at: stepSaveCodeToGateway (" + returnErrorMSG + ")");
                        return;
                    }

                    if (pm.Cancel.Value) return;
                    // Luminaires are updated only if at least one of the five snapshot options is
                    // set.
                    if (sets[0] || sets[1] || sets[2] || sets[3] || sets[4]) {
                        appendProcessMsg("  Reset and initialize luminaire parameters...\r\n");
                        if (!v3.stepUpdateLuminaires(ref pm.Cancel.Value, sets[0], sets[1], sets[2], sets[3], sets[4], ref returnErrorMSG)) {
                            appendProcessMsg("Error at: stepUpdateLuminaires (" + returnErrorMSG + ")");
                            return;
                        }
                    }

                    if (pm.Cancel.Value) return;
                    appendProcessMsg("  Restart the smart engine...\r\n");
                    // Asks for a restart with the opposite of the global DALI_MuteAllDevices flag.
                    if (!v3.stepLastRestartEngine(ref pm.Cancel.Value, !CommonAttributes.DALI_MuteAllDevices)) {
                        appendProcessMsg("Error at: stepLastRestartEngine");
                        return;
                    }

                    // Only a run that reaches this point keeps its script and generator and shows
                    // the recompile panel.
                    pm.setMessage(suplTexts["msgK07"]);
                    generatedCodes = v3.Codes.ToString();
                    LastGeneratorV3 = v3;
                    this.Invoke(new Action(() => {
                        xF2_Note.Text += "-- Finished --";
                        panel4.Visible = true;
                    }));
                }
                else if (gateway.AccessLayer is AGV4SerialAccessImp || gateway.AccessLayer is AGV4BLEAccessImp ||
                    gateway.AccessLayer is AGV4SimpleIPAccessImp) {//V4////////////////////////////////////////
                    // V4 path for serial, BLE and simple-IP access layers; this generator is built
                    // from the gateway alone and does not take the configuration file.
                    SimpleUIScriptGeneratorV4 v4 = new SimpleUIScriptGeneratorV4(gateway);

                    appendProcessMsg("  Initialize...\r\n");
                    if (!v4.step1Initialize()) {
                        appendProcessMsg("Error at: step1Initialize");
                        return;
                    }

                    if (pm.Cancel.Value) return;
                    appendProcessMsg("  Clean up the gateway's resources...\r\n");
                    if (!v4.step2ClearResource(ref pm.Cancel.Value)) {
                        appendProcessMsg("Error at: step2ClearResource");
                        return;
                    }

                    if (pm.Cancel.Value) return;
                    appendProcessMsg("  Organize all resources...\r\n");
                    if (!v4.step3GenerateRegionAndInputVariables()) {
                        appendProcessMsg("Error at: step3GenerateRegionAndInputVariables");
                        return;
                    }

                    if (pm.Cancel.Value) return;
                    appendProcessMsg("  Reset and clean up input instances' parameters...\r\n");
                    if (!v4.step4ClearnupInputInstances(ref pm.Cancel.Value)) {
                        appendProcessMsg("Error at: step4ClearnupInputInstances");
                        return;
                    }

                    if (pm.Cancel.Value) return;
                    appendProcessMsg("  Initialize input instance parameters...\r\n");
                    if (!v4.step5SetupInputInstances(ref pm.Cancel.Value)) {
                        appendProcessMsg("Error at: step5SetupInputInstances");
                        return;
                    }

                    if (pm.Cancel.Value) return;
                    appendProcessMsg("  Script code auto-generation...\r\n");
                    if (!v4.step6GenerateCodes(ref pm.Cancel.Value)) {
                        appendProcessMsg("Error at: step6GenerateCodes");
                        return;
                    }

                    if (pm.Cancel.Value) return;
                    appendProcessMsg("  Compile and upload codes...\r\n");
                    int ErrorIndex = v4.step7CompileCodes(true, ref pm.Cancel.Value);
                    // Only -1 counts as success in this branch.
                    if (ErrorIndex != -1) {
                        appendProcessMsg("Error at: step7CompileCodes \r\n" +
                            "          Error Line #" + (ErrorIndex + 1) + "\r\n" +
                            "          The completed scripts are:\r\n" +
                            "          \r\n" +
                            "          \r\n" +
                            v4.Codes.ToString()
                            );
                        return;
                    }

                    if (pm.Cancel.Value) return;
                    appendProcessMsg("  Generate and upload user access files...\r\n");

                    // Simple-IP gateways get the smartphone descriptor built with the
                    // configuration file and the progress message object. The cloud server is then
                    // written from suplTexts2: a parseable address is stored with a uint-parsed
                    // port, and anything else stores "::0" and port 0. The result is pushed
                    // through SmartEngineV4. The ActivateCloud option is not consulted in this
                    // branch.
                    if (gateway.AccessLayer is AGV4SimpleIPAccessImp) {
                        if (!v4.step8GenerateSimpleUIDescriptorSmartPhone(cnfFile, ref pm.Cancel.Value, pm)) {
                            appendProcessMsg("step8GenerateSimpleUIDescriptor");
                            return;
                        }

                        string ip = suplTexts2["msgCLIP"];
                        System.Net.IPAddress ipA;
                        if (System.Net.IPAddress.TryParse(ip, out ipA)) {
                            gateway.Cache.DeviceInformation.AGV4Extend.CloudServerV6IP = ip;
                            uint.TryParse(suplTexts2["msgCLPR"], out gateway.Cache.DeviceInformation.AGV4Extend.CloudServerPort);
                        }
                        else {
                            gateway.Cache.DeviceInformation.AGV4Extend.CloudServerV6IP = "::0";
                            gateway.Cache.DeviceInformation.AGV4Extend.CloudServerPort = 0;
                        }
                        gateway.SmartEngineV4.updateCloudAndGRIDParameters(gateway.Cache.DeviceInformation);
                    }
                    else {
                        if (!v4.step8GenerateSimpleUIDescriptor(ref pm.Cancel.Value)) {
                            appendProcessMsg("Error at: step8GenerateSimpleUIDescriptor");
                            return;
                        }
                    }

                    if (pm.Cancel.Value) return;
                    if (sets[0] || sets[1] || sets[2] || sets[3] || sets[4]) {
                        appendProcessMsg("  Reset and initialize luminaire parameters...\r\n");
                        // The V4 luminaire step takes no error-message argument, so its failure
                        // log shows only the step name.
                        if (!v4.stepUpdateLuminaires(ref pm.Cancel.Value, sets[0], sets[1], sets[2], sets[3], sets[4])) {
                            appendProcessMsg("Error at: stepUpdateLuminaires");
                            return;
                        }
                    }

                    if (pm.Cancel.Value) return;
                    appendProcessMsg("  Restart the smart engine...\r\n");
                    // Same restart rule as V3, but the cancel flag is the last argument here.
                    if (!v4.stepLastRestartEngine(!CommonAttributes.DALI_MuteAllDevices, ref pm.Cancel.Value)) {
                        appendProcessMsg("Error at: stepLastRestartEngine");
                        return;
                    }

                    pm.setMessage(suplTexts["msgK07"]);
                    generatedCodes = v4.Codes.ToString();
                    LastGeneratorV4 = v4;
                    this.Invoke(new Action(() => {
                        xF2_Note.Text += "-- Finished --";
                        panel4.Visible = true;
                    }));
                }
            }
            finally {
                CommonAttributes.DALI_MuteTempStop = DateTime.Now;
            }
        }

        /// <summary>
        /// Replaces the right panel with the editor that fits the selected node's Tag type and
        /// points that editor at the tag object. Cross channel is given the configuration file
        /// instead of the gateway, and a node with no matching tag leaves the panel empty.
        /// </summary>
        private void agTreeView1_AfterSelect(object sender, TreeViewEventArgs e) {
            if (e.Node == null) return;

            splitAdvFeatures.Panel2.Controls.Clear();
            if (e.Node.Tag is UICnfAdvCtrl_CircadianLighting) {
                this.splitAdvFeatures.Panel2.Controls.Add(advCircLight);
                advCircLight.changeWorkingObject(gateway, (UICnfAdvCtrl_CircadianLighting)e.Node.Tag);
            }
            else if (e.Node.Tag is UICnfAdvCtrl_MiddayRestCCT) {
                this.splitAdvFeatures.Panel2.Controls.Add(advMidday);
                advMidday.changeWorkingObject(gateway, (UICnfAdvCtrl_MiddayRestCCT)e.Node.Tag);
            }
            else if (e.Node.Tag is UICnfAdvCtrl_OfficeOffControl) {
                this.splitAdvFeatures.Panel2.Controls.Add(advOfficeOff);
                advOfficeOff.changeWorkingObject(gateway, (UICnfAdvCtrl_OfficeOffControl)e.Node.Tag);
            }
            else if (e.Node.Tag is UICnfAdvCtrl_EnergyManagement) {
                this.splitAdvFeatures.Panel2.Controls.Add(advEMS);
                advEMS.changeWorkingObject(gateway, (UICnfAdvCtrl_EnergyManagement)e.Node.Tag);
            }
            else if (e.Node.Tag is UICnfAdvCtrl_ModBusTCP) {
                this.splitAdvFeatures.Panel2.Controls.Add(advModBus);
                advModBus.changeWorkingObject(gateway, (UICnfAdvCtrl_ModBusTCP)e.Node.Tag);
            }
            else if (e.Node.Tag is UICnfAdvCtrl_MQTTService) {
                this.splitAdvFeatures.Panel2.Controls.Add(advMQTT);
                advMQTT.changeWorkingObject(gateway, (UICnfAdvCtrl_MQTTService)e.Node.Tag);
            }
            else if (e.Node.Tag is UICnfAdvCtrl_CrossChannel) {
                this.splitAdvFeatures.Panel2.Controls.Add(advCXChnl);
                advCXChnl.changeWorkingObject(cnfFile, (UICnfAdvCtrl_CrossChannel)e.Node.Tag);
            }
        }

        /// <summary>
        /// Shared by both trees. A node without a Tag cannot be checked, because nothing would
        /// receive the state; refreshes by code skip this rule.
        /// </summary>
        private void advCtrlList_BeforeCheck(object sender, TreeViewCancelEventArgs e) {
            if (e.Node == null || stopHandleEvents) return;
            if (e.Node.Tag == null) {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Shared by both trees; stores the new check state in Enabled, but only for tags that are
        /// UICnfUserInputControls.
        /// </summary>
        private void advCtrlList_AfterCheck(object sender, TreeViewEventArgs e) {
            if (e.Node == null || stopHandleEvents) return;
            if (e.Node.Tag is UICnfUserInputControls) {
                ((UICnfUserInputControls)e.Node.Tag).Enabled = e.Node.Checked;
            }
        }

        /// <summary>
        /// Applies translations to this control's child controls by name, then to the two text
        /// tables; it runs in the constructor before node texts are assigned.
        /// </summary>
        public void changeLanguageTextAtPost() {
            ToolDisplayLanguage.roundDisplayTextByName(this, "UIV4UIMainFM");
            ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "UIV4UIMainFM");
            ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts2, "COMPANY");
        }

        /// <summary>
        /// Removes the region from UIConfig and reloads the views; a gateway must already be bound.
        /// </summary>
        public void removeOneRegion(UICnfRegion reg) {
            gateway.UIConfig.Regions.Remove(reg);
            updateViews();
        }

        /// <summary>
        /// Shared by the region, scene and lamp name boxes; each change writes all three, so they
        /// always match their boxes.
        /// </summary>
        private void cbUpRegion_CheckedChanged(object sender, EventArgs e) {
            if (stopHandleEvents) return;
            this.gateway.UIConfig.ConifgOptions.UIUpdateRegionName = cbUpRegion.Checked;
            this.gateway.UIConfig.ConifgOptions.UIUpdateSceneName = cbUpScene.Checked;
            this.gateway.UIConfig.ConifgOptions.UIUpdateLampName = cbUpLamp.Checked;
        }

        /// <summary>
        /// Shared by the five luminaire option boxes, writing all five on each change.
        /// </summary>
        private void cbRstAllLum_CheckedChanged(object sender, EventArgs e) {
            if (stopHandleEvents) return;
            this.gateway.UIConfig.ConifgOptions.ResetAllAttributes = cbRstAllLum.Checked;
            this.gateway.UIConfig.ConifgOptions.AddToRegions = cbAddGrpLum.Checked;
            this.gateway.UIConfig.ConifgOptions.RemoveNoneRegionpGroup = cbRmvGrpLum.Checked;
            this.gateway.UIConfig.ConifgOptions.RenewScenes = cbUPDLSce.Checked;
            this.gateway.UIConfig.ConifgOptions.UpdateFadingTime = cbRenFDTme.Checked;
        }

        private void cbActCloud_CheckedChanged(object sender, EventArgs e) {
            if (stopHandleEvents) return;
            this.gateway.UIConfig.ConifgOptions.ActivateCloud = cbActCloud.Checked;
        }

        /// <summary>
        /// Opens the auto-login QR-code popup modally for the bound configuration and gateway.
        /// </summary>
        private void button2_Click(object sender, EventArgs e) {
            PopupQRcodeForm QRCode = new PopupQRcodeForm(cnfFile, gateway);
            QRCode.ShowDialog();
        }

        /// <summary>
        /// Same swap as the advance-feature tree, for the gateway-feature panel; showing an editor
        /// here takes it out of the other panel.
        /// </summary>
        private void advFunList_AfterSelect(object sender, TreeViewEventArgs e) {
            if (e.Node == null) return;

            splitAdvGateFuns.Panel2.Controls.Clear();
            if (e.Node.Tag is UICnfAdvCtrl_ModBusTCP) {
                this.splitAdvGateFuns.Panel2.Controls.Add(advModBus);
                advModBus.changeWorkingObject(gateway, (UICnfAdvCtrl_ModBusTCP)e.Node.Tag);
            }
            else if (e.Node.Tag is UICnfAdvCtrl_MQTTService) {
                this.splitAdvGateFuns.Panel2.Controls.Add(advMQTT);
                advMQTT.changeWorkingObject(gateway, (UICnfAdvCtrl_MQTTService)e.Node.Tag);
            }
            else if (e.Node.Tag is UICnfAdvCtrl_CrossChannel) {
                this.splitAdvGateFuns.Panel2.Controls.Add(advCXChnl);
                advCXChnl.changeWorkingObject(cnfFile, (UICnfAdvCtrl_CrossChannel)e.Node.Tag);
            }
        }

        /// <summary>
        /// Replaces the progress log with the last generated script so it can be edited before
        /// recompiling.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e) {
            xF2_Note.Text = generatedCodes;
        }

        /// <summary>
        /// Compiles the log box's text through whichever generator the last successful run kept and
        /// uploads it; the box must hold script text, normally placed there by Show Scripts.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            if(LastGeneratorV3 != null) {
                bool cancel = false;
                string returnErrorMSG = "";
                LastGeneratorV3.Codes.Clear();
                LastGeneratorV3.Codes.Append(xF2_Note.Text);
                // cancel is a local flag that stays false, so this compile and upload cannot be
                // cancelled.
                int ErrorIndex = LastGeneratorV3.step7CompileCodes(true, ref cancel);
                // The error index is 0-based and shown 1-based, as in the generation run.
                if (ErrorIndex >= 0) {
                    MessageBox.Show("##Error - Error Line: " + (ErrorIndex + 1));
                    return;
                }
                LastGeneratorV3.stepSaveCodeToGateway(ref cancel, false, ref returnErrorMSG);
            }
            else if (LastGeneratorV4 != null) {
                bool cancel = false;
                LastGeneratorV4.Codes.Clear();
                LastGeneratorV4.Codes.Append(xF2_Note.Text);
                int ErrorIndex = LastGeneratorV4.step7CompileCodes(true, ref cancel);
                if (ErrorIndex >= 0) {
                    MessageBox.Show("##Error - Error Line: " + (ErrorIndex + 1));
                    return;
                }
                LastGeneratorV4.stepSaveCodeToGateway(ref cancel, false);
            }
        }

        /// <summary>
        /// Shows the caret position 1-based. Example: caret at character 12 on line index 1, which
        /// starts at character 8, gives column 4 and is shown as "2, 5".
        /// </summary>
        private void xF2_Note_CursorChanged(object sender, EventArgs e) {
            int line = xF2_Note.GetLineFromCharIndex(xF2_Note.SelectionStart);
            int col = xF2_Note.SelectionStart - xF2_Note.GetFirstCharIndexFromLine(line);
            line++;
            col++;
            label1.Text = "Cursor Location: " + line + ", " + col;
        }

        /// <summary>
        /// The sender and args are unused, so mouse and key events reuse the handler with nulls.
        /// </summary>
        private void xF2_Note_MouseDown(object sender, MouseEventArgs e) {
            xF2_Note_CursorChanged(null, null);
        }

        private void xF2_Note_KeyUp(object sender, KeyEventArgs e) {
            xF2_Note_CursorChanged(null, null);
        }

        /// <summary>
        /// Disposes the designer's component container, then the control itself.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Seven nodes are built: six go to the advance-feature tree and the
        /// cross-channel node goes to the gateway-feature tree. Node texts set here are replaced by
        /// the constructor and setAccessDevice, and check-box defaults are replaced by updateViews.
        /// </summary>
        private void InitializeComponent() {
            TreeNode nodeCircadian = new TreeNode("Circadian Lighting");
            TreeNode nodeMiddayCCT = new TreeNode("Midday Rest CCT");
            TreeNode nodeEMSManager = new TreeNode("Energy Management");
            TreeNode nodeOfficeOff = new TreeNode("Off Hour Manager");
            TreeNode nodeModBusTCP = new TreeNode("ModBus TCP Service");
            TreeNode nodeMqttServ = new TreeNode("MQTT Service");
            TreeNode nodeCrossChnl = new TreeNode("Cross Channel");
            this.btnGSUP = new Button();
            this.tabControl1 = new TabControl();
            this.tbRGCTL = new TabPage();
            this.tbFlrCtrl = new TabPage();
            this.tbADVFET = new TabPage();
            this.splitAdvFeatures = new SplitContainer();
            this.xF3_lbNOTE2 = new Label();
            this.tbSrvFuncs = new TabPage();
            this.splitAdvGateFuns = new SplitContainer();
            this.xF3_lbNOTE3 = new Label();
            this.tbCTLPara = new TabPage();
            this.tbCTLOpt = new Panel();
            this.lbUPDOpt = new Label();
            this.lbUPLM = new Label();
            this.tbCTLUPL = new TabPage();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.xF2_Note = new TextBox();
            this.panel4 = new Panel();
            this.btnShnScpt = new Button();
            this.btnRecNUpd = new Button();
            this.xF3_lbNOTE = new Label();
            this.panel2 = new Panel();
            this.btnQRCDGen = new Button();
            this.ignoreUIRegions = new AGV4UI_UIRegion();
            this.ignoreGraphicFloor = new AGV4UI_UIGraphicFloors();
            this.advCtrlList = new AGTreeView();
            this.advFunList = new AGTreeView();
            this.cbActCloud = new AGCheckBox();
            this.cbRenFDTme = new AGCheckBox();
            this.cbUpLamp = new AGCheckBox();
            this.cbUpScene = new AGCheckBox();
            this.cbUpRegion = new AGCheckBox();
            this.cbUPDLSce = new AGCheckBox();
            this.cbRmvGrpLum = new AGCheckBox();
            this.cbAddGrpLum = new AGCheckBox();
            this.cbRstAllLum = new AGCheckBox();
            this.tabControl1.SuspendLayout();
            this.tbRGCTL.SuspendLayout();
            this.tbFlrCtrl.SuspendLayout();
            this.tbADVFET.SuspendLayout();
            ((ISupportInitialize)(this.splitAdvFeatures)).BeginInit();
            this.splitAdvFeatures.Panel1.SuspendLayout();
            this.splitAdvFeatures.SuspendLayout();
            this.tbSrvFuncs.SuspendLayout();
            ((ISupportInitialize)(this.splitAdvGateFuns)).BeginInit();
            this.splitAdvGateFuns.Panel1.SuspendLayout();
            this.splitAdvGateFuns.SuspendLayout();
            this.tbCTLPara.SuspendLayout();
            this.tbCTLOpt.SuspendLayout();
            this.tbCTLUPL.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnGSUP
            // 
            this.btnGSUP.FlatStyle = FlatStyle.Flat;
            this.btnGSUP.Location = new Point(3, 6);
            this.btnGSUP.Name = "btnGSUP";
            this.btnGSUP.Size = new Size(350, 80);
            this.btnGSUP.TabIndex = 0;
            this.btnGSUP.Text = "Start User Interface Generation";
            this.btnGSUP.UseVisualStyleBackColor = true;
            this.btnGSUP.Click += new EventHandler(this.button4_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tbRGCTL);
            this.tabControl1.Controls.Add(this.tbFlrCtrl);
            this.tabControl1.Controls.Add(this.tbADVFET);
            this.tabControl1.Controls.Add(this.tbSrvFuncs);
            this.tabControl1.Controls.Add(this.tbCTLPara);
            this.tabControl1.Controls.Add(this.tbCTLUPL);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(1058, 589);
            this.tabControl1.TabIndex = 34;
            // 
            // tbRGCTL
            // 
            this.tbRGCTL.BackColor = SystemColors.Window;
            this.tbRGCTL.Controls.Add(this.ignoreUIRegions);
            this.tbRGCTL.Location = new Point(4, 25);
            this.tbRGCTL.Name = "tbRGCTL";
            this.tbRGCTL.Padding = new Padding(3);
            this.tbRGCTL.Size = new Size(1050, 560);
            this.tbRGCTL.TabIndex = 2;
            this.tbRGCTL.Text = "Region Controls";
            // 
            // tbFlrCtrl
            // 
            this.tbFlrCtrl.Controls.Add(this.ignoreGraphicFloor);
            this.tbFlrCtrl.Location = new Point(4, 25);
            this.tbFlrCtrl.Name = "tbFlrCtrl";
            this.tbFlrCtrl.Padding = new Padding(3);
            this.tbFlrCtrl.Size = new Size(1050, 560);
            this.tbFlrCtrl.TabIndex = 5;
            this.tbFlrCtrl.Text = "Graphical View";
            this.tbFlrCtrl.UseVisualStyleBackColor = true;
            // 
            // tbADVFET
            // 
            this.tbADVFET.BackColor = SystemColors.Window;
            this.tbADVFET.Controls.Add(this.splitAdvFeatures);
            this.tbADVFET.Controls.Add(this.xF3_lbNOTE2);
            this.tbADVFET.Location = new Point(4, 25);
            this.tbADVFET.Name = "tbADVFET";
            this.tbADVFET.Padding = new Padding(3);
            this.tbADVFET.Size = new Size(1050, 560);
            this.tbADVFET.TabIndex = 3;
            this.tbADVFET.Text = "Advance Features";
            // 
            // splitAdvFeatures
            // 
            this.splitAdvFeatures.BorderStyle = BorderStyle.FixedSingle;
            this.splitAdvFeatures.Dock = DockStyle.Fill;
            this.splitAdvFeatures.FixedPanel = FixedPanel.Panel1;
            this.splitAdvFeatures.Location = new Point(3, 51);
            this.splitAdvFeatures.Name = "splitAdvFeatures";
            this.splitAdvFeatures.Panel1.Controls.Add(this.advCtrlList);
            this.splitAdvFeatures.Size = new Size(1044, 509);
            this.splitAdvFeatures.SplitterDistance = 200;
            this.splitAdvFeatures.SplitterWidth = 10;
            this.splitAdvFeatures.TabIndex = 13;
            // 
            // xF3_lbNOTE2
            // 
            this.xF3_lbNOTE2.BorderStyle = BorderStyle.FixedSingle;
            this.xF3_lbNOTE2.Dock = DockStyle.Top;
            this.xF3_lbNOTE2.Font = new Font("Consolas", 12F);
            this.xF3_lbNOTE2.Location = new Point(3, 3);
            this.xF3_lbNOTE2.Name = "xF3_lbNOTE2";
            this.xF3_lbNOTE2.Size = new Size(1044, 48);
            this.xF3_lbNOTE2.TabIndex = 14;
            this.xF3_lbNOTE2.Text = "Advance Features are hosted in computers or tablets. It is not run in gateways' smart engine.";
            // 
            // tbSrvFuncs
            // 
            this.tbSrvFuncs.Controls.Add(this.splitAdvGateFuns);
            this.tbSrvFuncs.Controls.Add(this.xF3_lbNOTE3);
            this.tbSrvFuncs.Location = new Point(4, 25);
            this.tbSrvFuncs.Name = "tbSrvFuncs";
            this.tbSrvFuncs.Padding = new Padding(3);
            this.tbSrvFuncs.Size = new Size(1050, 560);
            this.tbSrvFuncs.TabIndex = 6;
            this.tbSrvFuncs.Text = "Gateway Features";
            this.tbSrvFuncs.UseVisualStyleBackColor = true;
            // 
            // splitAdvGateFuns
            // 
            this.splitAdvGateFuns.BorderStyle = BorderStyle.FixedSingle;
            this.splitAdvGateFuns.Dock = DockStyle.Fill;
            this.splitAdvGateFuns.FixedPanel = FixedPanel.Panel1;
            this.splitAdvGateFuns.Location = new Point(3, 51);
            this.splitAdvGateFuns.Name = "splitAdvGateFuns";
            this.splitAdvGateFuns.Panel1.Controls.Add(this.advFunList);
            this.splitAdvGateFuns.Size = new Size(1044, 509);
            this.splitAdvGateFuns.SplitterDistance = 200;
            this.splitAdvGateFuns.SplitterWidth = 10;
            this.splitAdvGateFuns.TabIndex = 15;
            // 
            // xF3_lbNOTE3
            // 
            this.xF3_lbNOTE3.BorderStyle = BorderStyle.FixedSingle;
            this.xF3_lbNOTE3.Dock = DockStyle.Top;
            this.xF3_lbNOTE3.Font = new Font("Consolas", 12F);
            this.xF3_lbNOTE3.Location = new Point(3, 3);
            this.xF3_lbNOTE3.Name = "xF3_lbNOTE3";
            this.xF3_lbNOTE3.Size = new Size(1044, 48);
            this.xF3_lbNOTE3.TabIndex = 16;
            this.xF3_lbNOTE3.Text = "Advance Gateway Features are executed by the gateways. They may run individually or along with other gateways.";
            // 
            // tbCTLPara
            // 
            this.tbCTLPara.BackColor = SystemColors.Window;
            this.tbCTLPara.Controls.Add(this.tbCTLOpt);
            this.tbCTLPara.Location = new Point(4, 25);
            this.tbCTLPara.Name = "tbCTLPara";
            this.tbCTLPara.Padding = new Padding(3);
            this.tbCTLPara.Size = new Size(1050, 560);
            this.tbCTLPara.TabIndex = 7;
            this.tbCTLPara.Text = "Contrrol Options";
            // 
            // tbCTLOpt
            // 
            this.tbCTLOpt.AutoScroll = true;
            this.tbCTLOpt.Controls.Add(this.cbActCloud);
            this.tbCTLOpt.Controls.Add(this.cbRenFDTme);
            this.tbCTLOpt.Controls.Add(this.cbUpLamp);
            this.tbCTLOpt.Controls.Add(this.cbUpScene);
            this.tbCTLOpt.Controls.Add(this.cbUpRegion);
            this.tbCTLOpt.Controls.Add(this.lbUPDOpt);
            this.tbCTLOpt.Controls.Add(this.cbUPDLSce);
            this.tbCTLOpt.Controls.Add(this.cbRmvGrpLum);
            this.tbCTLOpt.Controls.Add(this.cbAddGrpLum);
            this.tbCTLOpt.Controls.Add(this.cbRstAllLum);
            this.tbCTLOpt.Controls.Add(this.lbUPLM);
            this.tbCTLOpt.Dock = DockStyle.Fill;
            this.tbCTLOpt.Location = new Point(3, 3);
            this.tbCTLOpt.Name = "tbCTLOpt";
            this.tbCTLOpt.Size = new Size(1044, 557);
            this.tbCTLOpt.TabIndex = 7;
            // 
            // lbUPDOpt
            // 
            this.lbUPDOpt.Location = new Point(15, 121);
            this.lbUPDOpt.Name = "lbUPDOpt";
            this.lbUPDOpt.Size = new Size(149, 20);
            this.lbUPDOpt.TabIndex = 5;
            this.lbUPDOpt.Text = "UI Access Options:";
            this.lbUPDOpt.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lbUPLM
            // 
            this.lbUPLM.Location = new Point(15, 14);
            this.lbUPLM.Name = "lbUPLM";
            this.lbUPLM.Size = new Size(149, 20);
            this.lbUPLM.TabIndex = 0;
            this.lbUPLM.Text = "Update Luminaires:";
            this.lbUPLM.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tbCTLUPL
            // 
            this.tbCTLUPL.BackColor = SystemColors.Window;
            this.tbCTLUPL.Controls.Add(this.panel1);
            this.tbCTLUPL.Controls.Add(this.panel2);
            this.tbCTLUPL.Location = new Point(4, 25);
            this.tbCTLUPL.Name = "tbCTLUPL";
            this.tbCTLUPL.Padding = new Padding(3);
            this.tbCTLUPL.Size = new Size(1050, 560);
            this.tbCTLUPL.TabIndex = 4;
            this.tbCTLUPL.Text = "Control Upload";
            // 
            // panel1
            // 
            this.panel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.xF2_Note);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.xF3_lbNOTE);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1044, 464);
            this.panel1.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.BorderStyle = BorderStyle.FixedSingle;
            this.label1.Dock = DockStyle.Bottom;
            this.label1.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(0, 434);
            this.label1.Name = "label1";
            this.label1.Padding = new Padding(2);
            this.label1.Size = new Size(1042, 28);
            this.label1.TabIndex = 13;
            this.label1.Text = "Cursor Location:";
            // 
            // xF2_Note
            // 
            this.xF2_Note.BackColor = Color.White;
            this.xF2_Note.BorderStyle = BorderStyle.None;
            this.xF2_Note.Dock = DockStyle.Fill;
            this.xF2_Note.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xF2_Note.Location = new Point(0, 124);
            this.xF2_Note.Multiline = true;
            this.xF2_Note.Name = "xF2_Note";
            this.xF2_Note.ScrollBars = ScrollBars.Both;
            this.xF2_Note.Size = new Size(1042, 310);
            this.xF2_Note.TabIndex = 0;
            this.xF2_Note.CursorChanged += new EventHandler(this.xF2_Note_CursorChanged);
            this.xF2_Note.KeyUp += new KeyEventHandler(this.xF2_Note_KeyUp);
            this.xF2_Note.MouseDown += new MouseEventHandler(this.xF2_Note_MouseDown);
            // 
            // panel4
            // 
            this.panel4.BorderStyle = BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.btnShnScpt);
            this.panel4.Controls.Add(this.btnRecNUpd);
            this.panel4.Dock = DockStyle.Top;
            this.panel4.Location = new Point(0, 76);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(1042, 48);
            this.panel4.TabIndex = 3;
            this.panel4.Visible = false;
            // 
            // btnShnScpt
            // 
            this.btnShnScpt.FlatStyle = FlatStyle.Flat;
            this.btnShnScpt.Location = new Point(2, 2);
            this.btnShnScpt.Name = "btnShnScpt";
            this.btnShnScpt.Size = new Size(340, 40);
            this.btnShnScpt.TabIndex = 0;
            this.btnShnScpt.Text = "Show Scripts";
            this.btnShnScpt.UseVisualStyleBackColor = true;
            this.btnShnScpt.Click += new EventHandler(this.button2_Click_1);
            // 
            // btnRecNUpd
            // 
            this.btnRecNUpd.FlatStyle = FlatStyle.Flat;
            this.btnRecNUpd.Location = new Point(357, 3);
            this.btnRecNUpd.Name = "btnRecNUpd";
            this.btnRecNUpd.Size = new Size(486, 40);
            this.btnRecNUpd.TabIndex = 2;
            this.btnRecNUpd.Text = "Recompile and Upload";
            this.btnRecNUpd.UseVisualStyleBackColor = true;
            this.btnRecNUpd.Click += new EventHandler(this.button1_Click);
            // 
            // xF3_lbNOTE
            // 
            this.xF3_lbNOTE.BorderStyle = BorderStyle.FixedSingle;
            this.xF3_lbNOTE.Dock = DockStyle.Top;
            this.xF3_lbNOTE.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xF3_lbNOTE.Location = new Point(0, 0);
            this.xF3_lbNOTE.Name = "xF3_lbNOTE";
            this.xF3_lbNOTE.Padding = new Padding(2);
            this.xF3_lbNOTE.Size = new Size(1042, 76);
            this.xF3_lbNOTE.TabIndex = 11;
            this.xF3_lbNOTE.Text = "This tool will automatically generate scripts and update DALI devices. Read the result diagram when finished.\r\nPlease, make sure you have completed all device addressing and read their attributes. ";
            this.xF3_lbNOTE.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnQRCDGen);
            this.panel2.Controls.Add(this.btnGSUP);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(3, 467);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1044, 90);
            this.panel2.TabIndex = 6;
            // 
            // btnQRCDGen
            // 
            this.btnQRCDGen.FlatStyle = FlatStyle.Flat;
            this.btnQRCDGen.Location = new Point(359, 6);
            this.btnQRCDGen.Name = "btnQRCDGen";
            this.btnQRCDGen.Size = new Size(350, 80);
            this.btnQRCDGen.TabIndex = 2;
            this.btnQRCDGen.Text = "Show Auto Login QR-Code";
            this.btnQRCDGen.UseVisualStyleBackColor = true;
            this.btnQRCDGen.Click += new EventHandler(this.button2_Click);
            // 
            // ignoreUIRegions
            // 
            this.ignoreUIRegions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ignoreUIRegions.BackColor = SystemColors.Window;
            this.ignoreUIRegions.Dock = DockStyle.Fill;
            this.ignoreUIRegions.Font = new Font("Microsoft JhengHei", 9F);
            this.ignoreUIRegions.Location = new Point(3, 3);
            this.ignoreUIRegions.Name = "ignoreUIRegions";
            this.ignoreUIRegions.Size = new Size(1044, 554);
            this.ignoreUIRegions.TabIndex = 0;
            // 
            // ignoreGraphicFloor
            // 
            this.ignoreGraphicFloor.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ignoreGraphicFloor.BackColor = SystemColors.Window;
            this.ignoreGraphicFloor.Dock = DockStyle.Fill;
            this.ignoreGraphicFloor.Font = new Font("Microsoft JhengHei", 9F);
            this.ignoreGraphicFloor.Location = new Point(3, 3);
            this.ignoreGraphicFloor.Name = "ignoreGraphicFloor";
            this.ignoreGraphicFloor.Size = new Size(1044, 557);
            this.ignoreGraphicFloor.TabIndex = 0;
            // 
            // advCtrlList
            // 
            this.advCtrlList.BackColor = Color.LightCyan;
            this.advCtrlList.BorderStyle = BorderStyle.None;
            this.advCtrlList.CheckBoxList = new bool[] { true };
            this.advCtrlList.Dock = DockStyle.Fill;
            this.advCtrlList.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            this.advCtrlList.FullRowSelect = true;
            this.advCtrlList.HideSelection = false;
            this.advCtrlList.ItemHeight = 28;
            this.advCtrlList.Location = new Point(0, 0);
            this.advCtrlList.Name = "advCtrlList";
            nodeCircadian.Name = "Circadian";
            nodeCircadian.Text = "Circadian Lighting";
            nodeMiddayCCT.Name = "MiddayCCT";
            nodeMiddayCCT.Text = "Midday Rest CCT";
            nodeEMSManager.Name = "EMSManager";
            nodeEMSManager.Text = "Energy Management";
            nodeOfficeOff.Name = "OfficeOff";
            nodeOfficeOff.Text = "Off Hour Manager";
            nodeModBusTCP.Name = "modBusTCP";
            nodeModBusTCP.Text = "ModBus TCP Service";
            nodeMqttServ.Name = "mqttServ";
            nodeMqttServ.Text = "MQTT Service";
            this.advCtrlList.Nodes.AddRange(new TreeNode[] {
            nodeCircadian,
            nodeMiddayCCT,
            nodeEMSManager,
            nodeOfficeOff,
            nodeModBusTCP,
            nodeMqttServ});
            this.advCtrlList.ReadOnly = false;
            this.advCtrlList.RingColor = Color.OrangeRed;
            this.advCtrlList.Size = new Size(198, 507);
            this.advCtrlList.TabIndex = 0;
            this.advCtrlList.BeforeCheck += new TreeViewCancelEventHandler(this.advCtrlList_BeforeCheck);
            this.advCtrlList.AfterCheck += new TreeViewEventHandler(this.advCtrlList_AfterCheck);
            this.advCtrlList.AfterSelect += new TreeViewEventHandler(this.agTreeView1_AfterSelect);
            // 
            // advFunList
            // 
            this.advFunList.BackColor = Color.LightCyan;
            this.advFunList.BorderStyle = BorderStyle.None;
            this.advFunList.CheckBoxList = new bool[] { true };
            this.advFunList.Dock = DockStyle.Fill;
            this.advFunList.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            this.advFunList.FullRowSelect = true;
            this.advFunList.HideSelection = false;
            this.advFunList.ItemHeight = 28;
            this.advFunList.Location = new Point(0, 0);
            this.advFunList.Name = "advFunList";
            nodeCrossChnl.Name = "CrossChnl";
            nodeCrossChnl.Text = "Cross Channel";
            this.advFunList.Nodes.AddRange(new TreeNode[] {
            nodeCrossChnl});
            this.advFunList.ReadOnly = false;
            this.advFunList.RingColor = Color.OrangeRed;
            this.advFunList.Size = new Size(198, 507);
            this.advFunList.TabIndex = 0;
            this.advFunList.BeforeCheck += new TreeViewCancelEventHandler(this.advCtrlList_BeforeCheck);
            this.advFunList.AfterCheck += new TreeViewEventHandler(this.advCtrlList_AfterCheck);
            this.advFunList.AfterSelect += new TreeViewEventHandler(this.advFunList_AfterSelect);
            // 
            // cbActCloud
            // 
            this.cbActCloud.EditableColor = Color.LightCyan;
            this.cbActCloud.FocusedColor = Color.Transparent;
            this.cbActCloud.FocusedRingColor = Color.DarkOrange;
            this.cbActCloud.LeftAlight = true;
            this.cbActCloud.Location = new Point(610, 150);
            this.cbActCloud.Name = "cbActCloud";
            this.cbActCloud.ReadOnly = false;
            this.cbActCloud.Size = new Size(430, 24);
            this.cbActCloud.TabIndex = 10;
            this.cbActCloud.Text = "Activate Cloud Service";
            this.cbActCloud.TickColor = SystemColors.ControlText;
            this.cbActCloud.UseVisualStyleBackColor = true;
            this.cbActCloud.CheckedChanged += new EventHandler(this.cbActCloud_CheckedChanged);
            // 
            // cbRenFDTme
            // 
            this.cbRenFDTme.EditableColor = Color.LightCyan;
            this.cbRenFDTme.FocusedColor = Color.Transparent;
            this.cbRenFDTme.FocusedRingColor = Color.DarkOrange;
            this.cbRenFDTme.LeftAlight = true;
            this.cbRenFDTme.Location = new Point(170, 73);
            this.cbRenFDTme.Name = "cbRenFDTme";
            this.cbRenFDTme.ReadOnly = false;
            this.cbRenFDTme.Size = new Size(430, 24);
            this.cbRenFDTme.TabIndex = 5;
            this.cbRenFDTme.Text = "Renew Fading Time";
            this.cbRenFDTme.TickColor = SystemColors.ControlText;
            this.cbRenFDTme.UseVisualStyleBackColor = true;
            this.cbRenFDTme.CheckedChanged += new EventHandler(this.cbRstAllLum_CheckedChanged);
            // 
            // cbUpLamp
            // 
            this.cbUpLamp.EditableColor = Color.LightCyan;
            this.cbUpLamp.FocusedColor = Color.Transparent;
            this.cbUpLamp.FocusedRingColor = Color.DarkOrange;
            this.cbUpLamp.LeftAlight = true;
            this.cbUpLamp.Location = new Point(170, 150);
            this.cbUpLamp.Name = "cbUpLamp";
            this.cbUpLamp.ReadOnly = false;
            this.cbUpLamp.Size = new Size(430, 24);
            this.cbUpLamp.TabIndex = 8;
            this.cbUpLamp.Text = "Update Luminaire Name";
            this.cbUpLamp.TickColor = SystemColors.ControlText;
            this.cbUpLamp.UseVisualStyleBackColor = true;
            this.cbUpLamp.CheckedChanged += new EventHandler(this.cbUpRegion_CheckedChanged);
            // 
            // cbUpScene
            // 
            this.cbUpScene.EditableColor = Color.LightCyan;
            this.cbUpScene.FocusedColor = Color.Transparent;
            this.cbUpScene.FocusedRingColor = Color.DarkOrange;
            this.cbUpScene.LeftAlight = true;
            this.cbUpScene.Location = new Point(610, 120);
            this.cbUpScene.Name = "cbUpScene";
            this.cbUpScene.ReadOnly = false;
            this.cbUpScene.Size = new Size(430, 24);
            this.cbUpScene.TabIndex = 7;
            this.cbUpScene.Text = "Update Scene Name";
            this.cbUpScene.TickColor = SystemColors.ControlText;
            this.cbUpScene.UseVisualStyleBackColor = true;
            this.cbUpScene.CheckedChanged += new EventHandler(this.cbUpRegion_CheckedChanged);
            // 
            // cbUpRegion
            // 
            this.cbUpRegion.EditableColor = Color.LightCyan;
            this.cbUpRegion.FocusedColor = Color.Transparent;
            this.cbUpRegion.FocusedRingColor = Color.DarkOrange;
            this.cbUpRegion.LeftAlight = true;
            this.cbUpRegion.Location = new Point(170, 120);
            this.cbUpRegion.Name = "cbUpRegion";
            this.cbUpRegion.ReadOnly = false;
            this.cbUpRegion.Size = new Size(430, 24);
            this.cbUpRegion.TabIndex = 6;
            this.cbUpRegion.Text = "Update Region Name";
            this.cbUpRegion.TickColor = SystemColors.ControlText;
            this.cbUpRegion.UseVisualStyleBackColor = true;
            this.cbUpRegion.CheckedChanged += new EventHandler(this.cbUpRegion_CheckedChanged);
            // 
            // cbUPDLSce
            // 
            this.cbUPDLSce.EditableColor = Color.LightCyan;
            this.cbUPDLSce.FocusedColor = Color.Transparent;
            this.cbUPDLSce.FocusedRingColor = Color.DarkOrange;
            this.cbUPDLSce.LeftAlight = true;
            this.cbUPDLSce.Location = new Point(610, 43);
            this.cbUPDLSce.Name = "cbUPDLSce";
            this.cbUPDLSce.ReadOnly = false;
            this.cbUPDLSce.Size = new Size(430, 24);
            this.cbUPDLSce.TabIndex = 4;
            this.cbUPDLSce.Text = "Renew DALI scenes";
            this.cbUPDLSce.TickColor = SystemColors.ControlText;
            this.cbUPDLSce.UseVisualStyleBackColor = true;
            this.cbUPDLSce.CheckedChanged += new EventHandler(this.cbRstAllLum_CheckedChanged);
            // 
            // cbRmvGrpLum
            // 
            this.cbRmvGrpLum.EditableColor = Color.LightCyan;
            this.cbRmvGrpLum.FocusedColor = Color.Transparent;
            this.cbRmvGrpLum.FocusedRingColor = Color.DarkOrange;
            this.cbRmvGrpLum.LeftAlight = true;
            this.cbRmvGrpLum.Location = new Point(170, 43);
            this.cbRmvGrpLum.Name = "cbRmvGrpLum";
            this.cbRmvGrpLum.ReadOnly = false;
            this.cbRmvGrpLum.Size = new Size(430, 24);
            this.cbRmvGrpLum.TabIndex = 3;
            this.cbRmvGrpLum.Text = "Remove non-region groups";
            this.cbRmvGrpLum.TickColor = SystemColors.ControlText;
            this.cbRmvGrpLum.UseVisualStyleBackColor = true;
            this.cbRmvGrpLum.CheckedChanged += new EventHandler(this.cbRstAllLum_CheckedChanged);
            // 
            // cbAddGrpLum
            // 
            this.cbAddGrpLum.Checked = true;
            this.cbAddGrpLum.CheckState = CheckState.Checked;
            this.cbAddGrpLum.EditableColor = Color.LightCyan;
            this.cbAddGrpLum.FocusedColor = Color.Transparent;
            this.cbAddGrpLum.FocusedRingColor = Color.DarkOrange;
            this.cbAddGrpLum.LeftAlight = true;
            this.cbAddGrpLum.Location = new Point(610, 13);
            this.cbAddGrpLum.Name = "cbAddGrpLum";
            this.cbAddGrpLum.ReadOnly = false;
            this.cbAddGrpLum.Size = new Size(430, 24);
            this.cbAddGrpLum.TabIndex = 2;
            this.cbAddGrpLum.Text = "Add to region groups";
            this.cbAddGrpLum.TickColor = SystemColors.ControlText;
            this.cbAddGrpLum.UseVisualStyleBackColor = true;
            this.cbAddGrpLum.CheckedChanged += new EventHandler(this.cbRstAllLum_CheckedChanged);
            // 
            // cbRstAllLum
            // 
            this.cbRstAllLum.EditableColor = Color.LightCyan;
            this.cbRstAllLum.FocusedColor = Color.Transparent;
            this.cbRstAllLum.FocusedRingColor = Color.DarkOrange;
            this.cbRstAllLum.LeftAlight = true;
            this.cbRstAllLum.Location = new Point(170, 13);
            this.cbRstAllLum.Name = "cbRstAllLum";
            this.cbRstAllLum.ReadOnly = false;
            this.cbRstAllLum.Size = new Size(430, 24);
            this.cbRstAllLum.TabIndex = 1;
            this.cbRstAllLum.Text = "Reset all attributes";
            this.cbRstAllLum.TickColor = SystemColors.ControlText;
            this.cbRstAllLum.UseVisualStyleBackColor = true;
            this.cbRstAllLum.CheckedChanged += new EventHandler(this.cbRstAllLum_CheckedChanged);
            // 
            // AGV4UI_Main
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.tabControl1);
            this.Font = new Font("Microsoft JhengHei", 9F);
            this.Name = "AGV4UI_Main";
            this.Size = new Size(1058, 589);
            this.tabControl1.ResumeLayout(false);
            this.tbRGCTL.ResumeLayout(false);
            this.tbFlrCtrl.ResumeLayout(false);
            this.tbADVFET.ResumeLayout(false);
            this.splitAdvFeatures.Panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.splitAdvFeatures)).EndInit();
            this.splitAdvFeatures.ResumeLayout(false);
            this.tbSrvFuncs.ResumeLayout(false);
            this.splitAdvGateFuns.Panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.splitAdvGateFuns)).EndInit();
            this.splitAdvGateFuns.ResumeLayout(false);
            this.tbCTLPara.ResumeLayout(false);
            this.tbCTLOpt.ResumeLayout(false);
            this.tbCTLUPL.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
