/*
 * Draws a radio button entirely in OnPaint. The layers are an optional focus background, a circle
 * filled according to state with a dot when checked, the text beside it, and a focus frame on top.
 * Colour and ReadOnly setters and the state-change overrides only record the change and
 * invalidate, so the next paint shows it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.util
{
    /// <summary>
    /// Radio button painted by the program, in the style of AGCheckBox: the circle is filled with
    /// EditableColor while the user may change it and grey when ReadOnly or disabled, and the
    /// focused button gets a FocusedColor background and a FocusedRingColor frame. A ReadOnly
    /// button ignores clicks and keys, but can still be set from code.
    /// </summary>
    public class AGRadioButton : RadioButton
    {
        private Color editableColor = Color.LightCyan;
        /// <summary>
        /// Transparent by default, so OnPaint skips the focus background until a visible colour is
        /// set.
        /// </summary>
        private Color focusedColor = Color.Transparent;
        private Color focusedRingColor = Color.DarkOrange;
        private bool readOnly;

        public AGRadioButton()
        {
            // UserPaint hands all drawing to OnPaint, the double buffer avoids flicker between the
            // layers, and ResizeRedraw repaints the whole control on resize.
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

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; Invalidate(); }
        }

        /// <summary>
        /// The base class checks the button here (mouse, keys and arrow-key focus alike); a
        /// ReadOnly button neither checks nor raises Click.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (readOnly) return;
            base.OnClick(e);
        }

        /// <summary>
        /// Checked, focus and Enabled all change what OnPaint draws, so these overrides request a
        /// repaint after the base handling.
        /// </summary>
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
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
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle client = ClientRectangle;
            if (client.Width <= 0 || client.Height <= 0) return;

            bool focused = Focused;
            if (focused && focusedColor.A > 0)
            {
                using (Brush b = new SolidBrush(focusedColor))
                    g.FillRectangle(b, client);
            }

            // The circle follows the font but leaves 2 pixels of margin and is never under 9.
            // Height 24 with Font.Height 15 gives 15 at (2, 4); height 10 gives 9 at (2, 0).
            int size = Math.Max(9, Math.Min(client.Height - 4, Font.Height));
            Rectangle circle = new Rectangle(2, (client.Height - size) / 2, size, size);
            bool editable = Enabled && !readOnly;
            // ReadOnly and disabled both fill with SystemColors.Control, but only disabled greys
            // the border, dot and text.
            Color fill = editable ? editableColor : SystemColors.Control;

            SmoothingMode old = g.SmoothingMode;
            // Anti-aliasing applies only to the ellipses and is restored after them, so the text
            // and frame use the Graphics' previous mode.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (fill.A > 0)
            {
                using (Brush b = new SolidBrush(fill))
                    g.FillEllipse(b, circle);
            }
            using (Pen border = new Pen(Enabled ? SystemColors.ControlDarkDark : SystemColors.ControlDark))
                g.DrawEllipse(border, circle);
            if (Checked)
            {
                // The dot is inset by a quarter of the circle size, at least 2: a 15-pixel circle
                // gets a 9-pixel dot, a 9-pixel circle a 5-pixel dot.
                Rectangle dot = Rectangle.Inflate(circle, -Math.Max(2, size / 4), -Math.Max(2, size / 4));
                using (Brush b = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                    g.FillEllipse(b, dot);
            }
            g.SmoothingMode = old;

            // The text starts 4 pixels right of the circle, at x 21 for a 15-pixel circle.
            Rectangle textRect = new Rectangle(circle.Right + 4, 0, client.Width - circle.Right - 4, client.Height);
            TextRenderer.DrawText(g, Text, Font, textRect, Enabled ? ForeColor : SystemColors.GrayText,
                AGCheckBox.textFlags(TextAlign));

            if (focused)
            {
                // Width - 1 and Height - 1 keep the one-pixel frame inside the client area, since
                // DrawRectangle covers the right and bottom edge too.
                using (Pen ring = new Pen(focusedRingColor))
                    g.DrawRectangle(ring, 0, 0, client.Width - 1, client.Height - 1);
            }
        }
    }
}
