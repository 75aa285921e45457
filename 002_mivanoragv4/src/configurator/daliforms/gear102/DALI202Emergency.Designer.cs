namespace mivanor.agv4.configurator.daliforms.gear102
{
    partial class DALI202Emergency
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

        private static void setupStatusBox(mivanor.agv4.configurator.util.AGCheckBox box, string name, int x, int y, int tabIndex, string text)
        {
            box.EditableColor = System.Drawing.SystemColors.Info;
            box.FocusedColor = System.Drawing.Color.Transparent;
            box.FocusedRingColor = System.Drawing.Color.DarkOrange;
            box.LeftAlight = true;
            box.Location = new System.Drawing.Point(x, y);
            box.Name = name;
            box.ReadOnly = true;
            box.Size = new System.Drawing.Size(230, 20);
            box.TabIndex = tabIndex;
            box.Text = text;
            box.TickColor = System.Drawing.SystemColors.ControlText;
            box.UseVisualStyleBackColor = true;
        }

        private static void setupLabel(System.Windows.Forms.Label label, string name, int x, int y, int width, int tabIndex, string text, System.Drawing.ContentAlignment align)
        {
            label.Location = new System.Drawing.Point(x, y);
            label.Name = name;
            label.Size = new System.Drawing.Size(width, 16);
            label.TabIndex = tabIndex;
            label.Text = text;
            label.TextAlign = align;
        }

        private static void setupTextBox(System.Windows.Forms.TextBox box, string name, int x, int y, int tabIndex, bool editable)
        {
            box.BackColor = editable ? System.Drawing.Color.LightCyan : System.Drawing.SystemColors.Window;
            box.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            box.Location = new System.Drawing.Point(x, y);
            box.Name = name;
            box.ReadOnly = !editable;
            box.Size = new System.Drawing.Size(90, 23);
            box.TabIndex = tabIndex;
        }

        private static void setupButton(System.Windows.Forms.Button button, string name, int x, int y, int width, int height, int tabIndex, string text, System.EventHandler click)
        {
            button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            button.Location = new System.Drawing.Point(x, y);
            button.Name = name;
            button.Size = new System.Drawing.Size(width, height);
            button.TabIndex = tabIndex;
            button.Text = text;
            button.UseVisualStyleBackColor = true;
            button.Click += click;
        }

        private static void setupGroupBox(System.Windows.Forms.GroupBox box, string name, int x, int y, int width, int height, int tabIndex, string text)
        {
            box.Location = new System.Drawing.Point(x, y);
            box.Name = name;
            box.Size = new System.Drawing.Size(width, height);
            box.TabIndex = tabIndex;
            box.TabStop = false;
            box.Text = text;
        }

        private void InitializeComponent()
        {
            this.gbp2_2 = new System.Windows.Forms.GroupBox();
            this.dt1FT7 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1FT6 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1FT5 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1FT4 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1FT3 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1FT2 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1FT1 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1FT0 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.gbp2_4 = new System.Windows.Forms.GroupBox();
            this.dt1MD7 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1MD6 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1MD5 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1MD4 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1MD3 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1MD2 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1MD1 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1MD0 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.gbp2_3 = new System.Windows.Forms.GroupBox();
            this.dt1ERR7 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1ERR6 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1ERR5 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1ERR4 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1ERR3 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1ERR2 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1ERR1 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1ERR0 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.btnUPL = new System.Windows.Forms.Button();
            this.btnDWN = new System.Windows.Forms.Button();
            this.dt1EmgLv = new System.Windows.Forms.Panel();
            this.gbp2_6 = new System.Windows.Forms.GroupBox();
            this.lbdt1TdlTm = new System.Windows.Forms.Label();
            this.lbdt1TmNxTst = new System.Windows.Forms.Label();
            this.lbDurTs1 = new System.Windows.Forms.Label();
            this.lbdt1TTIntr = new System.Windows.Forms.Label();
            this.lbDurTs2 = new System.Windows.Forms.Label();
            this.dt1DurDelay = new System.Windows.Forms.TextBox();
            this.dt1DurNext = new System.Windows.Forms.TextBox();
            this.dt1FuncNext = new System.Windows.Forms.TextBox();
            this.dt1FunDelay = new System.Windows.Forms.TextBox();
            this.lbFunTs2 = new System.Windows.Forms.Label();
            this.lbFunTs1 = new System.Windows.Forms.Label();
            this.lbDurTs0 = new System.Windows.Forms.Label();
            this.dt1DurInter = new System.Windows.Forms.TextBox();
            this.dt1FunInter = new System.Windows.Forms.TextBox();
            this.lbFunTs0 = new System.Windows.Forms.Label();
            this.gbp2_8 = new System.Windows.Forms.GroupBox();
            this.btnRsInhTst = new System.Windows.Forms.Button();
            this.btnInhTst = new System.Windows.Forms.Button();
            this.btnRstTst = new System.Windows.Forms.Button();
            this.gbp2_7 = new System.Windows.Forms.GroupBox();
            this.btnRstDurTst = new System.Windows.Forms.Button();
            this.btnRstFunTs = new System.Windows.Forms.Button();
            this.btnStopTst = new System.Windows.Forms.Button();
            this.btnStDurTst = new System.Windows.Forms.Button();
            this.btnStFunTst = new System.Windows.Forms.Button();
            this.gbp2_5 = new System.Windows.Forms.GroupBox();
            this.dt1PlgTime = new System.Windows.Forms.TextBox();
            this.lbdt1PrTm = new System.Windows.Forms.Label();
            this.dt1BtChar = new System.Windows.Forms.TextBox();
            this.lbdt1TstDr = new System.Windows.Forms.Label();
            this.dt1RtDur = new System.Windows.Forms.TextBox();
            this.dt1DurRes = new System.Windows.Forms.TextBox();
            this.lbdt1BtCh = new System.Windows.Forms.Label();
            this.lbdt1RtDr = new System.Windows.Forms.Label();
            this.btnRstTmer = new System.Windows.Forms.Button();
            this.lbdt1PhMin = new System.Windows.Forms.Label();
            this.lbdt1Phmx = new System.Windows.Forms.Label();
            this.dt1LampTime = new System.Windows.Forms.TextBox();
            this.lbdt1LttTm = new System.Windows.Forms.Label();
            this.dt1EmTime = new System.Windows.Forms.TextBox();
            this.lbdt1EmTme = new System.Windows.Forms.Label();
            this.dt1PhMin = new System.Windows.Forms.TextBox();
            this.dt1PhMax = new System.Windows.Forms.TextBox();
            this.dt1EmLv = new System.Windows.Forms.TextBox();
            this.lbdt1EmLv = new System.Windows.Forms.Label();
            this.gbp2_1 = new System.Windows.Forms.GroupBox();
            this.dt1ST7 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1ST6 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1ST5 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1ST4 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1ST3 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1ST2 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1ST1 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.dt1ST0 = new mivanor.agv4.configurator.util.AGCheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gbp2_2.SuspendLayout();
            this.gbp2_4.SuspendLayout();
            this.gbp2_3.SuspendLayout();
            this.dt1EmgLv.SuspendLayout();
            this.gbp2_6.SuspendLayout();
            this.gbp2_8.SuspendLayout();
            this.gbp2_7.SuspendLayout();
            this.gbp2_5.SuspendLayout();
            this.gbp2_1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();

            // Features
            this.gbp2_2.Controls.Add(this.dt1FT7);
            this.gbp2_2.Controls.Add(this.dt1FT6);
            this.gbp2_2.Controls.Add(this.dt1FT5);
            this.gbp2_2.Controls.Add(this.dt1FT4);
            this.gbp2_2.Controls.Add(this.dt1FT3);
            this.gbp2_2.Controls.Add(this.dt1FT2);
            this.gbp2_2.Controls.Add(this.dt1FT1);
            this.gbp2_2.Controls.Add(this.dt1FT0);
            setupGroupBox(this.gbp2_2, "gbp2_2", 498, 9, 484, 150, 2, "Features");
            setupStatusBox(this.dt1FT7, "dt1FT7", 246, 118, 15, "Support Relight in Rest Mode");
            setupStatusBox(this.dt1FT6, "dt1FT6", 10, 118, 14, "Support Physical Selection");
            setupStatusBox(this.dt1FT5, "dt1FT5", 246, 88, 13, "Support Hardwired Inhibit");
            setupStatusBox(this.dt1FT4, "dt1FT4", 10, 88, 12, "Adjustable Emergency Level");
            setupStatusBox(this.dt1FT3, "dt1FT3", 246, 58, 11, "Auto Test Capability");
            setupStatusBox(this.dt1FT2, "dt1FT2", 10, 58, 10, "Switched Maintained Gear");
            setupStatusBox(this.dt1FT1, "dt1FT1", 246, 28, 9, "Maintained Control Gear");
            setupStatusBox(this.dt1FT0, "dt1FT0", 10, 28, 8, "Integral Control Gear");

            // Emergency Mode
            this.gbp2_4.Controls.Add(this.dt1MD7);
            this.gbp2_4.Controls.Add(this.dt1MD6);
            this.gbp2_4.Controls.Add(this.dt1MD5);
            this.gbp2_4.Controls.Add(this.dt1MD4);
            this.gbp2_4.Controls.Add(this.dt1MD3);
            this.gbp2_4.Controls.Add(this.dt1MD2);
            this.gbp2_4.Controls.Add(this.dt1MD1);
            this.gbp2_4.Controls.Add(this.dt1MD0);
            setupGroupBox(this.gbp2_4, "gbp2_4", 498, 165, 484, 150, 4, "Emergency Mode");
            setupStatusBox(this.dt1MD7, "dt1MD7", 246, 118, 7, "Hardwired Switch On");
            setupStatusBox(this.dt1MD6, "dt1MD6", 10, 118, 6, "Hardwired Inhibit Active");
            setupStatusBox(this.dt1MD5, "dt1MD5", 246, 88, 5, "Duration Test in Progress");
            setupStatusBox(this.dt1MD4, "dt1MD4", 10, 88, 4, "Function Test in Progress");
            setupStatusBox(this.dt1MD3, "dt1MD3", 246, 58, 3, "Ext. Emergency Mode Active");
            setupStatusBox(this.dt1MD2, "dt1MD2", 10, 58, 2, "Emergency Mode Active");
            setupStatusBox(this.dt1MD1, "dt1MD1", 246, 28, 1, "Normal Mode Active");
            setupStatusBox(this.dt1MD0, "dt1MD0", 10, 28, 0, "Rest Mode Active");

            // Error Flags
            this.gbp2_3.Controls.Add(this.dt1ERR7);
            this.gbp2_3.Controls.Add(this.dt1ERR6);
            this.gbp2_3.Controls.Add(this.dt1ERR5);
            this.gbp2_3.Controls.Add(this.dt1ERR4);
            this.gbp2_3.Controls.Add(this.dt1ERR3);
            this.gbp2_3.Controls.Add(this.dt1ERR2);
            this.gbp2_3.Controls.Add(this.dt1ERR1);
            this.gbp2_3.Controls.Add(this.dt1ERR0);
            setupGroupBox(this.gbp2_3, "gbp2_3", 8, 165, 484, 150, 3, "Error Flags");
            setupStatusBox(this.dt1ERR7, "dt1ERR7", 246, 118, 15, "Duration Test Failure");
            setupStatusBox(this.dt1ERR6, "dt1ERR6", 10, 118, 14, "Function Test Failed");
            setupStatusBox(this.dt1ERR5, "dt1ERR5", 246, 88, 13, "Duration Test Max Exceeded");
            setupStatusBox(this.dt1ERR4, "dt1ERR4", 10, 88, 12, "Function Test Max Exceeded");
            setupStatusBox(this.dt1ERR3, "dt1ERR3", 246, 58, 11, "Emergency Lamp Failure");
            setupStatusBox(this.dt1ERR2, "dt1ERR2", 10, 58, 10, "Battery Failure");
            setupStatusBox(this.dt1ERR1, "dt1ERR1", 246, 28, 9, "Battery Duration Failure");
            setupStatusBox(this.dt1ERR0, "dt1ERR0", 10, 28, 8, "Circuit Failure");

            // Upload / Download
            setupButton(this.btnUPL, "btnUPL", 126, 6, 110, 32, 4, "Upload", new System.EventHandler(this.button4_Click));
            setupButton(this.btnDWN, "btnDWN", 10, 6, 110, 32, 3, "Download", new System.EventHandler(this.button3_Click));

            // Scrolling container
            this.dt1EmgLv.AutoScroll = true;
            this.dt1EmgLv.Controls.Add(this.gbp2_6);
            this.dt1EmgLv.Controls.Add(this.gbp2_8);
            this.dt1EmgLv.Controls.Add(this.gbp2_7);
            this.dt1EmgLv.Controls.Add(this.gbp2_5);
            this.dt1EmgLv.Controls.Add(this.gbp2_1);
            this.dt1EmgLv.Controls.Add(this.gbp2_2);
            this.dt1EmgLv.Controls.Add(this.gbp2_3);
            this.dt1EmgLv.Controls.Add(this.gbp2_4);
            this.dt1EmgLv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dt1EmgLv.Location = new System.Drawing.Point(0, 0);
            this.dt1EmgLv.Name = "dt1EmgLv";
            this.dt1EmgLv.Size = new System.Drawing.Size(1066, 699);
            this.dt1EmgLv.TabIndex = 1;

            // Auto Testing
            this.gbp2_6.Controls.Add(this.lbdt1TdlTm);
            this.gbp2_6.Controls.Add(this.lbdt1TmNxTst);
            this.gbp2_6.Controls.Add(this.lbDurTs1);
            this.gbp2_6.Controls.Add(this.lbdt1TTIntr);
            this.gbp2_6.Controls.Add(this.lbDurTs2);
            this.gbp2_6.Controls.Add(this.dt1DurDelay);
            this.gbp2_6.Controls.Add(this.dt1DurNext);
            this.gbp2_6.Controls.Add(this.dt1FuncNext);
            this.gbp2_6.Controls.Add(this.dt1FunDelay);
            this.gbp2_6.Controls.Add(this.lbFunTs2);
            this.gbp2_6.Controls.Add(this.lbFunTs1);
            this.gbp2_6.Controls.Add(this.lbDurTs0);
            this.gbp2_6.Controls.Add(this.dt1DurInter);
            this.gbp2_6.Controls.Add(this.dt1FunInter);
            this.gbp2_6.Controls.Add(this.lbFunTs0);
            setupGroupBox(this.gbp2_6, "gbp2_6", 8, 547, 484, 209, 25, "Auto Testing");
            setupLabel(this.lbdt1TdlTm, "lbdt1TdlTm", 10, 88, 466, 29, "---- Test Delay Time (used when Test Interval is updated) ----", System.Drawing.ContentAlignment.MiddleLeft);
            setupLabel(this.lbdt1TmNxTst, "lbdt1TmNxTst", 10, 148, 466, 24, "---- Time to next test ----", System.Drawing.ContentAlignment.MiddleLeft);
            setupLabel(this.lbDurTs1, "lbDurTs1", 251, 118, 129, 26, "Duration Test:", System.Drawing.ContentAlignment.MiddleRight);
            setupLabel(this.lbdt1TTIntr, "lbdt1TTIntr", 10, 28, 466, 23, "---- Test Interval ----", System.Drawing.ContentAlignment.MiddleLeft);
            setupLabel(this.lbDurTs2, "lbDurTs2", 251, 178, 129, 20, "Duration Test:", System.Drawing.ContentAlignment.MiddleRight);
            setupTextBox(this.dt1DurDelay, "dt1DurDelay", 386, 115, 25, true);
            this.dt1DurDelay.TextChanged += new System.EventHandler(this.dt1DurDelay_TextChanged);
            setupTextBox(this.dt1DurNext, "dt1DurNext", 386, 175, 19, false);
            setupTextBox(this.dt1FuncNext, "dt1FuncNext", 145, 175, 21, false);
            setupTextBox(this.dt1FunDelay, "dt1FunDelay", 145, 115, 27, true);
            this.dt1FunDelay.TextChanged += new System.EventHandler(this.dt1FunDelay_TextChanged);
            setupLabel(this.lbFunTs2, "lbFunTs2", 10, 178, 129, 22, "Function Test:", System.Drawing.ContentAlignment.MiddleRight);
            setupLabel(this.lbFunTs1, "lbFunTs1", 10, 118, 129, 28, "Function Test:", System.Drawing.ContentAlignment.MiddleRight);
            setupLabel(this.lbDurTs0, "lbDurTs0", 251, 58, 129, 16, "Duration Test:", System.Drawing.ContentAlignment.MiddleRight);
            setupTextBox(this.dt1DurInter, "dt1DurInter", 386, 55, 15, true);
            this.dt1DurInter.TextChanged += new System.EventHandler(this.dt1DurInter_TextChanged);
            setupTextBox(this.dt1FunInter, "dt1FunInter", 145, 55, 17, true);
            this.dt1FunInter.TextChanged += new System.EventHandler(this.dt1FunInter_TextChanged);
            setupLabel(this.lbFunTs0, "lbFunTs0", 10, 58, 129, 18, "Function Test:", System.Drawing.ContentAlignment.MiddleRight);

            // Emergency Functions
            this.gbp2_8.Controls.Add(this.btnRsInhTst);
            this.gbp2_8.Controls.Add(this.btnInhTst);
            this.gbp2_8.Controls.Add(this.btnRstTst);
            setupGroupBox(this.gbp2_8, "gbp2_8", 498, 498, 484, 79, 24, "Emergency Functions");
            setupButton(this.btnRsInhTst, "btnRsInhTst", 242, 30, 234, 32, 6, "Relight/reset inhibit", new System.EventHandler(this.button4_Click_1));
            setupButton(this.btnInhTst, "btnInhTst", 126, 30, 110, 32, 5, "Inhibit", new System.EventHandler(this.button3_Click_1));
            setupButton(this.btnRstTst, "btnRstTst", 10, 30, 110, 32, 4, "Rest", new System.EventHandler(this.button2_Click));

            // Emergency Test
            this.gbp2_7.Controls.Add(this.btnRstDurTst);
            this.gbp2_7.Controls.Add(this.btnRstFunTs);
            this.gbp2_7.Controls.Add(this.btnStopTst);
            this.gbp2_7.Controls.Add(this.btnStDurTst);
            this.gbp2_7.Controls.Add(this.btnStFunTst);
            setupGroupBox(this.gbp2_7, "gbp2_7", 498, 321, 484, 170, 23, "Emergency Test");
            setupButton(this.btnRstDurTst, "btnRstDurTst", 240, 63, 236, 32, 23, "Reset Duration Test Flag", new System.EventHandler(this.button11_Click));
            setupButton(this.btnRstFunTs, "btnRstFunTs", 240, 25, 236, 32, 22, "Reset Function Test Flag", new System.EventHandler(this.button9_Click));
            setupButton(this.btnStopTst, "btnStopTst", 6, 112, 470, 49, 21, "Stop Test", new System.EventHandler(this.button7_Click));
            setupButton(this.btnStDurTst, "btnStDurTst", 6, 63, 228, 32, 20, "Start Duration Test", new System.EventHandler(this.button6_Click));
            setupButton(this.btnStFunTst, "btnStFunTst", 6, 25, 228, 32, 19, "Start Function Test", new System.EventHandler(this.button5_Click));

            // Common Attributes
            this.gbp2_5.Controls.Add(this.dt1PlgTime);
            this.gbp2_5.Controls.Add(this.lbdt1PrTm);
            this.gbp2_5.Controls.Add(this.dt1BtChar);
            this.gbp2_5.Controls.Add(this.lbdt1TstDr);
            this.gbp2_5.Controls.Add(this.dt1RtDur);
            this.gbp2_5.Controls.Add(this.dt1DurRes);
            this.gbp2_5.Controls.Add(this.lbdt1BtCh);
            this.gbp2_5.Controls.Add(this.lbdt1RtDr);
            this.gbp2_5.Controls.Add(this.btnRstTmer);
            this.gbp2_5.Controls.Add(this.lbdt1PhMin);
            this.gbp2_5.Controls.Add(this.lbdt1Phmx);
            this.gbp2_5.Controls.Add(this.dt1LampTime);
            this.gbp2_5.Controls.Add(this.lbdt1LttTm);
            this.gbp2_5.Controls.Add(this.dt1EmTime);
            this.gbp2_5.Controls.Add(this.lbdt1EmTme);
            this.gbp2_5.Controls.Add(this.dt1PhMin);
            this.gbp2_5.Controls.Add(this.dt1PhMax);
            this.gbp2_5.Controls.Add(this.dt1EmLv);
            this.gbp2_5.Controls.Add(this.lbdt1EmLv);
            setupGroupBox(this.gbp2_5, "gbp2_5", 8, 321, 484, 220, 6, "Common Attributes");
            setupTextBox(this.dt1PlgTime, "dt1PlgTime", 386, 25, 24, true);
            this.dt1PlgTime.TextChanged += new System.EventHandler(this.dt1PlgTime_TextChanged);
            setupLabel(this.lbdt1PrTm, "lbdt1PrTm", 251, 28, 129, 25, "Prolong Time:", System.Drawing.ContentAlignment.MiddleRight);
            setupTextBox(this.dt1BtChar, "dt1BtChar", 145, 115, 19, false);
            setupLabel(this.lbdt1TstDr, "lbdt1TstDr", 251, 88, 129, 16, "Tested Duration:", System.Drawing.ContentAlignment.MiddleRight);
            setupTextBox(this.dt1RtDur, "dt1RtDur", 145, 85, 13, false);
            setupTextBox(this.dt1DurRes, "dt1DurRes", 386, 85, 15, false);
            setupLabel(this.lbdt1BtCh, "lbdt1BtCh", 10, 118, 129, 20, "Battery Charge:", System.Drawing.ContentAlignment.MiddleRight);
            setupLabel(this.lbdt1RtDr, "lbdt1RtDr", 10, 88, 129, 14, "Rated Duration:", System.Drawing.ContentAlignment.MiddleRight);
            setupButton(this.btnRstTmer, "btnRstTmer", 257, 177, 219, 32, 23, "Reset Timer", new System.EventHandler(this.button1_Click));
            setupLabel(this.lbdt1PhMin, "lbdt1PhMin", 13, 58, 126, 22, "Physical Min:", System.Drawing.ContentAlignment.MiddleRight);
            setupLabel(this.lbdt1Phmx, "lbdt1Phmx", 254, 58, 126, 21, "Physical Max:", System.Drawing.ContentAlignment.MiddleRight);
            setupTextBox(this.dt1LampTime, "dt1LampTime", 386, 145, 11, false);
            setupLabel(this.lbdt1LttTm, "lbdt1LttTm", 251, 148, 129, 12, "Lamp Total Time:", System.Drawing.ContentAlignment.MiddleRight);
            setupTextBox(this.dt1EmTime, "dt1EmTime", 145, 145, 9, false);
            setupLabel(this.lbdt1EmTme, "lbdt1EmTme", 10, 148, 129, 10, "Emergency Time:", System.Drawing.ContentAlignment.MiddleRight);
            setupTextBox(this.dt1PhMin, "dt1PhMin", 145, 55, 8, false);
            setupTextBox(this.dt1PhMax, "dt1PhMax", 386, 55, 7, false);
            setupTextBox(this.dt1EmLv, "dt1EmLv", 145, 25, 5, true);
            this.dt1EmLv.TextChanged += new System.EventHandler(this.dt1EmLv_TextChanged);
            setupLabel(this.lbdt1EmLv, "lbdt1EmLv", 10, 28, 129, 6, "Emergency Levels:", System.Drawing.ContentAlignment.MiddleRight);

            // Emergency Status
            this.gbp2_1.Controls.Add(this.dt1ST7);
            this.gbp2_1.Controls.Add(this.dt1ST6);
            this.gbp2_1.Controls.Add(this.dt1ST5);
            this.gbp2_1.Controls.Add(this.dt1ST4);
            this.gbp2_1.Controls.Add(this.dt1ST3);
            this.gbp2_1.Controls.Add(this.dt1ST2);
            this.gbp2_1.Controls.Add(this.dt1ST1);
            this.gbp2_1.Controls.Add(this.dt1ST0);
            setupGroupBox(this.gbp2_1, "gbp2_1", 8, 9, 484, 150, 5, "Emergency Status");
            setupStatusBox(this.dt1ST7, "dt1ST7", 246, 118, 7, "Physically Selected");
            setupStatusBox(this.dt1ST6, "dt1ST6", 10, 118, 6, "Identification Active");
            setupStatusBox(this.dt1ST5, "dt1ST5", 246, 88, 5, "Duration Test Pending");
            setupStatusBox(this.dt1ST4, "dt1ST4", 10, 88, 4, "Function Test Pending");
            setupStatusBox(this.dt1ST3, "dt1ST3", 246, 58, 3, "Battery Fully Charged");
            setupStatusBox(this.dt1ST2, "dt1ST2", 10, 58, 2, "Duration Test Passed");
            setupStatusBox(this.dt1ST1, "dt1ST1", 246, 28, 1, "Function Test Passed");
            setupStatusBox(this.dt1ST0, "dt1ST0", 10, 28, 0, "Inhibit Mode");

            // Bottom bar
            this.panel2.Controls.Add(this.btnDWN);
            this.panel2.Controls.Add(this.btnUPL);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 699);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1066, 44);
            this.panel2.TabIndex = 2;

            // DALI202Emergency
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.dt1EmgLv);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Microsoft JhengHei", 9F);
            this.Name = "DALI202Emergency";
            this.Size = new System.Drawing.Size(1066, 743);
            this.gbp2_2.ResumeLayout(false);
            this.gbp2_4.ResumeLayout(false);
            this.gbp2_3.ResumeLayout(false);
            this.dt1EmgLv.ResumeLayout(false);
            this.gbp2_6.ResumeLayout(false);
            this.gbp2_6.PerformLayout();
            this.gbp2_8.ResumeLayout(false);
            this.gbp2_7.ResumeLayout(false);
            this.gbp2_5.ResumeLayout(false);
            this.gbp2_5.PerformLayout();
            this.gbp2_1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbp2_2;
        private System.Windows.Forms.GroupBox gbp2_4;
        private mivanor.agv4.configurator.util.AGCheckBox dt1MD7;
        private mivanor.agv4.configurator.util.AGCheckBox dt1MD6;
        private mivanor.agv4.configurator.util.AGCheckBox dt1MD5;
        private mivanor.agv4.configurator.util.AGCheckBox dt1MD4;
        private mivanor.agv4.configurator.util.AGCheckBox dt1MD3;
        private mivanor.agv4.configurator.util.AGCheckBox dt1MD2;
        private mivanor.agv4.configurator.util.AGCheckBox dt1MD1;
        private mivanor.agv4.configurator.util.AGCheckBox dt1MD0;
        private System.Windows.Forms.GroupBox gbp2_3;
        private System.Windows.Forms.Button btnUPL;
        private System.Windows.Forms.Button btnDWN;
        private System.Windows.Forms.Panel dt1EmgLv;
        private System.Windows.Forms.Panel panel2;
        private mivanor.agv4.configurator.util.AGCheckBox dt1FT7;
        private mivanor.agv4.configurator.util.AGCheckBox dt1FT6;
        private mivanor.agv4.configurator.util.AGCheckBox dt1FT5;
        private mivanor.agv4.configurator.util.AGCheckBox dt1FT4;
        private mivanor.agv4.configurator.util.AGCheckBox dt1FT3;
        private mivanor.agv4.configurator.util.AGCheckBox dt1FT2;
        private mivanor.agv4.configurator.util.AGCheckBox dt1FT1;
        private mivanor.agv4.configurator.util.AGCheckBox dt1FT0;
        private mivanor.agv4.configurator.util.AGCheckBox dt1ERR7;
        private mivanor.agv4.configurator.util.AGCheckBox dt1ERR6;
        private mivanor.agv4.configurator.util.AGCheckBox dt1ERR5;
        private mivanor.agv4.configurator.util.AGCheckBox dt1ERR4;
        private mivanor.agv4.configurator.util.AGCheckBox dt1ERR3;
        private mivanor.agv4.configurator.util.AGCheckBox dt1ERR2;
        private mivanor.agv4.configurator.util.AGCheckBox dt1ERR1;
        private mivanor.agv4.configurator.util.AGCheckBox dt1ERR0;
        private System.Windows.Forms.GroupBox gbp2_1;
        private mivanor.agv4.configurator.util.AGCheckBox dt1ST7;
        private mivanor.agv4.configurator.util.AGCheckBox dt1ST6;
        private mivanor.agv4.configurator.util.AGCheckBox dt1ST5;
        private mivanor.agv4.configurator.util.AGCheckBox dt1ST4;
        private mivanor.agv4.configurator.util.AGCheckBox dt1ST3;
        private mivanor.agv4.configurator.util.AGCheckBox dt1ST2;
        private mivanor.agv4.configurator.util.AGCheckBox dt1ST1;
        private mivanor.agv4.configurator.util.AGCheckBox dt1ST0;
        private System.Windows.Forms.GroupBox gbp2_5;
        private System.Windows.Forms.TextBox dt1EmLv;
        private System.Windows.Forms.Label lbdt1EmLv;
        private System.Windows.Forms.TextBox dt1PhMin;
        private System.Windows.Forms.TextBox dt1PhMax;
        private System.Windows.Forms.TextBox dt1EmTime;
        private System.Windows.Forms.Label lbdt1EmTme;
        private System.Windows.Forms.TextBox dt1LampTime;
        private System.Windows.Forms.Label lbdt1LttTm;
        private System.Windows.Forms.TextBox dt1RtDur;
        private System.Windows.Forms.Label lbdt1RtDr;
        private System.Windows.Forms.TextBox dt1DurRes;
        private System.Windows.Forms.Label lbdt1TstDr;
        private System.Windows.Forms.TextBox dt1BtChar;
        private System.Windows.Forms.Label lbdt1BtCh;
        private System.Windows.Forms.Label lbdt1PhMin;
        private System.Windows.Forms.Label lbdt1Phmx;
        private System.Windows.Forms.GroupBox gbp2_7;
        private System.Windows.Forms.Button btnRstTmer;
        private System.Windows.Forms.GroupBox gbp2_8;
        private System.Windows.Forms.Button btnRsInhTst;
        private System.Windows.Forms.Button btnInhTst;
        private System.Windows.Forms.Button btnRstTst;
        private System.Windows.Forms.Button btnStopTst;
        private System.Windows.Forms.Button btnStDurTst;
        private System.Windows.Forms.Button btnStFunTst;
        private System.Windows.Forms.GroupBox gbp2_6;
        private System.Windows.Forms.Label lbdt1TTIntr;
        private System.Windows.Forms.Label lbDurTs2;
        private System.Windows.Forms.TextBox dt1DurNext;
        private System.Windows.Forms.TextBox dt1FuncNext;
        private System.Windows.Forms.Label lbFunTs2;
        private System.Windows.Forms.Label lbDurTs0;
        private System.Windows.Forms.TextBox dt1DurInter;
        private System.Windows.Forms.TextBox dt1FunInter;
        private System.Windows.Forms.Label lbFunTs0;
        private System.Windows.Forms.Label lbdt1TmNxTst;
        private System.Windows.Forms.Button btnRstFunTs;
        private System.Windows.Forms.TextBox dt1PlgTime;
        private System.Windows.Forms.Label lbdt1PrTm;
        private System.Windows.Forms.Label lbdt1TdlTm;
        private System.Windows.Forms.Label lbDurTs1;
        private System.Windows.Forms.TextBox dt1DurDelay;
        private System.Windows.Forms.TextBox dt1FunDelay;
        private System.Windows.Forms.Label lbFunTs1;
        private System.Windows.Forms.Button btnRstDurTst;
    }
}
