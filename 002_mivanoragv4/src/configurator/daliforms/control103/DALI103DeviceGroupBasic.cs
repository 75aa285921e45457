using System.Windows.Forms;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.objs;

namespace mivanor.agv4.configurator.daliforms.control103
{
    /// <summary>
    /// The page of a channel's input list: the channel page and the group and broadcast editing
    /// of input instances (DALI103IstanceGroupBasic) on two tabs. Without a channel the instance
    /// page works on all channels. The instance page tells it the target it edits (All,
    /// Unaddressed or Group n), which the tab shows.
    /// </summary>
    public class DALI103DeviceGroupBasic : UserControl
    {
        private const string FORM_NAME = "DALI103DEVICEGROUP";

        private readonly TabControl tabs = new TabControl();
        private readonly TabPage tabChannel = new TabPage();
        private readonly TabPage tabInstances = new TabPage();
        public readonly DALI103IstanceGroupBasic InstancePage = new DALI103IstanceGroupBasic();

        /// <summary>The channel-cache device that the instance page edits.</summary>
        public DALI103Inputs TargetDevice;

        private string instancesText;

        public DALI103DeviceGroupBasic()
        {
            tabChannel.Text = ToolDisplayLanguage.getDisplayText(FORM_NAME, "tabChannel", "Channel");
            instancesText = ToolDisplayLanguage.getDisplayText(FORM_NAME, "tabInstances", "Input Instances");
            tabInstances.Text = instancesText;
            tabInstances.AutoScroll = true;
            tabInstances.Controls.Add(InstancePage);
            tabs.TabPages.Add(tabChannel);
            tabs.TabPages.Add(tabInstances);
            tabs.Dock = DockStyle.Fill;
            Controls.Add(tabs);
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Shows channelPage on the first tab and binds the instance page to chnl (null = all
        /// channels of the gateway).
        /// </summary>
        public void setAccessDevice(MivanorGateway gw, DALIChannelControl chnl, Control channelPage)
        {
            if (channelPage != null && channelPage.Parent != tabChannel)
            {
                tabChannel.Controls.Clear();
                tabChannel.Controls.Add(channelPage);
            }
            InstancePage.setAccessDevice(this, gw, chnl);
        }

        public void changeTargetDevice(DALI103Inputs dev)
        {
            TargetDevice = dev;
            tabInstances.Text = dev == null ? instancesText : instancesText + " - " + targetName(dev);
        }

        private static string targetName(DALI103Inputs dev)
        {
            if (dev.ShortAddress.Type == DALIAddress.ADDRESS_TYPE.GROUP)
                return ToolDisplayLanguage.getDisplayText(FORM_NAME, "tgtGroup", "Group ") + dev.ShortAddress.Address;
            if (dev.ShortAddress.Type == DALIAddress.ADDRESS_TYPE.UNADDRESSED)
                return ToolDisplayLanguage.getDisplayText(FORM_NAME, "tgtUnaddr", "Unaddressed");
            return ToolDisplayLanguage.getDisplayText(FORM_NAME, "tgtAll", "All");
        }
    }
}
