/*
 * Borderless popup window that hosts a picker control like a drop-down menu. Show places it at a
 * point given relative to the owner control (or in screen coordinates when the owner is the hosted
 * control itself) with the given width; it hides itself when it loses activation, unless Locked is
 * set while a dialog of the hosted control is open. Shared by the colour pickers of OfficePickers
 * and of OlapControls, hence its namespace.
 */
namespace OlapControls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class ContextMenuForm : Form
    {
        private Control containedControl_;

        public ContextMenuForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.ControlBox = false;
            this.TopMost = true;
        }

        /// <summary>
        /// While true the popup stays open when it loses activation.
        /// </summary>
        public bool Locked { get; set; }

        public void SetContainingControl(Control control)
        {
            this.containedControl_ = control;
            control.Dock = DockStyle.Fill;
            this.Controls.Add(control);
        }

        public void Show(Control owner, Point location, int width)
        {
            Point screen = location;
            if (owner != null && owner != this.containedControl_ && !this.Contains(owner))
            {
                screen = owner.PointToScreen(location);
                Form ownerForm = owner.FindForm();
                if (ownerForm != null && ownerForm != this)
                    this.Owner = ownerForm;
            }
            this.Location = screen;
            this.Width = width;
            this.Show();
            this.Activate();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (!this.Locked)
                this.Hide();
        }
    }
}
