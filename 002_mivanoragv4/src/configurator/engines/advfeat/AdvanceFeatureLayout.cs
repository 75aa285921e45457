/*
 * Builds editor pages in code, row by row. Each add method puts its caption at x 10 and its input
 * at x 240 on row * RowHeight, attaches the caller's change handler and returns the input.
 * fillRegions loads the region list from the gateway, and the ItemCheck handler keeps the caller's
 * selection list in step through applyRegionCheck. parseTime and parseCCT return normalized text,
 * or null when the text is not accepted.
 */
using mivanor.agv4.configurator.util;
using mivanor.agv4.dali;
using mivanor.agv4.dali.config;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.engines.advfeat {
    /// <summary>
    /// Rows of caption and edit box, and the control-region list, shared by the feature editors
    /// that have no designer file of their own.
    /// </summary>
    internal static class AdvanceFeatureLayout {
        /// <summary>
        /// Row pitch in pixels; on row 2 a caption is at y 74 and its box at y 70.
        /// </summary>
        public const int RowHeight = 30;

        public static TextBox addText(Control parent, string name, string caption, int row, EventHandler changed) {
            parent.Controls.Add(new Label { Name = "lb" + name, Text = caption, Location = new Point(10, 14 + row * RowHeight), Size = new Size(220, 20) });
            TextBox tb = new TextBox { Name = name, Location = new Point(240, 10 + row * RowHeight), Size = new Size(120, 24) };
            tb.TextChanged += changed;
            parent.Controls.Add(tb);
            return tb;
        }

        public static AGCheckBox addCheck(Control parent, string name, string caption, int row, EventHandler changed) {
            AGCheckBox cb = new AGCheckBox { Name = name, Text = caption, Location = new Point(10, 10 + row * RowHeight), Size = new Size(350, 24) };
            cb.CheckedChanged += changed;
            parent.Controls.Add(cb);
            return cb;
        }

        public static CheckedListBox addRegions(Control parent, int row, ItemCheckEventHandler changed) {
            parent.Controls.Add(new Label { Name = "lbCtrlRegs", Text = "Control Regions", Location = new Point(10, 14 + row * RowHeight), Size = new Size(220, 20) });
            // The list is 120 pixels high, four rows' worth, so later rows need an index at least
            // four higher to avoid overlapping it.
            CheckedListBox lb = new CheckedListBox { Name = "ctrlRegions", CheckOnClick = true, Location = new Point(240, 10 + row * RowHeight), Size = new Size(220, 120) };
            lb.ItemCheck += changed;
            parent.Controls.Add(lb);
            return lb;
        }

        /// <summary>
        /// Lists the gateway's regions, checked where the feature controls them.
        /// </summary>
        public static void fillRegions(CheckedListBox lb, MivanorGateway gw, List<UICnfRegion> sel) {
            lb.Items.Clear();
            // Items keep the order of gw.UIConfig.Regions, wrapped in RegionItem so the box shows
            // Name while applyRegionCheck gets the region back by index; an item is checked when
            // sel.Contains finds the region.
            foreach (UICnfRegion reg in gw.UIConfig.Regions) {
                lb.Items.Add(new RegionItem(reg), sel.Contains(reg));
            }
        }

        /// <summary>
        /// Applies one check change to the list (ItemCheck runs before the box changes).
        /// </summary>
        public static void applyRegionCheck(CheckedListBox lb, ItemCheckEventArgs e, List<UICnfRegion> sel) {
            UICnfRegion reg = ((RegionItem)lb.Items[e.Index]).Region;
            // Removing before adding stops repeated checks from adding a region twice; removing an
            // absent region does nothing.
            sel.Remove(reg);
            if (e.NewValue == CheckState.Checked) sel.Add(reg);
        }

        /// <summary>
        /// "hh:mm" with 0..23 and 0..59, or null.
        /// </summary>
        public static string parseTime(string txt) {
            // " 7:5 " gives "07:05"; "24:00" and "1:2:3" give null.
            string[] ss = txt.Trim().Split(':');
            int h, m;
            if (ss.Length != 2 || !int.TryParse(ss[0], out h) || !int.TryParse(ss[1], out m)) return null;
            if (h < 0 || h > 23 || m < 0 || m > 59) return null;
            return h.ToString("00") + ":" + m.ToString("00");
        }

        /// <summary>
        /// A colour temperature "nnnnK" (Kelvin) or "nnnM" (mirek), or null.
        /// </summary>
        public static string parseCCT(string txt) {
            // Upper-casing lets "2700k" through as "2700K"; the last character is the unit and the
            // rest must be a positive integer.
            string s = txt.Trim().ToUpper();
            int v;
            if (s.Length < 2 || (!s.EndsWith("K") && !s.EndsWith("M"))) return null;
            if (!int.TryParse(s.Substring(0, s.Length - 1), out v) || v <= 0) return null;
            // The number is printed again, so "0270K" becomes "270K", while "K" and "0K" were
            // already rejected.
            return v + s.Substring(s.Length - 1);
        }

        private class RegionItem {
            public UICnfRegion Region;
            public RegionItem(UICnfRegion r) { Region = r; }
            public override string ToString() { return Region.Name; }
        }
    }
}
