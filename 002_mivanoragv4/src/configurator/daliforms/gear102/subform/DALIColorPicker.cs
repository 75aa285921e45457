using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.objs;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.daliforms.gear102.subform
{
    /// <summary>
    /// Picks the DT8 colour sent with one command of a region input control: none, a colour
    /// temperature (in K) or an RGBW set. Code 2000+n edits the control's OutputColor[n], the
    /// colour paired with ControlCommand[n]. Every change is written at once; Close hides it.
    /// </summary>
    public class DALIColorPicker : UserControl, LanguagChangable
    {
        /// <summary>
        /// selColor is null until changeWorkingObject runs, and until then the handlers and
        /// updateDALIText do nothing.
        /// </summary>
        private MivanorGateway gateway;
        private UICnfRegionUserInputControl selCtrl;
        private DALI209ColorOutputState selColor;
        private bool stopHandleEvents = false;

        private ComboBox cbType;
        private NumericUpDown nuCCT;
        private NumericUpDown[] nuRGBW = new NumericUpDown[4];
        private Label lbSample;
        private Button btnClose;

        public DALIColorPicker()
        {
            cbType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(6, 6), Size = new Size(150, 24), Name = "cbType" };
            cbType.Items.AddRange(new object[] { "No Colour", "Colour Temperature", "RGBW Colour" });
            cbType.SelectedIndexChanged += onValueChanged;
            // The box is in kelvin, but the colour keeps the reciprocal (1000000 / K), so
            // 1000..20000 K is stored as 1000..50.
            nuCCT = new NumericUpDown { Minimum = 1000, Maximum = 20000, Increment = 100, Value = 4000, Location = new Point(166, 6), Size = new Size(80, 24), Name = "nuCCT" };
            nuCCT.ValueChanged += onValueChanged;
            Controls.Add(new Label { Text = "K", Location = new Point(250, 9), AutoSize = true });
            string[] names = { "R", "G", "B", "W" };
            for (int i = 0; i < nuRGBW.Length; i++) {
                Controls.Add(new Label { Text = names[i], Location = new Point(6 + i * 72, 45), AutoSize = true });
                nuRGBW[i] = new NumericUpDown { Minimum = 0, Maximum = 255, Location = new Point(22 + i * 72, 42), Size = new Size(50, 24), Name = "nu" + names[i] };
                nuRGBW[i].ValueChanged += onValueChanged;
                Controls.Add(nuRGBW[i]);
            }
            lbSample = new Label { Location = new Point(300, 6), Size = new Size(50, 60), BorderStyle = BorderStyle.FixedSingle };
            btnClose = new Button { Text = "Close", Location = new Point(300, 76), Size = new Size(80, 28), Name = "btnClose" };
            // Close only hides the picker; selColor stays bound, and later changes still write to
            // it.
            btnClose.Click += (s, e) => Visible = false;
            Controls.Add(cbType);
            Controls.Add(nuCCT);
            Controls.Add(lbSample);
            Controls.Add(btnClose);
            Size = new Size(409, 118);
        }

        /// <summary>
        /// Binds the picker to the colour of the code's command (2000+n), adding colour entries
        /// until index n exists. closeButton shows the Close button.
        /// </summary>
        public void changeWorkingObject(MivanorGateway gw, UICnfRegionUserInputControl ctrl, int code, bool closeButton)
        {
            gateway = gw;
            selCtrl = ctrl;
            // Code 2003 gives index 3. Any missing entries below it are filled with default
            // colours so that the index exists.
            int inx = code - 2000;
            while (ctrl.OutputColor.Count <= inx)
                ctrl.OutputColor.Add(new DALI209ColorOutputState());
            selColor = ctrl.OutputColor[inx];
            btnClose.Visible = closeButton;
            updateDALIText();
        }

        public void updateDALIText()
        {
            if (selColor == null)
                return;
            // Setting the boxes fires onValueChanged. Without the flag, selecting index 1 would
            // write the old CCT box value into the colour before the box is updated.
            stopHandleEvents = true;
            if (selColor.OutputColorType == DALI209Color.COLOR_TYPE_COLOR_TEMPERATURE)
                cbType.SelectedIndex = 1;
            else if (selColor.OutputColorType == DALI209Color.COLOR_TYPE_RGBWAF)
                cbType.SelectedIndex = 2;
            else
                cbType.SelectedIndex = 0;
            // A stored 0 or 0xFFFF leaves the box as it was. Integer division truncates, so 333
            // reads as 3003 K, and the result is clamped into the box range.
            if (selColor.ColorTemperature > 0 && selColor.ColorTemperature < 0xFFFF)
                nuCCT.Value = Math.Max(nuCCT.Minimum, Math.Min(nuCCT.Maximum, 1000000 / selColor.ColorTemperature));
            for (int i = 0; i < nuRGBW.Length; i++) {
                // Byte i of RGBWAF holds R, G, B and W for i = 0..3. A 0xFF byte in a colour that
                // is not of RGBW type shows as 0.
                int v = (int)((selColor.RGBWAF >> (8 * i)) & 0xFF);
                nuRGBW[i].Value = v == 0xFF && selColor.OutputColorType != DALI209Color.COLOR_TYPE_RGBWAF ? 0 : v;
            }
            stopHandleEvents = false;
            showState();
        }

        private void onValueChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents || selColor == null)
                return;
            if (cbType.SelectedIndex == 1) {
                selColor.OutputColorType = DALI209Color.COLOR_TYPE_COLOR_TEMPERATURE;
                // The cast truncates the decimal quotient: 4000 K stores 250, and 3000 K stores
                // 333, which reads back as 3003 K.
                selColor.ColorTemperature = (int)(1000000 / nuCCT.Value);
            }
            else if (cbType.SelectedIndex == 2) {
                selColor.OutputColorType = DALI209Color.COLOR_TYPE_RGBWAF;
                // Amber and free colour stay MASK.
                ulong v = 0xFFFF000000000000 | 0xFFFF00000000;
                // Bytes 0..3 are replaced by R, G, B and W, and the 48-bit mask keeps bytes 4 and
                // 5 at 0xFF. For example, R=255, G=128, B=0, W=10 gives 0xFFFF0A0080FF.
                for (int i = 0; i < nuRGBW.Length; i++)
                    v = (v & ~(0xFFUL << (8 * i))) | ((ulong)nuRGBW[i].Value << (8 * i));
                selColor.RGBWAF = v & 0xFFFFFFFFFFFF;
            }
            else {
                // Only the type is cleared; the stored temperature and RGBW values are kept.
                selColor.OutputColorType = 0;
            }
            showState();
        }

        private void showState()
        {
            nuCCT.Enabled = cbType.SelectedIndex == 1;
            for (int i = 0; i < nuRGBW.Length; i++)
                nuRGBW[i].Enabled = cbType.SelectedIndex == 2;
            // The sample uses R, G and B only, so W is not previewed. A temperature is shown as
            // one warm tone below 4000 K and one cool tone otherwise.
            if (cbType.SelectedIndex == 2)
                lbSample.BackColor = Color.FromArgb((int)nuRGBW[0].Value, (int)nuRGBW[1].Value, (int)nuRGBW[2].Value);
            else if (cbType.SelectedIndex == 1)
                lbSample.BackColor = nuCCT.Value < 4000 ? Color.FromArgb(255, 200, 140) : Color.FromArgb(230, 240, 255);
            else
                lbSample.BackColor = SystemColors.Control;
        }

        public void changeLanguageTextAtPost()
        {
            ToolDisplayLanguage.roundDisplayTextByName(this, "DALIColorPicker");
        }
    }
}
