/*
 * Provides bulk DALI operations for one gateway channel: loading status, attributes and memory
 * from control gear and input devices, uploading their settings, resetting them, and rebooting or
 * updating the gateway. Most button handlers follow one path: a Yes/No confirmation built from
 * suplTexts, then ChannelMultiAccess work run through DaemonBackAccessManager.startProcessWaitForm
 * with the stored gateway and channel. Load, reset and app-controller handlers also pass
 * updateDALIGearText or updateDALIInputText, which broadcast change events through
 * NotifierManager. The gateway and channel start as null and are set only by setAccessDevice, so
 * that call must come before any button is used. Display texts and dialog messages are swapped for
 * the current language under the "DALICHNLOPTS" key.
 */
using mivanor.agv4.configurator.daliforms.others;
using mivanor.agv4.configurator.util;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using mivanor.agv4.dali;
using mivanor.agv4.implement.ble;
using mivanor.agv4.implement.serial;
using mivanor.agv4.implement.v3old;
using mivanor.agv4.configurator.gateways;

namespace mivanor.agv4.configurator.daliforms.gateways
{
	public partial class DALIChannelOptions : System.Windows.Forms.UserControl, mivanor.agv4.configurator.util.LanguagChangable
	{
		/// <summary>
		/// Dialog texts in pairs: each odd key is a message body and the even key after it is the
		/// caption. Handlers index this dictionary directly, so renaming or removing a key raises
		/// KeyNotFoundException when its button is clicked. changeLanguageTextAtPost passes the
		/// whole set to ToolDisplayLanguage under the same "DALICHNLOPTS" key as the controls.
		/// </summary>
		private Dictionary<string, string> suplTexts = new Dictionary<string,string>(){{"msgK01","Are you sure to load all luminaires' status? Select Yes to continue."},{"msgK02","Load all luminaires' status"},{"msgK03","Loading all attributes may take 1~20 minutes (depending on luminaires). Select Yes to continue."},{"msgK04","Read All Attributes!"},{"msgK05","Loading all attributes and memory may take 5~50 minutes (depending on luminaires). Select Yes to continue."},{"msgK06","Read All Attributes and Memory!"},{"msgK07","Are you sure to upload all luminaires' fading attributes? Select Yes to continue."},{"msgK08","Upload Fadings"},{"msgK09","Are you sure to upload all luminaires' arc limits and levels? Select Yes to continue."},{"msgK10","Upload Limits and Levels"},{"msgK11","Are you sure to upload all luminaires' groupings? Select Yes to continue."},{"msgK12","Upload Groups"},{"msgK13","Are you sure to upload all luminaires' scene levels? Select Yes to continue."},{"msgK14","Upload Scenes"},{"msgK15","Are you sure to upload all luminaires' attributes? Select Yes to continue."},{"msgK16","Upload All Attributes"},{"msgK17","Reconfirm!\r\nYou are about to upload all luminaires' attributes?\r\nClick Yes to cancel."},{"msgK18","Reconfirm Upload All!"},{"msgK19","Are you sure to reset all luminaires' attributes? Select Yes to continue."},{"msgK20","Reset All Attributes!"},{"msgK21","Are you sure to load all input devices' status? Select Yes to continue."},{"msgK22","Load all input devices' status"},{"msgK23","Loading all attributes may take 1~20 minutes (depending on input devices). Select Yes to continue."},{"msgK24","Read All Attributes!"},{"msgK25","Loading all attributes and instances may take 1~20 minutes (depending on input devices). Select Yes to continue."},{"msgK26","Read All Attributes and instances!"},{"msgK27","Loading all attributes and memory may take 5~50 minutes (depending on input devices). Select Yes to continue."},{"msgK28","Read All Attributes and Memory!"},{"msgK29","Are you sure to upload all input devices' attributes? Select Yes to continue."},{"msgK30","Upload All Attributes"},{"msgK31","Are you sure to upload all input devices' attributes and instances? Select Yes to continue."},{"msgK32","Upload All Attributes and Instances"},{"msgK33","Are you sure to upload all input devices' attributes and advance features? Select Yes to continue."},{"msgK34","Upload All Attributes and Advances"},{"msgK35","Are you sure to reset all input devices' attributes? Select Yes to continue."},{"msgK36","Reset All Attributes!"},{"msgK37","Are you sure to disable all input devices' application controller? Select Yes to continue."},{"msgK38","Disable Application Controller"},{"msgK39","Are you sure to enable all input devices' application controller? Select Yes to continue."},{"msgK40","Enable Application Controller"},{"msgK41","Are you sure to reset all input devices' power cycle flag? Select Yes to continue."},{"msgK42","Reset Power Cycle Flag"},{"msgK43","You are about to reboot this gateway.\r\nPlease, click Yes to continue."},{"msgK44","Reboot"}};
		
		/// <summary>
		/// Built once in the constructor over the same groupBoxs array. changeGroupBox is applied
		/// again each time a new gateway and channel are assigned.
		/// </summary>
		private GroupBoxReorder gboxReoder;
		/// <summary>
		/// The five group boxes in designer top-to-bottom order: gear loader, gear updater, input
		/// loader, input updater, gateway. This one array is used for both the helper's
		/// construction and every later changeGroupBox call.
		/// </summary>
		private System.Windows.Forms.GroupBox[] groupBoxs = null;

		/// <summary>
		/// Null until setAccessDevice runs. Every confirmed operation passes it to a background
		/// routine, and the firmware and reboot handlers dereference its AccessLayer directly.
		/// </summary>
		private MivanorGateway gateway = null;
		/// <summary>
		/// Channel handed with gateway to each ChannelMultiAccess routine; also null until
		/// setAccessDevice.
		/// </summary>
		private DALIChannelControl chnl = null;
		
		/// <summary>
		/// Order matters: InitializeComponent must create the controls before their texts are
		/// translated and before the group boxes are collected into groupBoxs.
		/// </summary>
		public DALIChannelOptions()
		{
			InitializeComponent();
			changeLanguageTextAtPost();
			
			groupBoxs = new System.Windows.Forms.GroupBox[] {this.gbp2_1, this.gbp2_2, this.gbp2_3, this.gbp2_4, this.gbp2_5};
			// Receives the designer's components container and the hidden btnIUALLADV button along
			// with the group boxes; the arguments are used as they stand.
			gboxReoder = new GroupBoxReorder(groupBoxs, this, components, btnIUALLADV, 2);
			gboxReoder.changeGroupBox(groupBoxs);
		}
		
		/// <summary>
		/// Indicates which channel the configuration belongs to.
		/// </summary>
		/// <param name="daligateway">
		/// A <see cref="MivanorGateway"/>
		/// </param>
		/// <param name="channel">
		/// A <see cref="DALIChannelControl"/>
		/// </param>
		public void setAccessDevice(MivanorGateway daligateway, DALIChannelControl channel){
			// Only these two assignments link the control to a device; calling again with another
			// gateway redirects all later button actions to it.
			gateway = daligateway;
			chnl = channel;
			this.gboxReoder.changeGroupBox(groupBoxs);
		}
		
		/// <summary>
		/// Follow-up for gear load and gear reset operations: tells listeners that all gear status
		/// changed on this gateway, with this control as the source.
		/// </summary>
		public void updateDALIGearText(){
			NotifierManager.notifyAttributeChanges(this, gateway, NotifierManager.EVENT_P1_DALI_GEAR_CHANGED, NotifierManager.EVENT_P2_DALI_GEAR_ALL_STATUS_CHANGED, 0);
		}
		
		/// <summary>
		/// Follow-up for input-device operations, sending the input equivalent of the gear event
		/// pair with the same trailing 0.
		/// </summary>
		public void updateDALIInputText(){
			NotifierManager.notifyAttributeChanges(this, gateway, NotifierManager.EVENT_P1_DALI_INPUT_CHANGED, NotifierManager.EVENT_P2_DALI_INPUT_ALL_STATUS_CHANGED, 0);
		}
		
		/// <summary>
		/// Template for the confirm-then-run handlers: any dialog result other than Yes, including
		/// No, returns before the gateway is contacted. The final null is passed through unchanged
		/// to startProcessWaitForm.
		/// </summary>
		void  button29_Click(object sender, EventArgs e){
			System.Windows.Forms.DialogResult sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK01"], suplTexts["msgK02"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr != System.Windows.Forms.DialogResult.Yes) return;
			DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(ChannelMultiAccess.GearLoadAllStatus), new DaemonBackAccessManager.SimpleHandler(this.updateDALIGearText), gateway, chnl, null);
		}
 
		private void  button28_Click(object sender, EventArgs e) {
			System.Windows.Forms.DialogResult sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK03"], suplTexts["msgK04"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr != System.Windows.Forms.DialogResult.Yes) return;
			// Same flow as the status load; the dialog warns it may take 1 to 20 minutes, which
			// runs inside the wait form.
			DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(ChannelMultiAccess.GearLoadAllAttributes), new DaemonBackAccessManager.SimpleHandler(this.updateDALIGearText), gateway, chnl, null);
		}
 
		private void  button27_Click(object sender, EventArgs e) {
			System.Windows.Forms.DialogResult sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK05"], suplTexts["msgK06"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr != System.Windows.Forms.DialogResult.Yes) return;
			DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(ChannelMultiAccess.GearLoadAllAttributeMemory), new DaemonBackAccessManager.SimpleHandler(this.updateDALIGearText), gateway, chnl, null);
		}
 
		private void  button25_Click(object sender, EventArgs e) {
			System.Windows.Forms.DialogResult sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK07"], suplTexts["msgK08"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr != System.Windows.Forms.DialogResult.Yes) return;
			// Gear uploads pass null instead of a follow-up handler, so no change notification is
			// broadcast after fadings, limits, groups, scenes or full attributes are written.
			DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(ChannelMultiAccess.GearUploadFadings), null, gateway, chnl, null);
		}
		
		private void  button24_Click(object sender, EventArgs e) {
			System.Windows.Forms.DialogResult sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK09"], suplTexts["msgK10"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr != System.Windows.Forms.DialogResult.Yes) return;
			DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(ChannelMultiAccess.GearUploadLimits), null, gateway, chnl, null);
		}
 
		private void  button20_Click(object sender, EventArgs e) {
			System.Windows.Forms.DialogResult sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK11"], suplTexts["msgK12"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr != System.Windows.Forms.DialogResult.Yes) return;
			DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(ChannelMultiAccess.GearUploadGroups), null, gateway, chnl, null);
		}
		
		private void  button23_Click(object sender, EventArgs e) {
			System.Windows.Forms.DialogResult sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK13"], suplTexts["msgK14"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr != System.Windows.Forms.DialogResult.Yes) return;
			DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(ChannelMultiAccess.GearUploadScenes), null, gateway, chnl, null);
		}
 
		/// <summary>
		/// Full gear upload requires two dialogs. The first proceeds only on Yes.
		/// </summary>
		private void  button26_Click(object sender, EventArgs e) {
			System.Windows.Forms.DialogResult sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK15"], suplTexts["msgK16"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr != System.Windows.Forms.DialogResult.Yes) return;
			// The second dialog is inverted: msgK17 says Yes cancels, so only No reaches the
			// upload.
			sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK17"], suplTexts["msgK18"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr == System.Windows.Forms.DialogResult.Yes) return;
			DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(ChannelMultiAccess.GearUploadAllAttributes), null, gateway, chnl, null);
		}
 
		private void  button21_Click(object sender, EventArgs e) {
			System.Windows.Forms.DialogResult sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK19"], suplTexts["msgK20"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr != System.Windows.Forms.DialogResult.Yes) return;
			// Gear reset also passes updateDALIGearText, so gear views refresh after attributes
			// are reset.
			DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(ChannelMultiAccess.GearResetAllAttributes), null, gateway, chnl, null);
		}
  
		private void  button6_Click_1(object sender, EventArgs e) {
			System.Windows.Forms.DialogResult sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK21"], suplTexts["msgK22"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr != System.Windows.Forms.DialogResult.Yes) return;
			// All input handlers that contact the channel, apart from the three uploads, refresh
			// through updateDALIInputText afterward.
			DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(ChannelMultiAccess.InputLoadAllStatus), new DaemonBackAccessManager.SimpleHandler(this.updateDALIInputText), gateway, chnl, null);
		}
 
		private void  button4_Click_1(object sender, EventArgs e) {
			System.Windows.Forms.DialogResult sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK23"], suplTexts["msgK24"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr != System.Windows.Forms.DialogResult.Yes) return;
			DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(ChannelMultiAccess.InputLoadAllAttributes), new DaemonBackAccessManager.SimpleHandler(this.updateDALIInputText), gateway, chnl, null);
		}
 
		private void  button8_Click(object sender, EventArgs e) {
			System.Windows.Forms.DialogResult sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK25"], suplTexts["msgK26"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr != System.Windows.Forms.DialogResult.Yes) return;
			DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(ChannelMultiAccess.InputLoadAllAttributesInstances), new DaemonBackAccessManager.SimpleHandler(this.updateDALIInputText), gateway, chnl, null);
		}
 
		private void  button3_Click(object sender, EventArgs e) {
			System.Windows.Forms.DialogResult sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK27"], suplTexts["msgK28"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr != System.Windows.Forms.DialogResult.Yes) return;
			DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(ChannelMultiAccess.InputLoadAllAndMemory), new DaemonBackAccessManager.SimpleHandler(this.updateDALIInputText), gateway, chnl, null);
		}
 
		private void  button5_Click_1(object sender, EventArgs e) {
			System.Windows.Forms.DialogResult sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK29"], suplTexts["msgK30"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr != System.Windows.Forms.DialogResult.Yes) return;
			// Like the gear uploads, input uploads send no change notification afterward.
			DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(ChannelMultiAccess.InputUploadAttributes), null, gateway, chnl, null);
		}
 
		private void  button2_Click_1(object sender, EventArgs e) {
			System.Windows.Forms.DialogResult sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK31"], suplTexts["msgK32"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr != System.Windows.Forms.DialogResult.Yes) return;
			DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(ChannelMultiAccess.InputUploadAttributesInstances), null, gateway, chnl, null);
		}
 
		/// <summary>
		/// Bound to btnIUALLADV, which the designer sets invisible. After confirmation it runs this
		/// control's uploadAdvance, not a ChannelMultiAccess routine, and passes null for gateway
		/// and channel.
		/// </summary>
		private void  button1_Click_1(object sender, EventArgs e) {
			System.Windows.Forms.DialogResult sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK33"], suplTexts["msgK34"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr != System.Windows.Forms.DialogResult.Yes) return;
			DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(uploadAdvance), null, null, null, null);
		}
		
		public void uploadAdvance(ProcessingMessage pm){
			if (gateway == null){
			}
		}
 
		private void  button7_Click(object sender, EventArgs e) {
			System.Windows.Forms.DialogResult sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK35"], suplTexts["msgK36"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr != System.Windows.Forms.DialogResult.Yes) return;
			// Input reset, unlike the input uploads, refreshes input views after completion.
			DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(ChannelMultiAccess.InputResetAllAttributes), new DaemonBackAccessManager.SimpleHandler(this.updateDALIInputText), gateway, chnl, null);
		}
 
		/// <summary>
		/// No confirmation here. Serial and BLE v4 access layers open the modal
		/// GatewayUpdateFirmware dialog. A MivanorV3AccessImp layer goes to
		/// AGV3FirmwareUpdater.confirmFirmwareupdate. Any other layer type makes the click do
		/// nothing.
		/// </summary>
		private void  button9_Click(object sender, EventArgs e) {
			if ((gateway.AccessLayer is AGV4SerialAccessImp)||(gateway.AccessLayer is AGV4BLEAccessImp)){
				GatewayUpdateFirmware gufm = new GatewayUpdateFirmware(gateway);
				gufm.ShowDialog();
			}else if (gateway.AccessLayer is MivanorV3AccessImp){
				AGV3FirmwareUpdater.confirmFirmwareupdate(gateway, (MivanorV3AccessImp)gateway.AccessLayer);
			}
		}
 
		/// <summary>
		/// Bound to the "Disable App Ctrl." button. ChannelMultiAccess applies the change to the
		/// channel's input devices, followed by an input refresh.
		/// </summary>
		void  button13_Click(object sender, EventArgs e) {
			System.Windows.Forms.DialogResult sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK37"], suplTexts["msgK38"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr != System.Windows.Forms.DialogResult.Yes) return;
			DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(ChannelMultiAccess.InputDisableApplicationController), new DaemonBackAccessManager.SimpleHandler(this.updateDALIInputText), gateway, chnl, null);
		}
		
		/// <summary>
		/// Mirror of the disable handler, bound to "Enable App Ctrl.". It uses messages msgK39 and
		/// msgK40 and the same refresh.
		/// </summary>
		void  button12_Click(object sender, EventArgs e){
			System.Windows.Forms.DialogResult sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK39"], suplTexts["msgK40"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr != System.Windows.Forms.DialogResult.Yes) return;
			DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(ChannelMultiAccess.InputEnableApplicationController), new DaemonBackAccessManager.SimpleHandler(this.updateDALIInputText), gateway, chnl, null);
		}
 
		/// <summary>
		/// Resets the input devices' power cycle flag, then refreshes input views like the other
		/// input handlers.
		/// </summary>
		private void  button11_Click(object sender, EventArgs e) {
			System.Windows.Forms.DialogResult sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK41"], suplTexts["msgK42"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr != System.Windows.Forms.DialogResult.Yes) return;
			DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(ChannelMultiAccess.InputResetPowerCycleFlag), new DaemonBackAccessManager.SimpleHandler(this.updateDALIInputText), gateway, chnl, null);
		}
 
		/// <summary>
		/// Reboot runs directly on the UI thread with no wait form. After Yes, v4 serial or BLE
		/// layers reboot through SmartEngineV4 using the access key from the cached device
		/// information. A V3 layer casts its agv3Imp to AGV3Server and restarts it. Other layer
		/// types ignore the confirmed click.
		/// </summary>
		private void  button10_Click_1(object sender, EventArgs e) {
			System.Windows.Forms.DialogResult sr = System.Windows.Forms.MessageBox.Show(suplTexts["msgK43"], suplTexts["msgK44"], System.Windows.Forms.MessageBoxButtons.YesNo);
			if (sr != System.Windows.Forms.DialogResult.Yes) return;
			if ((gateway.AccessLayer is AGV4SerialAccessImp)||(gateway.AccessLayer is AGV4BLEAccessImp)){
				gateway.SmartEngineV4.reboot(gateway.Cache.DeviceInformation.getV4AccessKey());
			}else if (gateway.AccessLayer is MivanorV3AccessImp){
				AGV3Server agServer = (AGV3Server)((MivanorV3AccessImp)gateway.AccessLayer).agv3Imp;
				agServer.Configurator.restartServer();
			}
		}
		
		#region language control
		/// <summary>
		/// Part of LanguagChangable and public, so it can run again after the constructor. It first
		/// retexts the child controls by name, then the suplTexts dialog strings, both under
		/// "DALICHNLOPTS".
		/// </summary>
		public void changeLanguageTextAtPost(){
			ToolDisplayLanguage.roundDisplayTextByName(this,"DALICHNLOPTS");
			ToolDisplayLanguage.roundDisplayTextOfSets(this.suplTexts, "DALICHNLOPTS");
		}
		#endregion
	}
}
