namespace mivanor.agv4.configurator.gateways
{
    partial class AGV4SerialGatewayOptions
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.gbp2_1 = new System.Windows.Forms.GroupBox();
            this.ckSHM = new mivanor.agv4.configurator.util.AGCheckBox();
            this.txUsrName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ckSHW = new mivanor.agv4.configurator.util.AGCheckBox();
            this.txUsrPass = new System.Windows.Forms.TextBox();
            this.lbPSW = new System.Windows.Forms.Label();
            this.cnnTxt = new System.Windows.Forms.TextBox();
            this.stConnected = new mivanor.agv4.configurator.util.AGCheckBox();
            this.stOffline = new mivanor.agv4.configurator.util.AGCheckBox();
            this.lbCSTT = new System.Windows.Forms.Label();
            this.btnTSCN = new System.Windows.Forms.Button();
            this.btnCNCN = new System.Windows.Forms.Button();
            this.lbCNN = new System.Windows.Forms.Label();
            this.gbp2_2 = new System.Windows.Forms.GroupBox();
            this.textBox8 = new System.Windows.Forms.TextBox();
            this.lbBLEName = new System.Windows.Forms.Label();
            this.bleAVA = new mivanor.agv4.configurator.util.AGCheckBox();
            this.btnBLAC = new System.Windows.Forms.Label();
            this.btnRCLK = new System.Windows.Forms.Button();
            this.textbox13 = new System.Windows.Forms.TextBox();
            this.textbox12 = new System.Windows.Forms.TextBox();
            this.btnSYCK = new System.Windows.Forms.Button();
            this.textbox11 = new System.Windows.Forms.TextBox();
            this.bleMDL = new mivanor.agv4.configurator.util.AGCheckBox();
            this.textbox14 = new System.Windows.Forms.TextBox();
            this.signinReq = new mivanor.agv4.configurator.util.AGCheckBox();
            this.lbVER = new System.Windows.Forms.Label();
            this.lbDVCLK = new System.Windows.Forms.Label();
            this.lbSGIN = new System.Windows.Forms.Label();
            this.lbDVID = new System.Windows.Forms.Label();
            this.btnCNPSW = new System.Windows.Forms.Button();
            this.lbDVNM = new System.Windows.Forms.Label();
            this.btnFMUD = new System.Windows.Forms.Button();
            this.gbp2_3 = new System.Windows.Forms.GroupBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lbMCCI = new System.Windows.Forms.Label();
            this.lbCDS = new System.Windows.Forms.Label();
            this.lbMRA = new System.Windows.Forms.Label();
            this.lbMNA = new System.Windows.Forms.Label();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.lbTLVR = new System.Windows.Forms.Label();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.lbMXT = new System.Windows.Forms.Label();
            this.gbp2_4 = new System.Windows.Forms.GroupBox();
            this.daQuieMdOn = new mivanor.agv4.configurator.util.AGCheckBox();
            this.lbDACtrl = new System.Windows.Forms.Label();
            this.lbTHEXE = new System.Windows.Forms.Label();
            this.threadPaused = new mivanor.agv4.configurator.util.AGCheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnAPCN = new System.Windows.Forms.Button();
            this.btnDWN = new System.Windows.Forms.Button();
            this.ckFNON = new mivanor.agv4.configurator.util.AGCheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbp2_6 = new System.Windows.Forms.GroupBox();
            this.btnCngApUsPsw = new System.Windows.Forms.Button();
            this.btnCngOptrPsw = new System.Windows.Forms.Button();
            this.btnRBT = new System.Windows.Forms.Button();
            this.gbp2_5 = new System.Windows.Forms.GroupBox();
            this.daliBsVltg = new System.Windows.Forms.TextBox();
            this.lbDBVlt = new System.Windows.Forms.Label();
            this.daliCurTemp = new System.Windows.Forms.TextBox();
            this.lbCurTemp = new System.Windows.Forms.Label();
            this.ckERRDWN = new mivanor.agv4.configurator.util.AGCheckBox();
            this.lbDNBP = new System.Windows.Forms.Label();
            this.daliBusOn = new mivanor.agv4.configurator.util.AGCheckBox();
            this.daliDowTemp = new System.Windows.Forms.TextBox();
            this.lbSTMP = new System.Windows.Forms.Label();
            this.daliResTemp = new System.Windows.Forms.TextBox();
            this.lbRSTP = new System.Windows.Forms.Label();
            this.gbp2_1.SuspendLayout();
            this.gbp2_2.SuspendLayout();
            this.gbp2_3.SuspendLayout();
            this.gbp2_4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbp2_6.SuspendLayout();
            this.gbp2_5.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbp2_1
            // 
            this.gbp2_1.Controls.Add(this.ckSHM);
            this.gbp2_1.Controls.Add(this.txUsrName);
            this.gbp2_1.Controls.Add(this.label1);
            this.gbp2_1.Controls.Add(this.ckSHW);
            this.gbp2_1.Controls.Add(this.txUsrPass);
            this.gbp2_1.Controls.Add(this.lbPSW);
            this.gbp2_1.Controls.Add(this.cnnTxt);
            this.gbp2_1.Controls.Add(this.stConnected);
            this.gbp2_1.Controls.Add(this.stOffline);
            this.gbp2_1.Controls.Add(this.lbCSTT);
            this.gbp2_1.Controls.Add(this.btnTSCN);
            this.gbp2_1.Controls.Add(this.btnCNCN);
            this.gbp2_1.Controls.Add(this.lbCNN);
            this.gbp2_1.Location = new System.Drawing.Point(10, 12);
            this.gbp2_1.Name = "gbp2_1";
            this.gbp2_1.Size = new System.Drawing.Size(484, 189);
            this.gbp2_1.TabIndex = 100;
            this.gbp2_1.TabStop = false;
            this.gbp2_1.Text = "Connection";
            // 
            // ckSHM
            // 
            this.ckSHM.EditableColor = System.Drawing.Color.LightCyan;
            this.ckSHM.FocusedColor = System.Drawing.Color.Transparent;
            this.ckSHM.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.ckSHM.LeftAlight = true;
            this.ckSHM.Location = new System.Drawing.Point(386, 86);
            this.ckSHM.Name = "ckSHM";
            this.ckSHM.ReadOnly = false;
            this.ckSHM.Size = new System.Drawing.Size(92, 24);
            this.ckSHM.TabIndex = 5;
            this.ckSHM.Text = "Show";
            this.ckSHM.TickColor = System.Drawing.SystemColors.ControlText;
            this.ckSHM.UseVisualStyleBackColor = true;
            this.ckSHM.CheckedChanged += new System.EventHandler(this.ckSHM_CheckedChanged);
            // 
            // txUsrName
            // 
            this.txUsrName.BackColor = System.Drawing.Color.LightCyan;
            this.txUsrName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txUsrName.Location = new System.Drawing.Point(149, 87);
            this.txUsrName.Name = "txUsrName";
            this.txUsrName.Size = new System.Drawing.Size(231, 23);
            this.txUsrName.TabIndex = 4;
            this.txUsrName.UseSystemPasswordChar = true;
            this.txUsrName.TextChanged += new System.EventHandler(this.txUsrName_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 88);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(135, 20);
            this.label1.TabIndex = 34;
            this.label1.Text = "User Name:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ckSHW
            // 
            this.ckSHW.EditableColor = System.Drawing.Color.LightCyan;
            this.ckSHW.FocusedColor = System.Drawing.Color.Transparent;
            this.ckSHW.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.ckSHW.LeftAlight = true;
            this.ckSHW.Location = new System.Drawing.Point(386, 116);
            this.ckSHW.Name = "ckSHW";
            this.ckSHW.ReadOnly = false;
            this.ckSHW.Size = new System.Drawing.Size(92, 24);
            this.ckSHW.TabIndex = 7;
            this.ckSHW.Text = "Show";
            this.ckSHW.TickColor = System.Drawing.SystemColors.ControlText;
            this.ckSHW.UseVisualStyleBackColor = true;
            this.ckSHW.CheckedChanged += new System.EventHandler(this.ckSHW_CheckedChanged);
            // 
            // txUsrPass
            // 
            this.txUsrPass.BackColor = System.Drawing.Color.LightCyan;
            this.txUsrPass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txUsrPass.Location = new System.Drawing.Point(149, 117);
            this.txUsrPass.Name = "txUsrPass";
            this.txUsrPass.Size = new System.Drawing.Size(231, 23);
            this.txUsrPass.TabIndex = 6;
            this.txUsrPass.UseSystemPasswordChar = true;
            this.txUsrPass.TextChanged += new System.EventHandler(this.textBox7_TextChanged);
            // 
            // lbPSW
            // 
            this.lbPSW.Location = new System.Drawing.Point(8, 118);
            this.lbPSW.Name = "lbPSW";
            this.lbPSW.Size = new System.Drawing.Size(135, 20);
            this.lbPSW.TabIndex = 33;
            this.lbPSW.Text = "Password:";
            this.lbPSW.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cnnTxt
            // 
            this.cnnTxt.BackColor = System.Drawing.SystemColors.Window;
            this.cnnTxt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cnnTxt.Location = new System.Drawing.Point(149, 57);
            this.cnnTxt.Name = "cnnTxt";
            this.cnnTxt.ReadOnly = true;
            this.cnnTxt.Size = new System.Drawing.Size(311, 23);
            this.cnnTxt.TabIndex = 3;
            // 
            // stConnected
            // 
            this.stConnected.EditableColor = System.Drawing.Color.LightCyan;
            this.stConnected.FocusedColor = System.Drawing.Color.Transparent;
            this.stConnected.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.stConnected.LeftAlight = true;
            this.stConnected.Location = new System.Drawing.Point(310, 26);
            this.stConnected.Name = "stConnected";
            this.stConnected.ReadOnly = false;
            this.stConnected.Size = new System.Drawing.Size(128, 24);
            this.stConnected.TabIndex = 2;
            this.stConnected.Text = "Connected";
            this.stConnected.TickColor = System.Drawing.SystemColors.ControlText;
            this.stConnected.UseVisualStyleBackColor = true;
            this.stConnected.CheckedChanged += new System.EventHandler(this.stConnected_CheckedChanged);
            // 
            // stOffline
            // 
            this.stOffline.EditableColor = System.Drawing.Color.LightCyan;
            this.stOffline.FocusedColor = System.Drawing.Color.Transparent;
            this.stOffline.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.stOffline.LeftAlight = true;
            this.stOffline.Location = new System.Drawing.Point(149, 26);
            this.stOffline.Name = "stOffline";
            this.stOffline.ReadOnly = false;
            this.stOffline.Size = new System.Drawing.Size(128, 24);
            this.stOffline.TabIndex = 1;
            this.stOffline.Text = "Offline";
            this.stOffline.TickColor = System.Drawing.SystemColors.ControlText;
            this.stOffline.UseVisualStyleBackColor = true;
            this.stOffline.CheckedChanged += new System.EventHandler(this.stOffline_CheckedChanged);
            // 
            // lbCSTT
            // 
            this.lbCSTT.Location = new System.Drawing.Point(8, 28);
            this.lbCSTT.Name = "lbCSTT";
            this.lbCSTT.Size = new System.Drawing.Size(135, 20);
            this.lbCSTT.TabIndex = 14;
            this.lbCSTT.Text = "Status:";
            this.lbCSTT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnTSCN
            // 
            this.btnTSCN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTSCN.Location = new System.Drawing.Point(149, 147);
            this.btnTSCN.Name = "btnTSCN";
            this.btnTSCN.Size = new System.Drawing.Size(150, 32);
            this.btnTSCN.TabIndex = 11;
            this.btnTSCN.Text = "Test Connection";
            this.btnTSCN.UseVisualStyleBackColor = true;
            this.btnTSCN.Click += new System.EventHandler(this.button20_Click);
            // 
            // btnCNCN
            // 
            this.btnCNCN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCNCN.Location = new System.Drawing.Point(310, 147);
            this.btnCNCN.Name = "btnCNCN";
            this.btnCNCN.Size = new System.Drawing.Size(150, 32);
            this.btnCNCN.TabIndex = 12;
            this.btnCNCN.Text = "Change Connection";
            this.btnCNCN.UseVisualStyleBackColor = true;
            this.btnCNCN.Click += new System.EventHandler(this.button21_Click);
            // 
            // lbCNN
            // 
            this.lbCNN.Location = new System.Drawing.Point(8, 58);
            this.lbCNN.Name = "lbCNN";
            this.lbCNN.Size = new System.Drawing.Size(135, 20);
            this.lbCNN.TabIndex = 10;
            this.lbCNN.Text = "Connection:";
            this.lbCNN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbp2_2
            // 
            this.gbp2_2.Controls.Add(this.textBox8);
            this.gbp2_2.Controls.Add(this.lbBLEName);
            this.gbp2_2.Controls.Add(this.bleAVA);
            this.gbp2_2.Controls.Add(this.btnBLAC);
            this.gbp2_2.Controls.Add(this.btnRCLK);
            this.gbp2_2.Controls.Add(this.textbox13);
            this.gbp2_2.Controls.Add(this.textbox12);
            this.gbp2_2.Controls.Add(this.btnSYCK);
            this.gbp2_2.Controls.Add(this.textbox11);
            this.gbp2_2.Controls.Add(this.bleMDL);
            this.gbp2_2.Controls.Add(this.textbox14);
            this.gbp2_2.Controls.Add(this.signinReq);
            this.gbp2_2.Controls.Add(this.lbVER);
            this.gbp2_2.Controls.Add(this.lbDVCLK);
            this.gbp2_2.Controls.Add(this.lbSGIN);
            this.gbp2_2.Controls.Add(this.lbDVID);
            this.gbp2_2.Controls.Add(this.btnCNPSW);
            this.gbp2_2.Controls.Add(this.lbDVNM);
            this.gbp2_2.Location = new System.Drawing.Point(10, 217);
            this.gbp2_2.Name = "gbp2_2";
            this.gbp2_2.Size = new System.Drawing.Size(484, 276);
            this.gbp2_2.TabIndex = 200;
            this.gbp2_2.TabStop = false;
            this.gbp2_2.Text = "Device Information";
            // 
            // textBox8
            // 
            this.textBox8.BackColor = System.Drawing.Color.LightCyan;
            this.textBox8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox8.Location = new System.Drawing.Point(149, 57);
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new System.Drawing.Size(311, 23);
            this.textBox8.TabIndex = 18;
            this.textBox8.TextChanged += new System.EventHandler(this.textBox8_TextChanged);
            // 
            // lbBLEName
            // 
            this.lbBLEName.Location = new System.Drawing.Point(8, 58);
            this.lbBLEName.Name = "lbBLEName";
            this.lbBLEName.Size = new System.Drawing.Size(135, 20);
            this.lbBLEName.TabIndex = 34;
            this.lbBLEName.Text = "BLE Name:";
            this.lbBLEName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bleAVA
            // 
            this.bleAVA.EditableColor = System.Drawing.Color.LightCyan;
            this.bleAVA.FocusedColor = System.Drawing.Color.Transparent;
            this.bleAVA.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.bleAVA.LeftAlight = true;
            this.bleAVA.Location = new System.Drawing.Point(310, 178);
            this.bleAVA.Name = "bleAVA";
            this.bleAVA.ReadOnly = true;
            this.bleAVA.Size = new System.Drawing.Size(150, 24);
            this.bleAVA.TabIndex = 24;
            this.bleAVA.Text = "Installed";
            this.bleAVA.TickColor = System.Drawing.SystemColors.ControlText;
            this.bleAVA.UseVisualStyleBackColor = true;
            // 
            // btnBLAC
            // 
            this.btnBLAC.Location = new System.Drawing.Point(8, 178);
            this.btnBLAC.Name = "btnBLAC";
            this.btnBLAC.Size = new System.Drawing.Size(135, 20);
            this.btnBLAC.TabIndex = 32;
            this.btnBLAC.Text = "BLE Access:";
            this.btnBLAC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRCLK
            // 
            this.btnRCLK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRCLK.Location = new System.Drawing.Point(350, 233);
            this.btnRCLK.Name = "btnRCLK";
            this.btnRCLK.Size = new System.Drawing.Size(110, 32);
            this.btnRCLK.TabIndex = 27;
            this.btnRCLK.Text = "Read Clock";
            this.btnRCLK.UseVisualStyleBackColor = true;
            this.btnRCLK.Click += new System.EventHandler(this.button1_Click);
            // 
            // textbox13
            // 
            this.textbox13.BackColor = System.Drawing.SystemColors.Window;
            this.textbox13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textbox13.Location = new System.Drawing.Point(149, 117);
            this.textbox13.Name = "textbox13";
            this.textbox13.ReadOnly = true;
            this.textbox13.Size = new System.Drawing.Size(311, 23);
            this.textbox13.TabIndex = 20;
            // 
            // textbox12
            // 
            this.textbox12.BackColor = System.Drawing.SystemColors.Window;
            this.textbox12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textbox12.Location = new System.Drawing.Point(149, 87);
            this.textbox12.Name = "textbox12";
            this.textbox12.ReadOnly = true;
            this.textbox12.Size = new System.Drawing.Size(311, 23);
            this.textbox12.TabIndex = 19;
            // 
            // btnSYCK
            // 
            this.btnSYCK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSYCK.Location = new System.Drawing.Point(234, 233);
            this.btnSYCK.Name = "btnSYCK";
            this.btnSYCK.Size = new System.Drawing.Size(110, 32);
            this.btnSYCK.TabIndex = 26;
            this.btnSYCK.Text = "Sync Clock";
            this.btnSYCK.UseVisualStyleBackColor = true;
            this.btnSYCK.Click += new System.EventHandler(this.button2_Click);
            // 
            // textbox11
            // 
            this.textbox11.BackColor = System.Drawing.Color.LightCyan;
            this.textbox11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textbox11.Location = new System.Drawing.Point(149, 27);
            this.textbox11.Name = "textbox11";
            this.textbox11.Size = new System.Drawing.Size(311, 23);
            this.textbox11.TabIndex = 17;
            this.textbox11.TextChanged += new System.EventHandler(this.textbox11_TextChanged);
            // 
            // bleMDL
            // 
            this.bleMDL.EditableColor = System.Drawing.Color.LightCyan;
            this.bleMDL.FocusedColor = System.Drawing.Color.Transparent;
            this.bleMDL.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.bleMDL.LeftAlight = true;
            this.bleMDL.Location = new System.Drawing.Point(149, 177);
            this.bleMDL.Name = "bleMDL";
            this.bleMDL.ReadOnly = false;
            this.bleMDL.Size = new System.Drawing.Size(150, 24);
            this.bleMDL.TabIndex = 23;
            this.bleMDL.Text = "Allow";
            this.bleMDL.TickColor = System.Drawing.SystemColors.ControlText;
            this.bleMDL.UseVisualStyleBackColor = true;
            this.bleMDL.CheckedChanged += new System.EventHandler(this.bleMDL_CheckedChanged);
            // 
            // textbox14
            // 
            this.textbox14.BackColor = System.Drawing.SystemColors.Window;
            this.textbox14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textbox14.Location = new System.Drawing.Point(149, 207);
            this.textbox14.Name = "textbox14";
            this.textbox14.ReadOnly = true;
            this.textbox14.Size = new System.Drawing.Size(311, 23);
            this.textbox14.TabIndex = 25;
            // 
            // signinReq
            // 
            this.signinReq.EditableColor = System.Drawing.Color.LightCyan;
            this.signinReq.FocusedColor = System.Drawing.Color.Transparent;
            this.signinReq.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.signinReq.LeftAlight = true;
            this.signinReq.Location = new System.Drawing.Point(149, 147);
            this.signinReq.Name = "signinReq";
            this.signinReq.ReadOnly = false;
            this.signinReq.Size = new System.Drawing.Size(150, 24);
            this.signinReq.TabIndex = 21;
            this.signinReq.Text = "Required";
            this.signinReq.TickColor = System.Drawing.SystemColors.ControlText;
            this.signinReq.UseVisualStyleBackColor = true;
            this.signinReq.CheckedChanged += new System.EventHandler(this.agCheckBox2_CheckedChanged);
            // 
            // lbVER
            // 
            this.lbVER.Location = new System.Drawing.Point(8, 118);
            this.lbVER.Name = "lbVER";
            this.lbVER.Size = new System.Drawing.Size(135, 20);
            this.lbVER.TabIndex = 18;
            this.lbVER.Text = "Version:";
            this.lbVER.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbDVCLK
            // 
            this.lbDVCLK.Location = new System.Drawing.Point(8, 208);
            this.lbDVCLK.Name = "lbDVCLK";
            this.lbDVCLK.Size = new System.Drawing.Size(135, 20);
            this.lbDVCLK.TabIndex = 22;
            this.lbDVCLK.Text = "Device Clock:";
            this.lbDVCLK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSGIN
            // 
            this.lbSGIN.Location = new System.Drawing.Point(8, 148);
            this.lbSGIN.Name = "lbSGIN";
            this.lbSGIN.Size = new System.Drawing.Size(135, 20);
            this.lbSGIN.TabIndex = 29;
            this.lbSGIN.Text = "Require Sign In:";
            this.lbSGIN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbDVID
            // 
            this.lbDVID.Location = new System.Drawing.Point(8, 88);
            this.lbDVID.Name = "lbDVID";
            this.lbDVID.Size = new System.Drawing.Size(135, 20);
            this.lbDVID.TabIndex = 16;
            this.lbDVID.Text = "Unique ID:";
            this.lbDVID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCNPSW
            // 
            this.btnCNPSW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCNPSW.Location = new System.Drawing.Point(310, 143);
            this.btnCNPSW.Name = "btnCNPSW";
            this.btnCNPSW.Size = new System.Drawing.Size(150, 32);
            this.btnCNPSW.TabIndex = 22;
            this.btnCNPSW.Text = "Change Password";
            this.btnCNPSW.UseVisualStyleBackColor = true;
            this.btnCNPSW.Click += new System.EventHandler(this.button3_Click);
            // 
            // lbDVNM
            // 
            this.lbDVNM.Location = new System.Drawing.Point(8, 28);
            this.lbDVNM.Name = "lbDVNM";
            this.lbDVNM.Size = new System.Drawing.Size(135, 20);
            this.lbDVNM.TabIndex = 14;
            this.lbDVNM.Text = "Device Name:";
            this.lbDVNM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnFMUD
            // 
            this.btnFMUD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFMUD.Location = new System.Drawing.Point(11, 139);
            this.btnFMUD.Name = "btnFMUD";
            this.btnFMUD.Size = new System.Drawing.Size(460, 32);
            this.btnFMUD.TabIndex = 4;
            this.btnFMUD.Text = "Gateway Firmware Update";
            this.btnFMUD.UseVisualStyleBackColor = true;
            this.btnFMUD.Click += new System.EventHandler(this.button22_Click);
            // 
            // gbp2_3
            // 
            this.gbp2_3.Controls.Add(this.textBox4);
            this.gbp2_3.Controls.Add(this.textBox3);
            this.gbp2_3.Controls.Add(this.textBox2);
            this.gbp2_3.Controls.Add(this.textBox1);
            this.gbp2_3.Controls.Add(this.lbMCCI);
            this.gbp2_3.Controls.Add(this.lbCDS);
            this.gbp2_3.Controls.Add(this.lbMRA);
            this.gbp2_3.Controls.Add(this.lbMNA);
            this.gbp2_3.Location = new System.Drawing.Point(500, 12);
            this.gbp2_3.Name = "gbp2_3";
            this.gbp2_3.Size = new System.Drawing.Size(484, 94);
            this.gbp2_3.TabIndex = 300;
            this.gbp2_3.TabStop = false;
            this.gbp2_3.Text = "Storage Information";
            // 
            // textBox4
            // 
            this.textBox4.BackColor = System.Drawing.SystemColors.Window;
            this.textBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox4.Location = new System.Drawing.Point(376, 57);
            this.textBox4.Name = "textBox4";
            this.textBox4.ReadOnly = true;
            this.textBox4.Size = new System.Drawing.Size(80, 23);
            this.textBox4.TabIndex = 7;
            // 
            // textBox3
            // 
            this.textBox3.BackColor = System.Drawing.SystemColors.Window;
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox3.Location = new System.Drawing.Point(149, 57);
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(80, 23);
            this.textBox3.TabIndex = 6;
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.SystemColors.Window;
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox2.Location = new System.Drawing.Point(376, 27);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(80, 23);
            this.textBox2.TabIndex = 5;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Window;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Location = new System.Drawing.Point(149, 27);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(80, 23);
            this.textBox1.TabIndex = 4;
            // 
            // lbMCCI
            // 
            this.lbMCCI.Location = new System.Drawing.Point(235, 58);
            this.lbMCCI.Name = "lbMCCI";
            this.lbMCCI.Size = new System.Drawing.Size(135, 20);
            this.lbMCCI.TabIndex = 3;
            this.lbMCCI.Text = "Max Cache Inputs:";
            this.lbMCCI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbCDS
            // 
            this.lbCDS.Location = new System.Drawing.Point(8, 58);
            this.lbCDS.Name = "lbCDS";
            this.lbCDS.Size = new System.Drawing.Size(135, 20);
            this.lbCDS.TabIndex = 2;
            this.lbCDS.Text = "Code/Data Size:";
            this.lbCDS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbMRA
            // 
            this.lbMRA.Location = new System.Drawing.Point(235, 28);
            this.lbMRA.Name = "lbMRA";
            this.lbMRA.Size = new System.Drawing.Size(135, 20);
            this.lbMRA.TabIndex = 1;
            this.lbMRA.Text = "Max RAM Variables:";
            this.lbMRA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbMNA
            // 
            this.lbMNA.Location = new System.Drawing.Point(8, 28);
            this.lbMNA.Name = "lbMNA";
            this.lbMNA.Size = new System.Drawing.Size(135, 20);
            this.lbMNA.TabIndex = 0;
            this.lbMNA.Text = "Max NVM Variables:";
            this.lbMNA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox6
            // 
            this.textBox6.BackColor = System.Drawing.SystemColors.Window;
            this.textBox6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox6.Location = new System.Drawing.Point(376, 28);
            this.textBox6.Name = "textBox6";
            this.textBox6.ReadOnly = true;
            this.textBox6.Size = new System.Drawing.Size(80, 23);
            this.textBox6.TabIndex = 2;
            // 
            // lbTLVR
            // 
            this.lbTLVR.Location = new System.Drawing.Point(235, 29);
            this.lbTLVR.Name = "lbTLVR";
            this.lbTLVR.Size = new System.Drawing.Size(135, 20);
            this.lbTLVR.TabIndex = 10;
            this.lbTLVR.Text = "Thread Local Var:";
            this.lbTLVR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox5
            // 
            this.textBox5.BackColor = System.Drawing.SystemColors.Window;
            this.textBox5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox5.Location = new System.Drawing.Point(149, 27);
            this.textBox5.Name = "textBox5";
            this.textBox5.ReadOnly = true;
            this.textBox5.Size = new System.Drawing.Size(80, 23);
            this.textBox5.TabIndex = 1;
            // 
            // lbMXT
            // 
            this.lbMXT.Location = new System.Drawing.Point(8, 28);
            this.lbMXT.Name = "lbMXT";
            this.lbMXT.Size = new System.Drawing.Size(135, 20);
            this.lbMXT.TabIndex = 8;
            this.lbMXT.Text = "Max Threads:";
            this.lbMXT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbp2_4
            // 
            this.gbp2_4.Controls.Add(this.daQuieMdOn);
            this.gbp2_4.Controls.Add(this.lbDACtrl);
            this.gbp2_4.Controls.Add(this.lbTHEXE);
            this.gbp2_4.Controls.Add(this.threadPaused);
            this.gbp2_4.Controls.Add(this.textBox6);
            this.gbp2_4.Controls.Add(this.lbTLVR);
            this.gbp2_4.Controls.Add(this.textBox5);
            this.gbp2_4.Controls.Add(this.lbMXT);
            this.gbp2_4.Location = new System.Drawing.Point(500, 112);
            this.gbp2_4.Name = "gbp2_4";
            this.gbp2_4.Size = new System.Drawing.Size(484, 122);
            this.gbp2_4.TabIndex = 400;
            this.gbp2_4.TabStop = false;
            this.gbp2_4.Text = "Smart Engine Information";
            // 
            // daQuieMdOn
            // 
            this.daQuieMdOn.EditableColor = System.Drawing.Color.LightCyan;
            this.daQuieMdOn.FocusedColor = System.Drawing.Color.Transparent;
            this.daQuieMdOn.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.daQuieMdOn.LeftAlight = true;
            this.daQuieMdOn.Location = new System.Drawing.Point(149, 86);
            this.daQuieMdOn.Name = "daQuieMdOn";
            this.daQuieMdOn.ReadOnly = false;
            this.daQuieMdOn.Size = new System.Drawing.Size(307, 24);
            this.daQuieMdOn.TabIndex = 20;
            this.daQuieMdOn.Text = "Mute On (Quiescent Mode On)";
            this.daQuieMdOn.TickColor = System.Drawing.SystemColors.ControlText;
            this.daQuieMdOn.UseVisualStyleBackColor = true;
            this.daQuieMdOn.CheckedChanged += new System.EventHandler(this.daQuieMdOn_CheckedChanged);
            // 
            // lbDACtrl
            // 
            this.lbDACtrl.Location = new System.Drawing.Point(8, 88);
            this.lbDACtrl.Name = "lbDACtrl";
            this.lbDACtrl.Size = new System.Drawing.Size(135, 20);
            this.lbDACtrl.TabIndex = 21;
            this.lbDACtrl.Text = "DALI Controller:";
            this.lbDACtrl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbTHEXE
            // 
            this.lbTHEXE.Location = new System.Drawing.Point(8, 58);
            this.lbTHEXE.Name = "lbTHEXE";
            this.lbTHEXE.Size = new System.Drawing.Size(135, 20);
            this.lbTHEXE.TabIndex = 19;
            this.lbTHEXE.Text = "Thread Execution:";
            this.lbTHEXE.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // threadPaused
            // 
            this.threadPaused.EditableColor = System.Drawing.Color.LightCyan;
            this.threadPaused.FocusedColor = System.Drawing.Color.Transparent;
            this.threadPaused.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.threadPaused.LeftAlight = true;
            this.threadPaused.Location = new System.Drawing.Point(149, 56);
            this.threadPaused.Name = "threadPaused";
            this.threadPaused.ReadOnly = false;
            this.threadPaused.Size = new System.Drawing.Size(218, 24);
            this.threadPaused.TabIndex = 10;
            this.threadPaused.Text = "Paused";
            this.threadPaused.TickColor = System.Drawing.SystemColors.ControlText;
            this.threadPaused.UseVisualStyleBackColor = true;
            this.threadPaused.CheckedChanged += new System.EventHandler(this.threadPaused_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnAPCN);
            this.panel2.Controls.Add(this.btnDWN);
            this.panel2.Controls.Add(this.ckFNON);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 497);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1018, 42);
            this.panel2.TabIndex = 32;
            // 
            // btnAPCN
            // 
            this.btnAPCN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAPCN.Location = new System.Drawing.Point(126, 6);
            this.btnAPCN.Name = "btnAPCN";
            this.btnAPCN.Size = new System.Drawing.Size(140, 32);
            this.btnAPCN.TabIndex = 11;
            this.btnAPCN.Text = "Apply Changes";
            this.btnAPCN.UseVisualStyleBackColor = true;
            this.btnAPCN.Click += new System.EventHandler(this.button5_Click);
            // 
            // btnDWN
            // 
            this.btnDWN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDWN.Location = new System.Drawing.Point(10, 6);
            this.btnDWN.Name = "btnDWN";
            this.btnDWN.Size = new System.Drawing.Size(110, 32);
            this.btnDWN.TabIndex = 10;
            this.btnDWN.Text = "Download";
            this.btnDWN.UseVisualStyleBackColor = true;
            this.btnDWN.Click += new System.EventHandler(this.button6_Click);
            // 
            // ckFNON
            // 
            this.ckFNON.EditableColor = System.Drawing.Color.LightCyan;
            this.ckFNON.FocusedColor = System.Drawing.Color.Transparent;
            this.ckFNON.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.ckFNON.LeftAlight = true;
            this.ckFNON.Location = new System.Drawing.Point(272, 11);
            this.ckFNON.Name = "ckFNON";
            this.ckFNON.ReadOnly = true;
            this.ckFNON.Size = new System.Drawing.Size(124, 24);
            this.ckFNON.TabIndex = 6;
            this.ckFNON.Text = "Fan On";
            this.ckFNON.TickColor = System.Drawing.SystemColors.ControlText;
            this.ckFNON.UseVisualStyleBackColor = true;
            this.ckFNON.Visible = false;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.gbp2_6);
            this.panel1.Controls.Add(this.gbp2_5);
            this.panel1.Controls.Add(this.gbp2_1);
            this.panel1.Controls.Add(this.gbp2_2);
            this.panel1.Controls.Add(this.gbp2_4);
            this.panel1.Controls.Add(this.gbp2_3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1018, 497);
            this.panel1.TabIndex = 33;
            // 
            // gbp2_6
            // 
            this.gbp2_6.Controls.Add(this.btnCngApUsPsw);
            this.gbp2_6.Controls.Add(this.btnCngOptrPsw);
            this.gbp2_6.Controls.Add(this.btnRBT);
            this.gbp2_6.Controls.Add(this.btnFMUD);
            this.gbp2_6.Location = new System.Drawing.Point(500, 370);
            this.gbp2_6.Name = "gbp2_6";
            this.gbp2_6.Size = new System.Drawing.Size(484, 181);
            this.gbp2_6.TabIndex = 600;
            this.gbp2_6.TabStop = false;
            this.gbp2_6.Text = "Others";
            // 
            // btnCngApUsPsw
            // 
            this.btnCngApUsPsw.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCngApUsPsw.Location = new System.Drawing.Point(11, 25);
            this.btnCngApUsPsw.Name = "btnCngApUsPsw";
            this.btnCngApUsPsw.Size = new System.Drawing.Size(460, 32);
            this.btnCngApUsPsw.TabIndex = 1;
            this.btnCngApUsPsw.Text = "Change App User Password";
            this.btnCngApUsPsw.UseVisualStyleBackColor = true;
            this.btnCngApUsPsw.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // btnCngOptrPsw
            // 
            this.btnCngOptrPsw.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCngOptrPsw.Location = new System.Drawing.Point(11, 63);
            this.btnCngOptrPsw.Name = "btnCngOptrPsw";
            this.btnCngOptrPsw.Size = new System.Drawing.Size(460, 32);
            this.btnCngOptrPsw.TabIndex = 2;
            this.btnCngOptrPsw.Text = "Change Operator Password";
            this.btnCngOptrPsw.UseVisualStyleBackColor = true;
            this.btnCngOptrPsw.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // btnRBT
            // 
            this.btnRBT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRBT.Location = new System.Drawing.Point(11, 101);
            this.btnRBT.Name = "btnRBT";
            this.btnRBT.Size = new System.Drawing.Size(460, 32);
            this.btnRBT.TabIndex = 3;
            this.btnRBT.Text = "Reboot";
            this.btnRBT.UseVisualStyleBackColor = true;
            this.btnRBT.Click += new System.EventHandler(this.button4_Click);
            // 
            // gbp2_5
            // 
            this.gbp2_5.Controls.Add(this.daliBsVltg);
            this.gbp2_5.Controls.Add(this.lbDBVlt);
            this.gbp2_5.Controls.Add(this.daliCurTemp);
            this.gbp2_5.Controls.Add(this.lbCurTemp);
            this.gbp2_5.Controls.Add(this.ckERRDWN);
            this.gbp2_5.Controls.Add(this.lbDNBP);
            this.gbp2_5.Controls.Add(this.daliBusOn);
            this.gbp2_5.Controls.Add(this.daliDowTemp);
            this.gbp2_5.Controls.Add(this.lbSTMP);
            this.gbp2_5.Controls.Add(this.daliResTemp);
            this.gbp2_5.Controls.Add(this.lbRSTP);
            this.gbp2_5.Location = new System.Drawing.Point(500, 240);
            this.gbp2_5.Name = "gbp2_5";
            this.gbp2_5.Size = new System.Drawing.Size(484, 124);
            this.gbp2_5.TabIndex = 500;
            this.gbp2_5.TabStop = false;
            this.gbp2_5.Text = "DALI Bus Control";
            // 
            // daliBsVltg
            // 
            this.daliBsVltg.BackColor = System.Drawing.SystemColors.Window;
            this.daliBsVltg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.daliBsVltg.Location = new System.Drawing.Point(376, 87);
            this.daliBsVltg.Name = "daliBsVltg";
            this.daliBsVltg.ReadOnly = true;
            this.daliBsVltg.Size = new System.Drawing.Size(80, 23);
            this.daliBsVltg.TabIndex = 40;
            // 
            // lbDBVlt
            // 
            this.lbDBVlt.Location = new System.Drawing.Point(235, 88);
            this.lbDBVlt.Name = "lbDBVlt";
            this.lbDBVlt.Size = new System.Drawing.Size(135, 20);
            this.lbDBVlt.TabIndex = 24;
            this.lbDBVlt.Text = "Voltage:";
            this.lbDBVlt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // daliCurTemp
            // 
            this.daliCurTemp.BackColor = System.Drawing.SystemColors.Window;
            this.daliCurTemp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.daliCurTemp.Location = new System.Drawing.Point(149, 87);
            this.daliCurTemp.Name = "daliCurTemp";
            this.daliCurTemp.ReadOnly = true;
            this.daliCurTemp.Size = new System.Drawing.Size(80, 23);
            this.daliCurTemp.TabIndex = 30;
            // 
            // lbCurTemp
            // 
            this.lbCurTemp.Location = new System.Drawing.Point(8, 88);
            this.lbCurTemp.Name = "lbCurTemp";
            this.lbCurTemp.Size = new System.Drawing.Size(135, 20);
            this.lbCurTemp.TabIndex = 22;
            this.lbCurTemp.Text = "Current Temp.:";
            this.lbCurTemp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ckERRDWN
            // 
            this.ckERRDWN.EditableColor = System.Drawing.Color.LightCyan;
            this.ckERRDWN.FocusedColor = System.Drawing.Color.Transparent;
            this.ckERRDWN.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.ckERRDWN.LeftAlight = true;
            this.ckERRDWN.Location = new System.Drawing.Point(304, 26);
            this.ckERRDWN.Name = "ckERRDWN";
            this.ckERRDWN.ReadOnly = true;
            this.ckERRDWN.Size = new System.Drawing.Size(152, 24);
            this.ckERRDWN.TabIndex = 2;
            this.ckERRDWN.Text = "Error Down";
            this.ckERRDWN.TickColor = System.Drawing.SystemColors.ControlText;
            this.ckERRDWN.UseVisualStyleBackColor = true;
            // 
            // lbDNBP
            // 
            this.lbDNBP.Location = new System.Drawing.Point(8, 28);
            this.lbDNBP.Name = "lbDNBP";
            this.lbDNBP.Size = new System.Drawing.Size(135, 20);
            this.lbDNBP.TabIndex = 19;
            this.lbDNBP.Text = "DALI Bus Power:";
            this.lbDNBP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // daliBusOn
            // 
            this.daliBusOn.EditableColor = System.Drawing.Color.LightCyan;
            this.daliBusOn.FocusedColor = System.Drawing.Color.Transparent;
            this.daliBusOn.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.daliBusOn.LeftAlight = true;
            this.daliBusOn.Location = new System.Drawing.Point(149, 26);
            this.daliBusOn.Name = "daliBusOn";
            this.daliBusOn.ReadOnly = false;
            this.daliBusOn.Size = new System.Drawing.Size(152, 24);
            this.daliBusOn.TabIndex = 1;
            this.daliBusOn.Text = "Active";
            this.daliBusOn.TickColor = System.Drawing.SystemColors.ControlText;
            this.daliBusOn.UseVisualStyleBackColor = true;
            this.daliBusOn.CheckedChanged += new System.EventHandler(this.daliBusOn_CheckedChanged);
            // 
            // daliDowTemp
            // 
            this.daliDowTemp.BackColor = System.Drawing.Color.LightCyan;
            this.daliDowTemp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.daliDowTemp.Location = new System.Drawing.Point(376, 58);
            this.daliDowTemp.Name = "daliDowTemp";
            this.daliDowTemp.Size = new System.Drawing.Size(80, 23);
            this.daliDowTemp.TabIndex = 20;
            this.daliDowTemp.TextChanged += new System.EventHandler(this.daliDowTemp_TextChanged);
            // 
            // lbSTMP
            // 
            this.lbSTMP.Location = new System.Drawing.Point(235, 59);
            this.lbSTMP.Name = "lbSTMP";
            this.lbSTMP.Size = new System.Drawing.Size(135, 20);
            this.lbSTMP.TabIndex = 10;
            this.lbSTMP.Text = "Shutdown Temp.:";
            this.lbSTMP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // daliResTemp
            // 
            this.daliResTemp.BackColor = System.Drawing.Color.LightCyan;
            this.daliResTemp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.daliResTemp.Location = new System.Drawing.Point(149, 57);
            this.daliResTemp.Name = "daliResTemp";
            this.daliResTemp.Size = new System.Drawing.Size(80, 23);
            this.daliResTemp.TabIndex = 10;
            this.daliResTemp.TextChanged += new System.EventHandler(this.daliResTemp_TextChanged);
            // 
            // lbRSTP
            // 
            this.lbRSTP.Location = new System.Drawing.Point(8, 58);
            this.lbRSTP.Name = "lbRSTP";
            this.lbRSTP.Size = new System.Drawing.Size(135, 20);
            this.lbRSTP.TabIndex = 8;
            this.lbRSTP.Text = "Restore Temp.:";
            this.lbRSTP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AGV4SerialGatewayOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Microsoft JhengHei", 9F);
            this.Name = "AGV4SerialGatewayOptions";
            this.Size = new System.Drawing.Size(1018, 539);
            this.gbp2_1.ResumeLayout(false);
            this.gbp2_1.PerformLayout();
            this.gbp2_2.ResumeLayout(false);
            this.gbp2_2.PerformLayout();
            this.gbp2_3.ResumeLayout(false);
            this.gbp2_3.PerformLayout();
            this.gbp2_4.ResumeLayout(false);
            this.gbp2_4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.gbp2_6.ResumeLayout(false);
            this.gbp2_5.ResumeLayout(false);
            this.gbp2_5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbp2_1;
        private System.Windows.Forms.Button btnTSCN;
        private System.Windows.Forms.Button btnCNCN;
        private System.Windows.Forms.Label lbCNN;
        private System.Windows.Forms.GroupBox gbp2_2;
        private System.Windows.Forms.Button btnFMUD;
        private System.Windows.Forms.Label lbDVNM;
        private System.Windows.Forms.Label lbDVID;
        private System.Windows.Forms.Button btnSYCK;
        private System.Windows.Forms.Label lbDVCLK;
        private System.Windows.Forms.Label lbVER;
        private System.Windows.Forms.GroupBox gbp2_3;
        private mivanor.agv4.configurator.util.AGCheckBox threadPaused;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.Label lbTLVR;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.Label lbMXT;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label lbMCCI;
        private System.Windows.Forms.Label lbCDS;
        private System.Windows.Forms.Label lbMRA;
        private System.Windows.Forms.Label lbMNA;
        private System.Windows.Forms.GroupBox gbp2_4;
        private System.Windows.Forms.Label lbTHEXE;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnDWN;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textbox13;
        private System.Windows.Forms.TextBox textbox12;
        private System.Windows.Forms.TextBox textbox14;
        private System.Windows.Forms.TextBox textbox11;
        private System.Windows.Forms.Label lbSGIN;
        private mivanor.agv4.configurator.util.AGCheckBox signinReq;
        private mivanor.agv4.configurator.util.AGCheckBox stOffline;
        private System.Windows.Forms.Label lbCSTT;
        private mivanor.agv4.configurator.util.AGCheckBox stConnected;
        private System.Windows.Forms.TextBox cnnTxt;
        private System.Windows.Forms.Button btnRCLK;
        private System.Windows.Forms.Button btnCNPSW;
        private System.Windows.Forms.GroupBox gbp2_5;
        private System.Windows.Forms.Label lbDNBP;
        private mivanor.agv4.configurator.util.AGCheckBox daliBusOn;
        private System.Windows.Forms.TextBox daliDowTemp;
        private System.Windows.Forms.Label lbSTMP;
        private System.Windows.Forms.TextBox daliResTemp;
        private System.Windows.Forms.Label lbRSTP;
        private System.Windows.Forms.Label btnBLAC;
        private mivanor.agv4.configurator.util.AGCheckBox bleMDL;
        private System.Windows.Forms.TextBox txUsrPass;
        private System.Windows.Forms.Label lbPSW;
        private mivanor.agv4.configurator.util.AGCheckBox ckSHW;
        private mivanor.agv4.configurator.util.AGCheckBox ckFNON;
        private mivanor.agv4.configurator.util.AGCheckBox ckERRDWN;
        private System.Windows.Forms.GroupBox gbp2_6;
        private System.Windows.Forms.Button btnRBT;
        private System.Windows.Forms.Button btnAPCN;
        private System.Windows.Forms.TextBox daliCurTemp;
        private System.Windows.Forms.Label lbCurTemp;
        private mivanor.agv4.configurator.util.AGCheckBox bleAVA;
        private System.Windows.Forms.TextBox textBox8;
        private System.Windows.Forms.Label lbBLEName;
        private System.Windows.Forms.TextBox daliBsVltg;
        private System.Windows.Forms.Label lbDBVlt;
        private mivanor.agv4.configurator.util.AGCheckBox daQuieMdOn;
        private System.Windows.Forms.Label lbDACtrl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCngApUsPsw;
        private System.Windows.Forms.Button btnCngOptrPsw;
        private System.Windows.Forms.TextBox txUsrName;
        private mivanor.agv4.configurator.util.AGCheckBox ckSHM;
    }
}
