/*
 * A WinForms user control that edits the luminaire control settings held in a
 * UICnfDeviceAccessParameter. setControlParameters binds that object and calls updateSelectedList2
 * to push its values into the controls; after that, the change handlers write each edit straight
 * back into the same object. StopHandling is raised whenever this code itself sets control values,
 * so the handlers those assignments trigger return without writing anything. Colour temperature is
 * always stored in mirek and is shown either as mirek or as kelvin (1000000 / value), depending on
 * CommonAttributes.DALI_DisplayInMireds. The shared handlers tell their controls apart by each
 * control's Tag.
 */
using System;
using System.Windows.Forms;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali.config;

namespace mivanor.agv4.configurator.engines.sprt {
    public partial class UI_LuminaireControlParameters : UserControl, LanguagChangable {
        /// <summary>
        /// The bound object, which is edited in place. While it is null, every handler returns
        /// without writing.
        /// </summary>
        private UICnfDeviceAccessParameter uiOption;
        /// <summary>
        /// Guards against re-entry. It is set while code assigns control values and is always reset
        /// in a finally block, so an exception cannot leave the handlers permanently disabled.
        /// </summary>
        private bool StopHandling = false;


        public UI_LuminaireControlParameters() {
            InitializeComponent();
            // Applies the display-language texts once the child controls exist.
            changeLanguageTextAtPost();
        }

        public void setControlParameters(UICnfDeviceAccessParameter uiop) {
            uiOption = uiop;
            updateSelectedList2();
            // The unit label is set after the refresh and follows the same display-mode flag that
            // the conversions use.
            label4.Text = CommonAttributes.DALI_DisplayInMireds ? "Mirek" : "Kelvin";
        }

        /// <summary>
        /// Copies the bound object into the controls. With nothing bound it resets to dim 0..254
        /// and CT 100..500, and leaves the four power and lumen boxes unchanged.
        /// </summary>
        public void updateSelectedList2() {
            StopHandling = true;
            try {
                if (uiOption == null) {
                    uioptDimmer.Checked = false;
                    uioptOOS.Checked = false;
                    uioptCT.Checked = false;
                    uioptRGB.Checked = false;
                    uioptXY.Checked = false;
                    uioptDData.Checked = false;
                    uioptACIn.Checked = false;
                    uioptDCIn.Checked = false;
                    dlvMin.Text = "0";
                    dlvMax.Text = "254";
                    ctMin.Text = "100";
                    ctMax.Text = "500";
                    rgbRed.Checked = false;
                    rgbGreen.Checked = false;
                    rgbBlue.Checked = false;
                    rgbWhite.Checked = false;
                    rgbAmber.Checked = false;
                    rgbFree.Checked = false;
                    return;
                }
                uioptDimmer.Checked = uiOption.UIControlOptions.Contains(UICnfDeviceAccessParameter.UIControlOption.uiocDimmer);
                uioptOOS.Checked = uiOption.UIControlOptions.Contains(UICnfDeviceAccessParameter.UIControlOption.uiocOnStopOff);
                uioptCT.Checked = uiOption.UIControlOptions.Contains(UICnfDeviceAccessParameter.UIControlOption.uiocColorTemp);
                uioptRGB.Checked = uiOption.UIControlOptions.Contains(UICnfDeviceAccessParameter.UIControlOption.uiocRGBColor);
                uioptXY.Checked = uiOption.UIControlOptions.Contains(UICnfDeviceAccessParameter.UIControlOption.uiocXYColor);
                uioptDData.Checked = uiOption.UIControlOptions.Contains(UICnfDeviceAccessParameter.UIControlOption.uiocDALIData);
                uioptACIn.Checked = uiOption.UIControlOptions.Contains(UICnfDeviceAccessParameter.UIControlOption.uiocACPower);
                uioptDCIn.Checked = uiOption.UIControlOptions.Contains(UICnfDeviceAccessParameter.UIControlOption.uiocLVPower);
                dlvMin.Text = uiOption.UIDimLevelMin.ToString();
                dlvMax.Text = uiOption.UIDimLevelMax.ToString();
                // A zero mirek is replaced by 1 in the bound object itself, so the kelvin division
                // below cannot divide by zero. A refresh can therefore modify the data.
                if (uiOption.UICTLevelCoolerMirek == 0) {
                    uiOption.UICTLevelCoolerMirek = 1;
                }
                if (uiOption.UICTLevelWarmerMirek == 0) {
                    uiOption.UICTLevelWarmerMirek = 1;
                }
                if (CommonAttributes.DALI_DisplayInMireds) {
                    ctMin.Text = uiOption.UICTLevelCoolerMirek.ToString();
                    ctMax.Text = uiOption.UICTLevelWarmerMirek.ToString();
                } else {
                    ctMax.Text = (1000000 / uiOption.UICTLevelCoolerMirek).ToString();
                    ctMin.Text = (1000000 / uiOption.UICTLevelWarmerMirek).ToString();
                }
                rgbRed.Checked = uiOption.UIFullColorRed;
                rgbGreen.Checked = uiOption.UIFullColorGreen;
                rgbBlue.Checked = uiOption.UIFullColorBlue;
                rgbWhite.Checked = uiOption.UIFullColorWhite;
                rgbAmber.Checked = uiOption.UIFullColorAmber;
                rgbFree.Checked = uiOption.UIFullColorFree;
                // The energy figures come from the member gear's EMS data when it exists,
                // otherwise from the option object's own fields. dlvMin_TextChanged writes back to
                // the same place.
                if (uiOption.MemberGear != null && uiOption.MemberGear.EMSData != null) {
                    emsIPW.Text = uiOption.MemberGear.EMSData.InputPowerAtMax.ToString();
                    emsMXP.Text = uiOption.MemberGear.EMSData.DriverMaxInputPower.ToString();
                    emsOPW.Text = uiOption.MemberGear.EMSData.OutputPowerAtMax.ToString();
                    emsOPL.Text = uiOption.MemberGear.EMSData.OutputLumenAtMax.ToString();
                } else {
                    emsIPW.Text = uiOption.UIInputPowerAtMax.ToString();
                    emsMXP.Text = uiOption.UIDriverMaxInputPower.ToString();
                    emsOPW.Text = uiOption.UIOutputPowerAtMax.ToString();
                    emsOPL.Text = uiOption.UIOutputLumenAtMax.ToString();
                }
            } finally {
                StopHandling = false;
            }
        }

        /// <summary>
        /// Shared by the six option checkboxes. The tag string is mapped to an option by
        /// parseControlMethod, and unknown tags are ignored. Removing the option first and adding
        /// it only when checked makes the list follow the box, whatever it held before.
        /// </summary>
        private void uioptDimmer_CheckedChanged(object sender, EventArgs e) {
            if (StopHandling) { return; }
            if (sender == null) { return; }
            object tagobj = ((Control)sender).Tag;
            if (uiOption == null || tagobj == null) { return; }
            UICnfDeviceAccessParameter.UIControlOption uiopt = UICnfDeviceAccessParameter.parseControlMethod(tagobj.ToString());
            if (uiopt == UICnfDeviceAccessParameter.UIControlOption.uiocNull) { return; }
            uiOption.UIControlOptions.Remove(uiopt);
            if (((CheckBox)sender).Checked) { uiOption.UIControlOptions.Add(uiopt); }
        }

        /// <summary>
        /// Shared by every text box. The tag selects the target: 0/1 is the dim range, 2/3 the CT
        /// range, 11–14 the energy figures. Nothing is written unless the sender's text parses as
        /// an integer.
        /// </summary>
        private void dlvMin_TextChanged(object sender, EventArgs e) {
            if (StopHandling) { return; }
            if (sender == null) { return; }
            object tagobj = ((Control)sender).Tag;
            int tag, value = 0;
            if (!int.TryParse(tagobj.ToString(), out tag)) { return; }
            if (!int.TryParse(((Control)sender).Text, out value)) { return; }
            if (uiOption == null) { return; }
            // Both dim boxes are re-read and stored in sorted order. For example, min 200 and max
            // 100 store Min=100 and Max=200, while the boxes keep what was typed.
            if (tag == 0 || tag == 1) {
                int v0 = 0, v1 = 0;
                if (!int.TryParse(dlvMin.Text, out v0)) { return; }
                if (!int.TryParse(dlvMax.Text, out v1)) { return; }
                if (v0 > v1) {
                    uiOption.UIDimLevelMin = v1;
                    uiOption.UIDimLevelMax = v0;
                } else {
                    uiOption.UIDimLevelMin = v0;
                    uiOption.UIDimLevelMax = v1;
                }
            }
            if (tag == 2 || tag == 3) {
                int v0 = 0, v1 = 0;
                if (!int.TryParse(ctMin.Text, out v0)) { return; }
                if (!int.TryParse(ctMax.Text, out v1)) { return; }
                // Values of zero or below are clamped to 1 so the kelvin conversion cannot divide
                // by zero.
                if (v0 <= 0) { v0 = 1; }
                if (v1 <= 0) { v1 = 1; }
                // Kelvin input is converted to mirek, for example 2700 → 370 and 6500 → 153.
                // Math.Max keeps the result at 1 when an input above 1000000 would otherwise
                // divide down to 0.
                if (!CommonAttributes.DALI_DisplayInMireds) {
                    v0 = Math.Max(1, 1000000 / v0);
                    v1 = Math.Max(1, 1000000 / v1);
                }
                // The smaller mirek is always stored as cooler, whichever box held it.
                if (v0 > v1) {
                    uiOption.UICTLevelCoolerMirek = v1;
                    uiOption.UICTLevelWarmerMirek = v0;
                } else {
                    uiOption.UICTLevelCoolerMirek = v0;
                    uiOption.UICTLevelWarmerMirek = v1;
                }
            }
            // Only tags 11–14 use value here. Tags 0–3 have already been handled above and write
            // nothing in this block.
            if (uiOption.MemberGear != null && uiOption.MemberGear.EMSData != null) {
                if (tag == 11) { uiOption.MemberGear.EMSData.InputPowerAtMax = value; }
                if (tag == 12) { uiOption.MemberGear.EMSData.DriverMaxInputPower = value; }
                if (tag == 13) { uiOption.MemberGear.EMSData.OutputPowerAtMax = value; }
                if (tag == 14) { uiOption.MemberGear.EMSData.OutputLumenAtMax = value; }
            } else {
                if (tag == 11) { uiOption.UIInputPowerAtMax = value; }
                if (tag == 12) { uiOption.UIDriverMaxInputPower = value; }
                if (tag == 13) { uiOption.UIOutputPowerAtMax = value; }
                if (tag == 14) { uiOption.UIOutputLumenAtMax = value; }
            }
        }

        /// <summary>
        /// When focus leaves either CT box, both boxes are rewritten from the stored mirek values,
        /// so the user sees the sorted and clamped result. StopHandling stops these assignments
        /// from re-entering dlvMin_TextChanged.
        /// </summary>
        private void ctMax_Leave(object sender, EventArgs e) {
            if (StopHandling) { return; }
            if (sender == null) { return; }
            object tagobj = ((Control)sender).Tag;
            int tag = 0;
            if (!int.TryParse(tagobj.ToString(), out tag)) { return; }
            if (uiOption == null) { return; }
            StopHandling = true;
            try {
                if (CommonAttributes.DALI_DisplayInMireds) {
                    ctMax.Text = uiOption.UICTLevelCoolerMirek.ToString();
                    ctMin.Text = uiOption.UICTLevelWarmerMirek.ToString();
                } else {
                    ctMax.Text = (1000000 / uiOption.UICTLevelCoolerMirek).ToString();
                    ctMin.Text = (1000000 / uiOption.UICTLevelWarmerMirek).ToString();
                }
            } finally {
                StopHandling = false;
            }
        }

        /// <summary>
        /// Tags 0–5 map to red, green, blue, white, amber and free, in that order. Any other tag
        /// changes nothing.
        /// </summary>
        private void rgbRed_CheckedChanged(object sender, EventArgs e) {
            if (StopHandling) { return; }
            if (sender == null) { return; }
            object tagobj = ((Control)sender).Tag;
            int tag = 0;
            if (!int.TryParse(tagobj.ToString(), out tag)) { return; }
            if (uiOption == null) { return; }
            if (tag == 0) { uiOption.UIFullColorRed = ((CheckBox)sender).Checked; }
            if (tag == 1) { uiOption.UIFullColorGreen = ((CheckBox)sender).Checked; }
            if (tag == 2) { uiOption.UIFullColorBlue = ((CheckBox)sender).Checked; }
            if (tag == 3) { uiOption.UIFullColorWhite = ((CheckBox)sender).Checked; }
            if (tag == 4) { uiOption.UIFullColorAmber = ((CheckBox)sender).Checked; }
            if (tag == 5) { uiOption.UIFullColorFree = ((CheckBox)sender).Checked; }
        }

        /// <summary>
        /// Looks up the texts under the key "UIPLMControlParas" and applies them to the controls
        /// inside this control.
        /// </summary>
        public void changeLanguageTextAtPost() {
            ToolDisplayLanguage.roundDisplayTextByName(this, "UIPLMControlParas");
        }

        /// <summary>
        /// AC and DC input are exclusive. Checking AC removes LV power and unticks DC, and
        /// StopHandling keeps uioptDCIn_CheckedChanged from running for that untick. Unchecking AC
        /// only removes AC.
        /// </summary>
        private void uioptACIn_CheckedChanged(object sender, EventArgs e) {
            if (StopHandling) { return; }
            if (sender == null) { return; }
            if (uiOption == null) { return; }
            StopHandling = true;
            try {
                uiOption.UIControlOptions.Remove(UICnfDeviceAccessParameter.UIControlOption.uiocACPower);
                if (((CheckBox)sender).Checked) {
                    uiOption.UIControlOptions.Add(UICnfDeviceAccessParameter.UIControlOption.uiocACPower);
                    uiOption.UIControlOptions.Remove(UICnfDeviceAccessParameter.UIControlOption.uiocLVPower);
                    uioptDCIn.Checked = false;
                }
            } finally {
                StopHandling = false;
            }
        }

        /// <summary>
        /// Mirror of the AC handler. Checking DC adds LV power, removes AC power and unticks the AC
        /// box.
        /// </summary>
        private void uioptDCIn_CheckedChanged(object sender, EventArgs e) {
            if (StopHandling) { return; }
            if (sender == null) { return; }
            if (uiOption == null) { return; }
            StopHandling = true;
            try {
                uiOption.UIControlOptions.Remove(UICnfDeviceAccessParameter.UIControlOption.uiocLVPower);
                if (((CheckBox)sender).Checked) {
                    uiOption.UIControlOptions.Add(UICnfDeviceAccessParameter.UIControlOption.uiocLVPower);
                    uiOption.UIControlOptions.Remove(UICnfDeviceAccessParameter.UIControlOption.uiocACPower);
                    uioptACIn.Checked = false;
                }
            } finally {
                StopHandling = false;
            }
        }
    }
}
