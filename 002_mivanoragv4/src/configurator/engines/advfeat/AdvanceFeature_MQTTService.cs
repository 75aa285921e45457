/*
 * Binds a settings panel to an MQTT configuration object. changeWorkingObject copies the object's
 * port, server and prefix into the text boxes, and each TextChanged handler writes its edited box
 * back. All handlers share stopHandleEvents and return at once while it is set, so text that code
 * writes is not stored back as a user edit.
 */
using mivanor.agv4.configurator.util;
using System;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.engines.advfeat {
    public partial class AdvanceFeature_MQTTService : UserControl, LanguagChangable {
        private GroupBox[] groupBoxs;
        private GroupBoxReorder gboxReoder;
        private bool stopHandleEvents;
        private dali.MivanorGateway gateway = null;
        private dali.config.UICnfAdvCtrl_MQTTService selCtrl = null;
        public AdvanceFeature_MQTTService() {
            InitializeComponent();
            changeLanguageTextAtPost();
            // Set while the group boxes are handed to gboxReoder. Any handler that runs now
            // returns before it reaches selCtrl, which is still null here.
            this.stopHandleEvents = true;

            groupBoxs = new GroupBox[]{gbp2_1,gbp2_2,gbp2_3};
            gboxReoder = new GroupBoxReorder(new GroupBox[0],panel1,components,lbCO2EMS,1);
            gboxReoder.changeGroupBox(groupBoxs);
            this.stopHandleEvents = false;
        }
        public void changeWorkingObject(dali.MivanorGateway daligateway, dali.config.UICnfAdvCtrl_MQTTService ctrl) {  
            this.gateway = daligateway;
            this.selCtrl = ctrl;
            try {
                this.stopHandleEvents = true;
                // updateDALIText does not set the flag itself, so this try block is what keeps its
                // three assignments from re-entering the handlers. The finally clears the flag
                // even if copying throws.
                this.updateDALIText();
            } finally {
                this.stopHandleEvents = false;
            }
        }
        public void updateDALIText() {  
            if(this.selCtrl == null) { return;}      
            this.mqttPort.Text = this.selCtrl.MQTTPPort.ToString();
            this.mqttIP.Text = this.selCtrl.MQTTServer;            
            this.mqttPrefix.Text = this.selCtrl.PrefixString;            
        }
        private void button12_Click(object sender, EventArgs e) { }
        private void CO2eKW_TextChanged(object sender, EventArgs e) {
            if(this.stopHandleEvents) { return;}
            int nvalue;
            // Text that int.TryParse rejects, such as an empty box or "50a", leaves the stored
            // port as it was.
            if(!int.TryParse(this.mqttPort.Text,out nvalue)) { return;}
            this.selCtrl.MQTTPPort = nvalue;
        }
        public void changeLanguageTextAtPost() { 
            ToolDisplayLanguage.roundDisplayTextByName(this, "UIV4AdvModBus");
        }
        private void ckMDCache_CheckedChanged(object sender, EventArgs e) { if(this.stopHandleEvents) { return;}}
        private void mqttIP_TextChanged(object sender, EventArgs e) {
            if(this.stopHandleEvents) { return;}
            System.Net.IPAddress iPAddress;
            if(!System.Net.IPAddress.TryParse(this.mqttIP.Text,out iPAddress)) { return;}
            this.selCtrl.MQTTServer = this.mqttIP.Text;
        }
        private void mqttPrefix_TextChanged(object sender, EventArgs e) {
            if(this.stopHandleEvents) { return;}
            this.selCtrl.PrefixString = this.mqttPrefix.Text;
        }
    }
}
