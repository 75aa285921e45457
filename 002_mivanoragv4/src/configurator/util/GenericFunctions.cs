using System.Windows.Forms;

using mivanor.agv4.dali.objs;

namespace mivanor.agv4.configurator.util
{
    /// <summary>
    /// Fills the level pickers of the option pages so that the selected index is the value:
    /// index n is arc level n (0-254), shown as the arc level or, when
    /// CommonAttributes.DALI_DisplayInArcLevel is off, as the light output in percent.
    /// </summary>
    public static class GenericFunctions
    {
        private const string LANGUAGE_SET = "GENERICFUNCS";

        /// <summary>
        /// Items 0-254: the arc levels.
        /// </summary>
        public static void setupDimmingLevels(ComboBox box)
        {
            box.BeginUpdate();
            box.Items.Clear();
            addLevels(box);
            box.EndUpdate();
        }

        /// <summary>
        /// Items 0-254: the arc levels; 255-270: scenes 0-15; 271: a command given as a code.
        /// </summary>
        public static void setupDimmingLevelsAndScenes(ComboBox box)
        {
            string scene = ToolDisplayLanguage.getDisplayText(LANGUAGE_SET, "txtScene", "Scene");
            box.BeginUpdate();
            box.Items.Clear();
            addLevels(box);
            for (int i = 0; i < 16; i++)
            {
                box.Items.Add(scene + " " + i.ToString());
            }
            box.Items.Add(ToolDisplayLanguage.getDisplayText(LANGUAGE_SET, "txtCode", "Code"));
            box.EndUpdate();
        }

        private static void addLevels(ComboBox box)
        {
            object[] levels = new object[255];
            for (int i = 0; i < levels.Length; i++)
            {
                levels[i] = CommonAttributes.DALI_DisplayInArcLevel
                    ? i.ToString()
                    : DALI102Gear.getDimmingPercentageInText(i);
            }
            box.Items.AddRange(levels);
        }
    }
}
