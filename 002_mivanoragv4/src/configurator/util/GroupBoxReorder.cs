using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.util
{
    /// <summary>
    /// Lays out the group boxes a page shows in its container, in columns, and hides the ones it
    /// no longer shows. The boxes are given in reading order: the first column is filled top down
    /// until it holds about its share of the total height, then the next, so the columns end at
    /// similar heights. Mode 0 gives one column, mode 1 as many as fit the container's width,
    /// mode 2 as many as fit but at most two; the layout is redone when the container is resized.
    /// A group box of the container that is never listed and that the designer put at the left
    /// margin (a header such as an application-controller box) stays where it is, and the listed
    /// boxes of the columns under it start below it; any other group box of the container is
    /// hidden while it is not listed. Spacing grows with the font of the reference control, so it
    /// follows the page's scaling.
    /// </summary>
    public class GroupBoxReorder : Component
    {
        private const int DESIGN_MARGIN = 10;
        private const int DESIGN_TOP = 12;
        private const int DESIGN_GAP = 6;
        private const float DESIGN_FONT_HEIGHT = 13f;

        private readonly Control container;
        private readonly int mode;
        private readonly float scale = 1f;
        private readonly HashSet<GroupBox> listedOnce = new HashSet<GroupBox>();
        private readonly List<GroupBox> fixedBoxes = new List<GroupBox>();
        private List<GroupBox> current = new List<GroupBox>();
        private bool laying;

        /// <param name="boxes">Boxes shown at first; the layout is made by the first changeGroupBox.</param>
        /// <param name="container">The control the boxes are children of.</param>
        /// <param name="components">The page's components; this object is disposed with them. May be null.</param>
        /// <param name="reference">A control of the page whose font sets the spacing. May be null.</param>
        /// <param name="mode">0: one column, 1: as many as fit, 2: at most two.</param>
        public GroupBoxReorder(GroupBox[] boxes, Control container, IContainer components, Control reference, int mode)
        {
            this.container = container;
            this.mode = mode;
            if (reference != null && reference.Font != null)
                scale = Math.Max(1f, reference.Font.Height / DESIGN_FONT_HEIGHT);
            if (components != null) components.Add(this);

            if (boxes != null)
            {
                foreach (GroupBox b in boxes)
                {
                    if (b == null) continue;
                    listedOnce.Add(b);
                    current.Add(b);
                }
            }
            // Read now, before the page is shown: until then Visible is the designer's value.
            if (container != null)
            {
                int margin = scaled(DESIGN_MARGIN);
                foreach (Control c in container.Controls)
                {
                    GroupBox b = c as GroupBox;
                    if (b == null || listedOnce.Contains(b)) continue;
                    if (b.Visible && b.Left <= 2 * margin) fixedBoxes.Add(b);
                }
                container.Resize += container_Resize;
            }
        }

        /// <summary>
        /// Shows the boxes of all the lists, in the order given, and hides the other boxes the
        /// container has (see the class summary for header boxes). Null lists and null boxes are
        /// skipped; no list hides them all.
        /// </summary>
        public void changeGroupBox(params GroupBox[][] lists)
        {
            List<GroupBox> shown = new List<GroupBox>();
            if (lists != null)
            {
                foreach (GroupBox[] list in lists)
                {
                    if (list == null) continue;
                    foreach (GroupBox b in list)
                    {
                        if (b != null && !shown.Contains(b)) shown.Add(b);
                    }
                }
            }
            foreach (GroupBox b in shown)
            {
                listedOnce.Add(b);
                fixedBoxes.Remove(b);
            }
            current = shown;
            layout();
        }

        private void container_Resize(object sender, EventArgs e)
        {
            layout();
        }

        private int scaled(int designValue)
        {
            return (int)Math.Round(designValue * scale);
        }

        /// <summary>
        /// Places the current boxes and hides the unlisted ones. The positions are kept in
        /// scrolled-to-top coordinates, so a scrolled container gets them right as well.
        /// </summary>
        private void layout()
        {
            if (container == null || container.IsDisposed || laying) return;
            laying = true;
            container.SuspendLayout();
            try
            {
                foreach (Control c in container.Controls)
                {
                    GroupBox b = c as GroupBox;
                    if (b == null || current.Contains(b) || fixedBoxes.Contains(b)) continue;
                    b.Visible = false;
                }
                if (current.Count == 0) return;

                int margin = scaled(DESIGN_MARGIN);
                int gap = scaled(DESIGN_GAP);
                int top = scaled(DESIGN_TOP);
                int colWidth = 0;
                foreach (GroupBox b in current)
                    colWidth = Math.Max(colWidth, b.Width);

                int columns = 1;
                if (mode != 0)
                {
                    columns = Math.Max(1, (container.ClientSize.Width - margin + gap) / (colWidth + gap));
                    if (mode == 2) columns = Math.Min(columns, 2);
                }
                columns = Math.Min(columns, current.Count);

                ScrollableControl scroller = container as ScrollableControl;
                Point scroll = (scroller != null && scroller.AutoScroll) ? scroller.AutoScrollPosition : Point.Empty;

                // Each column starts below the header boxes that overlap it.
                int[] colTop = new int[columns];
                int[] colLeft = new int[columns];
                for (int k = 0; k < columns; k++)
                {
                    colLeft[k] = margin + k * (colWidth + gap);
                    colTop[k] = top;
                    foreach (GroupBox f in fixedBoxes)
                    {
                        int fLeft = f.Left - scroll.X;
                        int fBottom = f.Bottom - scroll.Y;
                        if (fLeft < colLeft[k] + colWidth && fLeft + f.Width > colLeft[k])
                            colTop[k] = Math.Max(colTop[k], fBottom + gap);
                    }
                }

                int total = 0;
                foreach (GroupBox b in current)
                    total += b.Height + gap;
                int share = total;
                foreach (int t in colTop)
                    share += t;
                share /= columns;

                int col = 0;
                int y = colTop[0];
                foreach (GroupBox b in current)
                {
                    // Move on when this box would take the column past its share, unless the
                    // column is still empty or it is the last one.
                    if (col < columns - 1 && y > colTop[col] && y + b.Height > share)
                    {
                        col++;
                        y = colTop[col];
                    }
                    b.Location = new Point(colLeft[col] + scroll.X, y + scroll.Y);
                    b.Visible = true;
                    y += b.Height + gap;
                }
            }
            finally
            {
                container.ResumeLayout(true);
                laying = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && container != null)
                container.Resize -= container_Resize;
            base.Dispose(disposing);
        }
    }
}
