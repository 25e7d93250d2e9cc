// Stand-in for the vendor's Infragistics.Win.Misc controls (UltraPanel, UltraExpandableGroupBox,
// UltraExpandableGroupBoxPanel, UltraSplitter), built on WinForms panels and splitters.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>A panel whose children live in ClientArea, which is always Controls[0].</summary>
    public class UltraPanel : Control
    {
        private readonly ClientAreaPanel _clientArea;
        private Appearance _appearance;
        private UIElementBorderStyle _borderStyle;

        public UltraPanel()
        {
            _clientArea = new ClientAreaPanel(this);
            _clientArea.Dock = DockStyle.Fill;
            Controls.Add(_clientArea);
            Appearance = new Appearance();
        }

        public Panel ClientArea { get { return _clientArea; } }

        public Appearance Appearance
        {
            get { return _appearance; }
            set
            {
                _appearance = value ?? new Appearance();
                _appearance.Changed += delegate { ApplyAppearance(); };
                ApplyAppearance();
            }
        }

        public UIElementBorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; ApplyAppearance(); }
        }

        private void ApplyAppearance()
        {
            _clientArea.BackColor = _appearance.BackColor.IsEmpty ? SystemColors.Control : _appearance.BackColor;
            Color border = Appearance.BorderOf(_borderStyle, _appearance);
            // Every border style that is not None is drawn here as a square one-pixel frame, the
            // panel's own BackColor showing through a one-pixel padding, whereas the vendor's
            // panel draws rounded and 3D styles as such.
            Padding = border.IsEmpty ? Padding.Empty : new Padding(1);
            BackColor = border.IsEmpty ? _clientArea.BackColor : border;
            _clientArea.Invalidate();
        }

        /// <summary>Paints the client area; subclasses draw their content here.</summary>
        protected virtual void OnPaintClient(PaintEventArgs e)
        {
        }

        private class ClientAreaPanel : Panel
        {
            private readonly UltraPanel _owner;
            public ClientAreaPanel(UltraPanel owner) { _owner = owner; DoubleBuffered = true; ResizeRedraw = true; }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                _owner.OnPaintClient(e);
            }
        }
    }

    public class UltraExpandableGroupBoxPanel : Panel
    {
    }

    /// <summary>A titled box that folds to its header; ExpandedStateChanged follows each change.</summary>
    public class UltraExpandableGroupBox : Control
    {
        private const int HeaderHeight = 20;
        private readonly CheckBox _header = new CheckBox();
        private Size _expandedSize;
        private bool _expanded = true;

        public event EventHandler ExpandedStateChanged;

        public UltraExpandableGroupBox()
        {
            _header.Appearance = System.Windows.Forms.Appearance.Button;
            _header.FlatStyle = FlatStyle.Flat;
            _header.TextAlign = ContentAlignment.MiddleLeft;
            _header.Checked = true;
            _header.Dock = DockStyle.Top;
            _header.Height = HeaderHeight;
            _header.CheckedChanged += delegate { Expanded = _header.Checked; };
            Controls.Add(_header);
        }

        public override string Text
        {
            get { return base.Text; }
            // In this stub, the expanded state is shown by a "- " or "+ " prefix on the header
            // button's text, whereas the vendor's group box draws its own expansion indicator and
            // leaves the text as set.
            set { base.Text = value; _header.Text = (_expanded ? "- " : "+ ") + value; }
        }

        public Size ExpandedSize
        {
            get { return _expandedSize.IsEmpty ? Size : _expandedSize; }
            set { _expandedSize = value; if (_expanded) Size = value; }
        }

        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                if (value == _expanded) return;
                if (!value) _expandedSize = Size;
                _expanded = value;
                _header.Checked = value;
                Text = base.Text;
                Height = value ? ExpandedSize.Height : HeaderHeight;
                foreach (Control c in Controls) if (c != _header) c.Visible = value;
                if (ExpandedStateChanged != null) ExpandedStateChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is UltraExpandableGroupBoxPanel)
            {
                e.Control.Dock = DockStyle.Fill;
                e.Control.BringToFront();
            }
        }
    }

    public delegate void SplitterDragCompletedEventHandler(object sender, SplitterDragCompletedEventArgs e);

    public class SplitterDragCompletedEventArgs : EventArgs
    {
    }

    /// <summary>A splitter that raises SplitterDragCompleted when a drag ends.</summary>
    public class UltraSplitter : Splitter
    {
        public event SplitterDragCompletedEventHandler SplitterDragCompleted;

        public int RestoreExtent { get; set; }

        protected override void OnSplitterMoved(SplitterEventArgs sevent)
        {
            base.OnSplitterMoved(sevent);
            if (SplitterDragCompleted != null) SplitterDragCompleted(this, new SplitterDragCompletedEventArgs());
        }
    }
}
