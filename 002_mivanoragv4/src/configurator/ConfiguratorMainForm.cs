using System;
using System.Windows.Forms;

namespace mivanor.agv4.configurator
{
    /// <summary>
    /// The configurator's main window: the gateway tree on the left, the page of the selected node
    /// on the right, and the settings of CommonAttributes in the menu.
    /// </summary>
    public class ConfiguratorMainForm : Form
    {
        public TreeView GatewayTree = new TreeView();
        public Panel PagePanel = new Panel();
        public ToolStripMenuItem SettingsMenu = new ToolStripMenuItem("Settings");

        public ConfiguratorMainForm()
        {
            CommonAttributes.loadAllAttributes();
            Text = "DALI Gateway Configurator " + CommonAttributes.VersionCode;
            Width = 1000;
            Height = 700;

            GatewayTree.Dock = DockStyle.Left;
            GatewayTree.Width = 300;
            GatewayTree.HideSelection = false;
            PagePanel.Dock = DockStyle.Fill;
            PagePanel.AutoScroll = true;

            addSetting("Mute all devices", () => CommonAttributes.DALI_MuteAllDevices, v => CommonAttributes.DALI_MuteAllDevices = v);
            addSetting("Upload changes automatically", () => CommonAttributes.DALI_AutoUploadChanges, v => CommonAttributes.DALI_AutoUploadChanges = v);
            addSetting("List found devices", () => CommonAttributes.DALI_ListFoundDevices, v => CommonAttributes.DALI_ListFoundDevices = v);
            addSetting("Display colour temperature in mireds", () => CommonAttributes.DALI_DisplayInMireds, v => CommonAttributes.DALI_DisplayInMireds = v);
            addSetting("Display levels as DALI arc levels", () => CommonAttributes.DALI_DisplayInArcLevel, v => CommonAttributes.DALI_DisplayInArcLevel = v);
            addSetting("Display xy as real numbers", () => CommonAttributes.DALI_XYDisplayInRealNumber, v => CommonAttributes.DALI_XYDisplayInRealNumber = v);
            addSetting("Load all memory banks of gear", () => CommonAttributes.DALI_102LoadAllBanks, v => CommonAttributes.DALI_102LoadAllBanks = v);
            addSetting("List unaddressed devices", () => CommonAttributes.DALI_ListIncludeUnaddress, v => CommonAttributes.DALI_ListIncludeUnaddress = v);

            MenuStrip menu = new MenuStrip();
            menu.Items.Add(SettingsMenu);
            Controls.Add(PagePanel);
            Controls.Add(GatewayTree);
            Controls.Add(menu);
            MainMenuStrip = menu;
        }

        private void addSetting(string text, Func<bool> get, Action<bool> set)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text) { Checked = get() };
            item.Click += (s, e) =>
            {
                set(!get());
                item.Checked = get();
                CommonAttributes.saveAllAttributes();
            };
            SettingsMenu.DropDownItems.Add(item);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            CommonAttributes.ClosingApp = true;
            base.OnFormClosing(e);
        }
    }
}
