using System.Windows.Forms;
using mivanor.agv4.configurator.daliforms.gear102.AGAdv;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.objs;

namespace mivanor.agv4.configurator.daliforms.gear102
{
    /// <summary>
    /// The page of a luminaire node: one tab per gear page, each shown only for the gear it
    /// serves. DALI data for every gear, the emergency page for device type 1, the vendor bank-3
    /// editors when bank 3 is cached with the bytes each of them reads (16, 16 and 32).
    /// </summary>
    public class DALI102GearPages : UserControl
    {
        public readonly TabControl Tabs = new TabControl();
        public readonly DALI102DALIData DALIData = new DALI102DALIData();
        public readonly DALI202Emergency Emergency = new DALI202Emergency();
        public readonly AG2GearDrySwitch3 DrySwitch = new AG2GearDrySwitch3();
        public readonly AG2GearFrequencyOnlyEditor FrequencyLimits = new AG2GearFrequencyOnlyEditor();
        public readonly AG2GearFrequencyChangeable Frequency = new AG2GearFrequencyChangeable();
        private readonly TabPage[] pages;

        /// <summary>The gear the pages show.</summary>
        public DALI102Gear Gear { get; private set; }

        public DALI102GearPages()
        {
            Dock = DockStyle.Fill;
            Tabs.Dock = DockStyle.Fill;
            pages = new TabPage[] {
                tab("DALIData", "DALI Data", DALIData), tab("Emergency", "Emergency", Emergency),
                tab("DrySwitch", "Dry Contacts", DrySwitch), tab("FreqLimits", "Frequency Limits", FrequencyLimits),
                tab("Frequency", "Frequency", Frequency) };
            Controls.Add(Tabs);
        }

        private static TabPage tab(string key, string def, Control page)
        {
            page.Dock = DockStyle.Fill;
            TabPage t = new TabPage(ToolDisplayLanguage.getDisplayText("DALI102GearPages", key, def)) { Name = "tp" + key };
            t.Controls.Add(page);
            return t;
        }

        private static bool hasBank3(DALI102Gear gear, int bytes)
        {
            return gear.Banks.Count > 3 && gear.Banks[3].Memory.Count >= bytes;
        }

        public void changeWorkingObject(MivanorGateway gw, DALI102Gear gear)
        {
            Gear = gear;
            bool[] show = { true, gear.hasDeviceType(1), hasBank3(gear, 16), hasBank3(gear, 16), hasBank3(gear, 32) };
            DALIData.changeWorkingObject(gw, gear);
            if (show[1]) Emergency.changeWorkingObject(gw, gear);
            if (show[2]) DrySwitch.changeWorkingObject(gw, gear);
            if (show[3]) FrequencyLimits.changeWorkingObject(gw, gear);
            // Base clock 0 = the editor's 16 MHz; mode 1 = frequency, special range and protection.
            if (show[4]) Frequency.changeWorkingObject(gw, gear, 0, 1);

            TabPage selected = Tabs.SelectedTab;
            Tabs.TabPages.Clear();
            for (int i = 0; i < pages.Length; i++)
                if (show[i]) Tabs.TabPages.Add(pages[i]);
            if (selected != null && Tabs.TabPages.Contains(selected)) Tabs.SelectedTab = selected;
        }
    }
}
