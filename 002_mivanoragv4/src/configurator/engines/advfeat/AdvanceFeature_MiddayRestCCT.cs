using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using System;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.engines.advfeat {
    /// <summary>
    /// Editor of the midday rest: at StartTime the regions dim down in steps to StartCCTLv, at
    /// EndTime they recall EndScene.
    /// </summary>
    public class AdvanceFeature_MiddayRestCCT : UserControl, LanguagChangable {
        /// <summary>
        /// Set while updateDALIText fills the controls, so the change events it raises do not write
        /// back into selCtrl.
        /// </summary>
        private bool stopHandleEvents;
        private MivanorGateway gateway = null;
        private UICnfAdvCtrl_MiddayRestCCT selCtrl = null;
        private Panel panel1;
        private AGCheckBox ckRunGW;
        private TextBox tbStart, tbStartCCT, tbDimCount, tbStartFade, tbEnd, tbEndScene, tbEndFade;
        private CheckedListBox ctrlRegions;

        public AdvanceFeature_MiddayRestCCT() {
            panel1 = new Panel { Dock = DockStyle.Fill, AutoScroll = true, Name = "panel1" };
            ckRunGW = AdvanceFeatureLayout.addCheck(panel1, "ckRunGW", "Run in the gateway", 0, onChanged);
            tbStart = AdvanceFeatureLayout.addText(panel1, "tbStart", "Start time (hh:mm)", 1, onChanged);
            tbStartCCT = AdvanceFeatureLayout.addText(panel1, "tbStartCCT", "Rest colour temperature (K/M)", 2, onChanged);
            tbDimCount = AdvanceFeatureLayout.addText(panel1, "tbDimCount", "Dim down steps", 3, onChanged);
            tbStartFade = AdvanceFeatureLayout.addText(panel1, "tbStartFade", "Start fading time", 4, onChanged);
            tbEnd = AdvanceFeatureLayout.addText(panel1, "tbEnd", "End time (hh:mm)", 5, onChanged);
            tbEndScene = AdvanceFeatureLayout.addText(panel1, "tbEndScene", "End scene (0..15)", 6, onChanged);
            tbEndFade = AdvanceFeatureLayout.addText(panel1, "tbEndFade", "End fading time", 7, onChanged);
            ctrlRegions = AdvanceFeatureLayout.addRegions(panel1, 8, onRegionCheck);
            Controls.Add(panel1);
            changeLanguageTextAtPost();
        }

        public void changeWorkingObject(MivanorGateway daligateway, UICnfAdvCtrl_MiddayRestCCT ctrl) {
            gateway = daligateway;
            selCtrl = ctrl;
            updateDALIText();
        }

        public void updateDALIText() {
            if (selCtrl == null) return;
            stopHandleEvents = true;
            try {
                ckRunGW.Checked = selCtrl.RunInGateway;
                // StartTime and EndTime are kept as text, in the form parseTime returns.
                tbStart.Text = selCtrl.StartTime;
                tbStartCCT.Text = selCtrl.StartCCTLv;
                tbDimCount.Text = selCtrl.StartDimDownCount.ToString();
                tbStartFade.Text = selCtrl.StartFadingTime.ToString();
                tbEnd.Text = selCtrl.EndTime;
                tbEndScene.Text = selCtrl.EndScene.ToString();
                tbEndFade.Text = selCtrl.EndFadingTime.ToString();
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
            selCtrl.RunInGateway = ckRunGW.Checked;
            if ((s = AdvanceFeatureLayout.parseTime(tbStart.Text)) != null) selCtrl.StartTime = s;
            if ((s = AdvanceFeatureLayout.parseCCT(tbStartCCT.Text)) != null) selCtrl.StartCCTLv = s;
            // The step count has no upper bound, only zero or more.
            if (int.TryParse(tbDimCount.Text, out v) && v >= 0) selCtrl.StartDimDownCount = v;
            // The fading times and the end scene accept only 0..15; a value outside that range
            // leaves the old one.
            if (int.TryParse(tbStartFade.Text, out v) && v >= 0 && v <= 15) selCtrl.StartFadingTime = v;
            if ((s = AdvanceFeatureLayout.parseTime(tbEnd.Text)) != null) selCtrl.EndTime = s;
            if (int.TryParse(tbEndScene.Text, out v) && v >= 0 && v <= 15) selCtrl.EndScene = v;
            if (int.TryParse(tbEndFade.Text, out v) && v >= 0 && v <= 15) selCtrl.EndFadingTime = v;
        }

        /// <summary>
        /// Region ticks made while the list is being filled are not applied.
        /// </summary>
        private void onRegionCheck(object sender, ItemCheckEventArgs e) {
            if (stopHandleEvents || selCtrl == null) return;
            AdvanceFeatureLayout.applyRegionCheck(ctrlRegions, e, selCtrl.ControlRegions);
        }

        public void changeLanguageTextAtPost() {
            ToolDisplayLanguage.roundDisplayTextByName(this, "UIV4AdvMidday");
        }
    }
}
