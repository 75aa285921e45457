namespace mivanor.agv4.configurator.gateways
{
	partial class AGV4SmpIPGatewayOptions
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.gbp2_1 = new System.Windows.Forms.GroupBox();
			this.ckSHM = new mivanor.agv4.configurator.util.AGCheckBox();
			this.txUsrName = new System.Windows.Forms.TextBox();
			this.lbUsrName = new System.Windows.Forms.Label();
			this.cnnNAT = new mivanor.agv4.configurator.util.AGRadioButton();
			this.cnnCloud = new mivanor.agv4.configurator.util.AGRadioButton();
			this.cnnLocal = new mivanor.agv4.configurator.util.AGRadioButton();
			this.lbCNTYPE = new System.Windows.Forms.Label();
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
			this.lbTzMnt = new System.Windows.Forms.Label();
			this.gwTimeZone = new System.Windows.Forms.TextBox();
			this.lbTmZe = new System.Windows.Forms.Label();
			this.btnRCLK = new System.Windows.Forms.Button();
			this.textbox13 = new System.Windows.Forms.TextBox();
			this.textbox12 = new System.Windows.Forms.TextBox();
			this.btnSYCK = new System.Windows.Forms.Button();
			this.textbox11 = new System.Windows.Forms.TextBox();
			this.textbox14 = new System.Windows.Forms.TextBox();
			this.signinReq = new mivanor.agv4.configurator.util.AGCheckBox();
			this.lbVER = new System.Windows.Forms.Label();
			this.lbDVCLK = new System.Windows.Forms.Label();
			this.lbSGIN = new System.Windows.Forms.Label();
			this.lbDVID = new System.Windows.Forms.Label();
			this.btnCNPSW = new System.Windows.Forms.Button();
			this.lbDVNM = new System.Windows.Forms.Label();
			this.grdChnlID = new System.Windows.Forms.TextBox();
			this.lbGRIDID = new System.Windows.Forms.Label();
			this.lbGRID = new System.Windows.Forms.Label();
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
			this.lbMDBTcp = new System.Windows.Forms.Label();
			this.daModBusTCP = new mivanor.agv4.configurator.util.AGCheckBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnAPCN = new System.Windows.Forms.Button();
			this.btnDWN = new System.Windows.Forms.Button();
			this.ckFNON = new mivanor.agv4.configurator.util.AGCheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.gbp2_10 = new System.Windows.Forms.GroupBox();
			this.mqttName = new System.Windows.Forms.TextBox();
			this.lbMQTTName = new System.Windows.Forms.Label();
			this.mqttIP = new System.Windows.Forms.TextBox();
			this.dalipIP = new System.Windows.Forms.TextBox();
			this.lbMQTTIP = new System.Windows.Forms.Label();
			this.dalipPrt = new System.Windows.Forms.TextBox();
			this.mqttPrt = new System.Windows.Forms.TextBox();
			this.lbDALIPIP = new System.Windows.Forms.Label();
			this.gbp2_8 = new System.Windows.Forms.GroupBox();
			this.grGrpKey = new System.Windows.Forms.TextBox();
			this.lbGRIDGrp = new System.Windows.Forms.Label();
			this.btnLnkGRIDs = new System.Windows.Forms.Button();
			this.grdMaxChnl = new System.Windows.Forms.TextBox();
			this.lbGRIDMax = new System.Windows.Forms.Label();
			this.grEnabled = new mivanor.agv4.configurator.util.AGCheckBox();
			this.grSendEvts = new mivanor.agv4.configurator.util.AGCheckBox();
			this.gbp2_9 = new System.Windows.Forms.GroupBox();
			this.natPrt = new System.Windows.Forms.TextBox();
			this.natIP = new System.Windows.Forms.TextBox();
			this.lbNATIP = new System.Windows.Forms.Label();
			this.cldIPV4 = new System.Windows.Forms.TextBox();
			this.cldIPPrt = new System.Windows.Forms.TextBox();
			this.lbCLIP = new System.Windows.Forms.Label();
			this.gbp2_7 = new System.Windows.Forms.GroupBox();
			this.gwEthCnnType = new System.Windows.Forms.ComboBox();
			this.lbRJ45Type = new System.Windows.Forms.Label();
			this.gwIPV6Px = new System.Windows.Forms.TextBox();
			this.gwGateIPV6 = new System.Windows.Forms.TextBox();
			this.lbEGWIP6 = new System.Windows.Forms.Label();
			this.gwIPV6 = new System.Windows.Forms.TextBox();
			this.lbDvIP6 = new System.Windows.Forms.Label();
			this.gwMacAdr = new System.Windows.Forms.TextBox();
			this.lbMacAdr = new System.Windows.Forms.Label();
			this.gwIPGate = new System.Windows.Forms.TextBox();
			this.lbEGWIP = new System.Windows.Forms.Label();
			this.lbIPMask = new System.Windows.Forms.Label();
			this.gwIPV4 = new System.Windows.Forms.TextBox();
			this.lbDvIP = new System.Windows.Forms.Label();
			this.gwIPMsk = new System.Windows.Forms.TextBox();
			this.gbp2_6 = new System.Windows.Forms.GroupBox();
			this.btnCngOptrPsw = new System.Windows.Forms.Button();
			this.btnCngApUsPsw = new System.Windows.Forms.Button();
			this.btnIniDisk = new System.Windows.Forms.Button();
			this.btnRBT = new System.Windows.Forms.Button();
			this.gbp2_5 = new System.Windows.Forms.GroupBox();
			this.cbBusOff = new mivanor.agv4.configurator.util.AGCheckBox();
			this.cbBusOverHeat = new mivanor.agv4.configurator.util.AGCheckBox();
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
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.gbp2_1.SuspendLayout();
			this.gbp2_2.SuspendLayout();
			this.gbp2_3.SuspendLayout();
			this.gbp2_4.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.gbp2_10.SuspendLayout();
			this.gbp2_8.SuspendLayout();
			this.gbp2_9.SuspendLayout();
			this.gbp2_7.SuspendLayout();
			this.gbp2_6.SuspendLayout();
			this.gbp2_5.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbp2_1
			// 
			this.gbp2_1.Controls.Add(this.ckSHM);
			this.gbp2_1.Controls.Add(this.txUsrName);
			this.gbp2_1.Controls.Add(this.lbUsrName);
			this.gbp2_1.Controls.Add(this.cnnNAT);
			this.gbp2_1.Controls.Add(this.cnnCloud);
			this.gbp2_1.Controls.Add(this.cnnLocal);
			this.gbp2_1.Controls.Add(this.lbCNTYPE);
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
			this.gbp2_1.Location = new System.Drawing.Point(10, 14);
			this.gbp2_1.Name = "gbp2_1";
			this.gbp2_1.Size = new System.Drawing.Size(484, 219);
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
			// lbUsrName
			// 
			this.lbUsrName.Location = new System.Drawing.Point(8, 88);
			this.lbUsrName.Name = "lbUsrName";
			this.lbUsrName.Size = new System.Drawing.Size(135, 20);
			this.lbUsrName.TabIndex = 51;
			this.lbUsrName.Text = "User Name:";
			this.lbUsrName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cnnNAT
			// 
			this.cnnNAT.EditableColor = System.Drawing.Color.LightCyan;
			this.cnnNAT.FocusedColor = System.Drawing.Color.Transparent;
			this.cnnNAT.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.cnnNAT.Location = new System.Drawing.Point(369, 147);
			this.cnnNAT.Name = "cnnNAT";
			this.cnnNAT.ReadOnly = false;
			this.cnnNAT.Size = new System.Drawing.Size(104, 23);
			this.cnnNAT.TabIndex = 13;
			this.cnnNAT.TabStop = true;
			this.cnnNAT.Text = "NAT";
			this.cnnNAT.UseVisualStyleBackColor = true;
			this.cnnNAT.CheckedChanged += new System.EventHandler(this.cnnLocal_CheckedChanged);
			// 
			// cnnCloud
			// 
			this.cnnCloud.EditableColor = System.Drawing.Color.LightCyan;
			this.cnnCloud.FocusedColor = System.Drawing.Color.Transparent;
			this.cnnCloud.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.cnnCloud.Location = new System.Drawing.Point(259, 146);
			this.cnnCloud.Name = "cnnCloud";
			this.cnnCloud.ReadOnly = false;
			this.cnnCloud.Size = new System.Drawing.Size(104, 23);
			this.cnnCloud.TabIndex = 12;
			this.cnnCloud.TabStop = true;
			this.cnnCloud.Text = "Cloud";
			this.cnnCloud.UseVisualStyleBackColor = true;
			this.cnnCloud.CheckedChanged += new System.EventHandler(this.cnnLocal_CheckedChanged);
			// 
			// cnnLocal
			// 
			this.cnnLocal.EditableColor = System.Drawing.Color.LightCyan;
			this.cnnLocal.FocusedColor = System.Drawing.Color.Transparent;
			this.cnnLocal.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.cnnLocal.Location = new System.Drawing.Point(149, 146);
			this.cnnLocal.Name = "cnnLocal";
			this.cnnLocal.ReadOnly = false;
			this.cnnLocal.Size = new System.Drawing.Size(104, 23);
			this.cnnLocal.TabIndex = 11;
			this.cnnLocal.TabStop = true;
			this.cnnLocal.Text = "Local";
			this.cnnLocal.UseVisualStyleBackColor = true;
			this.cnnLocal.CheckedChanged += new System.EventHandler(this.cnnLocal_CheckedChanged);
			// 
			// lbCNTYPE
			// 
			this.lbCNTYPE.Location = new System.Drawing.Point(37, 150);
			this.lbCNTYPE.Name = "lbCNTYPE";
			this.lbCNTYPE.Size = new System.Drawing.Size(104, 16);
			this.lbCNTYPE.TabIndex = 48;
			this.lbCNTYPE.Text = "Connect Type: ";
			this.lbCNTYPE.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			this.btnTSCN.Location = new System.Drawing.Point(149, 178);
			this.btnTSCN.Name = "btnTSCN";
			this.btnTSCN.Size = new System.Drawing.Size(150, 32);
			this.btnTSCN.TabIndex = 21;
			this.btnTSCN.Text = "Test Connection";
			this.btnTSCN.UseVisualStyleBackColor = true;
			this.btnTSCN.Click += new System.EventHandler(this.testConnection_Clicked);
			// 
			// btnCNCN
			// 
			this.btnCNCN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCNCN.Location = new System.Drawing.Point(310, 178);
			this.btnCNCN.Name = "btnCNCN";
			this.btnCNCN.Size = new System.Drawing.Size(150, 32);
			this.btnCNCN.TabIndex = 22;
			this.btnCNCN.Text = "Change Connection";
			this.btnCNCN.UseVisualStyleBackColor = true;
			this.btnCNCN.Click += new System.EventHandler(this.changeConnection_Clicked);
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
			this.gbp2_2.Controls.Add(this.lbTzMnt);
			this.gbp2_2.Controls.Add(this.gwTimeZone);
			this.gbp2_2.Controls.Add(this.lbTmZe);
			this.gbp2_2.Controls.Add(this.btnRCLK);
			this.gbp2_2.Controls.Add(this.textbox13);
			this.gbp2_2.Controls.Add(this.textbox12);
			this.gbp2_2.Controls.Add(this.btnSYCK);
			this.gbp2_2.Controls.Add(this.textbox11);
			this.gbp2_2.Controls.Add(this.textbox14);
			this.gbp2_2.Controls.Add(this.signinReq);
			this.gbp2_2.Controls.Add(this.lbVER);
			this.gbp2_2.Controls.Add(this.lbDVCLK);
			this.gbp2_2.Controls.Add(this.lbSGIN);
			this.gbp2_2.Controls.Add(this.lbDVID);
			this.gbp2_2.Controls.Add(this.btnCNPSW);
			this.gbp2_2.Controls.Add(this.lbDVNM);
			this.gbp2_2.Location = new System.Drawing.Point(10, 261);
			this.gbp2_2.Name = "gbp2_2";
			this.gbp2_2.Size = new System.Drawing.Size(484, 251);
			this.gbp2_2.TabIndex = 200;
			this.gbp2_2.TabStop = false;
			this.gbp2_2.Text = "Device Information";
			// 
			// lbTzMnt
			// 
			this.lbTzMnt.Location = new System.Drawing.Point(265, 148);
			this.lbTzMnt.Name = "lbTzMnt";
			this.lbTzMnt.Size = new System.Drawing.Size(135, 20);
			this.lbTzMnt.TabIndex = 41;
			this.lbTzMnt.Text = "minutes";
			this.lbTzMnt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// gwTimeZone
			// 
			this.gwTimeZone.BackColor = System.Drawing.Color.LightCyan;
			this.gwTimeZone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gwTimeZone.Location = new System.Drawing.Point(149, 147);
			this.gwTimeZone.Name = "gwTimeZone";
			this.gwTimeZone.Size = new System.Drawing.Size(110, 23);
			this.gwTimeZone.TabIndex = 109;
			this.gwTimeZone.Text = "0";
			this.gwTimeZone.TextChanged += new System.EventHandler(this.textBox21_TextChanged);
			this.gwTimeZone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.gwTimeZone.Leave += new System.EventHandler(this.txtBox_Leave);
			// 
			// lbTmZe
			// 
			this.lbTmZe.Location = new System.Drawing.Point(8, 148);
			this.lbTmZe.Name = "lbTmZe";
			this.lbTmZe.Size = new System.Drawing.Size(135, 20);
			this.lbTmZe.TabIndex = 40;
			this.lbTmZe.Text = "Time Zone:";
			this.lbTmZe.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnRCLK
			// 
			this.btnRCLK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRCLK.Location = new System.Drawing.Point(350, 207);
			this.btnRCLK.Name = "btnRCLK";
			this.btnRCLK.Size = new System.Drawing.Size(110, 32);
			this.btnRCLK.TabIndex = 112;
			this.btnRCLK.Text = "Read Clock";
			this.btnRCLK.UseVisualStyleBackColor = true;
			this.btnRCLK.Click += new System.EventHandler(this.button1_Click);
			// 
			// textbox13
			// 
			this.textbox13.BackColor = System.Drawing.SystemColors.Window;
			this.textbox13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textbox13.Location = new System.Drawing.Point(149, 87);
			this.textbox13.Name = "textbox13";
			this.textbox13.ReadOnly = true;
			this.textbox13.Size = new System.Drawing.Size(311, 23);
			this.textbox13.TabIndex = 103;
			// 
			// textbox12
			// 
			this.textbox12.BackColor = System.Drawing.SystemColors.Window;
			this.textbox12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textbox12.Location = new System.Drawing.Point(149, 57);
			this.textbox12.Name = "textbox12";
			this.textbox12.ReadOnly = true;
			this.textbox12.Size = new System.Drawing.Size(311, 23);
			this.textbox12.TabIndex = 102;
			// 
			// btnSYCK
			// 
			this.btnSYCK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSYCK.Location = new System.Drawing.Point(234, 207);
			this.btnSYCK.Name = "btnSYCK";
			this.btnSYCK.Size = new System.Drawing.Size(110, 32);
			this.btnSYCK.TabIndex = 111;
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
			this.textbox11.TabIndex = 101;
			this.textbox11.TextChanged += new System.EventHandler(this.textbox11_TextChanged);
			// 
			// textbox14
			// 
			this.textbox14.BackColor = System.Drawing.SystemColors.Window;
			this.textbox14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textbox14.Location = new System.Drawing.Point(149, 177);
			this.textbox14.Name = "textbox14";
			this.textbox14.ReadOnly = true;
			this.textbox14.Size = new System.Drawing.Size(311, 23);
			this.textbox14.TabIndex = 110;
			// 
			// signinReq
			// 
			this.signinReq.EditableColor = System.Drawing.Color.LightCyan;
			this.signinReq.FocusedColor = System.Drawing.Color.Transparent;
			this.signinReq.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.signinReq.LeftAlight = true;
			this.signinReq.Location = new System.Drawing.Point(149, 117);
			this.signinReq.Name = "signinReq";
			this.signinReq.ReadOnly = false;
			this.signinReq.Size = new System.Drawing.Size(150, 24);
			this.signinReq.TabIndex = 104;
			this.signinReq.Text = "Required";
			this.signinReq.TickColor = System.Drawing.SystemColors.ControlText;
			this.signinReq.UseVisualStyleBackColor = true;
			this.signinReq.CheckedChanged += new System.EventHandler(this.agCheckBox2_CheckedChanged);
			// 
			// lbVER
			// 
			this.lbVER.Location = new System.Drawing.Point(8, 88);
			this.lbVER.Name = "lbVER";
			this.lbVER.Size = new System.Drawing.Size(135, 20);
			this.lbVER.TabIndex = 18;
			this.lbVER.Text = "Version:";
			this.lbVER.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbDVCLK
			// 
			this.lbDVCLK.Location = new System.Drawing.Point(8, 178);
			this.lbDVCLK.Name = "lbDVCLK";
			this.lbDVCLK.Size = new System.Drawing.Size(135, 20);
			this.lbDVCLK.TabIndex = 22;
			this.lbDVCLK.Text = "Device Clock:";
			this.lbDVCLK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbSGIN
			// 
			this.lbSGIN.Location = new System.Drawing.Point(8, 118);
			this.lbSGIN.Name = "lbSGIN";
			this.lbSGIN.Size = new System.Drawing.Size(135, 20);
			this.lbSGIN.TabIndex = 29;
			this.lbSGIN.Text = "Require Sign In:";
			this.lbSGIN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbDVID
			// 
			this.lbDVID.Location = new System.Drawing.Point(8, 58);
			this.lbDVID.Name = "lbDVID";
			this.lbDVID.Size = new System.Drawing.Size(135, 20);
			this.lbDVID.TabIndex = 16;
			this.lbDVID.Text = "Unique ID:";
			this.lbDVID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnCNPSW
			// 
			this.btnCNPSW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCNPSW.Location = new System.Drawing.Point(310, 113);
			this.btnCNPSW.Name = "btnCNPSW";
			this.btnCNPSW.Size = new System.Drawing.Size(150, 32);
			this.btnCNPSW.TabIndex = 105;
			this.btnCNPSW.Text = "Change Password";
			this.btnCNPSW.UseVisualStyleBackColor = true;
			this.btnCNPSW.Click += new System.EventHandler(this.changePassword_Clicked);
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
			// grdChnlID
			// 
			this.grdChnlID.BackColor = System.Drawing.Color.LightCyan;
			this.grdChnlID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdChnlID.Location = new System.Drawing.Point(376, 87);
			this.grdChnlID.Name = "grdChnlID";
			this.grdChnlID.Size = new System.Drawing.Size(80, 23);
			this.grdChnlID.TabIndex = 50;
			this.grdChnlID.Text = "0";
			this.grdChnlID.TextChanged += new System.EventHandler(this.textBox8_TextChanged);
			this.grdChnlID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.grdChnlID.Leave += new System.EventHandler(this.txtBox_Leave);
			// 
			// lbGRIDID
			// 
			this.lbGRIDID.Location = new System.Drawing.Point(238, 88);
			this.lbGRIDID.Name = "lbGRIDID";
			this.lbGRIDID.Size = new System.Drawing.Size(132, 20);
			this.lbGRIDID.TabIndex = 38;
			this.lbGRIDID.Text = "GRID ID:";
			this.lbGRIDID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbGRID
			// 
			this.lbGRID.Location = new System.Drawing.Point(8, 28);
			this.lbGRID.Name = "lbGRID";
			this.lbGRID.Size = new System.Drawing.Size(135, 20);
			this.lbGRID.TabIndex = 32;
			this.lbGRID.Text = "GRID:";
			this.lbGRID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnFMUD
			// 
			this.btnFMUD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnFMUD.Location = new System.Drawing.Point(11, 177);
			this.btnFMUD.Name = "btnFMUD";
			this.btnFMUD.Size = new System.Drawing.Size(460, 32);
			this.btnFMUD.TabIndex = 5;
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
			this.gbp2_3.Location = new System.Drawing.Point(10, 518);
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
			this.textBox6.TabIndex = 11;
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
			this.textBox5.TabIndex = 9;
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
			this.gbp2_4.Location = new System.Drawing.Point(10, 618);
			this.gbp2_4.Name = "gbp2_4";
			this.gbp2_4.Size = new System.Drawing.Size(484, 120);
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
			this.daQuieMdOn.TabIndex = 25;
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
			this.lbDACtrl.TabIndex = 24;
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
			this.threadPaused.TabIndex = 18;
			this.threadPaused.Text = "Paused";
			this.threadPaused.TickColor = System.Drawing.SystemColors.ControlText;
			this.threadPaused.UseVisualStyleBackColor = true;
			this.threadPaused.CheckedChanged += new System.EventHandler(this.threadPaused_CheckedChanged);
			// 
			// lbMDBTcp
			// 
			this.lbMDBTcp.Location = new System.Drawing.Point(8, 28);
			this.lbMDBTcp.Name = "lbMDBTcp";
			this.lbMDBTcp.Size = new System.Drawing.Size(135, 20);
			this.lbMDBTcp.TabIndex = 27;
			this.lbMDBTcp.Text = "ModBux TCP:";
			this.lbMDBTcp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// daModBusTCP
			// 
			this.daModBusTCP.EditableColor = System.Drawing.Color.LightCyan;
			this.daModBusTCP.FocusedColor = System.Drawing.Color.Transparent;
			this.daModBusTCP.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.daModBusTCP.LeftAlight = true;
			this.daModBusTCP.Location = new System.Drawing.Point(149, 26);
			this.daModBusTCP.Name = "daModBusTCP";
			this.daModBusTCP.ReadOnly = false;
			this.daModBusTCP.Size = new System.Drawing.Size(218, 24);
			this.daModBusTCP.TabIndex = 10;
			this.daModBusTCP.Text = "Allowed";
			this.daModBusTCP.TickColor = System.Drawing.SystemColors.ControlText;
			this.daModBusTCP.UseVisualStyleBackColor = true;
			this.daModBusTCP.CheckedChanged += new System.EventHandler(this.daModBusTCP_CheckedChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnAPCN);
			this.panel2.Controls.Add(this.btnDWN);
			this.panel2.Controls.Add(this.ckFNON);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 668);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1038, 42);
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
			this.ckFNON.Location = new System.Drawing.Point(278, 11);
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
			this.panel1.Controls.Add(this.gbp2_10);
			this.panel1.Controls.Add(this.gbp2_8);
			this.panel1.Controls.Add(this.gbp2_9);
			this.panel1.Controls.Add(this.gbp2_7);
			this.panel1.Controls.Add(this.gbp2_6);
			this.panel1.Controls.Add(this.gbp2_5);
			this.panel1.Controls.Add(this.gbp2_1);
			this.panel1.Controls.Add(this.gbp2_2);
			this.panel1.Controls.Add(this.gbp2_4);
			this.panel1.Controls.Add(this.gbp2_3);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1038, 668);
			this.panel1.TabIndex = 33;
			// 
			// gbp2_10
			// 
			this.gbp2_10.Controls.Add(this.mqttName);
			this.gbp2_10.Controls.Add(this.lbMDBTcp);
			this.gbp2_10.Controls.Add(this.lbMQTTName);
			this.gbp2_10.Controls.Add(this.daModBusTCP);
			this.gbp2_10.Controls.Add(this.mqttIP);
			this.gbp2_10.Controls.Add(this.dalipIP);
			this.gbp2_10.Controls.Add(this.lbMQTTIP);
			this.gbp2_10.Controls.Add(this.dalipPrt);
			this.gbp2_10.Controls.Add(this.mqttPrt);
			this.gbp2_10.Controls.Add(this.lbDALIPIP);
			this.gbp2_10.Location = new System.Drawing.Point(500, 482);
			this.gbp2_10.Name = "gbp2_10";
			this.gbp2_10.Size = new System.Drawing.Size(484, 150);
			this.gbp2_10.TabIndex = 1000;
			this.gbp2_10.TabStop = false;
			this.gbp2_10.Text = "Extended Functions";
			// 
			// mqttName
			// 
			this.mqttName.BackColor = System.Drawing.Color.LightCyan;
			this.mqttName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mqttName.Location = new System.Drawing.Point(149, 86);
			this.mqttName.Name = "mqttName";
			this.mqttName.Size = new System.Drawing.Size(272, 23);
			this.mqttName.TabIndex = 40;
			this.mqttName.TextChanged += new System.EventHandler(this.mqttName_TextChanged);
			// 
			// lbMQTTName
			// 
			this.lbMQTTName.Location = new System.Drawing.Point(8, 87);
			this.lbMQTTName.Name = "lbMQTTName";
			this.lbMQTTName.Size = new System.Drawing.Size(135, 20);
			this.lbMQTTName.TabIndex = 68;
			this.lbMQTTName.Text = "MQTT Name:";
			this.lbMQTTName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// mqttIP
			// 
			this.mqttIP.BackColor = System.Drawing.Color.LightCyan;
			this.mqttIP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mqttIP.Location = new System.Drawing.Point(149, 56);
			this.mqttIP.Name = "mqttIP";
			this.mqttIP.Size = new System.Drawing.Size(272, 23);
			this.mqttIP.TabIndex = 20;
			this.mqttIP.Text = "999.999.999.999";
			this.mqttIP.TextChanged += new System.EventHandler(this.mqttIP_TextChanged);
			// 
			// dalipIP
			// 
			this.dalipIP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dalipIP.Location = new System.Drawing.Point(149, 116);
			this.dalipIP.Name = "dalipIP";
			this.dalipIP.ReadOnly = true;
			this.dalipIP.Size = new System.Drawing.Size(272, 23);
			this.dalipIP.TabIndex = 50;
			// 
			// lbMQTTIP
			// 
			this.lbMQTTIP.Location = new System.Drawing.Point(8, 57);
			this.lbMQTTIP.Name = "lbMQTTIP";
			this.lbMQTTIP.Size = new System.Drawing.Size(135, 20);
			this.lbMQTTIP.TabIndex = 61;
			this.lbMQTTIP.Text = "MQTT Server IP:";
			this.lbMQTTIP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dalipPrt
			// 
			this.dalipPrt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dalipPrt.Location = new System.Drawing.Point(427, 116);
			this.dalipPrt.Name = "dalipPrt";
			this.dalipPrt.ReadOnly = true;
			this.dalipPrt.Size = new System.Drawing.Size(51, 23);
			this.dalipPrt.TabIndex = 70;
			// 
			// mqttPrt
			// 
			this.mqttPrt.BackColor = System.Drawing.Color.LightCyan;
			this.mqttPrt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mqttPrt.Location = new System.Drawing.Point(427, 56);
			this.mqttPrt.Name = "mqttPrt";
			this.mqttPrt.Size = new System.Drawing.Size(51, 23);
			this.mqttPrt.TabIndex = 30;
			this.mqttPrt.Text = "9999";
			this.mqttPrt.TextChanged += new System.EventHandler(this.mqttPrt_TextChanged);
			// 
			// lbDALIPIP
			// 
			this.lbDALIPIP.Location = new System.Drawing.Point(8, 117);
			this.lbDALIPIP.Name = "lbDALIPIP";
			this.lbDALIPIP.Size = new System.Drawing.Size(135, 20);
			this.lbDALIPIP.TabIndex = 65;
			this.lbDALIPIP.Text = "DALI+ IP:";
			this.lbDALIPIP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gbp2_8
			// 
			this.gbp2_8.Controls.Add(this.grGrpKey);
			this.gbp2_8.Controls.Add(this.lbGRIDGrp);
			this.gbp2_8.Controls.Add(this.btnLnkGRIDs);
			this.gbp2_8.Controls.Add(this.grdMaxChnl);
			this.gbp2_8.Controls.Add(this.lbGRIDMax);
			this.gbp2_8.Controls.Add(this.grEnabled);
			this.gbp2_8.Controls.Add(this.lbGRID);
			this.gbp2_8.Controls.Add(this.grSendEvts);
			this.gbp2_8.Controls.Add(this.grdChnlID);
			this.gbp2_8.Controls.Add(this.lbGRIDID);
			this.gbp2_8.Location = new System.Drawing.Point(500, 230);
			this.gbp2_8.Name = "gbp2_8";
			this.gbp2_8.Size = new System.Drawing.Size(484, 151);
			this.gbp2_8.TabIndex = 800;
			this.gbp2_8.TabStop = false;
			this.gbp2_8.Text = "GRID Networking";
			// 
			// grGrpKey
			// 
			this.grGrpKey.BackColor = System.Drawing.Color.LightCyan;
			this.grGrpKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grGrpKey.Location = new System.Drawing.Point(149, 87);
			this.grGrpKey.Name = "grGrpKey";
			this.grGrpKey.Size = new System.Drawing.Size(80, 23);
			this.grGrpKey.TabIndex = 40;
			this.grGrpKey.Text = "0";
			this.grGrpKey.TextChanged += new System.EventHandler(this.grGrpKey_TextChanged);
			// 
			// lbGRIDGrp
			// 
			this.lbGRIDGrp.Location = new System.Drawing.Point(8, 88);
			this.lbGRIDGrp.Name = "lbGRIDGrp";
			this.lbGRIDGrp.Size = new System.Drawing.Size(135, 20);
			this.lbGRIDGrp.TabIndex = 112;
			this.lbGRIDGrp.Text = "GRID Group No:";
			this.lbGRIDGrp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnLnkGRIDs
			// 
			this.btnLnkGRIDs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLnkGRIDs.Location = new System.Drawing.Point(323, 22);
			this.btnLnkGRIDs.Name = "btnLnkGRIDs";
			this.btnLnkGRIDs.Size = new System.Drawing.Size(150, 32);
			this.btnLnkGRIDs.TabIndex = 20;
			this.btnLnkGRIDs.Text = "Link Channels";
			this.btnLnkGRIDs.UseVisualStyleBackColor = true;
			this.btnLnkGRIDs.Click += new System.EventHandler(this.linkChannel_Clicked);
			// 
			// grdMaxChnl
			// 
			this.grdMaxChnl.BackColor = System.Drawing.Color.LightCyan;
			this.grdMaxChnl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdMaxChnl.Location = new System.Drawing.Point(149, 117);
			this.grdMaxChnl.Name = "grdMaxChnl";
			this.grdMaxChnl.Size = new System.Drawing.Size(80, 23);
			this.grdMaxChnl.TabIndex = 60;
			this.grdMaxChnl.Text = "0";
			this.grdMaxChnl.TextChanged += new System.EventHandler(this.grdMaxChnl_TextChanged);
			// 
			// lbGRIDMax
			// 
			this.lbGRIDMax.Location = new System.Drawing.Point(8, 118);
			this.lbGRIDMax.Name = "lbGRIDMax";
			this.lbGRIDMax.Size = new System.Drawing.Size(135, 20);
			this.lbGRIDMax.TabIndex = 109;
			this.lbGRIDMax.Text = "Max Channels:";
			this.lbGRIDMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grEnabled
			// 
			this.grEnabled.EditableColor = System.Drawing.Color.LightCyan;
			this.grEnabled.FocusedColor = System.Drawing.Color.Transparent;
			this.grEnabled.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.grEnabled.LeftAlight = true;
			this.grEnabled.Location = new System.Drawing.Point(149, 27);
			this.grEnabled.Name = "grEnabled";
			this.grEnabled.ReadOnly = false;
			this.grEnabled.Size = new System.Drawing.Size(150, 24);
			this.grEnabled.TabIndex = 10;
			this.grEnabled.Text = "Enabled";
			this.grEnabled.TickColor = System.Drawing.SystemColors.ControlText;
			this.grEnabled.UseVisualStyleBackColor = true;
			this.grEnabled.CheckedChanged += new System.EventHandler(this.bleMDL_CheckedChanged);
			// 
			// grSendEvts
			// 
			this.grSendEvts.EditableColor = System.Drawing.Color.LightCyan;
			this.grSendEvts.FocusedColor = System.Drawing.Color.Transparent;
			this.grSendEvts.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.grSendEvts.LeftAlight = true;
			this.grSendEvts.Location = new System.Drawing.Point(149, 57);
			this.grSendEvts.Name = "grSendEvts";
			this.grSendEvts.ReadOnly = false;
			this.grSendEvts.Size = new System.Drawing.Size(150, 24);
			this.grSendEvts.TabIndex = 30;
			this.grSendEvts.Text = "Send Events";
			this.grSendEvts.TickColor = System.Drawing.SystemColors.ControlText;
			this.grSendEvts.UseVisualStyleBackColor = true;
			this.grSendEvts.CheckedChanged += new System.EventHandler(this.bleAVA_CheckedChanged);
			// 
			// gbp2_9
			// 
			this.gbp2_9.Controls.Add(this.natPrt);
			this.gbp2_9.Controls.Add(this.natIP);
			this.gbp2_9.Controls.Add(this.lbNATIP);
			this.gbp2_9.Controls.Add(this.cldIPV4);
			this.gbp2_9.Controls.Add(this.cldIPPrt);
			this.gbp2_9.Controls.Add(this.lbCLIP);
			this.gbp2_9.Location = new System.Drawing.Point(500, 387);
			this.gbp2_9.Name = "gbp2_9";
			this.gbp2_9.Size = new System.Drawing.Size(484, 89);
			this.gbp2_9.TabIndex = 900;
			this.gbp2_9.TabStop = false;
			this.gbp2_9.Text = "Cloud Service";
			// 
			// natPrt
			// 
			this.natPrt.BackColor = System.Drawing.Color.LightCyan;
			this.natPrt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.natPrt.Location = new System.Drawing.Point(427, 57);
			this.natPrt.Name = "natPrt";
			this.natPrt.Size = new System.Drawing.Size(51, 23);
			this.natPrt.TabIndex = 80;
			this.natPrt.TextChanged += new System.EventHandler(this.natPrt_TextChanged);
			// 
			// natIP
			// 
			this.natIP.BackColor = System.Drawing.Color.LightCyan;
			this.natIP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.natIP.Location = new System.Drawing.Point(149, 57);
			this.natIP.Name = "natIP";
			this.natIP.Size = new System.Drawing.Size(272, 23);
			this.natIP.TabIndex = 70;
			this.natIP.TextChanged += new System.EventHandler(this.natIP_TextChanged);
			// 
			// lbNATIP
			// 
			this.lbNATIP.Location = new System.Drawing.Point(8, 58);
			this.lbNATIP.Name = "lbNATIP";
			this.lbNATIP.Size = new System.Drawing.Size(135, 20);
			this.lbNATIP.TabIndex = 49;
			this.lbNATIP.Text = "NAT IP:";
			this.lbNATIP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cldIPV4
			// 
			this.cldIPV4.BackColor = System.Drawing.Color.LightCyan;
			this.cldIPV4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cldIPV4.Location = new System.Drawing.Point(149, 27);
			this.cldIPV4.Name = "cldIPV4";
			this.cldIPV4.Size = new System.Drawing.Size(272, 23);
			this.cldIPV4.TabIndex = 50;
			this.cldIPV4.Text = "999.999.999.999";
			this.cldIPV4.TextChanged += new System.EventHandler(this.textBox17_TextChanged);
			this.cldIPV4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.cldIPV4.Leave += new System.EventHandler(this.txtBox_Leave);
			// 
			// cldIPPrt
			// 
			this.cldIPPrt.BackColor = System.Drawing.Color.LightCyan;
			this.cldIPPrt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cldIPPrt.Location = new System.Drawing.Point(427, 27);
			this.cldIPPrt.Name = "cldIPPrt";
			this.cldIPPrt.Size = new System.Drawing.Size(51, 23);
			this.cldIPPrt.TabIndex = 60;
			this.cldIPPrt.Text = "9999";
			this.cldIPPrt.TextChanged += new System.EventHandler(this.textBox18_TextChanged);
			this.cldIPPrt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.cldIPPrt.Leave += new System.EventHandler(this.txtBox_Leave);
			// 
			// lbCLIP
			// 
			this.lbCLIP.Location = new System.Drawing.Point(8, 28);
			this.lbCLIP.Name = "lbCLIP";
			this.lbCLIP.Size = new System.Drawing.Size(135, 20);
			this.lbCLIP.TabIndex = 44;
			this.lbCLIP.Text = "Cloud Server IP:";
			this.lbCLIP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gbp2_7
			// 
			this.gbp2_7.Controls.Add(this.gwEthCnnType);
			this.gbp2_7.Controls.Add(this.lbRJ45Type);
			this.gbp2_7.Controls.Add(this.gwIPV6Px);
			this.gbp2_7.Controls.Add(this.gwGateIPV6);
			this.gbp2_7.Controls.Add(this.lbEGWIP6);
			this.gbp2_7.Controls.Add(this.gwIPV6);
			this.gbp2_7.Controls.Add(this.lbDvIP6);
			this.gbp2_7.Controls.Add(this.gwMacAdr);
			this.gbp2_7.Controls.Add(this.lbMacAdr);
			this.gbp2_7.Controls.Add(this.gwIPGate);
			this.gbp2_7.Controls.Add(this.lbEGWIP);
			this.gbp2_7.Controls.Add(this.lbIPMask);
			this.gbp2_7.Controls.Add(this.gwIPV4);
			this.gbp2_7.Controls.Add(this.lbDvIP);
			this.gbp2_7.Controls.Add(this.gwIPMsk);
			this.gbp2_7.Location = new System.Drawing.Point(500, 14);
			this.gbp2_7.Name = "gbp2_7";
			this.gbp2_7.Size = new System.Drawing.Size(484, 210);
			this.gbp2_7.TabIndex = 700;
			this.gbp2_7.TabStop = false;
			this.gbp2_7.Text = "Device IP configuration";
			// 
			// gwEthCnnType
			// 
			this.gwEthCnnType.BackColor = System.Drawing.Color.LightCyan;
			this.gwEthCnnType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.gwEthCnnType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.gwEthCnnType.FormattingEnabled = true;
			this.gwEthCnnType.Items.AddRange(new object[] {
			"Auto Negotation",
			"100M Full Duplex",
			"100M Half Duplex",
			"10M Full Duplex",
			"10M Half Duplex"});
			this.gwEthCnnType.Location = new System.Drawing.Point(149, 176);
			this.gwEthCnnType.Name = "gwEthCnnType";
			this.gwEthCnnType.Size = new System.Drawing.Size(272, 24);
			this.gwEthCnnType.TabIndex = 49;
			this.gwEthCnnType.SelectedIndexChanged += new System.EventHandler(this.gwEthCnnType_SelectedIndexChanged);
			// 
			// lbRJ45Type
			// 
			this.lbRJ45Type.Location = new System.Drawing.Point(8, 178);
			this.lbRJ45Type.Name = "lbRJ45Type";
			this.lbRJ45Type.Size = new System.Drawing.Size(135, 20);
			this.lbRJ45Type.TabIndex = 48;
			this.lbRJ45Type.Text = "Connection Type:";
			this.lbRJ45Type.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gwIPV6Px
			// 
			this.gwIPV6Px.BackColor = System.Drawing.Color.LightCyan;
			this.gwIPV6Px.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gwIPV6Px.Location = new System.Drawing.Point(427, 117);
			this.gwIPV6Px.Name = "gwIPV6Px";
			this.gwIPV6Px.Size = new System.Drawing.Size(51, 23);
			this.gwIPV6Px.TabIndex = 44;
			this.gwIPV6Px.Text = "16";
			this.gwIPV6Px.TextChanged += new System.EventHandler(this.gwIPV6Px_TextChanged);
			this.gwIPV6Px.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.gwIPV6Px.Leave += new System.EventHandler(this.txtBox_Leave);
			// 
			// gwGateIPV6
			// 
			this.gwGateIPV6.BackColor = System.Drawing.Color.LightCyan;
			this.gwGateIPV6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gwGateIPV6.Location = new System.Drawing.Point(149, 147);
			this.gwGateIPV6.Name = "gwGateIPV6";
			this.gwGateIPV6.Size = new System.Drawing.Size(272, 23);
			this.gwGateIPV6.TabIndex = 45;
			this.gwGateIPV6.Text = "999.999.999.999";
			this.gwGateIPV6.TextChanged += new System.EventHandler(this.gwGateIPV6_TextChanged);
			this.gwGateIPV6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.gwGateIPV6.Leave += new System.EventHandler(this.txtBox_Leave);
			// 
			// lbEGWIP6
			// 
			this.lbEGWIP6.Location = new System.Drawing.Point(8, 148);
			this.lbEGWIP6.Name = "lbEGWIP6";
			this.lbEGWIP6.Size = new System.Drawing.Size(135, 20);
			this.lbEGWIP6.TabIndex = 46;
			this.lbEGWIP6.Text = "Net Gateway IPv6:";
			this.lbEGWIP6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gwIPV6
			// 
			this.gwIPV6.BackColor = System.Drawing.Color.LightCyan;
			this.gwIPV6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gwIPV6.Location = new System.Drawing.Point(149, 117);
			this.gwIPV6.Name = "gwIPV6";
			this.gwIPV6.Size = new System.Drawing.Size(272, 23);
			this.gwIPV6.TabIndex = 43;
			this.gwIPV6.Text = "999.999.999.999";
			this.gwIPV6.TextChanged += new System.EventHandler(this.gwIPV6_TextChanged);
			this.gwIPV6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.gwIPV6.Leave += new System.EventHandler(this.txtBox_Leave);
			// 
			// lbDvIP6
			// 
			this.lbDvIP6.Location = new System.Drawing.Point(8, 118);
			this.lbDvIP6.Name = "lbDvIP6";
			this.lbDvIP6.Size = new System.Drawing.Size(135, 20);
			this.lbDvIP6.TabIndex = 44;
			this.lbDvIP6.Text = "Device IPv6:";
			this.lbDvIP6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gwMacAdr
			// 
			this.gwMacAdr.BackColor = System.Drawing.Color.LightCyan;
			this.gwMacAdr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gwMacAdr.Location = new System.Drawing.Point(149, 27);
			this.gwMacAdr.Name = "gwMacAdr";
			this.gwMacAdr.Size = new System.Drawing.Size(272, 23);
			this.gwMacAdr.TabIndex = 10;
			this.gwMacAdr.Text = "999.999.999.999";
			this.gwMacAdr.TextChanged += new System.EventHandler(this.textBox16_TextChanged);
			this.gwMacAdr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.gwMacAdr.Leave += new System.EventHandler(this.txtBox_Leave);
			// 
			// lbMacAdr
			// 
			this.lbMacAdr.Location = new System.Drawing.Point(8, 28);
			this.lbMacAdr.Name = "lbMacAdr";
			this.lbMacAdr.Size = new System.Drawing.Size(135, 20);
			this.lbMacAdr.TabIndex = 42;
			this.lbMacAdr.Text = "Mac Address:";
			this.lbMacAdr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gwIPGate
			// 
			this.gwIPGate.BackColor = System.Drawing.Color.LightCyan;
			this.gwIPGate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gwIPGate.Location = new System.Drawing.Point(149, 87);
			this.gwIPGate.Name = "gwIPGate";
			this.gwIPGate.Size = new System.Drawing.Size(110, 23);
			this.gwIPGate.TabIndex = 40;
			this.gwIPGate.Text = "999.999.999.999";
			this.gwIPGate.TextChanged += new System.EventHandler(this.textBox15_TextChanged);
			this.gwIPGate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.gwIPGate.Leave += new System.EventHandler(this.txtBox_Leave);
			// 
			// lbEGWIP
			// 
			this.lbEGWIP.Location = new System.Drawing.Point(8, 88);
			this.lbEGWIP.Name = "lbEGWIP";
			this.lbEGWIP.Size = new System.Drawing.Size(135, 20);
			this.lbEGWIP.TabIndex = 40;
			this.lbEGWIP.Text = "Net Gateway IPv4:";
			this.lbEGWIP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbIPMask
			// 
			this.lbIPMask.Location = new System.Drawing.Point(265, 60);
			this.lbIPMask.Name = "lbIPMask";
			this.lbIPMask.Size = new System.Drawing.Size(79, 20);
			this.lbIPMask.TabIndex = 38;
			this.lbIPMask.Text = "Mask:";
			this.lbIPMask.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gwIPV4
			// 
			this.gwIPV4.BackColor = System.Drawing.Color.LightCyan;
			this.gwIPV4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gwIPV4.Location = new System.Drawing.Point(149, 57);
			this.gwIPV4.Name = "gwIPV4";
			this.gwIPV4.Size = new System.Drawing.Size(110, 23);
			this.gwIPV4.TabIndex = 20;
			this.gwIPV4.Text = "999.999.999.999";
			this.gwIPV4.TextChanged += new System.EventHandler(this.textBox9_TextChanged);
			this.gwIPV4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.gwIPV4.Leave += new System.EventHandler(this.txtBox_Leave);
			// 
			// lbDvIP
			// 
			this.lbDvIP.Location = new System.Drawing.Point(8, 58);
			this.lbDvIP.Name = "lbDvIP";
			this.lbDvIP.Size = new System.Drawing.Size(135, 20);
			this.lbDvIP.TabIndex = 36;
			this.lbDvIP.Text = "Device IPv4:";
			this.lbDvIP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gwIPMsk
			// 
			this.gwIPMsk.BackColor = System.Drawing.Color.LightCyan;
			this.gwIPMsk.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gwIPMsk.Location = new System.Drawing.Point(350, 57);
			this.gwIPMsk.Name = "gwIPMsk";
			this.gwIPMsk.Size = new System.Drawing.Size(110, 23);
			this.gwIPMsk.TabIndex = 30;
			this.gwIPMsk.Text = "999.999.999.999";
			this.gwIPMsk.TextChanged += new System.EventHandler(this.textBox10_TextChanged);
			this.gwIPMsk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.gwIPMsk.Leave += new System.EventHandler(this.txtBox_Leave);
			// 
			// gbp2_6
			// 
			this.gbp2_6.Controls.Add(this.btnCngOptrPsw);
			this.gbp2_6.Controls.Add(this.btnCngApUsPsw);
			this.gbp2_6.Controls.Add(this.btnIniDisk);
			this.gbp2_6.Controls.Add(this.btnRBT);
			this.gbp2_6.Controls.Add(this.btnFMUD);
			this.gbp2_6.Location = new System.Drawing.Point(500, 638);
			this.gbp2_6.Name = "gbp2_6";
			this.gbp2_6.Size = new System.Drawing.Size(484, 218);
			this.gbp2_6.TabIndex = 1100;
			this.gbp2_6.TabStop = false;
			this.gbp2_6.Text = "Others";
			// 
			// btnCngOptrPsw
			// 
			this.btnCngOptrPsw.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCngOptrPsw.Location = new System.Drawing.Point(11, 63);
			this.btnCngOptrPsw.Name = "btnCngOptrPsw";
			this.btnCngOptrPsw.Size = new System.Drawing.Size(460, 32);
			this.btnCngOptrPsw.TabIndex = 2;
			this.btnCngOptrPsw.Text = "Change App User Password";
			this.btnCngOptrPsw.UseVisualStyleBackColor = true;
			// 
			// btnCngApUsPsw
			// 
			this.btnCngApUsPsw.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCngApUsPsw.Location = new System.Drawing.Point(11, 25);
			this.btnCngApUsPsw.Name = "btnCngApUsPsw";
			this.btnCngApUsPsw.Size = new System.Drawing.Size(460, 32);
			this.btnCngApUsPsw.TabIndex = 1;
			this.btnCngApUsPsw.Text = "Change Operator Password";
			this.btnCngApUsPsw.UseVisualStyleBackColor = true;
			// 
			// btnIniDisk
			// 
			this.btnIniDisk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnIniDisk.Location = new System.Drawing.Point(11, 101);
			this.btnIniDisk.Name = "btnIniDisk";
			this.btnIniDisk.Size = new System.Drawing.Size(460, 32);
			this.btnIniDisk.TabIndex = 3;
			this.btnIniDisk.Text = "Initialize Flash Disk";
			this.btnIniDisk.UseVisualStyleBackColor = true;
			this.btnIniDisk.Click += new System.EventHandler(this.button1_Click_2);
			// 
			// btnRBT
			// 
			this.btnRBT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRBT.Location = new System.Drawing.Point(11, 139);
			this.btnRBT.Name = "btnRBT";
			this.btnRBT.Size = new System.Drawing.Size(460, 32);
			this.btnRBT.TabIndex = 4;
			this.btnRBT.Text = "Reboot";
			this.btnRBT.UseVisualStyleBackColor = true;
			this.btnRBT.Click += new System.EventHandler(this.button4_Click);
			// 
			// gbp2_5
			// 
			this.gbp2_5.Controls.Add(this.cbBusOff);
			this.gbp2_5.Controls.Add(this.cbBusOverHeat);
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
			this.gbp2_5.Location = new System.Drawing.Point(10, 741);
			this.gbp2_5.Name = "gbp2_5";
			this.gbp2_5.Size = new System.Drawing.Size(484, 150);
			this.gbp2_5.TabIndex = 500;
			this.gbp2_5.TabStop = false;
			this.gbp2_5.Text = "DALI Bus Control";
			// 
			// cbBusOff
			// 
			this.cbBusOff.EditableColor = System.Drawing.Color.LightCyan;
			this.cbBusOff.FocusedColor = System.Drawing.Color.Transparent;
			this.cbBusOff.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.cbBusOff.LeftAlight = true;
			this.cbBusOff.Location = new System.Drawing.Point(304, 56);
			this.cbBusOff.Name = "cbBusOff";
			this.cbBusOff.ReadOnly = true;
			this.cbBusOff.Size = new System.Drawing.Size(152, 24);
			this.cbBusOff.TabIndex = 4;
			this.cbBusOff.Text = "Bus Power Off";
			this.cbBusOff.TickColor = System.Drawing.SystemColors.ControlText;
			this.cbBusOff.UseVisualStyleBackColor = true;
			// 
			// cbBusOverHeat
			// 
			this.cbBusOverHeat.EditableColor = System.Drawing.Color.LightCyan;
			this.cbBusOverHeat.FocusedColor = System.Drawing.Color.Transparent;
			this.cbBusOverHeat.FocusedRingColor = System.Drawing.Color.DarkOrange;
			this.cbBusOverHeat.LeftAlight = true;
			this.cbBusOverHeat.Location = new System.Drawing.Point(149, 56);
			this.cbBusOverHeat.Name = "cbBusOverHeat";
			this.cbBusOverHeat.ReadOnly = true;
			this.cbBusOverHeat.Size = new System.Drawing.Size(145, 24);
			this.cbBusOverHeat.TabIndex = 3;
			this.cbBusOverHeat.Text = "Over Heated";
			this.cbBusOverHeat.TickColor = System.Drawing.SystemColors.ControlText;
			this.cbBusOverHeat.UseVisualStyleBackColor = true;
			// 
			// daliBsVltg
			// 
			this.daliBsVltg.BackColor = System.Drawing.SystemColors.Window;
			this.daliBsVltg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.daliBsVltg.Location = new System.Drawing.Point(376, 117);
			this.daliBsVltg.Name = "daliBsVltg";
			this.daliBsVltg.ReadOnly = true;
			this.daliBsVltg.Size = new System.Drawing.Size(80, 23);
			this.daliBsVltg.TabIndex = 40;
			// 
			// lbDBVlt
			// 
			this.lbDBVlt.Location = new System.Drawing.Point(235, 118);
			this.lbDBVlt.Name = "lbDBVlt";
			this.lbDBVlt.Size = new System.Drawing.Size(135, 20);
			this.lbDBVlt.TabIndex = 26;
			this.lbDBVlt.Text = "Voltage:";
			this.lbDBVlt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// daliCurTemp
			// 
			this.daliCurTemp.BackColor = System.Drawing.SystemColors.Window;
			this.daliCurTemp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.daliCurTemp.Location = new System.Drawing.Point(149, 117);
			this.daliCurTemp.Name = "daliCurTemp";
			this.daliCurTemp.ReadOnly = true;
			this.daliCurTemp.Size = new System.Drawing.Size(80, 23);
			this.daliCurTemp.TabIndex = 30;
			// 
			// lbCurTemp
			// 
			this.lbCurTemp.Location = new System.Drawing.Point(8, 118);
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
			this.daliBusOn.Size = new System.Drawing.Size(145, 24);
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
			this.daliDowTemp.Location = new System.Drawing.Point(376, 88);
			this.daliDowTemp.Name = "daliDowTemp";
			this.daliDowTemp.Size = new System.Drawing.Size(80, 23);
			this.daliDowTemp.TabIndex = 20;
			this.daliDowTemp.TextChanged += new System.EventHandler(this.daliDowTemp_TextChanged);
			this.daliDowTemp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.daliDowTemp.Leave += new System.EventHandler(this.txtBox_Leave);
			// 
			// lbSTMP
			// 
			this.lbSTMP.Location = new System.Drawing.Point(235, 89);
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
			this.daliResTemp.Location = new System.Drawing.Point(149, 87);
			this.daliResTemp.Name = "daliResTemp";
			this.daliResTemp.Size = new System.Drawing.Size(80, 23);
			this.daliResTemp.TabIndex = 10;
			this.daliResTemp.TextChanged += new System.EventHandler(this.daliResTemp_TextChanged);
			this.daliResTemp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.daliResTemp.Leave += new System.EventHandler(this.txtBox_Leave);
			// 
			// lbRSTP
			// 
			this.lbRSTP.Location = new System.Drawing.Point(8, 88);
			this.lbRSTP.Name = "lbRSTP";
			this.lbRSTP.Size = new System.Drawing.Size(135, 20);
			this.lbRSTP.TabIndex = 8;
			this.lbRSTP.Text = "Restore Temp.:";
			this.lbRSTP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// AGV4SmpIPGatewayOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Font = new System.Drawing.Font("Microsoft JhengHei", 9F);
			this.Name = "AGV4SmpIPGatewayOptions";
			this.Size = new System.Drawing.Size(1038, 710);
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
			this.gbp2_10.ResumeLayout(false);
			this.gbp2_10.PerformLayout();
			this.gbp2_8.ResumeLayout(false);
			this.gbp2_8.PerformLayout();
			this.gbp2_9.ResumeLayout(false);
			this.gbp2_9.PerformLayout();
			this.gbp2_7.ResumeLayout(false);
			this.gbp2_7.PerformLayout();
			this.gbp2_6.ResumeLayout(false);
			this.gbp2_5.ResumeLayout(false);
			this.gbp2_5.PerformLayout();
			this.ResumeLayout(false);
		}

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
		private System.Windows.Forms.Label lbGRID;
		private mivanor.agv4.configurator.util.AGCheckBox grEnabled;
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
		private mivanor.agv4.configurator.util.AGCheckBox grSendEvts;
		private System.Windows.Forms.GroupBox gbp2_7;
		private System.Windows.Forms.TextBox cldIPV4;
		private System.Windows.Forms.Label lbCLIP;
		private System.Windows.Forms.TextBox cldIPPrt;
		private System.Windows.Forms.TextBox gwMacAdr;
		private System.Windows.Forms.Label lbMacAdr;
		private System.Windows.Forms.TextBox gwIPGate;
		private System.Windows.Forms.Label lbEGWIP;
		private System.Windows.Forms.Label lbIPMask;
		private System.Windows.Forms.TextBox gwIPV4;
		private System.Windows.Forms.Label lbDvIP;
		private System.Windows.Forms.TextBox gwIPMsk;
		private System.Windows.Forms.TextBox grdChnlID;
		private System.Windows.Forms.Label lbGRIDID;
		private System.Windows.Forms.Label lbTzMnt;
		private System.Windows.Forms.TextBox gwTimeZone;
		private System.Windows.Forms.Label lbTmZe;
		public System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.TextBox daliBsVltg;
		private System.Windows.Forms.Label lbDBVlt;
		private System.Windows.Forms.GroupBox gbp2_9;
		private System.Windows.Forms.TextBox gwIPV6Px;
		private System.Windows.Forms.TextBox gwGateIPV6;
		private System.Windows.Forms.Label lbEGWIP6;
		private System.Windows.Forms.TextBox gwIPV6;
		private System.Windows.Forms.Label lbDvIP6;
		private mivanor.agv4.configurator.util.AGCheckBox cbBusOverHeat;
		private mivanor.agv4.configurator.util.AGCheckBox cbBusOff;
		private System.Windows.Forms.Button btnIniDisk;
		private System.Windows.Forms.TextBox mqttIP;
		private System.Windows.Forms.TextBox mqttPrt;
		private System.Windows.Forms.Label lbMQTTIP;
		private System.Windows.Forms.TextBox dalipIP;
		private System.Windows.Forms.TextBox dalipPrt;
		private System.Windows.Forms.Label lbDALIPIP;
		private mivanor.agv4.configurator.util.AGRadioButton cnnNAT;
		private mivanor.agv4.configurator.util.AGRadioButton cnnCloud;
		private mivanor.agv4.configurator.util.AGRadioButton cnnLocal;
		private System.Windows.Forms.Label lbCNTYPE;
		private System.Windows.Forms.TextBox natPrt;
		private System.Windows.Forms.TextBox natIP;
		private System.Windows.Forms.Label lbNATIP;
		private System.Windows.Forms.GroupBox gbp2_8;
		private System.Windows.Forms.TextBox grdMaxChnl;
		private System.Windows.Forms.Label lbGRIDMax;
		private System.Windows.Forms.Button btnLnkGRIDs;
		private System.Windows.Forms.TextBox grGrpKey;
		private System.Windows.Forms.Label lbGRIDGrp;
		private mivanor.agv4.configurator.util.AGCheckBox daQuieMdOn;
		private System.Windows.Forms.Label lbDACtrl;
		private System.Windows.Forms.Label lbMDBTcp;
		private mivanor.agv4.configurator.util.AGCheckBox daModBusTCP;
		private System.Windows.Forms.TextBox mqttName;
		private System.Windows.Forms.Label lbMQTTName;
		private System.Windows.Forms.Label lbRJ45Type;
		private System.Windows.Forms.ComboBox gwEthCnnType;
		private mivanor.agv4.configurator.util.AGCheckBox ckSHM;
		private System.Windows.Forms.TextBox txUsrName;
		private System.Windows.Forms.Label lbUsrName;
		private System.Windows.Forms.Button btnCngOptrPsw;
		private System.Windows.Forms.Button btnCngApUsPsw;
		private System.Windows.Forms.GroupBox gbp2_10;
	}
}
