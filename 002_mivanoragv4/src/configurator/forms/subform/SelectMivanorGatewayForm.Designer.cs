namespace mivanor.agv4.configurator.forms.subform
{
    partial class SelectMivanorGatewayForm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.opCOM = new System.Windows.Forms.ComboBox();
            this.btnCNT = new System.Windows.Forms.Button();
            this.btnCAN = new System.Windows.Forms.Button();
            this.opIBLE = new System.Windows.Forms.ComboBox();
            this.gwTYPES = new System.Windows.Forms.ComboBox();
            this.bleTimer = new System.Windows.Forms.Timer(this.components);
            this.button3 = new System.Windows.Forms.Button();
            this.ogGLST = new System.Windows.Forms.GroupBox();
            this.opCGWT = new mivanor.agv4.configurator.util.AGTreeView();
            this.ogMW = new System.Windows.Forms.GroupBox();
            this.lbAct = new System.Windows.Forms.Label();
            this.mMachineCertification = new System.Windows.Forms.TextBox();
            this.lbCert = new System.Windows.Forms.Label();
            this.myActivation = new System.Windows.Forms.TextBox();
            this.lbCPort = new System.Windows.Forms.Label();
            this.myPort = new System.Windows.Forms.TextBox();
            this.lbGWIP = new System.Windows.Forms.Label();
            this.myIP = new System.Windows.Forms.TextBox();
            this.ogGCT = new System.Windows.Forms.GroupBox();
            this.lbSRC = new System.Windows.Forms.Label();
            this.lbTYPE = new System.Windows.Forms.Label();
            this.v3Timer = new System.Windows.Forms.Timer(this.components);
            this.ogGWINF = new System.Windows.Forms.GroupBox();
            this.lbDCNL = new System.Windows.Forms.Label();
            this.dvDALIChnl = new System.Windows.Forms.TextBox();
            this.dvVerDate = new System.Windows.Forms.TextBox();
            this.lbVER = new System.Windows.Forms.Label();
            this.dvVersion = new System.Windows.Forms.TextBox();
            this.dvUUID2 = new System.Windows.Forms.TextBox();
            this.lbUUID = new System.Windows.Forms.Label();
            this.dvUUID1 = new System.Windows.Forms.TextBox();
            this.devPort = new System.Windows.Forms.TextBox();
            this.lbSEC = new System.Windows.Forms.Label();
            this.ckSignIn = new mivanor.agv4.configurator.util.AGCheckBox();
            this.lbCNN = new System.Windows.Forms.Label();
            this.devConn = new System.Windows.Forms.TextBox();
            this.lbDVN = new System.Windows.Forms.Label();
            this.devName = new System.Windows.Forms.TextBox();
            this.lbPSW = new System.Windows.Forms.Label();
            this.usrPass = new System.Windows.Forms.TextBox();
            this.lbUNME = new System.Windows.Forms.Label();
            this.usrName = new System.Windows.Forms.TextBox();
            this.ogGLST.SuspendLayout();
            this.ogMW.SuspendLayout();
            this.ogGCT.SuspendLayout();
            this.ogGWINF.SuspendLayout();
            this.SuspendLayout();
            // 
            // opCOM
            // 
            this.opCOM.BackColor = System.Drawing.Color.LightCyan;
            this.opCOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.opCOM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.opCOM.FormattingEnabled = true;
            this.opCOM.Location = new System.Drawing.Point(81, 54);
            this.opCOM.Name = "opCOM";
            this.opCOM.Size = new System.Drawing.Size(318, 24);
            this.opCOM.TabIndex = 3;
            this.opCOM.Visible = false;
            this.opCOM.SelectedIndexChanged += new System.EventHandler(this.opCOM_SelectedIndexChanged);
            // 
            // btnCNT
            // 
            this.btnCNT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCNT.Location = new System.Drawing.Point(824, 376);
            this.btnCNT.Name = "btnCNT";
            this.btnCNT.Size = new System.Drawing.Size(150, 35);
            this.btnCNT.TabIndex = 4;
            this.btnCNT.Text = "Connect";
            this.btnCNT.UseVisualStyleBackColor = true;
            this.btnCNT.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnCAN
            // 
            this.btnCAN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCAN.Location = new System.Drawing.Point(12, 376);
            this.btnCAN.Name = "btnCAN";
            this.btnCAN.Size = new System.Drawing.Size(150, 35);
            this.btnCAN.TabIndex = 6;
            this.btnCAN.Text = "Cancel";
            this.btnCAN.UseVisualStyleBackColor = true;
            this.btnCAN.Click += new System.EventHandler(this.button2_Click);
            // 
            // opIBLE
            // 
            this.opIBLE.BackColor = System.Drawing.Color.LightCyan;
            this.opIBLE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.opIBLE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.opIBLE.FormattingEnabled = true;
            this.opIBLE.Location = new System.Drawing.Point(405, 54);
            this.opIBLE.Name = "opIBLE";
            this.opIBLE.Size = new System.Drawing.Size(272, 24);
            this.opIBLE.TabIndex = 11;
            this.opIBLE.Visible = false;
            this.opIBLE.SelectedIndexChanged += new System.EventHandler(this.opIBLE_SelectedIndexChanged);
            // 
            // gwTYPES
            // 
            this.gwTYPES.BackColor = System.Drawing.Color.LightCyan;
            this.gwTYPES.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.gwTYPES.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gwTYPES.FormattingEnabled = true;
            this.gwTYPES.Items.AddRange(new object[] {
            "Serial/COM Port Gateways",
            "BLE Gateways",
            "Mivanor SmartLink V3 Gateways",
            "Mivanor SmartGeneration Gateway",
            "ZenriVan DLC-02 DALI Gateway"});
            this.gwTYPES.Location = new System.Drawing.Point(81, 24);
            this.gwTYPES.Name = "gwTYPES";
            this.gwTYPES.Size = new System.Drawing.Size(376, 24);
            this.gwTYPES.TabIndex = 18;
            this.gwTYPES.SelectedIndexChanged += new System.EventHandler(this.tcpiptype_SelectedIndexChanged);
            // 
            // bleTimer
            // 
            this.bleTimer.Enabled = true;
            this.bleTimer.Interval = 1000;
            this.bleTimer.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // button3
            // 
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Location = new System.Drawing.Point(683, 54);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(40, 24);
            this.button3.TabIndex = 19;
            this.button3.Text = "R";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // ogGLST
            // 
            this.ogGLST.Controls.Add(this.opCGWT);
            this.ogGLST.Location = new System.Drawing.Point(6, 87);
            this.ogGLST.Name = "ogGLST";
            this.ogGLST.Size = new System.Drawing.Size(463, 265);
            this.ogGLST.TabIndex = 20;
            this.ogGLST.TabStop = false;
            this.ogGLST.Text = "Gateway List";
            // 
            // opCGWT
            // 
            this.opCGWT.BackColor = System.Drawing.Color.LightCyan;
            this.opCGWT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.opCGWT.CheckBoxList = new bool[] { true };
            this.opCGWT.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.opCGWT.FullRowSelect = true;
            this.opCGWT.HideSelection = false;
            this.opCGWT.ItemHeight = 28;
            this.opCGWT.Location = new System.Drawing.Point(9, 24);
            this.opCGWT.Name = "opCGWT";
            this.opCGWT.ReadOnly = false;
            this.opCGWT.RingColor = System.Drawing.Color.Red;
            this.opCGWT.Size = new System.Drawing.Size(444, 235);
            this.opCGWT.TabIndex = 16;
            this.opCGWT.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.opCGWT_AfterCheck);
            this.opCGWT.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.opCGWT_AfterSelect);
            // 
            // ogMW
            // 
            this.ogMW.Controls.Add(this.lbAct);
            this.ogMW.Controls.Add(this.mMachineCertification);
            this.ogMW.Controls.Add(this.lbCert);
            this.ogMW.Controls.Add(this.myActivation);
            this.ogMW.Controls.Add(this.lbCPort);
            this.ogMW.Controls.Add(this.myPort);
            this.ogMW.Controls.Add(this.lbGWIP);
            this.ogMW.Controls.Add(this.myIP);
            this.ogMW.Location = new System.Drawing.Point(21, 66);
            this.ogMW.Name = "ogMW";
            this.ogMW.Size = new System.Drawing.Size(463, 161);
            this.ogMW.TabIndex = 21;
            this.ogMW.TabStop = false;
            this.ogMW.Text = "Please, enter the gateway's IP and port number:";
            this.ogMW.Visible = false;
            // 
            // lbAct
            // 
            this.lbAct.Location = new System.Drawing.Point(6, 119);
            this.lbAct.Name = "lbAct";
            this.lbAct.Size = new System.Drawing.Size(96, 16);
            this.lbAct.TabIndex = 19;
            this.lbAct.Text = "Activation:";
            this.lbAct.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // mMachineCertification
            // 
            this.mMachineCertification.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mMachineCertification.Location = new System.Drawing.Point(108, 87);
            this.mMachineCertification.Name = "mMachineCertification";
            this.mMachineCertification.ReadOnly = true;
            this.mMachineCertification.Size = new System.Drawing.Size(328, 23);
            this.mMachineCertification.TabIndex = 18;
            // 
            // lbCert
            // 
            this.lbCert.Location = new System.Drawing.Point(6, 90);
            this.lbCert.Name = "lbCert";
            this.lbCert.Size = new System.Drawing.Size(96, 16);
            this.lbCert.TabIndex = 17;
            this.lbCert.Text = "Certification:";
            this.lbCert.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // myActivation
            // 
            this.myActivation.BackColor = System.Drawing.Color.LightCyan;
            this.myActivation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myActivation.Location = new System.Drawing.Point(108, 116);
            this.myActivation.Name = "myActivation";
            this.myActivation.Size = new System.Drawing.Size(328, 23);
            this.myActivation.TabIndex = 16;
            // 
            // lbCPort
            // 
            this.lbCPort.Location = new System.Drawing.Point(6, 61);
            this.lbCPort.Name = "lbCPort";
            this.lbCPort.Size = new System.Drawing.Size(96, 16);
            this.lbCPort.TabIndex = 15;
            this.lbCPort.Text = "Control Port:";
            this.lbCPort.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // myPort
            // 
            this.myPort.BackColor = System.Drawing.Color.LightCyan;
            this.myPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myPort.Location = new System.Drawing.Point(108, 58);
            this.myPort.Name = "myPort";
            this.myPort.Size = new System.Drawing.Size(328, 23);
            this.myPort.TabIndex = 14;
            // 
            // lbGWIP
            // 
            this.lbGWIP.Location = new System.Drawing.Point(6, 32);
            this.lbGWIP.Name = "lbGWIP";
            this.lbGWIP.Size = new System.Drawing.Size(96, 16);
            this.lbGWIP.TabIndex = 13;
            this.lbGWIP.Text = "Gateway IP:";
            this.lbGWIP.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // myIP
            // 
            this.myIP.BackColor = System.Drawing.Color.LightCyan;
            this.myIP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myIP.Location = new System.Drawing.Point(108, 29);
            this.myIP.Name = "myIP";
            this.myIP.Size = new System.Drawing.Size(328, 23);
            this.myIP.TabIndex = 12;
            // 
            // ogGCT
            // 
            this.ogGCT.Controls.Add(this.ogMW);
            this.ogGCT.Controls.Add(this.lbSRC);
            this.ogGCT.Controls.Add(this.lbTYPE);
            this.ogGCT.Controls.Add(this.gwTYPES);
            this.ogGCT.Controls.Add(this.ogGLST);
            this.ogGCT.Controls.Add(this.opCOM);
            this.ogGCT.Controls.Add(this.opIBLE);
            this.ogGCT.Controls.Add(this.button3);
            this.ogGCT.Location = new System.Drawing.Point(12, 12);
            this.ogGCT.Name = "ogGCT";
            this.ogGCT.Size = new System.Drawing.Size(478, 358);
            this.ogGCT.TabIndex = 24;
            this.ogGCT.TabStop = false;
            this.ogGCT.Text = "Gateway Connection Type";
            // 
            // lbSRC
            // 
            this.lbSRC.Location = new System.Drawing.Point(6, 57);
            this.lbSRC.Name = "lbSRC";
            this.lbSRC.Size = new System.Drawing.Size(69, 16);
            this.lbSRC.TabIndex = 15;
            this.lbSRC.Text = "Source:";
            this.lbSRC.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lbSRC.Visible = false;
            // 
            // lbTYPE
            // 
            this.lbTYPE.Location = new System.Drawing.Point(6, 27);
            this.lbTYPE.Name = "lbTYPE";
            this.lbTYPE.Size = new System.Drawing.Size(69, 16);
            this.lbTYPE.TabIndex = 13;
            this.lbTYPE.Text = "Type:";
            this.lbTYPE.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // v3Timer
            // 
            this.v3Timer.Enabled = true;
            this.v3Timer.Interval = 1000;
            this.v3Timer.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // ogGWINF
            // 
            this.ogGWINF.Controls.Add(this.lbDCNL);
            this.ogGWINF.Controls.Add(this.dvDALIChnl);
            this.ogGWINF.Controls.Add(this.dvVerDate);
            this.ogGWINF.Controls.Add(this.lbVER);
            this.ogGWINF.Controls.Add(this.dvVersion);
            this.ogGWINF.Controls.Add(this.dvUUID2);
            this.ogGWINF.Controls.Add(this.lbUUID);
            this.ogGWINF.Controls.Add(this.dvUUID1);
            this.ogGWINF.Controls.Add(this.devPort);
            this.ogGWINF.Controls.Add(this.lbSEC);
            this.ogGWINF.Controls.Add(this.ckSignIn);
            this.ogGWINF.Controls.Add(this.lbCNN);
            this.ogGWINF.Controls.Add(this.devConn);
            this.ogGWINF.Controls.Add(this.lbDVN);
            this.ogGWINF.Controls.Add(this.devName);
            this.ogGWINF.Controls.Add(this.lbPSW);
            this.ogGWINF.Controls.Add(this.usrPass);
            this.ogGWINF.Controls.Add(this.lbUNME);
            this.ogGWINF.Controls.Add(this.usrName);
            this.ogGWINF.Location = new System.Drawing.Point(496, 12);
            this.ogGWINF.Name = "ogGWINF";
            this.ogGWINF.Size = new System.Drawing.Size(478, 358);
            this.ogGWINF.TabIndex = 25;
            this.ogGWINF.TabStop = false;
            this.ogGWINF.Text = "Gateway Information";
            // 
            // lbDCNL
            // 
            this.lbDCNL.Location = new System.Drawing.Point(6, 267);
            this.lbDCNL.Name = "lbDCNL";
            this.lbDCNL.Size = new System.Drawing.Size(96, 16);
            this.lbDCNL.TabIndex = 34;
            this.lbDCNL.Text = "DALI Channels:";
            this.lbDCNL.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dvDALIChnl
            // 
            this.dvDALIChnl.BackColor = System.Drawing.Color.White;
            this.dvDALIChnl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dvDALIChnl.Location = new System.Drawing.Point(108, 264);
            this.dvDALIChnl.Name = "dvDALIChnl";
            this.dvDALIChnl.ReadOnly = true;
            this.dvDALIChnl.Size = new System.Drawing.Size(126, 23);
            this.dvDALIChnl.TabIndex = 33;
            // 
            // dvVerDate
            // 
            this.dvVerDate.BackColor = System.Drawing.Color.White;
            this.dvVerDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dvVerDate.Location = new System.Drawing.Point(308, 234);
            this.dvVerDate.Name = "dvVerDate";
            this.dvVerDate.ReadOnly = true;
            this.dvVerDate.Size = new System.Drawing.Size(160, 23);
            this.dvVerDate.TabIndex = 32;
            // 
            // lbVER
            // 
            this.lbVER.Location = new System.Drawing.Point(6, 237);
            this.lbVER.Name = "lbVER";
            this.lbVER.Size = new System.Drawing.Size(96, 16);
            this.lbVER.TabIndex = 31;
            this.lbVER.Text = "Version:";
            this.lbVER.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dvVersion
            // 
            this.dvVersion.BackColor = System.Drawing.Color.White;
            this.dvVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dvVersion.Location = new System.Drawing.Point(108, 234);
            this.dvVersion.Name = "dvVersion";
            this.dvVersion.ReadOnly = true;
            this.dvVersion.Size = new System.Drawing.Size(160, 23);
            this.dvVersion.TabIndex = 30;
            // 
            // dvUUID2
            // 
            this.dvUUID2.BackColor = System.Drawing.Color.White;
            this.dvUUID2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dvUUID2.Location = new System.Drawing.Point(108, 204);
            this.dvUUID2.Name = "dvUUID2";
            this.dvUUID2.ReadOnly = true;
            this.dvUUID2.Size = new System.Drawing.Size(360, 23);
            this.dvUUID2.TabIndex = 29;
            // 
            // lbUUID
            // 
            this.lbUUID.Location = new System.Drawing.Point(6, 177);
            this.lbUUID.Name = "lbUUID";
            this.lbUUID.Size = new System.Drawing.Size(96, 16);
            this.lbUUID.TabIndex = 28;
            this.lbUUID.Text = "Unique ID:";
            this.lbUUID.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dvUUID1
            // 
            this.dvUUID1.BackColor = System.Drawing.Color.White;
            this.dvUUID1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dvUUID1.Location = new System.Drawing.Point(108, 174);
            this.dvUUID1.Name = "dvUUID1";
            this.dvUUID1.ReadOnly = true;
            this.dvUUID1.Size = new System.Drawing.Size(360, 23);
            this.dvUUID1.TabIndex = 27;
            // 
            // devPort
            // 
            this.devPort.BackColor = System.Drawing.Color.LightCyan;
            this.devPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.devPort.Location = new System.Drawing.Point(342, 84);
            this.devPort.Name = "devPort";
            this.devPort.Size = new System.Drawing.Size(126, 23);
            this.devPort.TabIndex = 26;
            // 
            // lbSEC
            // 
            this.lbSEC.Location = new System.Drawing.Point(6, 27);
            this.lbSEC.Name = "lbSEC";
            this.lbSEC.Size = new System.Drawing.Size(96, 16);
            this.lbSEC.TabIndex = 25;
            this.lbSEC.Text = "Security:";
            this.lbSEC.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ckSignIn
            // 
            this.ckSignIn.EditableColor = System.Drawing.Color.LightCyan;
            this.ckSignIn.LeftAlight = true;
            this.ckSignIn.Location = new System.Drawing.Point(108, 23);
            this.ckSignIn.Name = "ckSignIn";
            this.ckSignIn.ReadOnly = true;
            this.ckSignIn.Size = new System.Drawing.Size(360, 24);
            this.ckSignIn.TabIndex = 24;
            this.ckSignIn.Text = "Sign-in username and password is required";
            this.ckSignIn.TickColor = System.Drawing.SystemColors.ControlText;
            this.ckSignIn.UseVisualStyleBackColor = true;
            // 
            // lbCNN
            // 
            this.lbCNN.Location = new System.Drawing.Point(6, 87);
            this.lbCNN.Name = "lbCNN";
            this.lbCNN.Size = new System.Drawing.Size(96, 16);
            this.lbCNN.TabIndex = 23;
            this.lbCNN.Text = "Connection:";
            this.lbCNN.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // devConn
            // 
            this.devConn.BackColor = System.Drawing.Color.LightCyan;
            this.devConn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.devConn.Location = new System.Drawing.Point(108, 84);
            this.devConn.Name = "devConn";
            this.devConn.Size = new System.Drawing.Size(228, 23);
            this.devConn.TabIndex = 22;
            // 
            // lbDVN
            // 
            this.lbDVN.Location = new System.Drawing.Point(6, 57);
            this.lbDVN.Name = "lbDVN";
            this.lbDVN.Size = new System.Drawing.Size(96, 16);
            this.lbDVN.TabIndex = 21;
            this.lbDVN.Text = "Device Name:";
            this.lbDVN.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // devName
            // 
            this.devName.BackColor = System.Drawing.Color.White;
            this.devName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.devName.Location = new System.Drawing.Point(108, 54);
            this.devName.Name = "devName";
            this.devName.ReadOnly = true;
            this.devName.Size = new System.Drawing.Size(360, 23);
            this.devName.TabIndex = 20;
            // 
            // lbPSW
            // 
            this.lbPSW.Location = new System.Drawing.Point(6, 147);
            this.lbPSW.Name = "lbPSW";
            this.lbPSW.Size = new System.Drawing.Size(96, 16);
            this.lbPSW.TabIndex = 19;
            this.lbPSW.Text = "Password:";
            this.lbPSW.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // usrPass
            // 
            this.usrPass.BackColor = System.Drawing.Color.LightCyan;
            this.usrPass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.usrPass.Location = new System.Drawing.Point(108, 144);
            this.usrPass.Name = "usrPass";
            this.usrPass.Size = new System.Drawing.Size(126, 23);
            this.usrPass.TabIndex = 18;
            this.usrPass.TextChanged += new System.EventHandler(this.usrPass_TextChanged);
            // 
            // lbUNME
            // 
            this.lbUNME.Location = new System.Drawing.Point(6, 117);
            this.lbUNME.Name = "lbUNME";
            this.lbUNME.Size = new System.Drawing.Size(96, 16);
            this.lbUNME.TabIndex = 17;
            this.lbUNME.Text = "Username:";
            this.lbUNME.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // usrName
            // 
            this.usrName.BackColor = System.Drawing.Color.LightCyan;
            this.usrName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.usrName.Location = new System.Drawing.Point(108, 114);
            this.usrName.Name = "usrName";
            this.usrName.Size = new System.Drawing.Size(126, 23);
            this.usrName.TabIndex = 16;
            this.usrName.TextChanged += new System.EventHandler(this.usrName_TextChanged);
            // 
            // SelectMivanorGatewayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(988, 423);
            this.Controls.Add(this.ogGWINF);
            this.Controls.Add(this.ogGCT);
            this.Controls.Add(this.btnCAN);
            this.Controls.Add(this.btnCNT);
            this.Font = new System.Drawing.Font("Microsoft JhengHei", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SelectMivanorGatewayForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Gateway";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SelectMivanorGatewayForm_FormClosed);
            this.ogGLST.ResumeLayout(false);
            this.ogMW.ResumeLayout(false);
            this.ogMW.PerformLayout();
            this.ogGCT.ResumeLayout(false);
            this.ogGWINF.ResumeLayout(false);
            this.ogGWINF.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox opCOM;
        private System.Windows.Forms.Button btnCNT;
        private System.Windows.Forms.Button btnCAN;
        private System.Windows.Forms.ComboBox opIBLE;
        private mivanor.agv4.configurator.util.AGTreeView opCGWT;
        private System.Windows.Forms.ComboBox gwTYPES;
        private System.Windows.Forms.Timer bleTimer;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.GroupBox ogGLST;
        private System.Windows.Forms.GroupBox ogMW;
        private System.Windows.Forms.Label lbCPort;
        public System.Windows.Forms.TextBox myPort;
        private System.Windows.Forms.Label lbGWIP;
        public System.Windows.Forms.TextBox myIP;
        private System.Windows.Forms.GroupBox ogGCT;
        private System.Windows.Forms.Label lbSRC;
        private System.Windows.Forms.Label lbTYPE;
        private System.Windows.Forms.Timer v3Timer;
        private System.Windows.Forms.GroupBox ogGWINF;
        private System.Windows.Forms.Label lbPSW;
        public System.Windows.Forms.TextBox usrPass;
        private System.Windows.Forms.Label lbUNME;
        public System.Windows.Forms.TextBox usrName;
        private System.Windows.Forms.Label lbDVN;
        public System.Windows.Forms.TextBox devName;
        private System.Windows.Forms.Label lbCNN;
        public System.Windows.Forms.TextBox devConn;
        private System.Windows.Forms.Label lbSEC;
        private mivanor.agv4.configurator.util.AGCheckBox ckSignIn;
        public System.Windows.Forms.TextBox devPort;
        public System.Windows.Forms.TextBox dvUUID2;
        private System.Windows.Forms.Label lbUUID;
        public System.Windows.Forms.TextBox dvUUID1;
        public System.Windows.Forms.TextBox dvVerDate;
        private System.Windows.Forms.Label lbVER;
        public System.Windows.Forms.TextBox dvVersion;
        private System.Windows.Forms.Label lbDCNL;
        public System.Windows.Forms.TextBox dvDALIChnl;
        private System.Windows.Forms.Label lbCert;
        public System.Windows.Forms.TextBox myActivation;
        private System.Windows.Forms.Label lbAct;
        public System.Windows.Forms.TextBox mMachineCertification;
    }
}
