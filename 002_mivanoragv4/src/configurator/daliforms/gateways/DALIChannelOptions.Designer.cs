namespace mivanor.agv4.configurator.daliforms.gateways
{
    partial class DALIChannelOptions
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnIENAPP = new System.Windows.Forms.Button();
            this.btnIDSAPP = new System.Windows.Forms.Button();
            this.gbp2_2 = new System.Windows.Forms.GroupBox();
            this.btnUALLGP = new System.Windows.Forms.Button();
            this.btnRALLAT = new System.Windows.Forms.Button();
            this.btnUALLSC = new System.Windows.Forms.Button();
            this.btnUALLLM = new System.Windows.Forms.Button();
            this.btnUALLFD = new System.Windows.Forms.Button();
            this.btnUALLATR = new System.Windows.Forms.Button();
            this.gbp2_1 = new System.Windows.Forms.GroupBox();
            this.btnALLMM = new System.Windows.Forms.Button();
            this.btnALLAT = new System.Windows.Forms.Button();
            this.btnLALLST = new System.Windows.Forms.Button();
            this.gbp2_4 = new System.Windows.Forms.GroupBox();
            this.btnIRPFL = new System.Windows.Forms.Button();
            this.btnIUALLADV = new System.Windows.Forms.Button();
            this.btnIRALLAT = new System.Windows.Forms.Button();
            this.btnIUALLIN = new System.Windows.Forms.Button();
            this.btnIUALLAT = new System.Windows.Forms.Button();
            this.gbp2_3 = new System.Windows.Forms.GroupBox();
            this.btnILALLIST = new System.Windows.Forms.Button();
            this.btnIALLMM = new System.Windows.Forms.Button();
            this.btnIALLAT = new System.Windows.Forms.Button();
            this.btnIALLST = new System.Windows.Forms.Button();
            this.gbp2_5 = new System.Windows.Forms.GroupBox();
            this.btnGRBT = new System.Windows.Forms.Button();
            this.btnWFMUP = new System.Windows.Forms.Button();
            this.agCheckBox1 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.gbp2_2.SuspendLayout();
            this.gbp2_1.SuspendLayout();
            this.gbp2_4.SuspendLayout();
            this.gbp2_3.SuspendLayout();
            this.gbp2_5.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnIENAPP
            // 
            this.btnIENAPP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIENAPP.Location = new System.Drawing.Point(167, 102);
            this.btnIENAPP.Name = "btnIENAPP";
            this.btnIENAPP.Size = new System.Drawing.Size(150, 32);
            this.btnIENAPP.TabIndex = 4;
            this.btnIENAPP.Text = "Enable App Ctrl.";
            this.btnIENAPP.UseVisualStyleBackColor = true;
            this.btnIENAPP.Click += new System.EventHandler(this.button12_Click);
            // 
            // btnIDSAPP
            // 
            this.btnIDSAPP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIDSAPP.Location = new System.Drawing.Point(11, 102);
            this.btnIDSAPP.Name = "btnIDSAPP";
            this.btnIDSAPP.Size = new System.Drawing.Size(150, 32);
            this.btnIDSAPP.TabIndex = 3;
            this.btnIDSAPP.Text = "Disable App Ctrl.";
            this.btnIDSAPP.UseVisualStyleBackColor = true;
            this.btnIDSAPP.Click += new System.EventHandler(this.button13_Click);
            // 
            // gbp2_2
            // 
            this.gbp2_2.Controls.Add(this.btnUALLGP);
            this.gbp2_2.Controls.Add(this.btnRALLAT);
            this.gbp2_2.Controls.Add(this.btnUALLSC);
            this.gbp2_2.Controls.Add(this.btnUALLLM);
            this.gbp2_2.Controls.Add(this.btnUALLFD);
            this.gbp2_2.Controls.Add(this.btnUALLATR);
            this.gbp2_2.Location = new System.Drawing.Point(10, 81);
            this.gbp2_2.Name = "gbp2_2";
            this.gbp2_2.Size = new System.Drawing.Size(484, 150);
            this.gbp2_2.TabIndex = 19;
            this.gbp2_2.TabStop = false;
            this.gbp2_2.Text = "Luminaire Updater";
            // 
            // btnUALLGP
            // 
            this.btnUALLGP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUALLGP.Location = new System.Drawing.Point(323, 26);
            this.btnUALLGP.Name = "btnUALLGP";
            this.btnUALLGP.Size = new System.Drawing.Size(150, 32);
            this.btnUALLGP.TabIndex = 3;
            this.btnUALLGP.Text = "Upload All Groups";
            this.btnUALLGP.UseVisualStyleBackColor = true;
            this.btnUALLGP.Click += new System.EventHandler(this.button20_Click);
            // 
            // btnRALLAT
            // 
            this.btnRALLAT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRALLAT.Location = new System.Drawing.Point(11, 102);
            this.btnRALLAT.Name = "btnRALLAT";
            this.btnRALLAT.Size = new System.Drawing.Size(150, 32);
            this.btnRALLAT.TabIndex = 6;
            this.btnRALLAT.Text = "Reset All Attributes";
            this.btnRALLAT.UseVisualStyleBackColor = true;
            this.btnRALLAT.Click += new System.EventHandler(this.button21_Click);
            // 
            // btnUALLSC
            // 
            this.btnUALLSC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUALLSC.Location = new System.Drawing.Point(11, 64);
            this.btnUALLSC.Name = "btnUALLSC";
            this.btnUALLSC.Size = new System.Drawing.Size(150, 32);
            this.btnUALLSC.TabIndex = 4;
            this.btnUALLSC.Text = "Upload All Scenes";
            this.btnUALLSC.UseVisualStyleBackColor = true;
            this.btnUALLSC.Click += new System.EventHandler(this.button23_Click);
            // 
            // btnUALLLM
            // 
            this.btnUALLLM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUALLLM.Location = new System.Drawing.Point(167, 26);
            this.btnUALLLM.Name = "btnUALLLM";
            this.btnUALLLM.Size = new System.Drawing.Size(150, 32);
            this.btnUALLLM.TabIndex = 2;
            this.btnUALLLM.Text = "Upload All Limits";
            this.btnUALLLM.UseVisualStyleBackColor = true;
            this.btnUALLLM.Click += new System.EventHandler(this.button24_Click);
            // 
            // btnUALLFD
            // 
            this.btnUALLFD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUALLFD.Location = new System.Drawing.Point(11, 26);
            this.btnUALLFD.Name = "btnUALLFD";
            this.btnUALLFD.Size = new System.Drawing.Size(150, 32);
            this.btnUALLFD.TabIndex = 1;
            this.btnUALLFD.Text = "Upload All Fadings";
            this.btnUALLFD.UseVisualStyleBackColor = true;
            this.btnUALLFD.Click += new System.EventHandler(this.button25_Click);
            // 
            // btnUALLATR
            // 
            this.btnUALLATR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUALLATR.Location = new System.Drawing.Point(323, 64);
            this.btnUALLATR.Name = "btnUALLATR";
            this.btnUALLATR.Size = new System.Drawing.Size(150, 32);
            this.btnUALLATR.TabIndex = 5;
            this.btnUALLATR.Text = "Upload All Attributes";
            this.btnUALLATR.UseVisualStyleBackColor = true;
            this.btnUALLATR.Click += new System.EventHandler(this.button26_Click);
            // 
            // gbp2_1
            // 
            this.gbp2_1.Controls.Add(this.btnALLMM);
            this.gbp2_1.Controls.Add(this.btnALLAT);
            this.gbp2_1.Controls.Add(this.btnLALLST);
            this.gbp2_1.Location = new System.Drawing.Point(10, 3);
            this.gbp2_1.Name = "gbp2_1";
            this.gbp2_1.Size = new System.Drawing.Size(484, 72);
            this.gbp2_1.TabIndex = 18;
            this.gbp2_1.TabStop = false;
            this.gbp2_1.Text = "Luminaire Loader";
            // 
            // btnALLMM
            // 
            this.btnALLMM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnALLMM.Location = new System.Drawing.Point(323, 26);
            this.btnALLMM.Name = "btnALLMM";
            this.btnALLMM.Size = new System.Drawing.Size(150, 32);
            this.btnALLMM.TabIndex = 2;
            this.btnALLMM.Text = "Load All + Memory";
            this.btnALLMM.UseVisualStyleBackColor = true;
            this.btnALLMM.Click += new System.EventHandler(this.button27_Click);
            // 
            // btnALLAT
            // 
            this.btnALLAT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnALLAT.Location = new System.Drawing.Point(167, 26);
            this.btnALLAT.Name = "btnALLAT";
            this.btnALLAT.Size = new System.Drawing.Size(150, 32);
            this.btnALLAT.TabIndex = 1;
            this.btnALLAT.Text = "Load All Attributes";
            this.btnALLAT.UseVisualStyleBackColor = true;
            this.btnALLAT.Click += new System.EventHandler(this.button28_Click);
            // 
            // btnLALLST
            // 
            this.btnLALLST.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLALLST.Location = new System.Drawing.Point(11, 26);
            this.btnLALLST.Name = "btnLALLST";
            this.btnLALLST.Size = new System.Drawing.Size(150, 32);
            this.btnLALLST.TabIndex = 0;
            this.btnLALLST.Text = "Load All Status";
            this.btnLALLST.UseVisualStyleBackColor = true;
            this.btnLALLST.Click += new System.EventHandler(this.button29_Click);
            // 
            // gbp2_4
            // 
            this.gbp2_4.Controls.Add(this.btnIRPFL);
            this.gbp2_4.Controls.Add(this.btnIUALLADV);
            this.gbp2_4.Controls.Add(this.btnIRALLAT);
            this.gbp2_4.Controls.Add(this.btnIUALLIN);
            this.gbp2_4.Controls.Add(this.btnIUALLAT);
            this.gbp2_4.Controls.Add(this.btnIENAPP);
            this.gbp2_4.Controls.Add(this.btnIDSAPP);
            this.gbp2_4.Location = new System.Drawing.Point(10, 354);
            this.gbp2_4.Name = "gbp2_4";
            this.gbp2_4.Size = new System.Drawing.Size(484, 151);
            this.gbp2_4.TabIndex = 21;
            this.gbp2_4.TabStop = false;
            this.gbp2_4.Text = "Input Updater";
            // 
            // btnIRPFL
            // 
            this.btnIRPFL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIRPFL.Location = new System.Drawing.Point(167, 64);
            this.btnIRPFL.Name = "btnIRPFL";
            this.btnIRPFL.Size = new System.Drawing.Size(150, 32);
            this.btnIRPFL.TabIndex = 18;
            this.btnIRPFL.Text = "Reset Power Flag";
            this.btnIRPFL.UseVisualStyleBackColor = true;
            this.btnIRPFL.Click += new System.EventHandler(this.button11_Click);
            // 
            // btnIUALLADV
            // 
            this.btnIUALLADV.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIUALLADV.Location = new System.Drawing.Point(323, 26);
            this.btnIUALLADV.Name = "btnIUALLADV";
            this.btnIUALLADV.Size = new System.Drawing.Size(150, 32);
            this.btnIUALLADV.TabIndex = 17;
            this.btnIUALLADV.Text = "Upload All + Advance";
            this.btnIUALLADV.UseVisualStyleBackColor = true;
            this.btnIUALLADV.Visible = false;
            this.btnIUALLADV.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // btnIRALLAT
            // 
            this.btnIRALLAT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIRALLAT.Location = new System.Drawing.Point(11, 64);
            this.btnIRALLAT.Name = "btnIRALLAT";
            this.btnIRALLAT.Size = new System.Drawing.Size(150, 32);
            this.btnIRALLAT.TabIndex = 6;
            this.btnIRALLAT.Text = "Reset All Attributes";
            this.btnIRALLAT.UseVisualStyleBackColor = true;
            this.btnIRALLAT.Click += new System.EventHandler(this.button7_Click);
            // 
            // btnIUALLIN
            // 
            this.btnIUALLIN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIUALLIN.Location = new System.Drawing.Point(167, 26);
            this.btnIUALLIN.Name = "btnIUALLIN";
            this.btnIUALLIN.Size = new System.Drawing.Size(150, 32);
            this.btnIUALLIN.TabIndex = 15;
            this.btnIUALLIN.Text = "Upload All + Instances";
            this.btnIUALLIN.UseVisualStyleBackColor = true;
            this.btnIUALLIN.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // btnIUALLAT
            // 
            this.btnIUALLAT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIUALLAT.Location = new System.Drawing.Point(11, 26);
            this.btnIUALLAT.Name = "btnIUALLAT";
            this.btnIUALLAT.Size = new System.Drawing.Size(150, 32);
            this.btnIUALLAT.TabIndex = 14;
            this.btnIUALLAT.Text = "Upload All Attributes";
            this.btnIUALLAT.UseVisualStyleBackColor = true;
            this.btnIUALLAT.Click += new System.EventHandler(this.button5_Click_1);
            // 
            // gbp2_3
            // 
            this.gbp2_3.Controls.Add(this.btnILALLIST);
            this.gbp2_3.Controls.Add(this.btnIALLMM);
            this.gbp2_3.Controls.Add(this.btnIALLAT);
            this.gbp2_3.Controls.Add(this.btnIALLST);
            this.gbp2_3.Location = new System.Drawing.Point(10, 237);
            this.gbp2_3.Name = "gbp2_3";
            this.gbp2_3.Size = new System.Drawing.Size(484, 111);
            this.gbp2_3.TabIndex = 20;
            this.gbp2_3.TabStop = false;
            this.gbp2_3.Text = "Input Loader";
            // 
            // btnILALLIST
            // 
            this.btnILALLIST.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnILALLIST.Location = new System.Drawing.Point(323, 26);
            this.btnILALLIST.Name = "btnILALLIST";
            this.btnILALLIST.Size = new System.Drawing.Size(150, 32);
            this.btnILALLIST.TabIndex = 7;
            this.btnILALLIST.Text = "Load All + Instances";
            this.btnILALLIST.UseVisualStyleBackColor = true;
            this.btnILALLIST.Click += new System.EventHandler(this.button8_Click);
            // 
            // btnIALLMM
            // 
            this.btnIALLMM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIALLMM.Location = new System.Drawing.Point(11, 64);
            this.btnIALLMM.Name = "btnIALLMM";
            this.btnIALLMM.Size = new System.Drawing.Size(150, 32);
            this.btnIALLMM.TabIndex = 2;
            this.btnIALLMM.Text = "Load All + Memory";
            this.btnIALLMM.UseVisualStyleBackColor = true;
            this.btnIALLMM.Click += new System.EventHandler(this.button3_Click);
            // 
            // btnIALLAT
            // 
            this.btnIALLAT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIALLAT.Location = new System.Drawing.Point(167, 26);
            this.btnIALLAT.Name = "btnIALLAT";
            this.btnIALLAT.Size = new System.Drawing.Size(150, 32);
            this.btnIALLAT.TabIndex = 1;
            this.btnIALLAT.Text = "Load All Attributes";
            this.btnIALLAT.UseVisualStyleBackColor = true;
            this.btnIALLAT.Click += new System.EventHandler(this.button4_Click_1);
            // 
            // btnIALLST
            // 
            this.btnIALLST.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIALLST.Location = new System.Drawing.Point(11, 26);
            this.btnIALLST.Name = "btnIALLST";
            this.btnIALLST.Size = new System.Drawing.Size(150, 32);
            this.btnIALLST.TabIndex = 0;
            this.btnIALLST.Text = "Load All Status";
            this.btnIALLST.UseVisualStyleBackColor = true;
            this.btnIALLST.Click += new System.EventHandler(this.button6_Click_1);
            // 
            // gbp2_5
            // 
            this.gbp2_5.Controls.Add(this.btnGRBT);
            this.gbp2_5.Controls.Add(this.btnWFMUP);
            this.gbp2_5.Location = new System.Drawing.Point(10, 511);
            this.gbp2_5.Name = "gbp2_5";
            this.gbp2_5.Size = new System.Drawing.Size(484, 73);
            this.gbp2_5.TabIndex = 22;
            this.gbp2_5.TabStop = false;
            this.gbp2_5.Text = "Gateway";
            // 
            // btnGRBT
            // 
            this.btnGRBT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGRBT.Location = new System.Drawing.Point(11, 26);
            this.btnGRBT.Name = "btnGRBT";
            this.btnGRBT.Size = new System.Drawing.Size(150, 32);
            this.btnGRBT.TabIndex = 15;
            this.btnGRBT.Text = "Reboot";
            this.btnGRBT.UseVisualStyleBackColor = true;
            this.btnGRBT.Click += new System.EventHandler(this.button10_Click_1);
            // 
            // btnWFMUP
            // 
            this.btnWFMUP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWFMUP.Location = new System.Drawing.Point(167, 26);
            this.btnWFMUP.Name = "btnWFMUP";
            this.btnWFMUP.Size = new System.Drawing.Size(306, 32);
            this.btnWFMUP.TabIndex = 13;
            this.btnWFMUP.Text = "Gateway Firmware Update";
            this.btnWFMUP.UseVisualStyleBackColor = true;
            this.btnWFMUP.Click += new System.EventHandler(this.button9_Click);
            // 
            // agCheckBox1
            // 
            this.agCheckBox1.EditableColor = System.Drawing.SystemColors.Info;
            this.agCheckBox1.LeftAlight = true;
            this.agCheckBox1.Location = new System.Drawing.Point(542, 44);
            this.agCheckBox1.Name = "agCheckBox1";
            this.agCheckBox1.ReadOnly = false;
            this.agCheckBox1.Size = new System.Drawing.Size(104, 20);
            this.agCheckBox1.TabIndex = 10;
            this.agCheckBox1.Text = "agCheckBox1";
            this.agCheckBox1.TickColor = System.Drawing.SystemColors.ControlText;
            this.agCheckBox1.UseVisualStyleBackColor = true;
            this.agCheckBox1.Visible = false;
            // 
            // DALIChannelOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.gbp2_5);
            this.Controls.Add(this.gbp2_4);
            this.Controls.Add(this.gbp2_3);
            this.Controls.Add(this.gbp2_2);
            this.Controls.Add(this.gbp2_1);
            this.Controls.Add(this.agCheckBox1);
            this.Font = new System.Drawing.Font("Microsoft JhengHei", 9F);
            this.Name = "DALIChannelOptions";
            this.Size = new System.Drawing.Size(702, 702);
            this.gbp2_2.ResumeLayout(false);
            this.gbp2_1.ResumeLayout(false);
            this.gbp2_4.ResumeLayout(false);
            this.gbp2_3.ResumeLayout(false);
            this.gbp2_5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private util.AGCheckBox agCheckBox1;
        private System.Windows.Forms.GroupBox gbp2_2;
        private System.Windows.Forms.Button btnUALLGP;
        private System.Windows.Forms.Button btnRALLAT;
        private System.Windows.Forms.Button btnUALLSC;
        private System.Windows.Forms.Button btnUALLLM;
        private System.Windows.Forms.Button btnUALLFD;
        private System.Windows.Forms.Button btnUALLATR;
        private System.Windows.Forms.GroupBox gbp2_1;
        private System.Windows.Forms.Button btnALLMM;
        private System.Windows.Forms.Button btnALLAT;
        private System.Windows.Forms.Button btnLALLST;
        private System.Windows.Forms.GroupBox gbp2_4;
        private System.Windows.Forms.Button btnIUALLADV;
        private System.Windows.Forms.Button btnIRALLAT;
        private System.Windows.Forms.Button btnIUALLIN;
        private System.Windows.Forms.Button btnIUALLAT;
        private System.Windows.Forms.GroupBox gbp2_3;
        private System.Windows.Forms.Button btnILALLIST;
        private System.Windows.Forms.Button btnIALLMM;
        private System.Windows.Forms.Button btnIALLAT;
        private System.Windows.Forms.Button btnIALLST;
        private System.Windows.Forms.GroupBox gbp2_5;
        private System.Windows.Forms.Button btnWFMUP;
        private System.Windows.Forms.Button btnIRPFL;
        private System.Windows.Forms.Button btnGRBT;
        
        private System.Windows.Forms.Button btnIENAPP;
        private System.Windows.Forms.Button btnIDSAPP;

    }
}
