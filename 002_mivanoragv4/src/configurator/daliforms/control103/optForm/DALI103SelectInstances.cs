/*
 * Shows one input device as the root of a tree, with its input instances as checkable children,
 * and reports which ones the user checked. showDialog builds the form, fills the tree through
 * changeEngagedDevice, then shows it modally and returns it so the caller can read Selected. The
 * btnCLDATA button gathers the instances of the checked child nodes into Selected, and btnCANC
 * empties it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali.objs;

namespace mivanor.agv4.configurator.daliforms.control103.optForm
{
    public partial class DALI103SelectInstances : Form
    {
        public static DALI103SelectInstances showDialog(DALI103Inputs acdev, List<DALI103InputInstance> insts)
        {
            DALI103SelectInstances rtv = new DALI103SelectInstances();
            rtv.changeEngagedDevice(acdev, insts);
            // ShowDialog blocks until a button handler calls Close, so Selected is final by the
            // time the form is returned.
            rtv.ShowDialog();
            return rtv;
        }

        public List<DALI103InputInstance> Selected = new List<DALI103InputInstance>();

        Dictionary<string, string> suplTexts = new Dictionary<string, string>()
        {
            {"msgK01","#"}, {"msgK02","#"}
        };

        public DALI103SelectInstances()
        {
            InitializeComponent();
            //Language setting
            changeLanguageTextAtPost();
        }

        public void changeLanguageTextAtPost()
        {
            ToolDisplayLanguage.roundDisplayTextByName(this, "DALI103GeneralCopy");
            ToolDisplayLanguage.roundDisplayTextOfSets(suplTexts, "DALI103GeneralCopy");
        }

        public void changeEngagedDevice(DALI103Inputs acdev, List<DALI103InputInstance> insts)
        {
            // Removes the placeholder nodes set up in the designer.
            agList.Nodes.Clear();

            // 65 is 'A', so ChannelID 1 and address 5 give a label such as "B5 - " plus the
            // display name.
            string mId = ((char)(65 + acdev.ChannelID)) + "" + acdev.ShortAddress.Address + " - " + acdev.DisplayName;
            TreeNode master = agList.Nodes.Add(mId);

            for (int i = 0; i < insts.Count; i++)
            {
                DALI103InputInstance ci = insts[i];
                // The instance is stored in Tag so that button1_Click can read it back from each
                // checked node.
                master.Nodes.Add("#" + ci.InstanceSequence + " (" + DALITypeTexts.getInstanceTypeDisplayName(ci.Type) + ") - " + ci.DisplayName).Tag = ci;
            }

            agList.ExpandAll();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Clearing the list leaves the caller with no targets after a cancel.
            Selected.Clear();
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Only the children of the root nodes are inspected, so checking the device node
            // itself selects nothing.
            Selected.Clear();
            foreach (TreeNode m in agList.Nodes)
                foreach (TreeNode r in m.Nodes)
                {
                    if (r.Checked)
                    {
                        object obj = r.Tag;
                        if (obj is DALI103InputInstance)
                        {
                            Selected.Add((DALI103InputInstance)obj);
                        }
                    }
                }

            this.Close();
        }
    }
}
