using System;
using System.Drawing;
using System.Windows.Forms;
using mivanor.agv4.uipages.simpleui.util;

namespace mivanor.agv4.uipages.simpleui.msgbox
{
    /// <summary>
    /// A borderless list of options that opens under the control that was clicked, in the face
    /// colours. A click on an option closes it and hands the option to the caller's handler;
    /// leaving it (Esc or a click elsewhere) closes it without a choice.
    /// </summary>
    public class MenuStripPopupForm : Form
    {
        public delegate void ProcessHandler(Control sender, object selectedObject, int selectedIndex);

        private readonly Control sender;
        private readonly object[] items;
        private readonly ProcessHandler handler;
        private bool chosen;

        private MenuStripPopupForm(Control sender, object[] items, ProcessHandler handler, int width)
        {
            this.sender = sender;
            this.items = items;
            this.handler = handler;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.KeyPreview = true;
            this.BackColor = ColorUtil.TextColor;
            this.Padding = new Padding(1);
            int h = Math.Max(40, sender.Font.Height + 12);
            for (int i = items.Length - 1; i >= 0; i--)
            {
                Button btn = new Button();
                btn.Dock = DockStyle.Top;
                btn.Height = h;
                btn.Font = sender.Font;
                btn.TextAlign = ContentAlignment.MiddleLeft;
                btn.Tag = i;
                btn.Name = "item" + i;
                ColorUtil.generateButtonObject(btn, items[i] + "", false);
                btn.Click += onItemClick;
                this.Controls.Add(btn);
            }
            this.ClientSize = new Size(Math.Max(width, 80), h * items.Length + 2);
        }

        /// <summary>
        /// Shows the options under sender (x: left edge on the screen, -1 for sender's left edge),
        /// width pixels wide, and returns the form.
        /// </summary>
        public static MenuStripPopupForm showDiaglogMessage(Control sender, object[] items, ProcessHandler handler, int width, int x = -1)
        {
            MenuStripPopupForm frm = new MenuStripPopupForm(sender, items, handler, width);
            Point pt = sender.PointToScreen(new Point(0, sender.Height));
            frm.Location = new Point(x >= 0 ? x : pt.X, pt.Y);
            frm.Show(sender.FindForm());
            frm.Activate();
            return frm;
        }

        private void onItemClick(object s, EventArgs e)
        {
            if (chosen) return;
            chosen = true;
            int ix = (int)((Control)s).Tag;
            Close();
            if (handler != null) handler(sender, items[ix], ix);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (!chosen && !IsDisposed) BeginInvoke((Action)Close);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape) Close();
        }
    }
}
