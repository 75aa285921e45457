using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.util
{
    /// <summary>
    /// Check box painted by the program: the box is filled with EditableColor while the user may
    /// change it and grey when ReadOnly or disabled, the tick is drawn in TickColor, and the
    /// focused box gets a FocusedColor background and a FocusedRingColor frame. LeftAlight puts
    /// the box left of the text (otherwise right of it). A ReadOnly box ignores clicks and keys
    /// but can still be set from code; display-only pages use it for status bits.
    /// </summary>
    public class AGCheckBox : CheckBox
    {
        private Color editableColor = Color.LightCyan;
        private Color focusedColor = Color.Transparent;
        private Color focusedRingColor = Color.DarkOrange;
        private Color tickColor = SystemColors.ControlText;
        private bool leftAlight = true;
        private bool readOnly;

        public AGCheckBox()
        {
            // UserPaint makes OnPaint draw the whole control, and double buffering keeps it from
            // flickering. ResizeRedraw is needed because the box position and size come from the
            // client size, so the whole control must be repainted on resize.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public Color EditableColor
        {
            get { return editableColor; }
            set { editableColor = value; Invalidate(); }
        }

        public Color FocusedColor
        {
            get { return focusedColor; }
            set { focusedColor = value; Invalidate(); }
        }

        public Color FocusedRingColor
        {
            get { return focusedRingColor; }
            set { focusedRingColor = value; Invalidate(); }
        }

        public Color TickColor
        {
            get { return tickColor; }
            set { tickColor = value; Invalidate(); }
        }

        public bool LeftAlight
        {
            get { return leftAlight; }
            set { leftAlight = value; Invalidate(); }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; Invalidate(); }
        }

        /// <summary>
        /// The base class toggles the box here (for mouse and space key alike); a ReadOnly box
        /// neither toggles nor raises Click.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (readOnly) return;
            base.OnClick(e);
        }

        protected override void OnCheckStateChanged(EventArgs e)
        {
            base.OnCheckStateChanged(e);
            // A ReadOnly box can still be set from code, and this repaint is what shows the new
            // state.
            Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus changes the background and the ring, so both focus events must repaint.
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Enabled switches the fill, border, tick and text colours.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle client = ClientRectangle;
            // With an empty client area there is nothing to draw and the layout below would go
            // negative.
            if (client.Width <= 0 || client.Height <= 0) return;

            bool focused = Focused;
            // The default Transparent (A = 0) skips the fill and leaves the background as painted.
            if (focused && focusedColor.A > 0)
            {
                using (Brush b = new SolidBrush(focusedColor))
                    g.FillRectangle(b, client);
            }

            // Box side: client height 20 and font height 15 give min(16, 15) = 15. A 10 px client
            // gives min(6, 15) = 6, raised to the floor of 9, so the box can stick out of a very
            // small control.
            int size = Math.Max(9, Math.Min(client.Height - 4, Font.Height));
            int boxY = (client.Height - size) / 2;
            Rectangle box = leftAlight
                ? new Rectangle(2, boxY, size, size)
                : new Rectangle(client.Width - size - 3, boxY, size, size);
            bool editable = Enabled && !readOnly;
            Color fill = editable ? editableColor : SystemColors.Control;
            if (fill.A > 0)
            {
                using (Brush b = new SolidBrush(fill))
                    g.FillRectangle(b, box);
            }
            using (Pen border = new Pen(Enabled ? SystemColors.ControlDarkDark : SystemColors.ControlDark))
                g.DrawRectangle(border, box);

            Color tick = Enabled ? tickColor : SystemColors.GrayText;
            if (CheckState == CheckState.Checked)
            {
                drawTick(g, box, tick);
            }
            else if (CheckState == CheckState.Indeterminate)
            {
                // Indeterminate is a solid square inset 3 px per side, e.g. a 15 px box gives a 9
                // x 9 square.
                Rectangle inner = Rectangle.Inflate(box, -3, -3);
                using (Brush b = new SolidBrush(tick))
                    g.FillRectangle(b, inner);
            }

            // The text keeps a 4 px gap from the box on whichever side the box is on. On a very
            // narrow control the width can come out zero or negative.
            Rectangle textRect = leftAlight
                ? new Rectangle(box.Right + 4, 0, client.Width - box.Right - 4, client.Height)
                : new Rectangle(0, 0, box.Left - 4, client.Height);
            TextRenderer.DrawText(g, Text, Font, textRect, Enabled ? ForeColor : SystemColors.GrayText,
                textFlags(TextAlign));

            // The ring is drawn last so it lies over the fill and the text. The -1 keeps its
            // one-pixel-wider outline inside the client area.
            if (focused)
            {
                using (Pen ring = new Pen(focusedRingColor))
                    g.DrawRectangle(ring, 0, 0, client.Width - 1, client.Height - 1);
            }
        }

        internal static void drawTick(Graphics g, Rectangle box, Color color)
        {
            // Pen width is one seventh of the box, at least 1.5: a 14 px box gives 2.
            float w = Math.Max(1.5f, box.Width / 7f);
            // The points are fractions of the box. For box (2, 3, 15, 15) they are (5, 10.5),
            // (8.3, 14.25) and (14, 6.75).
            PointF[] pts =
            {
                new PointF(box.Left + box.Width * 0.2f, box.Top + box.Height * 0.5f),
                new PointF(box.Left + box.Width * 0.42f, box.Top + box.Height * 0.75f),
                new PointF(box.Left + box.Width * 0.8f, box.Top + box.Height * 0.25f)
            };
            // The Graphics belongs to the caller (AGTreeView draws its rows with it too), so its
            // smoothing mode is put back.
            SmoothingMode old = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen p = new Pen(color, w))
                g.DrawLines(p, pts);
            g.SmoothingMode = old;
        }

        /// <summary>
        /// Text flags for a ContentAlignment: its vertical and horizontal placement, with word
        /// wrap and an ellipsis for text that does not fit.
        /// </summary>
        internal static TextFormatFlags textFlags(ContentAlignment align)
        {
            TextFormatFlags f = TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis;
            switch (align)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    f |= TextFormatFlags.Top;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    f |= TextFormatFlags.Bottom;
                    break;
                // Middle* and any other value centre vertically.
                default:
                    f |= TextFormatFlags.VerticalCenter;
                    break;
            }
            switch (align)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    f |= TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    f |= TextFormatFlags.Right;
                    break;
                // Left alignments and any value not listed fall back to Left.
                default:
                    f |= TextFormatFlags.Left;
                    break;
            }
            return f;
        }
    }
}
