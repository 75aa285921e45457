using System;
using System.Drawing;
using System.Windows.Forms;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using mivanor.agv4.uipages.simpleui.util;

namespace mivanor.agv4.uipages.simpleui
{
    /// <summary>
    /// The simple UI's main page: a button bar (Floor, Energy, EMS Detail, Settings) and the page
    /// it selects. A page gets the configuration (setConfigurationFile) each time it is shown, and
    /// doOnLeave / doOnFocus when the selection moves.
    /// </summary>
    public class MainAccessPage : UserControl, UIChangable
    {
        private readonly MivanorConfiguration cnfFile;
        private readonly UIConfiguration uiFile;
        private Panel pnlMenu;
        private Button[] menuButtons;
        private Control[] pages;
        private int selected = -1;
        private string[] menuTexts = new string[] { "Floor", "Energy", "EMS Detail", "Settings" };

        public MainAccessPage(MivanorConfiguration cnf)
        {
            cnfFile = cnf;
            uiFile = cnf.mainUIFile();
            pnlMenu = new Panel();
            pnlMenu.Name = "pnlMenu";
            pnlMenu.Dock = DockStyle.Left;
            pnlMenu.Width = 180;
            this.Name = "MainAccessPage";
            this.Size = new Size(1280, 800);
            this.AutoScroll = true;

            // The pages are children of this page itself: the settings page hands a language
            // change to its parent's renewDisplayFace.
            pages = new Control[] { new FloorControlPage(), new EMSEnergySubPage(), new EMSDetailSubPage(), new ConfigurationPage() };
            menuButtons = new Button[pages.Length];
            for (int i = 0; i < pages.Length; i++)
            {
                Button btn = new Button();
                btn.Name = "btnMenu" + i;
                btn.Font = new Font("Microsoft Sans Serif", 12F);
                btn.SetBounds(10, 20 + i * 70, 160, 60);
                btn.Tag = i;
                btn.Click += (s, e) => showPage((int)((Control)s).Tag);
                menuButtons[i] = btn;
                pnlMenu.Controls.Add(btn);
                pages[i].Visible = false;
                pages[i].Dock = DockStyle.Fill;
                this.Controls.Add(pages[i]);
            }
            this.Controls.Add(pnlMenu);
            renewDisplayFace();
            showPage(0);
        }

        /// <summary>The page shown now.</summary>
        public Control SelectedPage
        {
            get { return selected < 0 ? null : pages[selected]; }
        }

        /// <summary>
        /// Shows page index (0 floor, 1 energy, 2 EMS detail, 3 settings).
        /// </summary>
        public void showPage(int index)
        {
            if (index < 0 || index >= pages.Length) return;
            if (selected >= 0 && selected != index)
            {
                if (pages[selected] is UIChangable && !((UIChangable)pages[selected]).isAllowedToChangePage()) return;
                ((PageOptionInterface)pages[selected]).doOnLeave();
                pages[selected].Visible = false;
            }
            selected = index;
            pages[index].Visible = true;
            ((PageOptionInterface)pages[index]).setConfigurationFile(cnfFile, uiFile, false);
            ((PageOptionInterface)pages[index]).doOnFocus();
            updateMenuSelection();
        }

        private void updateMenuSelection()
        {
            for (int i = 0; i < menuButtons.Length; i++)
                menuButtons[i].BackColor = i == selected ? ColorUtil.ButtonFlatOnDown : ColorUtil.BackColor;
        }

        /// <summary>
        /// Recolours the bar and every page in the current face.
        /// </summary>
        public void changeAppearance()
        {
            this.BackColor = ColorUtil.BackColor;
            pnlMenu.BackColor = ColorUtil.BackColor;
            for (int i = 0; i < menuButtons.Length; i++)
                ColorUtil.generateButtonObject(menuButtons[i], menuTexts[i], true);
            ((FloorControlPage)pages[0]).changeAppearance();
            ((EMSEnergySubPage)pages[1]).changeAppearance();
            ((EMSDetailSubPage)pages[2]).changeAppearance();
            ((ConfigurationPage)pages[3]).changeAppearance();
            updateMenuSelection();
            if (selected >= 0) ((PageOptionInterface)pages[selected]).setConfigurationFile(cnfFile, uiFile, false);
        }

        /// <summary>
        /// Takes the texts of the current language for the bar and every page.
        /// </summary>
        public void renewDisplayFace()
        {
            DisplayLanguage.setDisplayText(menuTexts, "P1_T2");
            ((FloorControlPage)pages[0]).renewDisplayFace();
            ((EMSEnergySubPage)pages[1]).renewDisplayFace();
            ((EMSDetailSubPage)pages[2]).renewDisplayFace();
            ((ConfigurationPage)pages[3]).renewDisplayFace();
            changeAppearance();
        }

        public bool isAllowedToChangePage()
        {
            return true;
        }
    }
}
