namespace mivanor.agv4.configurator.daliforms.gear102.AGAdv
{
    partial class AG2GearDrySwitch3
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        // 注意: 以下為 Windows Form 設計工具所需的程式碼。
        // 請使用 Windows Form 設計工具進行修改，
        // 請勿使用程式碼編輯器進行修改。

        private System.Windows.Forms.Button lbUPLD;
        private System.Windows.Forms.Button lbDWN;
        private System.Windows.Forms.ComboBox agDS1Action;
        private System.Windows.Forms.Label lbSW1M;
        private System.Windows.Forms.GroupBox gbp2_1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox agontime;
        private System.Windows.Forms.Label lbPSST;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ComboBox agDS3Action;
        private System.Windows.Forms.Label lbSW3M;
        private System.Windows.Forms.ComboBox agDS2Action;
        private System.Windows.Forms.Label lbSW2M;
        private System.Windows.Forms.Label lbACMDE;
        private System.Windows.Forms.Label lbDMAct;
        private System.Windows.Forms.ComboBox agDS3Mode;
        private System.Windows.Forms.ComboBox agDS2Mode;
        private System.Windows.Forms.ComboBox agDS1Mode;

        /// <summary>
        /// 設計工具支援所需的方法 - 
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            lbUPLD = new System.Windows.Forms.Button();
            lbDWN = new System.Windows.Forms.Button();
            agDS1Action = new System.Windows.Forms.ComboBox();
            lbSW1M = new System.Windows.Forms.Label();
            gbp2_1 = new System.Windows.Forms.GroupBox();
            lbACMDE = new System.Windows.Forms.Label();
            lbDMAct = new System.Windows.Forms.Label();
            agDS3Mode = new System.Windows.Forms.ComboBox();
            agDS2Mode = new System.Windows.Forms.ComboBox();
            agDS1Mode = new System.Windows.Forms.ComboBox();
            agDS3Action = new System.Windows.Forms.ComboBox();
            lbSW3M = new System.Windows.Forms.Label();
            agDS2Action = new System.Windows.Forms.ComboBox();
            lbSW2M = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            agontime = new System.Windows.Forms.TextBox();
            lbPSST = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            panel2 = new System.Windows.Forms.Panel();
            gbp2_1.SuspendLayout();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // lbUPLD
            // 
            lbUPLD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lbUPLD.Location = new System.Drawing.Point(126, 6);
            lbUPLD.Name = "lbUPLD";
            lbUPLD.Size = new System.Drawing.Size(110, 32);
            lbUPLD.TabIndex = 109;
            lbUPLD.Text = "Upload";
            lbUPLD.UseVisualStyleBackColor = true;
            lbUPLD.Click += button50_Click;
            // 
            // lbDWN
            // 
            lbDWN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lbDWN.Location = new System.Drawing.Point(10, 6);
            lbDWN.Name = "lbDWN";
            lbDWN.Size = new System.Drawing.Size(110, 32);
            lbDWN.TabIndex = 108;
            lbDWN.Text = "Download";
            lbDWN.UseVisualStyleBackColor = true;
            lbDWN.Click += button52_Click;
            // 
            // agDS1Action
            // 
            agDS1Action.BackColor = System.Drawing.Color.LightCyan;
            agDS1Action.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            agDS1Action.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            agDS1Action.FormattingEnabled = true;
            agDS1Action.Items.AddRange(new object[] { "Light Off", "Light On", "Pause" });
            agDS1Action.Location = new System.Drawing.Point(141, 44);
            agDS1Action.Name = "agDS1Action";
            agDS1Action.Size = new System.Drawing.Size(147, 24);
            agDS1Action.TabIndex = 1;
            agDS1Action.SelectedIndexChanged += agDSMode_SelectedIndexChanged;
            // 
            // lbSW1M
            // 
            lbSW1M.Location = new System.Drawing.Point(6, 44);
            lbSW1M.Name = "lbSW1M";
            lbSW1M.Size = new System.Drawing.Size(130, 22);
            lbSW1M.TabIndex = 98;
            lbSW1M.Text = "Switch 1 Mode:";
            lbSW1M.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbp2_1
            // 
            gbp2_1.Controls.Add(lbACMDE);
            gbp2_1.Controls.Add(lbDMAct);
            gbp2_1.Controls.Add(agDS3Mode);
            gbp2_1.Controls.Add(agDS2Mode);
            gbp2_1.Controls.Add(agDS1Mode);
            gbp2_1.Controls.Add(agDS3Action);
            gbp2_1.Controls.Add(lbSW3M);
            gbp2_1.Controls.Add(agDS2Action);
            gbp2_1.Controls.Add(lbSW2M);
            gbp2_1.Controls.Add(label3);
            gbp2_1.Controls.Add(agontime);
            gbp2_1.Controls.Add(lbPSST);
            gbp2_1.Controls.Add(agDS1Action);
            gbp2_1.Controls.Add(lbSW1M);
            gbp2_1.Location = new System.Drawing.Point(10, 13);
            gbp2_1.Name = "gbp2_1";
            gbp2_1.Size = new System.Drawing.Size(484, 179);
            gbp2_1.TabIndex = 113;
            gbp2_1.TabStop = false;
            gbp2_1.Text = "Output Channels";
            // 
            // lbACMDE
            // 
            lbACMDE.Location = new System.Drawing.Point(291, 19);
            lbACMDE.Name = "lbACMDE";
            lbACMDE.Size = new System.Drawing.Size(150, 22);
            lbACMDE.TabIndex = 122;
            lbACMDE.Text = "Action Mode";
            lbACMDE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbDMAct
            // 
            lbDMAct.Location = new System.Drawing.Point(138, 19);
            lbDMAct.Name = "lbDMAct";
            lbDMAct.Size = new System.Drawing.Size(150, 22);
            lbDMAct.TabIndex = 121;
            lbDMAct.Text = "Dimming Action";
            lbDMAct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // agDS3Mode
            // 
            agDS3Mode.BackColor = System.Drawing.Color.LightCyan;
            agDS3Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            agDS3Mode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            agDS3Mode.FormattingEnabled = true;
            agDS3Mode.Items.AddRange(new object[] { "Stay On", "Stay Off", "Short On", "Short Off" });
            agDS3Mode.Location = new System.Drawing.Point(294, 104);
            agDS3Mode.Name = "agDS3Mode";
            agDS3Mode.Size = new System.Drawing.Size(147, 24);
            agDS3Mode.TabIndex = 6;
            agDS3Mode.SelectedIndexChanged += agDS3Mode_SelectedIndexChanged;
            // 
            // agDS2Mode
            // 
            agDS2Mode.BackColor = System.Drawing.Color.LightCyan;
            agDS2Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            agDS2Mode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            agDS2Mode.FormattingEnabled = true;
            agDS2Mode.Items.AddRange(new object[] { "Stay On", "Stay Off", "Short On", "Short Off" });
            agDS2Mode.Location = new System.Drawing.Point(294, 74);
            agDS2Mode.Name = "agDS2Mode";
            agDS2Mode.Size = new System.Drawing.Size(147, 24);
            agDS2Mode.TabIndex = 4;
            agDS2Mode.SelectedIndexChanged += agDS2Mode_SelectedIndexChanged;
            // 
            // agDS1Mode
            // 
            agDS1Mode.BackColor = System.Drawing.Color.LightCyan;
            agDS1Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            agDS1Mode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            agDS1Mode.FormattingEnabled = true;
            agDS1Mode.Items.AddRange(new object[] { "Stay On", "Stay Off", "Short On", "Short Off" });
            agDS1Mode.Location = new System.Drawing.Point(294, 44);
            agDS1Mode.Name = "agDS1Mode";
            agDS1Mode.Size = new System.Drawing.Size(147, 24);
            agDS1Mode.TabIndex = 2;
            agDS1Mode.SelectedIndexChanged += agDSMode_SelectedIndexChanged;
            // 
            // agDS3Action
            // 
            agDS3Action.BackColor = System.Drawing.Color.LightCyan;
            agDS3Action.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            agDS3Action.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            agDS3Action.FormattingEnabled = true;
            agDS3Action.Items.AddRange(new object[] { "Light Off", "Light On", "Pause" });
            agDS3Action.Location = new System.Drawing.Point(141, 104);
            agDS3Action.Name = "agDS3Action";
            agDS3Action.Size = new System.Drawing.Size(147, 24);
            agDS3Action.TabIndex = 5;
            agDS3Action.SelectedIndexChanged += agDS3Mode_SelectedIndexChanged;
            // 
            // lbSW3M
            // 
            lbSW3M.Location = new System.Drawing.Point(6, 104);
            lbSW3M.Name = "lbSW3M";
            lbSW3M.Size = new System.Drawing.Size(130, 22);
            lbSW3M.TabIndex = 116;
            lbSW3M.Text = "Switch 3 Mode:";
            lbSW3M.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // agDS2Action
            // 
            agDS2Action.BackColor = System.Drawing.Color.LightCyan;
            agDS2Action.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            agDS2Action.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            agDS2Action.FormattingEnabled = true;
            agDS2Action.Items.AddRange(new object[] { "Light Off", "Light On", "Pause" });
            agDS2Action.Location = new System.Drawing.Point(141, 74);
            agDS2Action.Name = "agDS2Action";
            agDS2Action.Size = new System.Drawing.Size(147, 24);
            agDS2Action.TabIndex = 3;
            agDS2Action.SelectedIndexChanged += agDS2Mode_SelectedIndexChanged;
            // 
            // lbSW2M
            // 
            lbSW2M.Location = new System.Drawing.Point(6, 74);
            lbSW2M.Name = "lbSW2M";
            lbSW2M.Size = new System.Drawing.Size(130, 22);
            lbSW2M.TabIndex = 114;
            lbSW2M.Text = "Switch 2 Mode:";
            lbSW2M.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(248, 136);
            label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(40, 23);
            label3.TabIndex = 113;
            label3.Text = "ms";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // agontime
            // 
            agontime.BackColor = System.Drawing.Color.LightCyan;
            agontime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            agontime.Location = new System.Drawing.Point(141, 136);
            agontime.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            agontime.Name = "agontime";
            agontime.Size = new System.Drawing.Size(103, 23);
            agontime.TabIndex = 100;
            agontime.TextChanged += agontime_TextChanged;
            agontime.KeyDown += txtBox_KeyDown;
            agontime.Leave += txtBox_Leave;
            // 
            // lbPSST
            // 
            lbPSST.Location = new System.Drawing.Point(9, 136);
            lbPSST.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lbPSST.Name = "lbPSST";
            lbPSST.Size = new System.Drawing.Size(128, 23);
            lbPSST.TabIndex = 111;
            lbPSST.Text = "Short Period Time:";
            lbPSST.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            panel1.Controls.Add(lbDWN);
            panel1.Controls.Add(lbUPLD);
            panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 260);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(497, 42);
            panel1.TabIndex = 114;
            // 
            // panel2
            // 
            panel2.Controls.Add(gbp2_1);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(497, 260);
            panel2.TabIndex = 115;
            // 
            // AG2GearDrySwitch3
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            BackColor = System.Drawing.SystemColors.Window;
            Controls.Add(panel2);
            Controls.Add(panel1);
            Font = new System.Drawing.Font("Microsoft JhengHei", 9F);
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            Name = "AG2GearDrySwitch3";
            Size = new System.Drawing.Size(497, 302);
            gbp2_1.ResumeLayout(false);
            gbp2_1.PerformLayout();
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
