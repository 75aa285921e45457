using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using System;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.engines.advfeat {
    /// <summary>
    /// Editor of the off-hour manager: from TurnOffTime the regions are turned off, again every
    /// RepeatOffMinute minutes, until LastTurnOffTime.
    /// </summary>
    public class AdvanceFeature_OfficeOffManager : UserControl, LanguagChangable {
        private bool stopHandleEvents;
        private MivanorGateway gateway = null;
        private UICnfAdvCtrl_OfficeOffControl selCtrl = null;
        private Panel panel1;
        private AGCheckBox ckRunGW;
        private TextBox tbOffTime, tbOffSpeed, tbOffCCT, tbRepeat, tbLastOff;
        private CheckedListBox ctrlRegions;

        public AdvanceFeature_OfficeOffManager() {
            panel1 = new Panel { Dock = DockStyle.Fill, AutoScroll = true, Name = "panel1" };
            ckRunGW = AdvanceFeatureLayout.addCheck(panel1, "ckRunGW", "Run in the gateway", 0, onChanged);
            tbOffTime = AdvanceFeatureLayout.addText(panel1, "tbOffTime", "Turn off time (hh:mm)", 1, onChanged);
            tbOffSpeed = AdvanceFeatureLayout.addText(panel1, "tbOffSpeed", "Turn off fading time", 2, onChanged);
            tbOffCCT = AdvanceFeatureLayout.addText(panel1, "tbOffCCT", "Colour temperature (K/M)", 3, onChanged);
            tbRepeat = AdvanceFeatureLayout.addText(panel1, "tbRepeat", "Repeat every (minutes)", 4, onChanged);
            tbLastOff = AdvanceFeatureLayout.addText(panel1, "tbLastOff", "Last turn off time (hh:mm)", 5, onChanged);
            ctrlRegions = AdvanceFeatureLayout.addRegions(panel1, 6, onRegionCheck);
            Controls.Add(panel1);
            changeLanguageTextAtPost();
        }

        /// <summary>
        /// The gateway is kept for the region list, and the boxes are refilled at once from the new
        /// control.
        /// </summary>
        public void changeWorkingObject(MivanorGateway daligateway, UICnfAdvCtrl_OfficeOffControl ctrl) {
            gateway = daligateway;
            selCtrl = ctrl;
            updateDALIText();
        }

        public void updateDALIText() {
            if (selCtrl == null) return;
            // Filling the boxes raises their change events. They are muted here so the handlers do
            // not write a half-filled form back into selCtrl. The finally clears the flag even if
            // filling throws.
            stopHandleEvents = true;
            try {
                ckRunGW.Checked = selCtrl.RunInGateway;
                tbOffTime.Text = selCtrl.TurnOffTime;
                tbOffSpeed.Text = selCtrl.TurnOffSpeed.ToString();
                tbOffCCT.Text = selCtrl.TurnOffCCTLv;
                tbRepeat.Text = selCtrl.RepeatOffMinute.ToString();
                tbLastOff.Text = selCtrl.LastTurnOffTime;
                AdvanceFeatureLayout.fillRegions(ctrlRegions, gateway, selCtrl.ControlRegions);
            } finally {
                stopHandleEvents = false;
            }
        }

        /// <summary>
        /// A box whose text does not parse leaves its value unchanged.
        /// </summary>
        private void onChanged(object sender, EventArgs e) {
            if (stopHandleEvents || selCtrl == null) return;
            int v;
            string s;
            // Every box is read back on any change, not only the sender. The check box is always
            // taken as it stands.
            selCtrl.RunInGateway = ckRunGW.Checked;
            if ((s = AdvanceFeatureLayout.parseTime(tbOffTime.Text)) != null) selCtrl.TurnOffTime = s;
            // Fading time is accepted only from 0 to 15.
            if (int.TryParse(tbOffSpeed.Text, out v) && v >= 0 && v <= 15) selCtrl.TurnOffSpeed = v;
            if ((s = AdvanceFeatureLayout.parseCCT(tbOffCCT.Text)) != null) selCtrl.TurnOffCCTLv = s;
            // The repeat must be at least one minute. 0 or a negative number leaves the old value.
            if (int.TryParse(tbRepeat.Text, out v) && v > 0) selCtrl.RepeatOffMinute = v;
            if ((s = AdvanceFeatureLayout.parseTime(tbLastOff.Text)) != null) selCtrl.LastTurnOffTime = s;
        }

        private void onRegionCheck(object sender, ItemCheckEventArgs e) {
            // Checks made while the list is being filled, or with no control chosen, change
            // nothing.
            if (stopHandleEvents || selCtrl == null) return;
            AdvanceFeatureLayout.applyRegionCheck(ctrlRegions, e, selCtrl.ControlRegions);
        }

        public void changeLanguageTextAtPost() {
            ToolDisplayLanguage.roundDisplayTextByName(this, "UIV4AdvOfficeOff");
        }
    }
}
