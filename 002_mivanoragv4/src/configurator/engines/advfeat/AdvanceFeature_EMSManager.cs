using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.engines.advfeat {
    /// <summary>
    /// Editor of the energy manager: the regions' energy data is read every ReadPeriod minutes.
    /// The CO2e factor (kg per kWh) only converts the shown figures and is not saved.
    /// </summary>
    public class AdvanceFeature_EMSManager : UserControl, LanguagChangable {
        private bool stopHandleEvents;
        private MivanorGateway gateway = null;
        private UICnfAdvCtrl_EnergyManagement selCtrl = null;
        private Panel panel1;
        private TextBox tbPeriod, tbSpeed, CO2eKW;
        private Label lbCO2EMS;
        private CheckedListBox ctrlRegions;

        public AdvanceFeature_EMSManager() {
            panel1 = new Panel { Dock = DockStyle.Fill, AutoScroll = true, Name = "panel1" };
            tbPeriod = AdvanceFeatureLayout.addText(panel1, "tbPeriod", "Read period (minutes)", 0, onChanged);
            tbSpeed = AdvanceFeatureLayout.addText(panel1, "tbSpeed", "Read speed", 1, onChanged);
            // This box has its own handler and is never written into selCtrl.
            CO2eKW = AdvanceFeatureLayout.addText(panel1, "CO2eKW", "CO2e (kg per kWh)", 2, CO2eKW_TextChanged);
            lbCO2EMS = new Label { Name = "lbCO2EMS", Location = new System.Drawing.Point(370, 14 + 2 * AdvanceFeatureLayout.RowHeight), AutoSize = true };
            panel1.Controls.Add(lbCO2EMS);
            // Set after lbCO2EMS exists, because setting the text raises CO2eKW_TextChanged, which
            // writes the label.
            CO2eKW.Text = "0.58";
            ctrlRegions = AdvanceFeatureLayout.addRegions(panel1, 3, onRegionCheck);
            Controls.Add(panel1);
            changeLanguageTextAtPost();
        }

        public void changeWorkingObject(MivanorGateway daligateway, UICnfAdvCtrl_EnergyManagement ctrl) {
            gateway = daligateway;
            selCtrl = ctrl;
            updateDALIText();
        }

        public void updateDALIText() {
            if (selCtrl == null) return;
            stopHandleEvents = true;
            try {
                tbPeriod.Text = selCtrl.ReadPeriod.ToString();
                tbSpeed.Text = selCtrl.ReadSpeed.ToString();
                AdvanceFeatureLayout.fillRegions(ctrlRegions, gateway, selCtrl.ControlRegions);
            } finally {
                stopHandleEvents = false;
            }
        }

        private void onChanged(object sender, EventArgs e) {
            if (stopHandleEvents || selCtrl == null) return;
            int v;
            // The period must be above 0 and the speed may be 0. Text that does not parse leaves
            // the old value.
            if (int.TryParse(tbPeriod.Text, out v) && v > 0) selCtrl.ReadPeriod = v;
            if (int.TryParse(tbSpeed.Text, out v) && v >= 0) selCtrl.ReadSpeed = v;
        }

        /// <summary>
        /// There is no stopHandleEvents check, since only the label is touched.
        /// </summary>
        private void CO2eKW_TextChanged(object sender, EventArgs e) {
            double v;
            // Invariant culture makes "0.58" parse with a dot in every locale. "?" marks text that
            // does not parse or a negative number.
            lbCO2EMS.Text = double.TryParse(CO2eKW.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out v) && v >= 0 ? "" : "?";
        }

        private void onRegionCheck(object sender, ItemCheckEventArgs e) {
            if (stopHandleEvents || selCtrl == null) return;
            AdvanceFeatureLayout.applyRegionCheck(ctrlRegions, e, selCtrl.ControlRegions);
        }

        public void changeLanguageTextAtPost() {
            ToolDisplayLanguage.roundDisplayTextByName(this, "UIV4AdvEMS");
        }
    }
}
