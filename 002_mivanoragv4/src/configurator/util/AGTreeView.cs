using System;
using System.Drawing;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.util
{
    /// <summary>
    /// Owner-drawn tree whose check boxes are chosen per depth: CheckBoxList[level] says whether
    /// the nodes of that level (0 = top) have one; levels past the end of the list have none. A
    /// click on a box or the space key toggles TreeNode.Checked, which raises BeforeCheck and
    /// AfterCheck as usual; a ReadOnly tree shows the boxes but does not toggle them. The
    /// selected node is framed in RingColor.
    /// </summary>
    public class AGTreeView : TreeView
    {
        private bool[] checkBoxList = new bool[0];
        private Color ringColor = Color.OrangeRed;
        private bool readOnly;

        public AGTreeView()
        {
            // OwnerDrawAll hands the whole row to OnDrawNode, including the plus/minus glyph and
            // the check box.
            DrawMode = TreeViewDrawMode.OwnerDrawAll;
        }

        public bool[] CheckBoxList
        {
            get { return checkBoxList; }
            set
            {
                // Null becomes empty, so hasCheckBox never reads a null array and no level has a
                // box.
                checkBoxList = value ?? new bool[0];
                Invalidate();
            }
        }

        public Color RingColor
        {
            get { return ringColor; }
            set { ringColor = value; Invalidate(); }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; Invalidate(); }
        }

        private bool hasCheckBox(TreeNode node)
        {
            int level = node.Level;
            // With {false, true}, only level 1 has boxes; levels 0 and 2 and deeper have none.
            return level < checkBoxList.Length && checkBoxList[level];
        }

        private int checkBoxSize()
        {
            // ItemHeight 20 and font height 13 give min(14, 13) = 13. Like AGCheckBox, the size
            // never drops below 9.
            return Math.Max(9, Math.Min(ItemHeight - 6, Font.Height));
        }

        /// <summary>
        /// The box sits where the node's label starts; the text is drawn after it.
        /// </summary>
        private Rectangle checkBoxBounds(TreeNode node)
        {
            Rectangle label = node.Bounds;
            int size = checkBoxSize();
            return new Rectangle(label.X + 1, label.Y + (label.Height - size) / 2, size, size);
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            // If DrawMode is changed later, the base class takes back the drawing.
            if (DrawMode != TreeViewDrawMode.OwnerDrawAll)
            {
                base.OnDrawNode(e);
                return;
            }
            e.DrawDefault = false;
            TreeNode node = e.Node;
            Rectangle row = e.Bounds;
            // A node without area is not drawn.
            if (node == null || row.Width <= 0 || row.Height <= 0) return;

            Graphics g = e.Graphics;
            // An unset (empty) node colour falls back to the tree's colour. The same holds for
            // ForeColor below.
            Color back = node.BackColor.IsEmpty ? BackColor : node.BackColor;
            using (Brush b = new SolidBrush(back))
                g.FillRectangle(b, row);

            Rectangle label = node.Bounds;
            int x = label.X;
            int midY = row.Y + row.Height / 2;

            // The 8 px glyph is centred Indent/2 left of the label. It is drawn only when Indent
            // is at least 9, so that it ends at or before the label.
            if (ShowPlusMinus && node.Nodes.Count > 0 && Indent >= 9)
                drawGlyph(g, new Point(x - Indent / 2, midY), node.IsExpanded);

            if (hasCheckBox(node))
            {
                Rectangle box = checkBoxBounds(node);
                Color fill = (Enabled && !readOnly) ? SystemColors.Window : SystemColors.Control;
                using (Brush b = new SolidBrush(fill))
                    g.FillRectangle(b, box);
                using (Pen border = new Pen(SystemColors.ControlDarkDark))
                    g.DrawRectangle(border, box);
                if (node.Checked)
                    AGCheckBox.drawTick(g, box, Enabled ? ForeColor : SystemColors.GrayText);
                // With a box, the text follows it after a 4 px gap. Without one, it starts 2 px
                // into the label.
                x = box.Right + 4;
            }
            else
            {
                x += 2;
            }

            Color fore = Enabled ? (node.ForeColor.IsEmpty ? ForeColor : node.ForeColor) : SystemColors.GrayText;
            // Clamped so a node scrolled past the right edge gets zero width rather than a
            // negative one.
            Rectangle textRect = new Rectangle(x, row.Y, Math.Max(0, row.Right - x - 2), row.Height);
            // NoPrefix shows '&' literally instead of as a mnemonic underline.
            TextRenderer.DrawText(g, node.Text, node.NodeFont ?? Font, textRect, fore,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis
                | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);

            if (node == SelectedNode)
            {
                // The ring starts 1 px left of the label but never left of the row.
                int left = Math.Max(row.X, label.X - 1);
                using (Pen ring = new Pen(ringColor, 2))
                    g.DrawRectangle(ring, left + 1, row.Y + 1, Math.Max(1, row.Right - left - 3), row.Height - 3);
            }
        }

        /// <summary>
        /// The plus/minus box left of the label, where the native control takes the click.
        /// </summary>
        private void drawGlyph(Graphics g, Point center, bool expanded)
        {
            Rectangle r = new Rectangle(center.X - 4, center.Y - 4, 8, 8);
            using (Brush b = new SolidBrush(SystemColors.Window))
                g.FillRectangle(b, r);
            using (Pen p = new Pen(SystemColors.ControlDarkDark))
            {
                g.DrawRectangle(p, r);
                g.DrawLine(p, r.Left + 2, center.Y, r.Right - 2, center.Y);
                // The horizontal bar is always drawn. Adding the vertical one turns the minus into
                // a plus for collapsed nodes.
                if (!expanded)
                    g.DrawLine(p, center.X, r.Top + 2, center.X, r.Bottom - 2);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Base first, so the native control selects or expands before the box is tested.
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || readOnly) return;
            TreeNode node = GetNodeAt(e.X, e.Y);
            if (node == null || !hasCheckBox(node)) return;
            // The hit area is 2 px wider than the box on each side.
            if (Rectangle.Inflate(checkBoxBounds(node), 2, 2).Contains(e.X, e.Y))
                node.Checked = !node.Checked;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Space with Shift, Ctrl or Alt does not toggle, nor does a key already handled by a
            // KeyDown handler.
            if (e.Handled || readOnly || e.KeyCode != Keys.Space || e.Modifiers != Keys.None) return;
            TreeNode node = SelectedNode;
            if (node == null || !hasCheckBox(node)) return;
            node.Checked = !node.Checked;
            // Marking it handled stops the space key from being processed further.
            e.Handled = true;
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            // Checked may be set from code, so the row is repainted after every check change.
            Invalidate();
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            // Both the old and the new selected rows need repainting to move the ring.
            Invalidate();
        }
    }
}
