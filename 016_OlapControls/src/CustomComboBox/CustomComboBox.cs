/*
 * A combo box whose drop-down part is any control (DropDownControl): pressing the box opens the
 * control in a popup under it instead of the item list, raising DropDown before and
 * DropDownClosed after, as the list would. Escape (or a click elsewhere) closes the popup, also
 * the Escape a derived box sends to close it (see SendKeys). A drop-down list shows only its
 * items, so the text set on one becomes its only item. The
 * popup size follows DropDownSizeMode: the combo width with DropDownHeight, the control's own
 * size (ControlSize), or DropSize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CustomComboBox
{
    public class CustomComboBox : ComboBox
    {
        public enum SizeMode
        {
            UseComboSize,
            UseControlSize,
            UseDropDownSize
        }

        private Control _dropDownControl;
        private Popup _popup;
        private ToolStripControlHost _host;
        private SizeMode _sizeMode = SizeMode.UseComboSize;
        private Size _dropSize = new Size(121, 106);
        private bool _allowResizeDropDown = true;
        private static CustomComboBox s_droppedDown;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control DropDownControl
        {
            get { return _dropDownControl; }
            set
            {
                if (_popup != null)
                {
                    _popup.Items.Clear();
                    _popup.Dispose();
                    _popup = null;
                }
                _dropDownControl = value;
                if (value == null) return;
                _host = new ToolStripControlHost(value);
                _host.Margin = Padding.Empty;
                _host.Padding = Padding.Empty;
                _host.AutoSize = false;
                _popup = new Popup();
                _popup.Padding = Padding.Empty;
                _popup.AutoSize = false;
                _popup.Items.Add(_host);
                _popup.Closed += new ToolStripDropDownClosedEventHandler(popup_Closed);
            }
        }

        public SizeMode DropDownSizeMode
        {
            get { return _sizeMode; }
            set { _sizeMode = value; }
        }

        public Size DropSize
        {
            get { return _dropSize; }
            set { _dropSize = value; }
        }

        public Size ControlSize
        {
            get { return _dropDownControl == null ? Size.Empty : _dropDownControl.Size; }
            set
            {
                if (_dropDownControl != null)
                    _dropDownControl.Size = value;
            }
        }

        public virtual bool AllowResizeDropDown
        {
            get { return _allowResizeDropDown; }
            set { _allowResizeDropDown = value; }
        }

        [Browsable(false)]
        public bool IsDroppedDown
        {
            get { return _popup != null && _popup.Visible; }
        }

        public void ShowDropDown()
        {
            if (_popup == null || _popup.Visible) return;
            OnDropDown(EventArgs.Empty);
            Size size;
            switch (_sizeMode)
            {
                case SizeMode.UseControlSize: size = _dropDownControl.Size; break;
                case SizeMode.UseDropDownSize: size = _dropSize; break;
                default: size = new Size(Width, DropDownHeight); break;
            }
            // The control takes the popup's font on being placed in it (Mono's tool strip font
            // is larger), and Mono's TreeView keeps the label widths laid out in the old one.
            _popup.Font = Font;
            _host.Size = size;
            _dropDownControl.Size = size;
            _popup.Size = size;
            // Mono's host centres a growing control in the host's old size, above the popup's top.
            _dropDownControl.Location = Point.Empty;
            _popup.Show(this, new Point(0, Height));
            s_droppedDown = this;
            _dropDownControl.Focus();
        }

        public void HideDropDown()
        {
            if (_popup != null && _popup.Visible)
                _popup.Escape();
        }

        private void popup_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            s_droppedDown = null;
            OnDropDownClosed(EventArgs.Empty);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (_dropDownControl == null)
            {
                base.OnMouseDown(e);
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                if (IsDroppedDown) HideDropDown(); else ShowDropDown();
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    Items.Clear();
                    if (!string.IsNullOrEmpty(value))
                        Items.Add(value);
                }
                base.Text = value;
            }
        }

        /// <summary>
        /// The keys a derived box sends: "{ESC}" closes the open popup at once, as Escape does.
        /// Mono's SendKeys sends to the active window, which it finds none of without a window
        /// manager, and loses the key's code on the way, so the Escape would reach no popup.
        /// </summary>
        protected static class SendKeys
        {
            public static void Send(string keys)
            {
                if (keys == "{ESC}" && s_droppedDown != null)
                    s_droppedDown.HideDropDown();
                else
                    System.Windows.Forms.SendKeys.Send(keys);
            }
        }

        /// <summary>
        /// The popup, closed as Escape pressed in it closes it: Mono's Close leaves the popup holding
        /// the keyboard, so that the next key or click reaches the closed, later disposed, popup.
        /// </summary>
        private class Popup : ToolStripDropDown
        {
            public void Escape()
            {
                ProcessDialogKey(Keys.Escape);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (_dropDownControl != null && (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down)))
            {
                ShowDropDown();
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _popup != null)
            {
                _popup.Items.Clear();
                _popup.Dispose();
                _popup = null;
            }
            base.Dispose(disposing);
        }
    }
}
