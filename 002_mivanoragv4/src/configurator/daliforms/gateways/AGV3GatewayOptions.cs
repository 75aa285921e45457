/*
 * Event handlers for a WinForms panel of AGV3 gateway options. Picking a connection mode resends
 * the cached server, NAT and key settings to the device, then switches its mode. The NAT IP and
 * port boxes write parsed values into the gateway's cached device information. A confirmed button
 * runs a background job that copies this gateway's smart grid settings to each matching gateway in
 * configFile. Every handler here that checks stopHandleEvents returns at once while it is set, and
 * most also need gateway to be non-null.
 */
using System;
using System.Windows.Forms;
using mivanor.agv4.dali;
using mivanor.agv4.implement.v3old;
using mivanor.agv4.configurator.util;
using mivanor.agv4.implement.v3old.cmdobj;
using mivanor.agv4.dali.config;
using mivanor.agv4.dali.api;
using System.Net;

namespace mivanor.agv4.configurator.daliforms.gateways
{
    /// <summary>
    /// AGV3 的規畫設定選項區域。此區域是作用在所有相關的 Gateway。
    /// </summary>
    public partial class AGV3GatewayOptions :UserControl ,LanguagChangable
    {
        private void cnnLocal_CheckedChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;

            // The first checked control of cnnLocal, cnnCloud and cnnNAT picks the mode. If none
            // is checked, nothing is sent to the device.
            if (cnnLocal.Checked)
            {
                AGV3ExtendDeviceInformation p1 = gateway.Cache.DeviceInformation.AGV3Extend;
                // Each branch pushes the same cached server, NAT and key settings before
                // switching, and only the mode call differs.
                agv3Imp.agv3Imp.changeServerConnection(p1.ServerIP, p1.TCPPort, p1.AGCloudServer.NATIP, p1.AGCloudServer.NATPort, p1.AGCloudServer.ServerIP, p1.AGCloudServer.ServerPort, p1.CloudServiceKeys[0], p1.CloudServiceKeys[1], p1.CloudServiceKeys[2], p1.CloudServiceKeys[3]);
                agv3Imp.agv3Imp.changeToEthernetMode();
            }
            else if (cnnCloud.Checked)
            {
                AGV3ExtendDeviceInformation p1 = gateway.Cache.DeviceInformation.AGV3Extend;
                agv3Imp.agv3Imp.changeServerConnection(p1.ServerIP, p1.TCPPort, p1.AGCloudServer.NATIP, p1.AGCloudServer.NATPort, p1.AGCloudServer.ServerIP, p1.AGCloudServer.ServerPort, p1.CloudServiceKeys[0], p1.CloudServiceKeys[1], p1.CloudServiceKeys[2], p1.CloudServiceKeys[3]);
                agv3Imp.agv3Imp.changeToCloudMode();
            }
            else if (cnnNAT.Checked)
            {
                AGV3ExtendDeviceInformation p1 = gateway.Cache.DeviceInformation.AGV3Extend;
                agv3Imp.agv3Imp.changeServerConnection(p1.ServerIP, p1.TCPPort, p1.AGCloudServer.NATIP, p1.AGCloudServer.NATPort, p1.AGCloudServer.ServerIP, p1.AGCloudServer.ServerPort, p1.CloudServiceKeys[0], p1.CloudServiceKeys[1], p1.CloudServiceKeys[2], p1.CloudServiceKeys[3]);
                agv3Imp.agv3Imp.changeToNATMode();
            }
        }
        private void sNATIP_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;
            if (gateway == null)
                return;
            IPAddress tmp;
            // Text that does not parse as an IP address is ignored, so the cache keeps its last
            // valid value while a partial address such as "192.168." is being typed.
            if(IPAddress.TryParse(sNATIP.Text,out tmp))
            {
                gateway.Cache.DeviceInformation.AGV3Extend.AGCloudServer.NATIP = sNATIP.Text;
            }
        }
        private void sNATPORT_TextChanged(object sender, EventArgs e)
        {
            if (stopHandleEvents)
                return;
            if (gateway == null)
                return;
            int port;
            // Non-numeric text, such as an empty box, leaves the cached NAT port unchanged.
            if(int.TryParse(sNATPORT.Text, out port))
            {
                gateway.Cache.DeviceInformation.AGV3Extend.AGCloudServer.NATPort = port;
            }
        }

        private void button8_Click(object sender, EventArgs e)
        {
            // Only a Yes answer to the localized confirmation starts the grid copy.
            DialogResult result = MessageBox.Show(suplTexts["msgK8"], suplTexts["msgK9"], MessageBoxButtons.YesNo);
            if (result != DialogResult.Yes)
                return;

            // updateGRIDParameters runs under a processing wait form, with no completion handler
            // or extra arguments.
            DaemonBackAccessManager.startProcessWaitForm(new ProcessingMessage.ProcessHandler(updateGRIDParameters), (DaemonBackAccessManager.SimpleHandler)null, null, null, null);
        }

        private void updateGRIDParameters(ProcessingMessage pm)
        {
            // Each guard below ends the job without touching any device when there is no current
            // gateway, no config file, or no gateways in it.
            if (stopHandleEvents)
                return;
            if (gateway == null)
                return;
            if (configFile == null)
                return;
            if (configFile.Gateways.Count <= 0)
                return;
            // The settings copied out come from the selected gateway's cache, not from a fresh
            // read of its device.
            AGV3ExtendDeviceInformation source = gateway.Cache.DeviceInformation.AGV3Extend;
            foreach (MivanorGateway targetGateway in configFile.Gateways)
            {
                AGV3ExtendDeviceInformation target = targetGateway.Cache.DeviceInformation.AGV3Extend;
                // Only gateways whose cached firmware version starts with "30.1." are updated.
                if (!target.FirmwareVersion.StartsWith("30.1."))
                    continue;

                // The cast below needs the V3 access layer, so gateways using any other access
                // layer are skipped.
                if (!(targetGateway.AccessLayer is MivanorV3AccessImp))
                    continue;
                AGV3ServerTCP targetServer = ((MivanorV3AccessImp)targetGateway.AccessLayer).agv3Imp;
                if (targetGateway == null)
                    return;

                // Only a test result of Success or ConnectedButNotOpened lets the copy go ahead;
                // any other result moves on to the next gateway.
                TestConnectionResult result = targetGateway.AccessLayer.sendTest(600);
                if (result != TestConnectionResult.Success && result != TestConnectionResult.ConnectedButNotOpened)
                    continue;

                // Enable flags, multicast group and port are set first. The target's grid server
                // list is then cleared, so the loop below rebuilds it from index 0.
                targetServer.SmartGrid.setSmartGridEnableness(source.SmartGrid.CopyEnableTo());
                targetServer.SmartGrid.setSmartGridIPGroup(source.SmartGrid.GRIDMulticastIP);
                targetServer.SmartGrid.setSmartGridPort(source.SmartGrid.GRIDMulticastPort);
                targetServer.SmartGrid.clearAllGridServers();

                // The copy count is the smaller of the device's reported slot count and the source
                // array length. For example, 4 slots and 3 source servers copy indices 0 to 2.
                uint gridServerCount = targetServer.SmartGrid.getGridServerCount();
                for (int j = 0; j < gridServerCount && j < source.SmartGrid.GRIDServers.Length; j++)
                {
                    targetServer.SmartGrid.setGridServer(j, source.SmartGrid.GRIDServers[j]);
                    // The match uses the target's own cached myGRIDID. Each target thus gets its
                    // own grid entry marked, even though the list comes from the source.
                    if (source.SmartGrid.GRIDServers[j].GRIDID == target.SmartGrid.myGRIDID)
                    {
                        targetServer.SmartGrid.setMySmartGrid(source.SmartGrid.GRIDServers[j]);
                    }
                }
            }
        }

        public void changeLanguageText()
        {
            // Display texts are applied by control name under the GATEWAYV3 section. The first
            // item of tmrIP and cloudIP is replaced only when its key exists and the list is
            // non-empty.
            ToolDisplayLanguage.roundDisplayTextByName(this, "GATEWAYV3");
            if (suplTexts.ContainsKey("msgTMIP") && tmrIP.Items.Count >= 1)
            {
                tmrIP.Items[0] = suplTexts["msgTMIP"];
            }
            if (suplTexts.ContainsKey("msgCLIP") && cloudIP.Items.Count >= 1)
            {
                cloudIP.Items[0] = suplTexts["msgCLIP"];
            }
            ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "GATEWAYV3");
        }

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's component container exists only when the form created components, so
            // it is disposed only then, and only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
