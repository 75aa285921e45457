/*
 * Binds a settings panel to a ModBus TCP configuration object. changeWorkingObject stores the
 * gateway and configuration, and updateDALIText copies the TCP port and four permission flags into
 * a text box and four check boxes. Each control's change handler writes one value back to selCtrl.
 * All handlers check the shared stopHandleEvents flag and return while it is set, so values
 * written by code are not echoed back.
 */
using mivanor.agv4.configurator.util;
using System;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.engines.advfeat {
    public partial class AdvanceFeature_ModBusTCP : UserControl, LanguagChangable {
        private GroupBox[] groupBoxs;
        private GroupBoxReorder gboxReoder;
        private bool stopHandleEvents;
        private dali.MivanorGateway gateway = null;
        private dali.config.UICnfAdvCtrl_ModBusTCP selCtrl = null;
        public AdvanceFeature_ModBusTCP() {
            InitializeComponent();
            changeLanguageTextAtPost();
            // Handlers that run while the group boxes are arranged return at once, because selCtrl
            // is still null.
            this.stopHandleEvents = true;

            groupBoxs = new GroupBox[]{gbp2_1,gbp2_2};
            gboxReoder = new GroupBoxReorder(new GroupBox[0],panel1,components,lbTCPPrt,1);
            gboxReoder.changeGroupBox(groupBoxs);
            this.stopHandleEvents = false;
        }
        public void changeWorkingObject(dali.MivanorGateway daligateway, dali.config.UICnfAdvCtrl_ModBusTCP ctrl) {  
            this.gateway = daligateway;
            this.selCtrl = ctrl;
            try {
                this.stopHandleEvents = true;
                this.updateDALIText();
            } finally {
                this.stopHandleEvents = false;
            }
        }
        public void updateDALIText() {
            if(this.selCtrl == null) { return;}
            // The flag is set here as well as in changeWorkingObject, so a direct caller does not
            // echo values into selCtrl either. The finally clears the flag, so after the nested
            // call the outer finally only repeats that.
            this.stopHandleEvents = true;
            try {
                this.mdBusPort.Text = this.selCtrl.TCPPort.ToString();
                this.ckRegCtrl.Checked = this.selCtrl.RegionControls;
                this.ckEnAdvFea.Checked = this.selCtrl.EnableDisableAdvFeatures;
                this.ckCngAdvFea.Checked = this.selCtrl.ChangeAdvFeatureParameters;
                this.ckDirCtrl.Checked = this.selCtrl.DirectControlLuminaires;
            } finally {
                this.stopHandleEvents = false;
            }
        }
        private void button12_Click(object sender, EventArgs e) { }
        private void CO2eKW_TextChanged(object sender, EventArgs e) {
            if(this.stopHandleEvents) { return;}
            int nvalue;
            // Text that int.TryParse rejects, such as empty or "5o2", keeps the previously stored
            // TCP port.
            if(!int.TryParse(this.mdBusPort.Text,out nvalue)) { return;}
            this.selCtrl.TCPPort = nvalue;
        }
        public void changeLanguageTextAtPost() { 
            ToolDisplayLanguage.roundDisplayTextByName(this, "UIV4AdvModBus");
        }
        /// <summary>
        /// The designer wires this handler to ckRegCtrl, so it stores RegionControls. Each of the
        /// other three check boxes has its own handler that sets one flag.
        /// </summary>
        private void ckMDCache_CheckedChanged(object sender, EventArgs e) { 
            if(this.stopHandleEvents) { return;}
            this.selCtrl.RegionControls = this.ckRegCtrl.Checked;
        }
        private void ckEnAdvFea_CheckedChanged(object sender, EventArgs e) {
            if(this.stopHandleEvents) { return;}
            this.selCtrl.EnableDisableAdvFeatures = this.ckEnAdvFea.Checked;
        }
        private void ckCngAdvFea_CheckedChanged(object sender, EventArgs e) {
            if(this.stopHandleEvents) { return;}
            this.selCtrl.ChangeAdvFeatureParameters = this.ckCngAdvFea.Checked;
        }
        private void ckDirCtrl_CheckedChanged(object sender, EventArgs e) {
            if(this.stopHandleEvents) { return;}
            this.selCtrl.DirectControlLuminaires = this.ckDirCtrl.Checked;
        }
    }
}
