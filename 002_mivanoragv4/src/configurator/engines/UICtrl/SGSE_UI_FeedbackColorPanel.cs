/*
 * Lets the user edit a feedback setting made of a brightness (0–255, chosen in a drop-down) and
 * three colour channels (levels 0–3, chosen by clicking labels), stored as the dotted string
 * "bright.red.green.blue". setConfigurationString loads such a string into ActColor and the
 * controls. Each level click and each drop-down change rebuilds the string with
 * getConfigurationString and passes it to ParameterChanged. label3 shows a preview colour computed
 * from ActColor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mivanor.agv4.configurator.util;

namespace mivanor.agv4.configurator.engines.UICtrl
{
    public class SGSE_UI_FeedbackColorPanel : UserControl, LanguagChangable
    {
        /// <summary>
        /// Red, green and blue levels in that order. Clicks store only 0–3, but
        /// setConfigurationString stores the parsed values unmasked.
        /// </summary>
        public int[] ActColor = new int[3];
        public delegate void ParameterHandler(string para);
        public event ParameterHandler ParameterChanged;

        public SGSE_UI_FeedbackColorPanel()
        {
            this.InitializeComponent();

            // Items are "0" to "255" in order, so SelectedIndex equals the brightness value.
            String[] bright = new String[256];
            for (int i = 0; i < 256; i++)
            {
                bright[i] = i.ToString();
            }
            fbOnLv.Items.AddRange(bright);

            // Each array is indexed by level, so setLabelHighLight can pick the label for a level
            // directly.
            FBACReds = new Label[] { FBACred0, FBACred1, FBACred2, FBACred3 };
            FBACGreens = new Label[] { FBACgreen0, FBACgreen1, FBACgreen2, FBACgreen3 };
            FBACBlues = new Label[] { FBACblue0, FBACblue1, FBACblue2, FBACblue3 };
            FBBrightCtrls = new Control[] { lbBRT, fbOnLv };
            FBColorCtrls = new Control[] { lbRED, lbGRN, lbBLE };
        }

        /// <summary>
        /// Clamps negatives to 0, then scales so the largest channel becomes 255. For example, (1,
        /// 3, 0) gives max 3 and Color (85, 255, 0). All zeros become pure red (255, 0, 0) rather
        /// than black.
        /// </summary>
        Color createColor(int r, int g, int b)
        {
            if (r < 0) r = 0;
            if (g < 0) g = 0;
            if (b < 0) b = 0;
            int maxColor = r > g ? r : g;
            maxColor = maxColor > b ? maxColor : b;
            if (maxColor == 0)
            {
                maxColor = 1;
                r = 1;
            }
            return Color.FromArgb(r * 255 / maxColor, g * 255 / maxColor, b * 255 / maxColor);
        }

        /// <summary>
        /// Type 0, 1 or 2 selects red, green or blue for the highlight; any other type keeps red.
        /// An out-of-range selinx highlights nothing.
        /// </summary>
        void setLabelHighLight(Label[] opts, int selinx, int type)
        {
            Color selC = Color.Red;
            Color txC = Color.Black;
            if (type == 0) selC = Color.Red;
            if (type == 1) selC = Color.Green;
            if (type == 2) selC = Color.Blue;
            for (int i = 0; i < opts.Length; i++)
            {
                if (i == selinx)
                {
                    opts[i].BackColor = selC;
                    opts[i].ForeColor = Color.White;
                }
                else
                {
                    opts[i].BackColor = this.BackColor;
                    opts[i].ForeColor = this.ForeColor;
                }
            }
        }


        /// <summary>
        /// An out-of-range index clears the selection instead of throwing.
        /// </summary>
        void setComboboxIndex(ComboBox cb, int inx)
        {
            if (inx >= 0 && inx < cb.Items.Count)
            {
                cb.SelectedIndex = inx;
            }
            else
            {
                cb.SelectedIndex = -1;
            }
        }
        public void setConfigurationString(String cnf) //bright, red, green, blue
        {
            int bright = 0;
            int red = 0;
            int green = 0;
            int blue = 0;

            String[] strs = cnf.Split('.');
            if (strs.Length >= 4)
            {
                int.TryParse(strs[0], out bright);
                int.TryParse(strs[1], out red);
                int.TryParse(strs[2], out green);
                int.TryParse(strs[3], out blue);
            }
            ActColor[0] = red;
            ActColor[1] = green;
            ActColor[2] = blue;
            setComboboxIndex(fbOnLv, bright);
            setLabelHighLight(FBACReds, ActColor[0] & 0x03, 0);
            setLabelHighLight(FBACGreens, ActColor[1] & 0x03, 1);
            setLabelHighLight(FBACBlues, ActColor[2] & 0x03, 2);
            label3.BackColor = createColor(ActColor[0], ActColor[1], ActColor[2]);
        }

        /// <summary>
        /// When true, level-label clicks are ignored; it is checked only in the click handler.
        /// </summary>
        bool stopHandleEvents = false;

        /// <summary>
        /// Runs on every index change, including ones caused by setConfigurationString, so loading
        /// a string can raise ParameterChanged.
        /// </summary>
        private void fbOnLv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ParameterChanged != null) ParameterChanged(this.getConfigurationString());
        }

        /// <summary>
        /// Shared by all twelve level labels. The Tag's tens digit selects the channel (1–3) and
        /// its units digit the level. For example, "123" sets green to 3. A non-numeric Tag is
        /// ignored.
        /// </summary>
        private void FBACred0_Click(object sender, EventArgs e)
        {
            if (stopHandleEvents) return;
            String sg = ((Control)sender).Tag.ToString();
            int parsed = 0;
            if (!int.TryParse(sg, out parsed)) return;

            int level = parsed % 10;
            int channel = parsed / 10 % 10;
            int mixed = parsed / 100;

            if (channel == 1) ActColor[0] = level & 0x03;
            if (channel == 2) ActColor[1] = level & 0x03;
            if (channel == 3) ActColor[2] = level & 0x03;

            setLabelHighLight(FBACReds, ActColor[0] & 0x03, 0);
            setLabelHighLight(FBACGreens, ActColor[1] & 0x03, 1);
            setLabelHighLight(FBACBlues, ActColor[2] & 0x03, 2);
            label3.BackColor = createColor(ActColor[0], ActColor[1], ActColor[2]);
            if (ParameterChanged != null) ParameterChanged(this.getConfigurationString());
        }

        /// <summary>
        /// With no brightness selected, the first field is "-1".
        /// </summary>
        public String getConfigurationString()
        {
            return fbOnLv.SelectedIndex.ToString() + "."
                + ActColor[0].ToString() + "."
                + ActColor[1].ToString() + "."
                + ActColor[2].ToString();
        }

        /// <summary>
        /// Passes this control and a fixed key to ToolDisplayLanguage, which updates the displayed
        /// texts.
        /// </summary>
        public void changeLanguageTextAtPost()
        {
            ToolDisplayLanguage.roundDisplayTextByName(this, "DALI103FEEDBACKS");
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Every level label's Click is wired to FBACred0_Click, and its Tag encodes the channel
        /// and level that handler decodes.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.FBACblue3 = new System.Windows.Forms.Label();
            this.fbOnLv = new System.Windows.Forms.ComboBox();
            this.FBACblue2 = new System.Windows.Forms.Label();
            this.FBACblue1 = new System.Windows.Forms.Label();
            this.FBACblue0 = new System.Windows.Forms.Label();
            this.lb_CAPTION = new System.Windows.Forms.Label();
            this.lbBLE = new System.Windows.Forms.Label();
            this.FBACgreen3 = new System.Windows.Forms.Label();
            this.lbBRT = new System.Windows.Forms.Label();
            this.FBACgreen2 = new System.Windows.Forms.Label();
            this.FBACgreen1 = new System.Windows.Forms.Label();
            this.FBACred0 = new System.Windows.Forms.Label();
            this.FBACred1 = new System.Windows.Forms.Label();
            this.FBACgreen0 = new System.Windows.Forms.Label();
            this.FBACred2 = new System.Windows.Forms.Label();
            this.lbGRN = new System.Windows.Forms.Label();
            this.FBACred3 = new System.Windows.Forms.Label();
            this.lbRED = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Location = new System.Drawing.Point(394, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 22);
            this.label3.TabIndex = 190;
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FBACblue3
            // 
            this.FBACblue3.BackColor = System.Drawing.Color.Blue;
            this.FBACblue3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACblue3.ForeColor = System.Drawing.Color.White;
            this.FBACblue3.Location = new System.Drawing.Point(447, 51);
            this.FBACblue3.Name = "FBACblue3";
            this.FBACblue3.Size = new System.Drawing.Size(20, 22);
            this.FBACblue3.TabIndex = 189;
            this.FBACblue3.Tag = "133";
            this.FBACblue3.Text = "3";
            this.FBACblue3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACblue3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // fbOnLv
            // 
            this.fbOnLv.BackColor = System.Drawing.Color.LightCyan;
            this.fbOnLv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fbOnLv.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.fbOnLv.FormattingEnabled = true;
            this.fbOnLv.Location = new System.Drawing.Point(11, 50);
            this.fbOnLv.Name = "fbOnLv";
            this.fbOnLv.Size = new System.Drawing.Size(121, 23);
            this.fbOnLv.TabIndex = 173;
            this.fbOnLv.SelectedIndexChanged += new System.EventHandler(this.fbOnLv_SelectedIndexChanged);
            // 
            // FBACblue2
            // 
            this.FBACblue2.BackColor = System.Drawing.Color.Blue;
            this.FBACblue2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACblue2.ForeColor = System.Drawing.Color.White;
            this.FBACblue2.Location = new System.Drawing.Point(421, 51);
            this.FBACblue2.Name = "FBACblue2";
            this.FBACblue2.Size = new System.Drawing.Size(20, 22);
            this.FBACblue2.TabIndex = 188;
            this.FBACblue2.Tag = "132";
            this.FBACblue2.Text = "2";
            this.FBACblue2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACblue2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACblue1
            // 
            this.FBACblue1.BackColor = System.Drawing.Color.Blue;
            this.FBACblue1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACblue1.ForeColor = System.Drawing.Color.White;
            this.FBACblue1.Location = new System.Drawing.Point(395, 51);
            this.FBACblue1.Name = "FBACblue1";
            this.FBACblue1.Size = new System.Drawing.Size(20, 22);
            this.FBACblue1.TabIndex = 187;
            this.FBACblue1.Tag = "131";
            this.FBACblue1.Text = "1";
            this.FBACblue1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACblue1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACblue0
            // 
            this.FBACblue0.BackColor = System.Drawing.Color.Blue;
            this.FBACblue0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACblue0.ForeColor = System.Drawing.Color.White;
            this.FBACblue0.Location = new System.Drawing.Point(369, 51);
            this.FBACblue0.Name = "FBACblue0";
            this.FBACblue0.Size = new System.Drawing.Size(20, 22);
            this.FBACblue0.TabIndex = 186;
            this.FBACblue0.Tag = "130";
            this.FBACblue0.Text = "0";
            this.FBACblue0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACblue0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // lb_CAPTION
            // 
            this.lb_CAPTION.AutoSize = true;
            this.lb_CAPTION.Location = new System.Drawing.Point(1, 3);
            this.lb_CAPTION.Name = "lb_CAPTION";
            this.lb_CAPTION.Size = new System.Drawing.Size(128, 15);
            this.lb_CAPTION.TabIndex = 172;
            this.lb_CAPTION.Text = "Feedback at Activated:";
            this.lb_CAPTION.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbBLE
            // 
            this.lbBLE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBLE.Location = new System.Drawing.Point(365, 29);
            this.lbBLE.Name = "lbBLE";
            this.lbBLE.Size = new System.Drawing.Size(106, 49);
            this.lbBLE.TabIndex = 185;
            this.lbBLE.Text = "Blue";
            this.lbBLE.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FBACgreen3
            // 
            this.FBACgreen3.BackColor = System.Drawing.Color.Green;
            this.FBACgreen3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACgreen3.ForeColor = System.Drawing.Color.White;
            this.FBACgreen3.Location = new System.Drawing.Point(335, 51);
            this.FBACgreen3.Name = "FBACgreen3";
            this.FBACgreen3.Size = new System.Drawing.Size(20, 22);
            this.FBACgreen3.TabIndex = 184;
            this.FBACgreen3.Tag = "123";
            this.FBACgreen3.Text = "3";
            this.FBACgreen3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACgreen3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // lbBRT
            // 
            this.lbBRT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBRT.Location = new System.Drawing.Point(6, 29);
            this.lbBRT.Name = "lbBRT";
            this.lbBRT.Size = new System.Drawing.Size(129, 49);
            this.lbBRT.TabIndex = 179;
            this.lbBRT.Text = "Brightness";
            this.lbBRT.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FBACgreen2
            // 
            this.FBACgreen2.BackColor = System.Drawing.Color.Green;
            this.FBACgreen2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACgreen2.ForeColor = System.Drawing.Color.White;
            this.FBACgreen2.Location = new System.Drawing.Point(309, 51);
            this.FBACgreen2.Name = "FBACgreen2";
            this.FBACgreen2.Size = new System.Drawing.Size(20, 22);
            this.FBACgreen2.TabIndex = 183;
            this.FBACgreen2.Tag = "122";
            this.FBACgreen2.Text = "2";
            this.FBACgreen2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACgreen2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACgreen1
            // 
            this.FBACgreen1.BackColor = System.Drawing.Color.Green;
            this.FBACgreen1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACgreen1.ForeColor = System.Drawing.Color.White;
            this.FBACgreen1.Location = new System.Drawing.Point(283, 51);
            this.FBACgreen1.Name = "FBACgreen1";
            this.FBACgreen1.Size = new System.Drawing.Size(20, 22);
            this.FBACgreen1.TabIndex = 182;
            this.FBACgreen1.Tag = "121";
            this.FBACgreen1.Text = "1";
            this.FBACgreen1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACgreen1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACred0
            // 
            this.FBACred0.BackColor = System.Drawing.Color.Red;
            this.FBACred0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACred0.ForeColor = System.Drawing.Color.White;
            this.FBACred0.Location = new System.Drawing.Point(145, 51);
            this.FBACred0.Name = "FBACred0";
            this.FBACred0.Size = new System.Drawing.Size(20, 22);
            this.FBACred0.TabIndex = 175;
            this.FBACred0.Tag = "110";
            this.FBACred0.Text = "0";
            this.FBACred0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACred0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACred1
            // 
            this.FBACred1.BackColor = System.Drawing.Color.Red;
            this.FBACred1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACred1.ForeColor = System.Drawing.Color.White;
            this.FBACred1.Location = new System.Drawing.Point(171, 51);
            this.FBACred1.Name = "FBACred1";
            this.FBACred1.Size = new System.Drawing.Size(20, 22);
            this.FBACred1.TabIndex = 176;
            this.FBACred1.Tag = "111";
            this.FBACred1.Text = "1";
            this.FBACred1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACred1.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACgreen0
            // 
            this.FBACgreen0.BackColor = System.Drawing.Color.Green;
            this.FBACgreen0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACgreen0.ForeColor = System.Drawing.Color.White;
            this.FBACgreen0.Location = new System.Drawing.Point(257, 51);
            this.FBACgreen0.Name = "FBACgreen0";
            this.FBACgreen0.Size = new System.Drawing.Size(20, 22);
            this.FBACgreen0.TabIndex = 181;
            this.FBACgreen0.Tag = "120";
            this.FBACgreen0.Text = "0";
            this.FBACgreen0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACgreen0.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // FBACred2
            // 
            this.FBACred2.BackColor = System.Drawing.Color.Red;
            this.FBACred2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACred2.ForeColor = System.Drawing.Color.White;
            this.FBACred2.Location = new System.Drawing.Point(197, 51);
            this.FBACred2.Name = "FBACred2";
            this.FBACred2.Size = new System.Drawing.Size(20, 22);
            this.FBACred2.TabIndex = 177;
            this.FBACred2.Tag = "112";
            this.FBACred2.Text = "2";
            this.FBACred2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACred2.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // lbGRN
            // 
            this.lbGRN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbGRN.Location = new System.Drawing.Point(253, 29);
            this.lbGRN.Name = "lbGRN";
            this.lbGRN.Size = new System.Drawing.Size(106, 49);
            this.lbGRN.TabIndex = 180;
            this.lbGRN.Text = "Green";
            this.lbGRN.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FBACred3
            // 
            this.FBACred3.BackColor = System.Drawing.Color.Red;
            this.FBACred3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FBACred3.ForeColor = System.Drawing.Color.White;
            this.FBACred3.Location = new System.Drawing.Point(223, 51);
            this.FBACred3.Name = "FBACred3";
            this.FBACred3.Size = new System.Drawing.Size(20, 22);
            this.FBACred3.TabIndex = 178;
            this.FBACred3.Tag = "113";
            this.FBACred3.Text = "3";
            this.FBACred3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FBACred3.Click += new System.EventHandler(this.FBACred0_Click);
            // 
            // lbRED
            // 
            this.lbRED.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRED.Location = new System.Drawing.Point(141, 29);
            this.lbRED.Name = "lbRED";
            this.lbRED.Size = new System.Drawing.Size(106, 49);
            this.lbRED.TabIndex = 174;
            this.lbRED.Text = "Red";
            this.lbRED.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // SGSE_UI_FeedbackColorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.FBACblue3);
            this.Controls.Add(this.fbOnLv);
            this.Controls.Add(this.FBACblue2);
            this.Controls.Add(this.FBACblue1);
            this.Controls.Add(this.FBACblue0);
            this.Controls.Add(this.lb_CAPTION);
            this.Controls.Add(this.lbBLE);
            this.Controls.Add(this.FBACgreen3);
            this.Controls.Add(this.lbBRT);
            this.Controls.Add(this.FBACgreen2);
            this.Controls.Add(this.FBACgreen1);
            this.Controls.Add(this.FBACred0);
            this.Controls.Add(this.FBACred1);
            this.Controls.Add(this.FBACgreen0);
            this.Controls.Add(this.FBACred2);
            this.Controls.Add(this.lbGRN);
            this.Controls.Add(this.FBACred3);
            this.Controls.Add(this.lbRED);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SGSE_UI_FeedbackColorPanel";
            this.Size = new System.Drawing.Size(472, 80);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Vom Designer verwaltete Variablen


        private System.Windows.Forms.Label[] FBACReds;
        private System.Windows.Forms.Label[] FBACGreens;
        private System.Windows.Forms.Label[] FBACBlues;
        private Control[] FBBrightCtrls;
        private Control[] FBColorCtrls;

        private System.ComponentModel.IContainer components;

        internal Label label3;
        internal Label FBACblue3;
        /// <summary>
        /// Public, so a host can reach the brightness drop-down directly.
        /// </summary>
        public ComboBox fbOnLv;
        internal Label FBACblue2;
        internal Label FBACblue1;
        internal Label FBACblue0;
        public Label lb_CAPTION;
        internal Label lbBLE;
        internal Label FBACgreen3;
        internal Label lbBRT;
        internal Label FBACgreen2;
        internal Label FBACgreen1;
        internal Label FBACred0;
        internal Label FBACred1;
        internal Label FBACgreen0;
        internal Label FBACred2;
        internal Label lbGRN;
        internal Label FBACred3;
        internal Label lbRED;

        #endregion
    }
}
