// Stand-in for the vendor's editor, grid, progress bar and status bar controls (UltraWinEditors,
// UltraWinGrid, UltraWinProgressBar, UltraWinStatusBar), built on the matching WinForms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>A text box; ValueChanged follows every change of Text.</summary>
    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        private UIElementBorderStyle _borderStyle;

        public event EventHandler ValueChanged;

        public bool AlwaysInEditMode { get; set; }

        public new UIElementBorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                // Every style other than None and Solid, including Inset, Raised, Rounded1 and
                // Rounded4, becomes the plain 3D border of a TextBox in this stub, whereas the
                // vendor's editor draws each border style itself.
                base.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None
                    : value == UIElementBorderStyle.Solid ? System.Windows.Forms.BorderStyle.FixedSingle
                    : System.Windows.Forms.BorderStyle.Fixed3D;
            }
        }

        public object Value { get { return Text; } set { Text = Convert.ToString(value); } }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
        }
    }

    public enum TickmarkLocation { Default, TopOrLeft, Middle, BottomOrRight }
    public enum TrackClickAction { Default, None, SmallChange, LargeChange, MoveToPosition }

    public class MidpointSettings
    {
        public int Extent { get; set; }
        public TickmarkLocation Location { get; set; }
        public int Value { get; set; }
        public DefaultableBoolean Visible { get; set; }
    }

    public class TickmarkSettings
    {
        public int Extent { get; set; }
        public int Frequency { get; set; }
        public DefaultableBoolean Visible { get; set; }
    }

    /// <summary>A track bar with the vendor's range and tick setting names.</summary>
    public class UltraTrackBar : TrackBar, ISupportInitialize
    {
        private readonly MidpointSettings _midpoint = new MidpointSettings();
        private readonly TickmarkSettings _major = new TickmarkSettings();
        private readonly TickmarkSettings _minor = new TickmarkSettings();

        public UltraTrackBar()
        {
            AutoSize = false;
            Maximum = 100;
        }

        public int MaxValue { get { return Maximum; } set { Maximum = value; } }

        public MidpointSettings MidpointSettings { get { return _midpoint; } }

        public TickmarkSettings TickmarkSettingsMajor { get { return _major; } }

        public TickmarkSettings TickmarkSettingsMinor { get { return _minor; } }

        public TrackClickAction TrackClickAction { get; set; }

        public void BeginInit() { }

        /// <summary>
        /// Only the major tick frequency is applied here; the midpoint settings, the minor tick
        /// settings and TrackClickAction are stored but ignored by this stub, while the vendor's
        /// track bar draws midpoints and minor ticks.
        /// </summary>
        public void EndInit()
        {
            if (_major.Frequency > 0) TickFrequency = _major.Frequency;
        }
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>A read-only grid showing the rows of its DataSource.</summary>
    public class UltraGrid : DataGridView
    {
        public UltraGrid()
        {
            // This stub makes the grid read-only, whereas the vendor's grid lets the user edit
            // cells unless told otherwise.
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
        }
    }
}

namespace Infragistics.Win.UltraWinProgressBar
{
    public enum ProgressBarStyle { Default, Continuous, Segmented }

    /// <summary>A painted progress bar showing the percentage done.</summary>
    public class UltraProgressBar : Control
    {
        private int _value, _minimum, _maximum = 100;

        public UltraProgressBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Appearance = new Appearance();
        }

        public Appearance Appearance { get; set; }

        public ProgressBarStyle Style { get; set; }

        public DefaultableBoolean UseFlatMode { get; set; }

        public int Minimum { get { return _minimum; } set { _minimum = value; Invalidate(); } }

        public int Maximum { get { return _maximum; } set { _maximum = value; Invalidate(); } }

        public int Value
        {
            get { return _value; }
            set { _value = Math.Max(_minimum, Math.Min(_maximum, value)); Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            e.Graphics.Clear(Appearance.BackColor.IsEmpty ? SystemColors.Window : Appearance.BackColor);
            int span = Math.Max(1, _maximum - _minimum);
            int done = (int)((long)(r.Width - 2) * (_value - _minimum) / span);
            e.Graphics.FillRectangle(SystemBrushes.Highlight, r.X + 1, r.Y + 1, done, r.Height - 2);
            using (Pen pen = new Pen(Appearance.BorderColor.IsEmpty ? SystemColors.ControlDark : Appearance.BorderColor))
                e.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
            string text = (100 * (_value - _minimum) / span) + "%";
            TextRenderer.DrawText(e.Graphics, text, Font, r, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}

namespace Infragistics.Win.UltraWinStatusBar
{
    /// <summary>A bar docked at the bottom that holds the status controls.</summary>
    public class UltraStatusBar : Panel
    {
        public UltraStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 23;
        }
    }
}
