/*
 * A combo box whose drop-down part is any control (DropDownControl): pressing the box opens the
 * control in a popup under it instead of the item list, raising DropDown before and
 * DropDownClosed after, as the list would. Escape (or a click elsewhere) closes the popup. The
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
        private ToolStripDropDown _popup;
        private ToolStripControlHost _host;
        private SizeMode _sizeMode = SizeMode.UseComboSize;
        private Size _dropSize = new Size(121, 106);
        private bool _allowResizeDropDown = true;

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
                _popup = new ToolStripDropDown();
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
            _host.Size = size;
            _dropDownControl.Size = size;
            _popup.Size = size;
            _popup.Show(this, new Point(0, Height));
            _dropDownControl.Focus();
        }

        public void HideDropDown()
        {
            if (_popup != null && _popup.Visible)
                _popup.Close();
        }

        private void popup_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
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
