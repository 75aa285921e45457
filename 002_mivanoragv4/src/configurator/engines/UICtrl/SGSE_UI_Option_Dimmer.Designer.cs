namespace mivanor.agv4.configurator.engines.UICtrl {
    partial class SGSE_UI_Option_Dimmer {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法，請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent() {
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbp2_4 = new System.Windows.Forms.GroupBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.lbPDSTM = new System.Windows.Forms.Label();
            this.pbtnStuck = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.lbDCTM = new System.Windows.Forms.Label();
            this.pbtnDoubClick = new System.Windows.Forms.ComboBox();
            this.lbPDWN3 = new System.Windows.Forms.Label();
            this.lbRLUP2 = new System.Windows.Forms.Label();
            this.lbPDWN2 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.label82 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.lbRLUP1 = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.lbLPRTM = new System.Windows.Forms.Label();
            this.lbSCCTM = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.lbCPD = new System.Windows.Forms.Label();
            this.label94 = new System.Windows.Forms.Label();
            this.label95 = new System.Windows.Forms.Label();
            this.pbtnShortClick = new System.Windows.Forms.ComboBox();
            this.lbPDWN1 = new System.Windows.Forms.Label();
            this.pbtnLongRepeat = new System.Windows.Forms.ComboBox();
            this.gbp2_2 = new System.Windows.Forms.GroupBox();
            this.oneCtrlBtn = new System.Windows.Forms.TextBox();
            this.btnSelt1 = new System.Windows.Forms.Button();
            this.lbNOTE = new System.Windows.Forms.Label();
            this.lbCBTNS = new System.Windows.Forms.Label();
            this.gbp2_3 = new System.Windows.Forms.GroupBox();
            this.threeCtrlDown = new System.Windows.Forms.TextBox();
            this.threeCtrlUp = new System.Windows.Forms.TextBox();
            this.threeCtrlOnOff = new System.Windows.Forms.TextBox();
            this.btnSelt4 = new System.Windows.Forms.Button();
            this.btnSelt3 = new System.Windows.Forms.Button();
            this.btnSelt2 = new System.Windows.Forms.Button();
            this.lbSTCCT = new System.Windows.Forms.Label();
            this.cctByAlong = new mivanor.agv4.configurator.util.AGRadioButton();
            this.lbOOCTB = new System.Windows.Forms.Label();
            this.lbDUPB = new System.Windows.Forms.Label();
            this.cctByLong = new mivanor.agv4.configurator.util.AGRadioButton();
            this.lbDDNB = new System.Windows.Forms.Label();
            this.cctByDouble = new mivanor.agv4.configurator.util.AGRadioButton();
            this.gbp2_1 = new System.Windows.Forms.GroupBox();
            this.appCtrl = new mivanor.agv4.configurator.util.AGCheckBox();
            this.lbCLMT = new System.Windows.Forms.Label();
            this.lbSUP = new System.Windows.Forms.Label();
            this.lbDMSP = new System.Windows.Forms.Label();
            this.dimSteps = new System.Windows.Forms.TextBox();
            this.lbCTMAX = new System.Windows.Forms.Label();
            this.lbCTMIN = new System.Windows.Forms.Label();
            this.lbLVMAX = new System.Windows.Forms.Label();
            this.lbLVMIN = new System.Windows.Forms.Label();
            this.lbCTUNT = new System.Windows.Forms.Label();
            this.lbCCTRNG = new System.Windows.Forms.Label();
            this.cctMin = new System.Windows.Forms.TextBox();
            this.cctMax = new System.Windows.Forms.TextBox();
            this.dmCCTMax = new System.Windows.Forms.TextBox();
            this.dmMax = new System.Windows.Forms.TextBox();
            this.lbDMRG = new System.Windows.Forms.Label();
            this.useCCT = new mivanor.agv4.configurator.util.AGCheckBox();
            this.opThreeBtn = new mivanor.agv4.configurator.util.AGRadioButton();
            this.opOneBtn = new mivanor.agv4.configurator.util.AGRadioButton();
            this.dmMin = new System.Windows.Forms.TextBox();
            this.dmCCTMin = new System.Windows.Forms.TextBox();
            this.gbp2_5 = new System.Windows.Forms.GroupBox();
            this.FBAC2blue3 = new System.Windows.Forms.Label();
            this.FBAC2blue2 = new System.Windows.Forms.Label();
            this.FBAC2blue1 = new System.Windows.Forms.Label();
            this.FBAC2blue0 = new System.Windows.Forms.Label();
            this.FBAC2green3 = new System.Windows.Forms.Label();
            this.FBAC2green2 = new System.Windows.Forms.Label();
            this.FBAC2green1 = new System.Windows.Forms.Label();
            this.FBAC2green0 = new System.Windows.Forms.Label();
            this.FBAC2red3 = new System.Windows.Forms.Label();
            this.FBAC2red2 = new System.Windows.Forms.Label();
            this.FBAC2red1 = new System.Windows.Forms.Label();
            this.FBAC2red0 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.lbBLE3 = new System.Windows.Forms.Label();
            this.lbGRN3 = new System.Windows.Forms.Label();
            this.fbCCTLv2 = new System.Windows.Forms.ComboBox();
            this.lbRED3 = new System.Windows.Forms.Label();
            this.lbBRT = new System.Windows.Forms.Label();
            this.lbFDACT = new System.Windows.Forms.Label();
            this.FBIAblue3 = new System.Windows.Forms.Label();
            this.FBIAblue2 = new System.Windows.Forms.Label();
            this.FBIAblue1 = new System.Windows.Forms.Label();
            this.FBIAblue0 = new System.Windows.Forms.Label();
            this.FBIAgreen3 = new System.Windows.Forms.Label();
            this.FBIAgreen2 = new System.Windows.Forms.Label();
            this.FBIAgreen1 = new System.Windows.Forms.Label();
            this.FBIAgreen0 = new System.Windows.Forms.Label();
            this.FBIAred3 = new System.Windows.Forms.Label();
            this.FBIAred2 = new System.Windows.Forms.Label();
            this.FBIAred1 = new System.Windows.Forms.Label();
            this.FBIAred0 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbBLE2 = new System.Windows.Forms.Label();
            this.lbGRN2 = new System.Windows.Forms.Label();
            this.fbOffLv = new System.Windows.Forms.ComboBox();
            this.lbRED2 = new System.Windows.Forms.Label();
            this.lbBRT2 = new System.Windows.Forms.Label();
            this.FBAC1blue3 = new System.Windows.Forms.Label();
            this.fbOnLv1 = new System.Windows.Forms.ComboBox();
            this.FBAC1blue2 = new System.Windows.Forms.Label();
            this.FBAC1blue1 = new System.Windows.Forms.Label();
            this.FBAC1blue0 = new System.Windows.Forms.Label();
            this.lbFDAON = new System.Windows.Forms.Label();
            this.lbBLE1 = new System.Windows.Forms.Label();
            this.lbFDAOF = new System.Windows.Forms.Label();
            this.FBAC1green3 = new System.Windows.Forms.Label();
            this.lbBRT1 = new System.Windows.Forms.Label();
            this.FBAC1green2 = new System.Windows.Forms.Label();
            this.FBAC1green1 = new System.Windows.Forms.Label();
            this.FBAC1red0 = new System.Windows.Forms.Label();
            this.FBAC1red1 = new System.Windows.Forms.Label();
            this.FBAC1green0 = new System.Windows.Forms.Label();
            this.FBAC1red2 = new System.Windows.Forms.Label();
            this.lbGRN1 = new System.Windows.Forms.Label();
            this.FBAC1red3 = new System.Windows.Forms.Label();
            this.lbRED1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnDEL = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.gbp2_4.SuspendLayout();
            this.gbp2_2.SuspendLayout();
            this.gbp2_3.SuspendLayout();
            this.gbp2_1.SuspendLayout();
            this.gbp2_5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoScrollMargin = new System.Drawing.Size(6, 6);
            this.panel1.Controls.Add(this.gbp2_4);
            this.panel1.Controls.Add(this.gbp2_2);
            this.panel1.Controls.Add(this.gbp2_3);
            this.panel1.Controls.Add(this.gbp2_1);
            this.panel1.Controls.Add(this.gbp2_5);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1030, 623);
            this.panel1.TabIndex = 1;
            // 
            // gbp2_4
            // 
            this.gbp2_4.Controls.Add(this.label46);
            this.gbp2_4.Controls.Add(this.label45);
            this.gbp2_4.Controls.Add(this.label44);
            this.gbp2_4.Controls.Add(this.label43);
            this.gbp2_4.Controls.Add(this.label32);
            this.gbp2_4.Controls.Add(this.lbPDSTM);
            this.gbp2_4.Controls.Add(this.pbtnStuck);
            this.gbp2_4.Controls.Add(this.label36);
            this.gbp2_4.Controls.Add(this.lbDCTM);
            this.gbp2_4.Controls.Add(this.pbtnDoubClick);
            this.gbp2_4.Controls.Add(this.lbPDWN3);
            this.gbp2_4.Controls.Add(this.lbRLUP2);
            this.gbp2_4.Controls.Add(this.lbPDWN2);
            this.gbp2_4.Controls.Add(this.label75);
            this.gbp2_4.Controls.Add(this.label76);
            this.gbp2_4.Controls.Add(this.label77);
            this.gbp2_4.Controls.Add(this.label78);
            this.gbp2_4.Controls.Add(this.label81);
            this.gbp2_4.Controls.Add(this.label82);
            this.gbp2_4.Controls.Add(this.label83);
            this.gbp2_4.Controls.Add(this.lbRLUP1);
            this.gbp2_4.Controls.Add(this.label85);
            this.gbp2_4.Controls.Add(this.label86);
            this.gbp2_4.Controls.Add(this.label87);
            this.gbp2_4.Controls.Add(this.label88);
            this.gbp2_4.Controls.Add(this.label89);
            this.gbp2_4.Controls.Add(this.lbLPRTM);
            this.gbp2_4.Controls.Add(this.lbSCCTM);
            this.gbp2_4.Controls.Add(this.label92);
            this.gbp2_4.Controls.Add(this.lbCPD);
            this.gbp2_4.Controls.Add(this.label94);
            this.gbp2_4.Controls.Add(this.label95);
            this.gbp2_4.Controls.Add(this.pbtnShortClick);
            this.gbp2_4.Controls.Add(this.lbPDWN1);
            this.gbp2_4.Controls.Add(this.pbtnLongRepeat);
            this.gbp2_4.Location = new System.Drawing.Point(500, 13);
            this.gbp2_4.Name = "gbp2_4";
            this.gbp2_4.Size = new System.Drawing.Size(484, 260);
            this.gbp2_4.TabIndex = 4;
            this.gbp2_4.TabStop = false;
            this.gbp2_4.Text = "Push Button Timming";
            this.gbp2_4.UseCompatibleTextRendering = true;
            // 
            // label46
            // 
            this.label46.BackColor = System.Drawing.Color.DodgerBlue;
            this.label46.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label46.Location = new System.Drawing.Point(273, 201);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(4, 33);
            this.label46.TabIndex = 132;
            // 
            // label45
            // 
            this.label45.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label45.Location = new System.Drawing.Point(324, 206);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(2, 20);
            this.label45.TabIndex = 131;
            // 
            // label44
            // 
            this.label44.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label44.Location = new System.Drawing.Point(298, 206);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(2, 20);
            this.label44.TabIndex = 130;
            // 
            // label43
            // 
            this.label43.BackColor = System.Drawing.Color.Red;
            this.label43.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label43.Location = new System.Drawing.Point(440, 201);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(4, 33);
            this.label43.TabIndex = 129;
            // 
            // label32
            // 
            this.label32.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label32.Location = new System.Drawing.Point(324, 216);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(140, 2);
            this.label32.TabIndex = 128;
            // 
            // lbPDSTM
            // 
            this.lbPDSTM.Location = new System.Drawing.Point(310, 160);
            this.lbPDSTM.Name = "lbPDSTM";
            this.lbPDSTM.Size = new System.Drawing.Size(163, 20);
            this.lbPDSTM.TabIndex = 127;
            this.lbPDSTM.Text = "Press Down Stuck Time";
            this.lbPDSTM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbtnStuck
            // 
            this.pbtnStuck.BackColor = System.Drawing.Color.LightCyan;
            this.pbtnStuck.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pbtnStuck.FormattingEnabled = true;
            this.pbtnStuck.Location = new System.Drawing.Point(334, 184);
            this.pbtnStuck.Name = "pbtnStuck";
            this.pbtnStuck.Size = new System.Drawing.Size(99, 24);
            this.pbtnStuck.TabIndex = 4;
            this.pbtnStuck.TextChanged += new System.EventHandler(this.pbtnShortClick_TextUpdate);
            this.pbtnStuck.Leave += new System.EventHandler(this.pbtnShortClick_Leave);
            // 
            // label36
            // 
            this.label36.BackColor = System.Drawing.Color.DodgerBlue;
            this.label36.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label36.Location = new System.Drawing.Point(147, 186);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(107, 5);
            this.label36.TabIndex = 125;
            // 
            // lbDCTM
            // 
            this.lbDCTM.Location = new System.Drawing.Point(120, 230);
            this.lbDCTM.Name = "lbDCTM";
            this.lbDCTM.Size = new System.Drawing.Size(155, 20);
            this.lbDCTM.TabIndex = 124;
            this.lbDCTM.Text = "Double Click Time";
            this.lbDCTM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbtnDoubClick
            // 
            this.pbtnDoubClick.BackColor = System.Drawing.Color.LightCyan;
            this.pbtnDoubClick.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pbtnDoubClick.FormattingEnabled = true;
            this.pbtnDoubClick.Location = new System.Drawing.Point(151, 198);
            this.pbtnDoubClick.Name = "pbtnDoubClick";
            this.pbtnDoubClick.Size = new System.Drawing.Size(99, 24);
            this.pbtnDoubClick.TabIndex = 3;
            this.pbtnDoubClick.TextChanged += new System.EventHandler(this.pbtnShortClick_TextUpdate);
            this.pbtnDoubClick.Leave += new System.EventHandler(this.pbtnShortClick_Leave);
            // 
            // lbPDWN3
            // 
            this.lbPDWN3.Location = new System.Drawing.Point(216, 151);
            this.lbPDWN3.Name = "lbPDWN3";
            this.lbPDWN3.Size = new System.Drawing.Size(89, 20);
            this.lbPDWN3.TabIndex = 122;
            this.lbPDWN3.Text = "Press Down";
            this.lbPDWN3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbRLUP2
            // 
            this.lbRLUP2.Location = new System.Drawing.Point(103, 151);
            this.lbRLUP2.Name = "lbRLUP2";
            this.lbRLUP2.Size = new System.Drawing.Size(83, 20);
            this.lbRLUP2.TabIndex = 121;
            this.lbRLUP2.Text = "Release Up";
            this.lbRLUP2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbPDWN2
            // 
            this.lbPDWN2.Location = new System.Drawing.Point(15, 151);
            this.lbPDWN2.Name = "lbPDWN2";
            this.lbPDWN2.Size = new System.Drawing.Size(83, 20);
            this.lbPDWN2.TabIndex = 120;
            this.lbPDWN2.Text = "Press Down";
            this.lbPDWN2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label75
            // 
            this.label75.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label75.Location = new System.Drawing.Point(256, 216);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(42, 2);
            this.label75.TabIndex = 119;
            // 
            // label76
            // 
            this.label76.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label76.Location = new System.Drawing.Point(256, 176);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(2, 40);
            this.label76.TabIndex = 118;
            // 
            // label77
            // 
            this.label77.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label77.Location = new System.Drawing.Point(143, 176);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(114, 2);
            this.label77.TabIndex = 117;
            // 
            // label78
            // 
            this.label78.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label78.Location = new System.Drawing.Point(143, 176);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(2, 40);
            this.label78.TabIndex = 116;
            // 
            // label81
            // 
            this.label81.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label81.Location = new System.Drawing.Point(8, 176);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(56, 2);
            this.label81.TabIndex = 113;
            // 
            // label82
            // 
            this.label82.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label82.Location = new System.Drawing.Point(62, 176);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(2, 40);
            this.label82.TabIndex = 112;
            // 
            // label83
            // 
            this.label83.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label83.Location = new System.Drawing.Point(62, 216);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(83, 2);
            this.label83.TabIndex = 111;
            // 
            // lbRLUP1
            // 
            this.lbRLUP1.Location = new System.Drawing.Point(375, 102);
            this.lbRLUP1.Name = "lbRLUP1";
            this.lbRLUP1.Size = new System.Drawing.Size(90, 20);
            this.lbRLUP1.TabIndex = 110;
            this.lbRLUP1.Text = "Release Up";
            this.lbRLUP1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label85
            // 
            this.label85.BackColor = System.Drawing.Color.Lime;
            this.label85.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label85.Location = new System.Drawing.Point(354, 78);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(4, 33);
            this.label85.TabIndex = 109;
            // 
            // label86
            // 
            this.label86.BackColor = System.Drawing.Color.Lime;
            this.label86.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label86.Location = new System.Drawing.Point(254, 78);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(4, 33);
            this.label86.TabIndex = 108;
            // 
            // label87
            // 
            this.label87.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label87.Location = new System.Drawing.Point(421, 40);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(56, 2);
            this.label87.TabIndex = 107;
            // 
            // label88
            // 
            this.label88.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label88.Location = new System.Drawing.Point(420, 40);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(2, 54);
            this.label88.TabIndex = 106;
            // 
            // label89
            // 
            this.label89.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label89.Location = new System.Drawing.Point(8, 40);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(56, 2);
            this.label89.TabIndex = 105;
            // 
            // lbLPRTM
            // 
            this.lbLPRTM.Location = new System.Drawing.Point(244, 26);
            this.lbLPRTM.Name = "lbLPRTM";
            this.lbLPRTM.Size = new System.Drawing.Size(170, 20);
            this.lbLPRTM.TabIndex = 104;
            this.lbLPRTM.Text = "Long Press Repeat Time";
            this.lbLPRTM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbSCCTM
            // 
            this.lbSCCTM.Location = new System.Drawing.Point(80, 26);
            this.lbSCCTM.Name = "lbSCCTM";
            this.lbSCCTM.Size = new System.Drawing.Size(158, 20);
            this.lbSCCTM.TabIndex = 103;
            this.lbSCCTM.Text = "Short Click Check Time";
            this.lbSCCTM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label92
            // 
            this.label92.BackColor = System.Drawing.Color.Orange;
            this.label92.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label92.Location = new System.Drawing.Point(154, 78);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(4, 33);
            this.label92.TabIndex = 101;
            // 
            // lbCPD
            // 
            this.lbCPD.Location = new System.Drawing.Point(118, 113);
            this.lbCPD.Name = "lbCPD";
            this.lbCPD.Size = new System.Drawing.Size(255, 20);
            this.lbCPD.TabIndex = 94;
            this.lbCPD.Text = "Continue pressing down";
            this.lbCPD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label94
            // 
            this.label94.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label94.Location = new System.Drawing.Point(62, 40);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(2, 55);
            this.label94.TabIndex = 100;
            // 
            // label95
            // 
            this.label95.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label95.Location = new System.Drawing.Point(63, 93);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(359, 2);
            this.label95.TabIndex = 99;
            // 
            // pbtnShortClick
            // 
            this.pbtnShortClick.BackColor = System.Drawing.Color.LightCyan;
            this.pbtnShortClick.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pbtnShortClick.FormattingEnabled = true;
            this.pbtnShortClick.Location = new System.Drawing.Point(107, 51);
            this.pbtnShortClick.Name = "pbtnShortClick";
            this.pbtnShortClick.Size = new System.Drawing.Size(99, 24);
            this.pbtnShortClick.TabIndex = 1;
            this.pbtnShortClick.TextChanged += new System.EventHandler(this.pbtnShortClick_TextUpdate);
            this.pbtnShortClick.Leave += new System.EventHandler(this.pbtnShortClick_Leave);
            // 
            // lbPDWN1
            // 
            this.lbPDWN1.Location = new System.Drawing.Point(17, 102);
            this.lbPDWN1.Name = "lbPDWN1";
            this.lbPDWN1.Size = new System.Drawing.Size(89, 20);
            this.lbPDWN1.TabIndex = 92;
            this.lbPDWN1.Text = "Press Down";
            this.lbPDWN1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbtnLongRepeat
            // 
            this.pbtnLongRepeat.BackColor = System.Drawing.Color.LightCyan;
            this.pbtnLongRepeat.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pbtnLongRepeat.FormattingEnabled = true;
            this.pbtnLongRepeat.Location = new System.Drawing.Point(277, 51);
            this.pbtnLongRepeat.Name = "pbtnLongRepeat";
            this.pbtnLongRepeat.Size = new System.Drawing.Size(99, 24);
            this.pbtnLongRepeat.TabIndex = 2;
            this.pbtnLongRepeat.TextChanged += new System.EventHandler(this.pbtnShortClick_TextUpdate);
            this.pbtnLongRepeat.Leave += new System.EventHandler(this.pbtnShortClick_Leave);
            // 
            // gbp2_2
            // 
            this.gbp2_2.Controls.Add(this.oneCtrlBtn);
            this.gbp2_2.Controls.Add(this.btnSelt1);
            this.gbp2_2.Controls.Add(this.lbNOTE);
            this.gbp2_2.Controls.Add(this.lbCBTNS);
            this.gbp2_2.Location = new System.Drawing.Point(10, 269);
            this.gbp2_2.Name = "gbp2_2";
            this.gbp2_2.Size = new System.Drawing.Size(484, 106);
            this.gbp2_2.TabIndex = 2;
            this.gbp2_2.TabStop = false;
            this.gbp2_2.Text = "One Button Dimming Parameters";
            this.gbp2_2.UseCompatibleTextRendering = true;
            // 
            // oneCtrlBtn
            // 
            this.oneCtrlBtn.BackColor = System.Drawing.SystemColors.Window;
            this.oneCtrlBtn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.oneCtrlBtn.Location = new System.Drawing.Point(153, 26);
            this.oneCtrlBtn.Name = "oneCtrlBtn";
            this.oneCtrlBtn.ReadOnly = true;
            this.oneCtrlBtn.Size = new System.Drawing.Size(232, 23);
            this.oneCtrlBtn.TabIndex = 1;
            this.oneCtrlBtn.Tag = "8";
            // 
            // btnSelt1
            // 
            this.btnSelt1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelt1.Location = new System.Drawing.Point(391, 24);
            this.btnSelt1.Name = "btnSelt1";
            this.btnSelt1.Size = new System.Drawing.Size(87, 28);
            this.btnSelt1.TabIndex = 2;
            this.btnSelt1.Text = "Select";
            this.btnSelt1.UseVisualStyleBackColor = true;
            this.btnSelt1.Click += new System.EventHandler(this.button4_Click);
            // 
            // lbNOTE
            // 
            this.lbNOTE.Location = new System.Drawing.Point(153, 62);
            this.lbNOTE.Name = "lbNOTE";
            this.lbNOTE.Size = new System.Drawing.Size(325, 38);
            this.lbNOTE.TabIndex = 99;
            this.lbNOTE.Text = "At this mode, CCT can only be dimmed along with brightness.";
            // 
            // lbCBTNS
            // 
            this.lbCBTNS.Location = new System.Drawing.Point(11, 28);
            this.lbCBTNS.Name = "lbCBTNS";
            this.lbCBTNS.Size = new System.Drawing.Size(136, 16);
            this.lbCBTNS.TabIndex = 97;
            this.lbCBTNS.Text = "Control Button:";
            this.lbCBTNS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbp2_3
            // 
            this.gbp2_3.Controls.Add(this.threeCtrlDown);
            this.gbp2_3.Controls.Add(this.threeCtrlUp);
            this.gbp2_3.Controls.Add(this.threeCtrlOnOff);
            this.gbp2_3.Controls.Add(this.btnSelt4);
            this.gbp2_3.Controls.Add(this.btnSelt3);
            this.gbp2_3.Controls.Add(this.btnSelt2);
            this.gbp2_3.Controls.Add(this.lbSTCCT);
            this.gbp2_3.Controls.Add(this.cctByAlong);
            this.gbp2_3.Controls.Add(this.lbOOCTB);
            this.gbp2_3.Controls.Add(this.lbDUPB);
            this.gbp2_3.Controls.Add(this.cctByLong);
            this.gbp2_3.Controls.Add(this.lbDDNB);
            this.gbp2_3.Controls.Add(this.cctByDouble);
            this.gbp2_3.Location = new System.Drawing.Point(10, 375);
            this.gbp2_3.Name = "gbp2_3";
            this.gbp2_3.Size = new System.Drawing.Size(484, 196);
            this.gbp2_3.TabIndex = 3;
            this.gbp2_3.TabStop = false;
            this.gbp2_3.Text = "Three Button Dimming Parameters";
            // 
            // threeCtrlDown
            // 
            this.threeCtrlDown.BackColor = System.Drawing.SystemColors.Window;
            this.threeCtrlDown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.threeCtrlDown.Location = new System.Drawing.Point(153, 92);
            this.threeCtrlDown.Name = "threeCtrlDown";
            this.threeCtrlDown.ReadOnly = true;
            this.threeCtrlDown.Size = new System.Drawing.Size(232, 23);
            this.threeCtrlDown.TabIndex = 5;
            this.threeCtrlDown.Tag = "8";
            // 
            // threeCtrlUp
            // 
            this.threeCtrlUp.BackColor = System.Drawing.SystemColors.Window;
            this.threeCtrlUp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.threeCtrlUp.Location = new System.Drawing.Point(153, 59);
            this.threeCtrlUp.Name = "threeCtrlUp";
            this.threeCtrlUp.ReadOnly = true;
            this.threeCtrlUp.Size = new System.Drawing.Size(232, 23);
            this.threeCtrlUp.TabIndex = 3;
            this.threeCtrlUp.Tag = "8";
            // 
            // threeCtrlOnOff
            // 
            this.threeCtrlOnOff.BackColor = System.Drawing.SystemColors.Window;
            this.threeCtrlOnOff.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.threeCtrlOnOff.Location = new System.Drawing.Point(153, 26);
            this.threeCtrlOnOff.Name = "threeCtrlOnOff";
            this.threeCtrlOnOff.ReadOnly = true;
            this.threeCtrlOnOff.Size = new System.Drawing.Size(232, 23);
            this.threeCtrlOnOff.TabIndex = 1;
            this.threeCtrlOnOff.Tag = "8";
            // 
            // btnSelt4
            // 
            this.btnSelt4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelt4.Location = new System.Drawing.Point(391, 90);
            this.btnSelt4.Name = "btnSelt4";
            this.btnSelt4.Size = new System.Drawing.Size(87, 28);
            this.btnSelt4.TabIndex = 6;
            this.btnSelt4.Text = "Select";
            this.btnSelt4.UseVisualStyleBackColor = true;
            this.btnSelt4.Click += new System.EventHandler(this.button3_Click);
            // 
            // btnSelt3
            // 
            this.btnSelt3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelt3.Location = new System.Drawing.Point(391, 56);
            this.btnSelt3.Name = "btnSelt3";
            this.btnSelt3.Size = new System.Drawing.Size(87, 28);
            this.btnSelt3.TabIndex = 4;
            this.btnSelt3.Text = "Select";
            this.btnSelt3.UseVisualStyleBackColor = true;
            this.btnSelt3.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnSelt2
            // 
            this.btnSelt2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelt2.Location = new System.Drawing.Point(391, 23);
            this.btnSelt2.Name = "btnSelt2";
            this.btnSelt2.Size = new System.Drawing.Size(87, 28);
            this.btnSelt2.TabIndex = 2;
            this.btnSelt2.Text = "Select";
            this.btnSelt2.UseVisualStyleBackColor = true;
            this.btnSelt2.Click += new System.EventHandler(this.button2_Click);
            // 
            // lbSTCCT
            // 
            this.lbSTCCT.Location = new System.Drawing.Point(11, 130);
            this.lbSTCCT.Name = "lbSTCCT";
            this.lbSTCCT.Size = new System.Drawing.Size(136, 16);
            this.lbSTCCT.TabIndex = 103;
            this.lbSTCCT.Text = "Start CCT by:";
            this.lbSTCCT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cctByAlong
            // 
            this.cctByAlong.EditableColor = System.Drawing.Color.LightCyan;
            this.cctByAlong.FocusedColor = System.Drawing.Color.Transparent;
            this.cctByAlong.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.cctByAlong.Location = new System.Drawing.Point(153, 158);
            this.cctByAlong.Name = "cctByAlong";
            this.cctByAlong.ReadOnly = false;
            this.cctByAlong.Size = new System.Drawing.Size(179, 20);
            this.cctByAlong.TabIndex = 102;
            this.cctByAlong.TabStop = true;
            this.cctByAlong.Tag = "ALONG";
            this.cctByAlong.Text = "Along with dimming";
            this.cctByAlong.UseVisualStyleBackColor = true;
            this.cctByAlong.CheckedChanged += new System.EventHandler(this.cctByDouble_CheckedChanged);
            // 
            // lbOOCTB
            // 
            this.lbOOCTB.Location = new System.Drawing.Point(11, 28);
            this.lbOOCTB.Name = "lbOOCTB";
            this.lbOOCTB.Size = new System.Drawing.Size(136, 16);
            this.lbOOCTB.TabIndex = 92;
            this.lbOOCTB.Text = "On/Off/CT Button:";
            this.lbOOCTB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbDUPB
            // 
            this.lbDUPB.Location = new System.Drawing.Point(11, 61);
            this.lbDUPB.Name = "lbDUPB";
            this.lbDUPB.Size = new System.Drawing.Size(136, 16);
            this.lbDUPB.TabIndex = 93;
            this.lbDUPB.Text = "Dim Up Button:";
            this.lbDUPB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cctByLong
            // 
            this.cctByLong.EditableColor = System.Drawing.SystemColors.Window;
            this.cctByLong.Enabled = false;
            this.cctByLong.FocusedColor = System.Drawing.Color.Transparent;
            this.cctByLong.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.cctByLong.Location = new System.Drawing.Point(314, 128);
            this.cctByLong.Name = "cctByLong";
            this.cctByLong.ReadOnly = false;
            this.cctByLong.Size = new System.Drawing.Size(143, 20);
            this.cctByLong.TabIndex = 101;
            this.cctByLong.TabStop = true;
            this.cctByLong.Tag = "LONG";
            this.cctByLong.Text = "Long Press";
            this.cctByLong.UseVisualStyleBackColor = true;
            this.cctByLong.CheckedChanged += new System.EventHandler(this.cctByDouble_CheckedChanged);
            // 
            // lbDDNB
            // 
            this.lbDDNB.Location = new System.Drawing.Point(11, 94);
            this.lbDDNB.Name = "lbDDNB";
            this.lbDDNB.Size = new System.Drawing.Size(136, 16);
            this.lbDDNB.TabIndex = 94;
            this.lbDDNB.Text = "Dim Down Button:";
            this.lbDDNB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cctByDouble
            // 
            this.cctByDouble.EditableColor = System.Drawing.SystemColors.Window;
            this.cctByDouble.Enabled = false;
            this.cctByDouble.FocusedColor = System.Drawing.Color.Transparent;
            this.cctByDouble.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.cctByDouble.Location = new System.Drawing.Point(153, 128);
            this.cctByDouble.Name = "cctByDouble";
            this.cctByDouble.ReadOnly = false;
            this.cctByDouble.Size = new System.Drawing.Size(143, 20);
            this.cctByDouble.TabIndex = 100;
            this.cctByDouble.TabStop = true;
            this.cctByDouble.Tag = "DOUBLE";
            this.cctByDouble.Text = "Double Click";
            this.cctByDouble.UseVisualStyleBackColor = true;
            this.cctByDouble.CheckedChanged += new System.EventHandler(this.cctByDouble_CheckedChanged);
            // 
            // gbp2_1
            // 
            this.gbp2_1.Controls.Add(this.appCtrl);
            this.gbp2_1.Controls.Add(this.lbCLMT);
            this.gbp2_1.Controls.Add(this.lbSUP);
            this.gbp2_1.Controls.Add(this.lbDMSP);
            this.gbp2_1.Controls.Add(this.dimSteps);
            this.gbp2_1.Controls.Add(this.lbCTMAX);
            this.gbp2_1.Controls.Add(this.lbCTMIN);
            this.gbp2_1.Controls.Add(this.lbLVMAX);
            this.gbp2_1.Controls.Add(this.lbLVMIN);
            this.gbp2_1.Controls.Add(this.lbCTUNT);
            this.gbp2_1.Controls.Add(this.lbCCTRNG);
            this.gbp2_1.Controls.Add(this.cctMin);
            this.gbp2_1.Controls.Add(this.cctMax);
            this.gbp2_1.Controls.Add(this.dmCCTMax);
            this.gbp2_1.Controls.Add(this.dmMax);
            this.gbp2_1.Controls.Add(this.lbDMRG);
            this.gbp2_1.Controls.Add(this.useCCT);
            this.gbp2_1.Controls.Add(this.opThreeBtn);
            this.gbp2_1.Controls.Add(this.opOneBtn);
            this.gbp2_1.Controls.Add(this.dmMin);
            this.gbp2_1.Controls.Add(this.dmCCTMin);
            this.gbp2_1.Location = new System.Drawing.Point(10, 13);
            this.gbp2_1.Name = "gbp2_1";
            this.gbp2_1.Size = new System.Drawing.Size(484, 250);
            this.gbp2_1.TabIndex = 1;
            this.gbp2_1.TabStop = false;
            this.gbp2_1.Text = "Dimmer Type";
            // 
            // appCtrl
            // 
            this.appCtrl.EditableColor = System.Drawing.Color.LightCyan;
            this.appCtrl.FocusedColor = System.Drawing.Color.Transparent;
            this.appCtrl.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.appCtrl.LeftAlight = true;
            this.appCtrl.Location = new System.Drawing.Point(12, 215);
            this.appCtrl.Name = "appCtrl";
            this.appCtrl.ReadOnly = false;
            this.appCtrl.Size = new System.Drawing.Size(461, 20);
            this.appCtrl.TabIndex = 11;
            this.appCtrl.Text = "Use Internal Application Controller";
            this.appCtrl.TickColor = System.Drawing.SystemColors.ControlText;
            this.appCtrl.UseVisualStyleBackColor = true;
            this.appCtrl.CheckedChanged += new System.EventHandler(this.appCtrl_CheckedChanged);
            // 
            // lbCLMT
            // 
            this.lbCLMT.Location = new System.Drawing.Point(11, 28);
            this.lbCLMT.Name = "lbCLMT";
            this.lbCLMT.Size = new System.Drawing.Size(136, 16);
            this.lbCLMT.TabIndex = 113;
            this.lbCLMT.Text = "Control Method:";
            this.lbCLMT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSUP
            // 
            this.lbSUP.Location = new System.Drawing.Point(11, 58);
            this.lbSUP.Name = "lbSUP";
            this.lbSUP.Size = new System.Drawing.Size(136, 16);
            this.lbSUP.TabIndex = 112;
            this.lbSUP.Text = "Support:";
            this.lbSUP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbDMSP
            // 
            this.lbDMSP.Location = new System.Drawing.Point(10, 178);
            this.lbDMSP.Name = "lbDMSP";
            this.lbDMSP.Size = new System.Drawing.Size(136, 16);
            this.lbDMSP.TabIndex = 111;
            this.lbDMSP.Text = "Dim Steps";
            this.lbDMSP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dimSteps
            // 
            this.dimSteps.BackColor = System.Drawing.Color.LightCyan;
            this.dimSteps.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dimSteps.Location = new System.Drawing.Point(153, 176);
            this.dimSteps.Name = "dimSteps";
            this.dimSteps.Size = new System.Drawing.Size(68, 23);
            this.dimSteps.TabIndex = 10;
            this.dimSteps.Tag = "8";
            this.dimSteps.TextChanged += new System.EventHandler(this.dmMin_TextChanged);
            // 
            // lbCTMAX
            // 
            this.lbCTMAX.Location = new System.Drawing.Point(302, 95);
            this.lbCTMAX.Name = "lbCTMAX";
            this.lbCTMAX.Size = new System.Drawing.Size(70, 16);
            this.lbCTMAX.TabIndex = 109;
            this.lbCTMAX.Text = "CCT Max";
            this.lbCTMAX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbCTMIN
            // 
            this.lbCTMIN.Location = new System.Drawing.Point(226, 95);
            this.lbCTMIN.Name = "lbCTMIN";
            this.lbCTMIN.Size = new System.Drawing.Size(70, 16);
            this.lbCTMIN.TabIndex = 108;
            this.lbCTMIN.Text = "CCT Min";
            this.lbCTMIN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbLVMAX
            // 
            this.lbLVMAX.Location = new System.Drawing.Point(378, 95);
            this.lbLVMAX.Name = "lbLVMAX";
            this.lbLVMAX.Size = new System.Drawing.Size(70, 16);
            this.lbLVMAX.TabIndex = 107;
            this.lbLVMAX.Text = "Max";
            this.lbLVMAX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbLVMIN
            // 
            this.lbLVMIN.Location = new System.Drawing.Point(150, 95);
            this.lbLVMIN.Name = "lbLVMIN";
            this.lbLVMIN.Size = new System.Drawing.Size(70, 16);
            this.lbLVMIN.TabIndex = 106;
            this.lbLVMIN.Text = "Min";
            this.lbLVMIN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbCTUNT
            // 
            this.lbCTUNT.Location = new System.Drawing.Point(379, 148);
            this.lbCTUNT.Name = "lbCTUNT";
            this.lbCTUNT.Size = new System.Drawing.Size(90, 16);
            this.lbCTUNT.TabIndex = 105;
            this.lbCTUNT.Text = "Kelvin";
            this.lbCTUNT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbCCTRNG
            // 
            this.lbCCTRNG.Location = new System.Drawing.Point(11, 148);
            this.lbCCTRNG.Name = "lbCCTRNG";
            this.lbCCTRNG.Size = new System.Drawing.Size(136, 16);
            this.lbCCTRNG.TabIndex = 104;
            this.lbCCTRNG.Text = "CCT Range:";
            this.lbCCTRNG.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cctMin
            // 
            this.cctMin.BackColor = System.Drawing.Color.LightCyan;
            this.cctMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cctMin.Location = new System.Drawing.Point(229, 146);
            this.cctMin.Name = "cctMin";
            this.cctMin.Size = new System.Drawing.Size(68, 23);
            this.cctMin.TabIndex = 8;
            this.cctMin.Tag = "6";
            this.cctMin.TextChanged += new System.EventHandler(this.dmMin_TextChanged);
            // 
            // cctMax
            // 
            this.cctMax.BackColor = System.Drawing.Color.LightCyan;
            this.cctMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cctMax.Location = new System.Drawing.Point(305, 146);
            this.cctMax.Name = "cctMax";
            this.cctMax.Size = new System.Drawing.Size(68, 23);
            this.cctMax.TabIndex = 9;
            this.cctMax.Tag = "7";
            this.cctMax.TextChanged += new System.EventHandler(this.dmMin_TextChanged);
            // 
            // dmCCTMax
            // 
            this.dmCCTMax.BackColor = System.Drawing.Color.LightCyan;
            this.dmCCTMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dmCCTMax.Location = new System.Drawing.Point(305, 116);
            this.dmCCTMax.Name = "dmCCTMax";
            this.dmCCTMax.Size = new System.Drawing.Size(68, 23);
            this.dmCCTMax.TabIndex = 6;
            this.dmCCTMax.Tag = "4";
            this.dmCCTMax.TextChanged += new System.EventHandler(this.dmMin_TextChanged);
            // 
            // dmMax
            // 
            this.dmMax.BackColor = System.Drawing.Color.LightCyan;
            this.dmMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dmMax.Location = new System.Drawing.Point(381, 116);
            this.dmMax.Name = "dmMax";
            this.dmMax.Size = new System.Drawing.Size(68, 23);
            this.dmMax.TabIndex = 7;
            this.dmMax.Tag = "5";
            this.dmMax.TextChanged += new System.EventHandler(this.dmMin_TextChanged);
            // 
            // lbDMRG
            // 
            this.lbDMRG.Location = new System.Drawing.Point(11, 118);
            this.lbDMRG.Name = "lbDMRG";
            this.lbDMRG.Size = new System.Drawing.Size(136, 16);
            this.lbDMRG.TabIndex = 99;
            this.lbDMRG.Text = "Dimming Range:";
            this.lbDMRG.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // useCCT
            // 
            this.useCCT.EditableColor = System.Drawing.Color.LightCyan;
            this.useCCT.FocusedColor = System.Drawing.Color.Transparent;
            this.useCCT.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.useCCT.LeftAlight = true;
            this.useCCT.Location = new System.Drawing.Point(153, 56);
            this.useCCT.Name = "useCCT";
            this.useCCT.ReadOnly = false;
            this.useCCT.Size = new System.Drawing.Size(238, 20);
            this.useCCT.TabIndex = 3;
            this.useCCT.Text = "Color Temperature (CCT)";
            this.useCCT.TickColor = System.Drawing.SystemColors.ControlText;
            this.useCCT.UseVisualStyleBackColor = true;
            this.useCCT.CheckedChanged += new System.EventHandler(this.agCheckBox1_CheckedChanged);
            // 
            // opThreeBtn
            // 
            this.opThreeBtn.EditableColor = System.Drawing.Color.LightCyan;
            this.opThreeBtn.FocusedColor = System.Drawing.Color.Transparent;
            this.opThreeBtn.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.opThreeBtn.Location = new System.Drawing.Point(314, 26);
            this.opThreeBtn.Name = "opThreeBtn";
            this.opThreeBtn.ReadOnly = false;
            this.opThreeBtn.Size = new System.Drawing.Size(150, 20);
            this.opThreeBtn.TabIndex = 2;
            this.opThreeBtn.TabStop = true;
            this.opThreeBtn.Tag = "Release";
            this.opThreeBtn.Text = "Three Button";
            this.opThreeBtn.UseVisualStyleBackColor = true;
            this.opThreeBtn.CheckedChanged += new System.EventHandler(this.opOneBtn_CheckedChanged);
            // 
            // opOneBtn
            // 
            this.opOneBtn.EditableColor = System.Drawing.Color.LightCyan;
            this.opOneBtn.FocusedColor = System.Drawing.Color.Transparent;
            this.opOneBtn.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.opOneBtn.Location = new System.Drawing.Point(153, 26);
            this.opOneBtn.Name = "opOneBtn";
            this.opOneBtn.ReadOnly = false;
            this.opOneBtn.Size = new System.Drawing.Size(150, 20);
            this.opOneBtn.TabIndex = 1;
            this.opOneBtn.TabStop = true;
            this.opOneBtn.Tag = "Down";
            this.opOneBtn.Text = "One Button";
            this.opOneBtn.UseVisualStyleBackColor = true;
            this.opOneBtn.CheckedChanged += new System.EventHandler(this.opOneBtn_CheckedChanged);
            // 
            // dmMin
            // 
            this.dmMin.BackColor = System.Drawing.Color.LightCyan;
            this.dmMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dmMin.Location = new System.Drawing.Point(153, 116);
            this.dmMin.Name = "dmMin";
            this.dmMin.Size = new System.Drawing.Size(68, 23);
            this.dmMin.TabIndex = 4;
            this.dmMin.Tag = "2";
            this.dmMin.TextChanged += new System.EventHandler(this.dmMin_TextChanged);
            // 
            // dmCCTMin
            // 
            this.dmCCTMin.BackColor = System.Drawing.Color.LightCyan;
            this.dmCCTMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dmCCTMin.Location = new System.Drawing.Point(229, 116);
            this.dmCCTMin.Name = "dmCCTMin";
            this.dmCCTMin.Size = new System.Drawing.Size(68, 23);
            this.dmCCTMin.TabIndex = 5;
            this.dmCCTMin.Tag = "3";
            this.dmCCTMin.TextChanged += new System.EventHandler(this.dmMin_TextChanged);
            // 
            // gbp2_5
            // 
            this.gbp2_5.Controls.Add(this.FBAC2blue3);
            this.gbp2_5.Controls.Add(this.FBAC2blue2);
            this.gbp2_5.Controls.Add(this.FBAC2blue1);
            this.gbp2_5.Controls.Add(this.FBAC2blue0);
            this.gbp2_5.Controls.Add(this.FBAC2green3);
            this.gbp2_5.Controls.Add(this.FBAC2green2);
            this.gbp2_5.Controls.Add(this.FBAC2green1);
            this.gbp2_5.Controls.Add(this.FBAC2green0);
            this.gbp2_5.Controls.Add(this.FBAC2red3);
            this.gbp2_5.Controls.Add(this.FBAC2red2);
            this.gbp2_5.Controls.Add(this.FBAC2red1);
            this.gbp2_5.Controls.Add(this.FBAC2red0);
            this.gbp2_5.Controls.Add(this.label25);
            this.gbp2_5.Controls.Add(this.lbBLE3);
            this.gbp2_5.Controls.Add(this.lbGRN3);
            this.gbp2_5.Controls.Add(this.fbCCTLv2);
            this.gbp2_5.Controls.Add(this.lbRED3);
            this.gbp2_5.Controls.Add(this.lbBRT);
            this.gbp2_5.Controls.Add(this.lbFDACT);
            this.gbp2_5.Controls.Add(this.FBIAblue3);
            this.gbp2_5.Controls.Add(this.FBIAblue2);
            this.gbp2_5.Controls.Add(this.FBIAblue1);
            this.gbp2_5.Controls.Add(this.FBIAblue0);
            this.gbp2_5.Controls.Add(this.FBIAgreen3);
            this.gbp2_5.Controls.Add(this.FBIAgreen2);
            this.gbp2_5.Controls.Add(this.FBIAgreen1);
            this.gbp2_5.Controls.Add(this.FBIAgreen0);
            this.gbp2_5.Controls.Add(this.FBIAred3);
            this.gbp2_5.Controls.Add(this.FBIAred2);
            this.gbp2_5.Controls.Add(this.FBIAred1);
            this.gbp2_5.Controls.Add(this.FBIAred0);
            this.gbp2_5.Controls.Add(this.label4);
            this.gbp2_5.Controls.Add(this.label3);
            this.gbp2_5.Controls.Add(this.lbBLE2);
            this.gbp2_5.Controls.Add(this.lbGRN2);
            this.gbp2_5.Controls.Add(this.fbOffLv);
            this.gbp2_5.Controls.Add(this.lbRED2);
            this.gbp2_5.Controls.Add(this.lbBRT2);
            this.gbp2_5.Controls.Add(this.FBAC1blue3);
            this.gbp2_5.Controls.Add(this.fbOnLv1);
            this.gbp2_5.Controls.Add(this.FBAC1blue2);
            this.gbp2_5.Controls.Add(this.FBAC1blue1);
            this.gbp2_5.Controls.Add(this.FBAC1blue0);
            this.gbp2_5.Controls.Add(this.lbFDAON);
            this.gbp2_5.Controls.Add(this.lbBLE1);
            this.gbp2_5.Controls.Add(this.lbFDAOF);
            this.gbp2_5.Controls.Add(this.FBAC1green3);
            this.gbp2_5.Controls.Add(this.lbBRT1);
            this.gbp2_5.Controls.Add(this.FBAC1green2);
            this.gbp2_5.Controls.Add(this.FBAC1green1);
            this.gbp2_5.Controls.Add(this.FBAC1red0);
            this.gbp2_5.Controls.Add(this.FBAC1red1);
            this.gbp2_5.Controls.Add(this.FBAC1green0);
            this.gbp2_5.Controls.Add(this.FBAC1red2);
            this.gbp2_5.Controls.Add(this.lbGRN1);
            this.gbp2_5.Controls.Add(this.FBAC1red3);
            this.gbp2_5.Controls.Add(this.lbRED1);
            this.gbp2_5.Location = new System.Drawing.Point(500, 279);
            this.gbp2_5.Name = "gbp2_5";
            this.gbp2_5.Size = new System.Drawing.Size(484, 290);
            this.gbp2_5.TabIndex = 5;
            this.gbp2_5.TabStop = false;
            this.gbp2_5.Text = "Feedback - Indicators";
            // 
            // FBAC2blue3
            // 
            this.FBAC2blue3.BackColor = System.Drawing.Color.Blue;
            this.FBAC2blue3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2blue3.ForeColor = System.Drawing.Color.White;
            this.FBAC2blue3.Location = new System.Drawing.Point(453, 253);
            this.FBAC2blue3.Name = "FBAC2blue3";
            this.FBAC2blue3.Size = new System.Drawing.Size(20, 22);
            this.FBAC2blue3.TabIndex = 203;
            this.FBAC2blue3.Tag = "233";
            this.FBAC2blue3.Text = "3";
            this.FBAC2blue3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2blue3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC2blue2
            // 
            this.FBAC2blue2.BackColor = System.Drawing.Color.Blue;
            this.FBAC2blue2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2blue2.ForeColor = System.Drawing.Color.White;
            this.FBAC2blue2.Location = new System.Drawing.Point(427, 253);
            this.FBAC2blue2.Name = "FBAC2blue2";
            this.FBAC2blue2.Size = new System.Drawing.Size(20, 22);
            this.FBAC2blue2.TabIndex = 202;
            this.FBAC2blue2.Tag = "232";
            this.FBAC2blue2.Text = "2";
            this.FBAC2blue2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2blue2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC2blue1
            // 
            this.FBAC2blue1.BackColor = System.Drawing.Color.Blue;
            this.FBAC2blue1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2blue1.ForeColor = System.Drawing.Color.White;
            this.FBAC2blue1.Location = new System.Drawing.Point(401, 253);
            this.FBAC2blue1.Name = "FBAC2blue1";
            this.FBAC2blue1.Size = new System.Drawing.Size(20, 22);
            this.FBAC2blue1.TabIndex = 201;
            this.FBAC2blue1.Tag = "231";
            this.FBAC2blue1.Text = "1";
            this.FBAC2blue1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2blue1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC2blue0
            // 
            this.FBAC2blue0.BackColor = System.Drawing.Color.Blue;
            this.FBAC2blue0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2blue0.ForeColor = System.Drawing.Color.White;
            this.FBAC2blue0.Location = new System.Drawing.Point(375, 253);
            this.FBAC2blue0.Name = "FBAC2blue0";
            this.FBAC2blue0.Size = new System.Drawing.Size(20, 22);
            this.FBAC2blue0.TabIndex = 200;
            this.FBAC2blue0.Tag = "230";
            this.FBAC2blue0.Text = "0";
            this.FBAC2blue0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2blue0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC2green3
            // 
            this.FBAC2green3.BackColor = System.Drawing.Color.Green;
            this.FBAC2green3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2green3.ForeColor = System.Drawing.Color.White;
            this.FBAC2green3.Location = new System.Drawing.Point(341, 253);
            this.FBAC2green3.Name = "FBAC2green3";
            this.FBAC2green3.Size = new System.Drawing.Size(20, 22);
            this.FBAC2green3.TabIndex = 199;
            this.FBAC2green3.Tag = "223";
            this.FBAC2green3.Text = "3";
            this.FBAC2green3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2green3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC2green2
            // 
            this.FBAC2green2.BackColor = System.Drawing.Color.Green;
            this.FBAC2green2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2green2.ForeColor = System.Drawing.Color.White;
            this.FBAC2green2.Location = new System.Drawing.Point(315, 253);
            this.FBAC2green2.Name = "FBAC2green2";
            this.FBAC2green2.Size = new System.Drawing.Size(20, 22);
            this.FBAC2green2.TabIndex = 198;
            this.FBAC2green2.Tag = "222";
            this.FBAC2green2.Text = "2";
            this.FBAC2green2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2green2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC2green1
            // 
            this.FBAC2green1.BackColor = System.Drawing.Color.Green;
            this.FBAC2green1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2green1.ForeColor = System.Drawing.Color.White;
            this.FBAC2green1.Location = new System.Drawing.Point(289, 253);
            this.FBAC2green1.Name = "FBAC2green1";
            this.FBAC2green1.Size = new System.Drawing.Size(20, 22);
            this.FBAC2green1.TabIndex = 197;
            this.FBAC2green1.Tag = "221";
            this.FBAC2green1.Text = "1";
            this.FBAC2green1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2green1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC2green0
            // 
            this.FBAC2green0.BackColor = System.Drawing.Color.Green;
            this.FBAC2green0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2green0.ForeColor = System.Drawing.Color.White;
            this.FBAC2green0.Location = new System.Drawing.Point(263, 253);
            this.FBAC2green0.Name = "FBAC2green0";
            this.FBAC2green0.Size = new System.Drawing.Size(20, 22);
            this.FBAC2green0.TabIndex = 196;
            this.FBAC2green0.Tag = "220";
            this.FBAC2green0.Text = "0";
            this.FBAC2green0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2green0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC2red3
            // 
            this.FBAC2red3.BackColor = System.Drawing.Color.Red;
            this.FBAC2red3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2red3.ForeColor = System.Drawing.Color.White;
            this.FBAC2red3.Location = new System.Drawing.Point(229, 253);
            this.FBAC2red3.Name = "FBAC2red3";
            this.FBAC2red3.Size = new System.Drawing.Size(20, 22);
            this.FBAC2red3.TabIndex = 195;
            this.FBAC2red3.Tag = "213";
            this.FBAC2red3.Text = "3";
            this.FBAC2red3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2red3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC2red2
            // 
            this.FBAC2red2.BackColor = System.Drawing.Color.Red;
            this.FBAC2red2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2red2.ForeColor = System.Drawing.Color.White;
            this.FBAC2red2.Location = new System.Drawing.Point(203, 253);
            this.FBAC2red2.Name = "FBAC2red2";
            this.FBAC2red2.Size = new System.Drawing.Size(20, 22);
            this.FBAC2red2.TabIndex = 194;
            this.FBAC2red2.Tag = "212";
            this.FBAC2red2.Text = "2";
            this.FBAC2red2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2red2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC2red1
            // 
            this.FBAC2red1.BackColor = System.Drawing.Color.Red;
            this.FBAC2red1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2red1.ForeColor = System.Drawing.Color.White;
            this.FBAC2red1.Location = new System.Drawing.Point(177, 253);
            this.FBAC2red1.Name = "FBAC2red1";
            this.FBAC2red1.Size = new System.Drawing.Size(20, 22);
            this.FBAC2red1.TabIndex = 193;
            this.FBAC2red1.Tag = "211";
            this.FBAC2red1.Text = "1";
            this.FBAC2red1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2red1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC2red0
            // 
            this.FBAC2red0.BackColor = System.Drawing.Color.Red;
            this.FBAC2red0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC2red0.ForeColor = System.Drawing.Color.White;
            this.FBAC2red0.Location = new System.Drawing.Point(151, 253);
            this.FBAC2red0.Name = "FBAC2red0";
            this.FBAC2red0.Size = new System.Drawing.Size(20, 22);
            this.FBAC2red0.TabIndex = 192;
            this.FBAC2red0.Tag = "210";
            this.FBAC2red0.Text = "0";
            this.FBAC2red0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC2red0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // label25
            // 
            this.label25.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label25.Location = new System.Drawing.Point(400, 205);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(77, 22);
            this.label25.TabIndex = 191;
            this.label25.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbBLE3
            // 
            this.lbBLE3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBLE3.Location = new System.Drawing.Point(371, 231);
            this.lbBLE3.Name = "lbBLE3";
            this.lbBLE3.Size = new System.Drawing.Size(106, 49);
            this.lbBLE3.TabIndex = 190;
            this.lbBLE3.Text = "Blue";
            this.lbBLE3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbGRN3
            // 
            this.lbGRN3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbGRN3.Location = new System.Drawing.Point(259, 231);
            this.lbGRN3.Name = "lbGRN3";
            this.lbGRN3.Size = new System.Drawing.Size(106, 49);
            this.lbGRN3.TabIndex = 189;
            this.lbGRN3.Text = "Green";
            this.lbGRN3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // fbCCTLv2
            // 
            this.fbCCTLv2.BackColor = System.Drawing.Color.LightCyan;
            this.fbCCTLv2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fbCCTLv2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.fbCCTLv2.FormattingEnabled = true;
            this.fbCCTLv2.Location = new System.Drawing.Point(17, 252);
            this.fbCCTLv2.Name = "fbCCTLv2";
            this.fbCCTLv2.Size = new System.Drawing.Size(121, 24);
            this.fbCCTLv2.TabIndex = 300;
            this.fbCCTLv2.SelectedIndexChanged += new System.EventHandler(this.fbOnLv_SelectedIndexChanged);
            // 
            // lbRED3
            // 
            this.lbRED3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRED3.Location = new System.Drawing.Point(147, 231);
            this.lbRED3.Name = "lbRED3";
            this.lbRED3.Size = new System.Drawing.Size(106, 49);
            this.lbRED3.TabIndex = 187;
            this.lbRED3.Text = "Red";
            this.lbRED3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbBRT
            // 
            this.lbBRT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBRT.Location = new System.Drawing.Point(12, 231);
            this.lbBRT.Name = "lbBRT";
            this.lbBRT.Size = new System.Drawing.Size(129, 49);
            this.lbBRT.TabIndex = 188;
            this.lbBRT.Text = "Brightness";
            this.lbBRT.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbFDACT
            // 
            this.lbFDACT.AutoSize = true;
            this.lbFDACT.Location = new System.Drawing.Point(7, 205);
            this.lbFDACT.Name = "lbFDACT";
            this.lbFDACT.Size = new System.Drawing.Size(227, 16);
            this.lbFDACT.TabIndex = 185;
            this.lbFDACT.Text = "Feedback at Color Temperature Mode:";
            this.lbFDACT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FBIAblue3
            // 
            this.FBIAblue3.BackColor = System.Drawing.Color.Blue;
            this.FBIAblue3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAblue3.ForeColor = System.Drawing.Color.White;
            this.FBIAblue3.Location = new System.Drawing.Point(453, 165);
            this.FBIAblue3.Name = "FBIAblue3";
            this.FBIAblue3.Size = new System.Drawing.Size(20, 22);
            this.FBIAblue3.TabIndex = 184;
            this.FBIAblue3.Tag = "33";
            this.FBIAblue3.Text = "3";
            this.FBIAblue3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAblue3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAblue2
            // 
            this.FBIAblue2.BackColor = System.Drawing.Color.Blue;
            this.FBIAblue2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAblue2.ForeColor = System.Drawing.Color.White;
            this.FBIAblue2.Location = new System.Drawing.Point(427, 165);
            this.FBIAblue2.Name = "FBIAblue2";
            this.FBIAblue2.Size = new System.Drawing.Size(20, 22);
            this.FBIAblue2.TabIndex = 183;
            this.FBIAblue2.Tag = "32";
            this.FBIAblue2.Text = "2";
            this.FBIAblue2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAblue2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAblue1
            // 
            this.FBIAblue1.BackColor = System.Drawing.Color.Blue;
            this.FBIAblue1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAblue1.ForeColor = System.Drawing.Color.White;
            this.FBIAblue1.Location = new System.Drawing.Point(401, 165);
            this.FBIAblue1.Name = "FBIAblue1";
            this.FBIAblue1.Size = new System.Drawing.Size(20, 22);
            this.FBIAblue1.TabIndex = 182;
            this.FBIAblue1.Tag = "31";
            this.FBIAblue1.Text = "1";
            this.FBIAblue1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAblue1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAblue0
            // 
            this.FBIAblue0.BackColor = System.Drawing.Color.Blue;
            this.FBIAblue0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAblue0.ForeColor = System.Drawing.Color.White;
            this.FBIAblue0.Location = new System.Drawing.Point(375, 165);
            this.FBIAblue0.Name = "FBIAblue0";
            this.FBIAblue0.Size = new System.Drawing.Size(20, 22);
            this.FBIAblue0.TabIndex = 181;
            this.FBIAblue0.Tag = "30";
            this.FBIAblue0.Text = "0";
            this.FBIAblue0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAblue0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAgreen3
            // 
            this.FBIAgreen3.BackColor = System.Drawing.Color.Green;
            this.FBIAgreen3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAgreen3.ForeColor = System.Drawing.Color.White;
            this.FBIAgreen3.Location = new System.Drawing.Point(341, 165);
            this.FBIAgreen3.Name = "FBIAgreen3";
            this.FBIAgreen3.Size = new System.Drawing.Size(20, 22);
            this.FBIAgreen3.TabIndex = 180;
            this.FBIAgreen3.Tag = "23";
            this.FBIAgreen3.Text = "3";
            this.FBIAgreen3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAgreen3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAgreen2
            // 
            this.FBIAgreen2.BackColor = System.Drawing.Color.Green;
            this.FBIAgreen2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAgreen2.ForeColor = System.Drawing.Color.White;
            this.FBIAgreen2.Location = new System.Drawing.Point(315, 165);
            this.FBIAgreen2.Name = "FBIAgreen2";
            this.FBIAgreen2.Size = new System.Drawing.Size(20, 22);
            this.FBIAgreen2.TabIndex = 179;
            this.FBIAgreen2.Tag = "22";
            this.FBIAgreen2.Text = "2";
            this.FBIAgreen2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAgreen2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAgreen1
            // 
            this.FBIAgreen1.BackColor = System.Drawing.Color.Green;
            this.FBIAgreen1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAgreen1.ForeColor = System.Drawing.Color.White;
            this.FBIAgreen1.Location = new System.Drawing.Point(289, 165);
            this.FBIAgreen1.Name = "FBIAgreen1";
            this.FBIAgreen1.Size = new System.Drawing.Size(20, 22);
            this.FBIAgreen1.TabIndex = 178;
            this.FBIAgreen1.Tag = "21";
            this.FBIAgreen1.Text = "1";
            this.FBIAgreen1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAgreen1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAgreen0
            // 
            this.FBIAgreen0.BackColor = System.Drawing.Color.Green;
            this.FBIAgreen0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAgreen0.ForeColor = System.Drawing.Color.White;
            this.FBIAgreen0.Location = new System.Drawing.Point(263, 165);
            this.FBIAgreen0.Name = "FBIAgreen0";
            this.FBIAgreen0.Size = new System.Drawing.Size(20, 22);
            this.FBIAgreen0.TabIndex = 177;
            this.FBIAgreen0.Tag = "20";
            this.FBIAgreen0.Text = "0";
            this.FBIAgreen0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAgreen0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAred3
            // 
            this.FBIAred3.BackColor = System.Drawing.Color.Red;
            this.FBIAred3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAred3.ForeColor = System.Drawing.Color.White;
            this.FBIAred3.Location = new System.Drawing.Point(229, 165);
            this.FBIAred3.Name = "FBIAred3";
            this.FBIAred3.Size = new System.Drawing.Size(20, 22);
            this.FBIAred3.TabIndex = 176;
            this.FBIAred3.Tag = "13";
            this.FBIAred3.Text = "3";
            this.FBIAred3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAred3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAred2
            // 
            this.FBIAred2.BackColor = System.Drawing.Color.Red;
            this.FBIAred2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAred2.ForeColor = System.Drawing.Color.White;
            this.FBIAred2.Location = new System.Drawing.Point(203, 165);
            this.FBIAred2.Name = "FBIAred2";
            this.FBIAred2.Size = new System.Drawing.Size(20, 22);
            this.FBIAred2.TabIndex = 175;
            this.FBIAred2.Tag = "12";
            this.FBIAred2.Text = "2";
            this.FBIAred2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAred2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAred1
            // 
            this.FBIAred1.BackColor = System.Drawing.Color.Red;
            this.FBIAred1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAred1.ForeColor = System.Drawing.Color.White;
            this.FBIAred1.Location = new System.Drawing.Point(177, 165);
            this.FBIAred1.Name = "FBIAred1";
            this.FBIAred1.Size = new System.Drawing.Size(20, 22);
            this.FBIAred1.TabIndex = 174;
            this.FBIAred1.Tag = "11";
            this.FBIAred1.Text = "1";
            this.FBIAred1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAred1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBIAred0
            // 
            this.FBIAred0.BackColor = System.Drawing.Color.Red;
            this.FBIAred0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBIAred0.ForeColor = System.Drawing.Color.White;
            this.FBIAred0.Location = new System.Drawing.Point(151, 165);
            this.FBIAred0.Name = "FBIAred0";
            this.FBIAred0.Size = new System.Drawing.Size(20, 22);
            this.FBIAred0.TabIndex = 173;
            this.FBIAred0.Tag = "10";
            this.FBIAred0.Text = "0";
            this.FBIAred0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBIAred0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Location = new System.Drawing.Point(400, 117);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 22);
            this.label4.TabIndex = 172;
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Location = new System.Drawing.Point(400, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 22);
            this.label3.TabIndex = 171;
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbBLE2
            // 
            this.lbBLE2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBLE2.Location = new System.Drawing.Point(371, 143);
            this.lbBLE2.Name = "lbBLE2";
            this.lbBLE2.Size = new System.Drawing.Size(106, 49);
            this.lbBLE2.TabIndex = 166;
            this.lbBLE2.Text = "Blue";
            this.lbBLE2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbGRN2
            // 
            this.lbGRN2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbGRN2.Location = new System.Drawing.Point(259, 143);
            this.lbGRN2.Name = "lbGRN2";
            this.lbGRN2.Size = new System.Drawing.Size(106, 49);
            this.lbGRN2.TabIndex = 161;
            this.lbGRN2.Text = "Green";
            this.lbGRN2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // fbOffLv
            // 
            this.fbOffLv.BackColor = System.Drawing.Color.LightCyan;
            this.fbOffLv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fbOffLv.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.fbOffLv.FormattingEnabled = true;
            this.fbOffLv.Location = new System.Drawing.Point(17, 164);
            this.fbOffLv.Name = "fbOffLv";
            this.fbOffLv.Size = new System.Drawing.Size(121, 24);
            this.fbOffLv.TabIndex = 200;
            this.fbOffLv.SelectedIndexChanged += new System.EventHandler(this.fbOnLv_SelectedIndexChanged);
            // 
            // lbRED2
            // 
            this.lbRED2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRED2.Location = new System.Drawing.Point(147, 143);
            this.lbRED2.Name = "lbRED2";
            this.lbRED2.Size = new System.Drawing.Size(106, 49);
            this.lbRED2.TabIndex = 155;
            this.lbRED2.Text = "Red";
            this.lbRED2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbBRT2
            // 
            this.lbBRT2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBRT2.Location = new System.Drawing.Point(12, 143);
            this.lbBRT2.Name = "lbBRT2";
            this.lbBRT2.Size = new System.Drawing.Size(129, 49);
            this.lbBRT2.TabIndex = 160;
            this.lbBRT2.Text = "Brightness";
            this.lbBRT2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FBAC1blue3
            // 
            this.FBAC1blue3.BackColor = System.Drawing.Color.Blue;
            this.FBAC1blue3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC1blue3.ForeColor = System.Drawing.Color.White;
            this.FBAC1blue3.Location = new System.Drawing.Point(453, 77);
            this.FBAC1blue3.Name = "FBAC1blue3";
            this.FBAC1blue3.Size = new System.Drawing.Size(20, 22);
            this.FBAC1blue3.TabIndex = 154;
            this.FBAC1blue3.Tag = "133";
            this.FBAC1blue3.Text = "3";
            this.FBAC1blue3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC1blue3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // fbOnLv1
            // 
            this.fbOnLv1.BackColor = System.Drawing.Color.LightCyan;
            this.fbOnLv1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fbOnLv1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.fbOnLv1.FormattingEnabled = true;
            this.fbOnLv1.Location = new System.Drawing.Point(17, 76);
            this.fbOnLv1.Name = "fbOnLv1";
            this.fbOnLv1.Size = new System.Drawing.Size(121, 24);
            this.fbOnLv1.TabIndex = 100;
            this.fbOnLv1.SelectedIndexChanged += new System.EventHandler(this.fbOnLv_SelectedIndexChanged);
            // 
            // FBAC1blue2
            // 
            this.FBAC1blue2.BackColor = System.Drawing.Color.Blue;
            this.FBAC1blue2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC1blue2.ForeColor = System.Drawing.Color.White;
            this.FBAC1blue2.Location = new System.Drawing.Point(427, 77);
            this.FBAC1blue2.Name = "FBAC1blue2";
            this.FBAC1blue2.Size = new System.Drawing.Size(20, 22);
            this.FBAC1blue2.TabIndex = 153;
            this.FBAC1blue2.Tag = "132";
            this.FBAC1blue2.Text = "2";
            this.FBAC1blue2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC1blue2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC1blue1
            // 
            this.FBAC1blue1.BackColor = System.Drawing.Color.Blue;
            this.FBAC1blue1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC1blue1.ForeColor = System.Drawing.Color.White;
            this.FBAC1blue1.Location = new System.Drawing.Point(401, 77);
            this.FBAC1blue1.Name = "FBAC1blue1";
            this.FBAC1blue1.Size = new System.Drawing.Size(20, 22);
            this.FBAC1blue1.TabIndex = 152;
            this.FBAC1blue1.Tag = "131";
            this.FBAC1blue1.Text = "1";
            this.FBAC1blue1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC1blue1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC1blue0
            // 
            this.FBAC1blue0.BackColor = System.Drawing.Color.Blue;
            this.FBAC1blue0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC1blue0.ForeColor = System.Drawing.Color.White;
            this.FBAC1blue0.Location = new System.Drawing.Point(375, 77);
            this.FBAC1blue0.Name = "FBAC1blue0";
            this.FBAC1blue0.Size = new System.Drawing.Size(20, 22);
            this.FBAC1blue0.TabIndex = 151;
            this.FBAC1blue0.Tag = "130";
            this.FBAC1blue0.Text = "0";
            this.FBAC1blue0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC1blue0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // lbFDAON
            // 
            this.lbFDAON.AutoSize = true;
            this.lbFDAON.Location = new System.Drawing.Point(7, 29);
            this.lbFDAON.Name = "lbFDAON";
            this.lbFDAON.Size = new System.Drawing.Size(99, 16);
            this.lbFDAON.TabIndex = 1;
            this.lbFDAON.Text = "Feedback at On:";
            this.lbFDAON.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbBLE1
            // 
            this.lbBLE1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBLE1.Location = new System.Drawing.Point(371, 55);
            this.lbBLE1.Name = "lbBLE1";
            this.lbBLE1.Size = new System.Drawing.Size(106, 49);
            this.lbBLE1.TabIndex = 150;
            this.lbBLE1.Text = "Blue";
            this.lbBLE1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbFDAOF
            // 
            this.lbFDAOF.AutoSize = true;
            this.lbFDAOF.Location = new System.Drawing.Point(7, 117);
            this.lbFDAOF.Name = "lbFDAOF";
            this.lbFDAOF.Size = new System.Drawing.Size(100, 16);
            this.lbFDAOF.TabIndex = 2;
            this.lbFDAOF.Text = "Feedback at Off:";
            this.lbFDAOF.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FBAC1green3
            // 
            this.FBAC1green3.BackColor = System.Drawing.Color.Green;
            this.FBAC1green3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC1green3.ForeColor = System.Drawing.Color.White;
            this.FBAC1green3.Location = new System.Drawing.Point(341, 77);
            this.FBAC1green3.Name = "FBAC1green3";
            this.FBAC1green3.Size = new System.Drawing.Size(20, 22);
            this.FBAC1green3.TabIndex = 149;
            this.FBAC1green3.Tag = "123";
            this.FBAC1green3.Text = "3";
            this.FBAC1green3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC1green3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // lbBRT1
            // 
            this.lbBRT1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBRT1.Location = new System.Drawing.Point(12, 55);
            this.lbBRT1.Name = "lbBRT1";
            this.lbBRT1.Size = new System.Drawing.Size(129, 49);
            this.lbBRT1.TabIndex = 144;
            this.lbBRT1.Text = "Brightness";
            this.lbBRT1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FBAC1green2
            // 
            this.FBAC1green2.BackColor = System.Drawing.Color.Green;
            this.FBAC1green2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC1green2.ForeColor = System.Drawing.Color.White;
            this.FBAC1green2.Location = new System.Drawing.Point(315, 77);
            this.FBAC1green2.Name = "FBAC1green2";
            this.FBAC1green2.Size = new System.Drawing.Size(20, 22);
            this.FBAC1green2.TabIndex = 148;
            this.FBAC1green2.Tag = "122";
            this.FBAC1green2.Text = "2";
            this.FBAC1green2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC1green2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC1green1
            // 
            this.FBAC1green1.BackColor = System.Drawing.Color.Green;
            this.FBAC1green1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC1green1.ForeColor = System.Drawing.Color.White;
            this.FBAC1green1.Location = new System.Drawing.Point(289, 77);
            this.FBAC1green1.Name = "FBAC1green1";
            this.FBAC1green1.Size = new System.Drawing.Size(20, 22);
            this.FBAC1green1.TabIndex = 147;
            this.FBAC1green1.Tag = "121";
            this.FBAC1green1.Text = "1";
            this.FBAC1green1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC1green1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC1red0
            // 
            this.FBAC1red0.BackColor = System.Drawing.Color.Red;
            this.FBAC1red0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC1red0.ForeColor = System.Drawing.Color.White;
            this.FBAC1red0.Location = new System.Drawing.Point(151, 77);
            this.FBAC1red0.Name = "FBAC1red0";
            this.FBAC1red0.Size = new System.Drawing.Size(20, 22);
            this.FBAC1red0.TabIndex = 140;
            this.FBAC1red0.Tag = "110";
            this.FBAC1red0.Text = "0";
            this.FBAC1red0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC1red0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC1red1
            // 
            this.FBAC1red1.BackColor = System.Drawing.Color.Red;
            this.FBAC1red1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC1red1.ForeColor = System.Drawing.Color.White;
            this.FBAC1red1.Location = new System.Drawing.Point(177, 77);
            this.FBAC1red1.Name = "FBAC1red1";
            this.FBAC1red1.Size = new System.Drawing.Size(20, 22);
            this.FBAC1red1.TabIndex = 141;
            this.FBAC1red1.Tag = "111";
            this.FBAC1red1.Text = "1";
            this.FBAC1red1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC1red1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC1green0
            // 
            this.FBAC1green0.BackColor = System.Drawing.Color.Green;
            this.FBAC1green0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC1green0.ForeColor = System.Drawing.Color.White;
            this.FBAC1green0.Location = new System.Drawing.Point(263, 77);
            this.FBAC1green0.Name = "FBAC1green0";
            this.FBAC1green0.Size = new System.Drawing.Size(20, 22);
            this.FBAC1green0.TabIndex = 146;
            this.FBAC1green0.Tag = "120";
            this.FBAC1green0.Text = "0";
            this.FBAC1green0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC1green0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBAC1red2
            // 
            this.FBAC1red2.BackColor = System.Drawing.Color.Red;
            this.FBAC1red2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC1red2.ForeColor = System.Drawing.Color.White;
            this.FBAC1red2.Location = new System.Drawing.Point(203, 77);
            this.FBAC1red2.Name = "FBAC1red2";
            this.FBAC1red2.Size = new System.Drawing.Size(20, 22);
            this.FBAC1red2.TabIndex = 142;
            this.FBAC1red2.Tag = "112";
            this.FBAC1red2.Text = "2";
            this.FBAC1red2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC1red2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // lbGRN1
            // 
            this.lbGRN1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbGRN1.Location = new System.Drawing.Point(259, 55);
            this.lbGRN1.Name = "lbGRN1";
            this.lbGRN1.Size = new System.Drawing.Size(106, 49);
            this.lbGRN1.TabIndex = 145;
            this.lbGRN1.Text = "Green";
            this.lbGRN1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FBAC1red3
            // 
            this.FBAC1red3.BackColor = System.Drawing.Color.Red;
            this.FBAC1red3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBAC1red3.ForeColor = System.Drawing.Color.White;
            this.FBAC1red3.Location = new System.Drawing.Point(229, 77);
            this.FBAC1red3.Name = "FBAC1red3";
            this.FBAC1red3.Size = new System.Drawing.Size(20, 22);
            this.FBAC1red3.TabIndex = 143;
            this.FBAC1red3.Tag = "113";
            this.FBAC1red3.Text = "3";
            this.FBAC1red3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBAC1red3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // lbRED1
            // 
            this.lbRED1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRED1.Location = new System.Drawing.Point(147, 55);
            this.lbRED1.Name = "lbRED1";
            this.lbRED1.Size = new System.Drawing.Size(106, 49);
            this.lbRED1.TabIndex = 139;
            this.lbRED1.Text = "Red";
            this.lbRED1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnDEL);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 623);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1030, 42);
            this.panel2.TabIndex = 2;
            this.panel2.Visible = false;
            // 
            // btnDEL
            // 
            this.btnDEL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDEL.Location = new System.Drawing.Point(10, 6);
            this.btnDEL.Name = "btnDEL";
            this.btnDEL.Size = new System.Drawing.Size(110, 32);
            this.btnDEL.TabIndex = 3;
            this.btnDEL.Text = "Delete";
            this.btnDEL.UseVisualStyleBackColor = true;
            // 
            // SGSE_UI_Option_Dimmer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft JhengHei", 9F);
            this.Name = "SGSE_UI_Option_Dimmer";
            this.Size = new System.Drawing.Size(1030, 665);
            this.panel1.ResumeLayout(false);
            this.gbp2_4.ResumeLayout(false);
            this.gbp2_2.ResumeLayout(false);
            this.gbp2_2.PerformLayout();
            this.gbp2_3.ResumeLayout(false);
            this.gbp2_3.PerformLayout();
            this.gbp2_1.ResumeLayout(false);
            this.gbp2_1.PerformLayout();
            this.gbp2_5.ResumeLayout(false);
            this.gbp2_5.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnDEL;
        private System.Windows.Forms.GroupBox gbp2_5;
        private System.Windows.Forms.ComboBox fbOffLv;
        private System.Windows.Forms.ComboBox fbOnLv1;
        private System.Windows.Forms.Label lbFDAOF;
        private System.Windows.Forms.Label lbFDAON;
        private mivanor.agv4.configurator.util.AGCheckBox useCCT;
        private System.Windows.Forms.Label lbBLE2;
        private System.Windows.Forms.Label lbGRN2;
        private System.Windows.Forms.Label lbRED2;
        private System.Windows.Forms.Label lbBRT2;
        private System.Windows.Forms.Label FBAC1blue3;
        private System.Windows.Forms.Label FBAC1blue2;
        private System.Windows.Forms.Label FBAC1blue1;
        private System.Windows.Forms.Label FBAC1blue0;
        private System.Windows.Forms.Label lbBLE1;
        private System.Windows.Forms.Label FBAC1green3;
        private System.Windows.Forms.Label lbBRT1;
        private System.Windows.Forms.Label FBAC1green2;
        private System.Windows.Forms.Label FBAC1green1;
        private System.Windows.Forms.Label FBAC1red0;
        private System.Windows.Forms.Label FBAC1red1;
        private System.Windows.Forms.Label FBAC1green0;
        private System.Windows.Forms.Label FBAC1red2;
        private System.Windows.Forms.Label lbGRN1;
        private System.Windows.Forms.Label FBAC1red3;
        private System.Windows.Forms.Label lbRED1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label FBIAblue3;
        private System.Windows.Forms.Label FBIAblue2;
        private System.Windows.Forms.Label FBIAblue1;
        private System.Windows.Forms.Label FBIAblue0;
        private System.Windows.Forms.Label FBIAgreen3;
        private System.Windows.Forms.Label FBIAgreen2;
        private System.Windows.Forms.Label FBIAgreen1;
        private System.Windows.Forms.Label FBIAgreen0;
        private System.Windows.Forms.Label FBIAred3;
        private System.Windows.Forms.Label FBIAred2;
        private System.Windows.Forms.Label FBIAred1;
        private System.Windows.Forms.Label FBIAred0;
        private System.Windows.Forms.GroupBox gbp2_1;
        private mivanor.agv4.configurator.util.AGRadioButton opThreeBtn;
        private mivanor.agv4.configurator.util.AGRadioButton opOneBtn;
        private System.Windows.Forms.TextBox dmCCTMin;
        private System.Windows.Forms.TextBox dmMin;
        private System.Windows.Forms.Label FBAC2blue3;
        private System.Windows.Forms.Label FBAC2blue2;
        private System.Windows.Forms.Label FBAC2blue1;
        private System.Windows.Forms.Label FBAC2blue0;
        private System.Windows.Forms.Label FBAC2green3;
        private System.Windows.Forms.Label FBAC2green2;
        private System.Windows.Forms.Label FBAC2green1;
        private System.Windows.Forms.Label FBAC2green0;
        private System.Windows.Forms.Label FBAC2red3;
        private System.Windows.Forms.Label FBAC2red2;
        private System.Windows.Forms.Label FBAC2red1;
        private System.Windows.Forms.Label FBAC2red0;
        private System.Windows.Forms.Label[] FBACReds = null;
        private System.Windows.Forms.Label[] FBACGreens = null;
        private System.Windows.Forms.Label[] FBACBlues = null;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label lbBLE3;
        private System.Windows.Forms.Label lbGRN3;
        private System.Windows.Forms.ComboBox fbCCTLv2;
        private System.Windows.Forms.Label lbRED3;
        private System.Windows.Forms.Label lbBRT;
        private System.Windows.Forms.Label lbFDACT;
        private System.Windows.Forms.Label[] FBAC2Reds = null;
        private System.Windows.Forms.Label[] FBAC2Greens = null;
        private System.Windows.Forms.Label[] FBAC2Blues = null;
        private System.Windows.Forms.Label[] FBIAReds = null;
        private System.Windows.Forms.Label[] FBIAGreens = null;
        private System.Windows.Forms.Label[] FBIABlues = null;
        private System.Windows.Forms.GroupBox gbp2_3;
        private System.Windows.Forms.Label lbDDNB;
        private System.Windows.Forms.Label lbDUPB;
        private System.Windows.Forms.Label lbOOCTB;
        private System.Windows.Forms.GroupBox gbp2_2;
        private mivanor.agv4.configurator.util.AGRadioButton cctByLong;
        private mivanor.agv4.configurator.util.AGRadioButton cctByDouble;
        private System.Windows.Forms.Label lbCBTNS;
        private mivanor.agv4.configurator.util.AGRadioButton cctByAlong;
        private System.Windows.Forms.Label lbCTMAX;
        private System.Windows.Forms.Label lbCTMIN;
        private System.Windows.Forms.Label lbLVMAX;
        private System.Windows.Forms.Label lbLVMIN;
        private System.Windows.Forms.Label lbCTUNT;
        private System.Windows.Forms.Label lbCCTRNG;
        private System.Windows.Forms.TextBox cctMin;
        private System.Windows.Forms.TextBox cctMax;
        private System.Windows.Forms.TextBox dmCCTMax;
        private System.Windows.Forms.TextBox dmMax;
        private System.Windows.Forms.Label lbDMRG;
        private System.Windows.Forms.Label lbSTCCT;
        private System.Windows.Forms.GroupBox gbp2_4;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label lbDCTM;
        private System.Windows.Forms.ComboBox pbtnDoubClick;
        private System.Windows.Forms.Label lbPDWN3;
        private System.Windows.Forms.Label lbRLUP2;
        private System.Windows.Forms.Label lbPDWN2;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.Label lbRLUP1;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.Label lbLPRTM;
        private System.Windows.Forms.Label lbSCCTM;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.Label lbCPD;
        private System.Windows.Forms.Label label94;
        private System.Windows.Forms.Label label95;
        private System.Windows.Forms.ComboBox pbtnShortClick;
        private System.Windows.Forms.Label lbPDWN1;
        private System.Windows.Forms.ComboBox pbtnLongRepeat;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label lbPDSTM;
        private System.Windows.Forms.ComboBox pbtnStuck;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label lbDMSP;
        private System.Windows.Forms.TextBox dimSteps;
        private System.Windows.Forms.Label lbNOTE;
        private System.Windows.Forms.Label lbSUP;
        private System.Windows.Forms.Label lbCLMT;
        private mivanor.agv4.configurator.util.AGCheckBox appCtrl;
        private System.Windows.Forms.Button btnSelt4;
        private System.Windows.Forms.Button btnSelt3;
        private System.Windows.Forms.Button btnSelt2;
        private System.Windows.Forms.Button btnSelt1;
        private System.Windows.Forms.TextBox oneCtrlBtn;
        private System.Windows.Forms.TextBox threeCtrlDown;
        private System.Windows.Forms.TextBox threeCtrlUp;
        private System.Windows.Forms.TextBox threeCtrlOnOff;
    }
}
