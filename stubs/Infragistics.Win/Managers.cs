// Stand-in for the vendor's component managers: UltraWinDock (UltraDockManager and its docking
// areas), UltraWinToolTip (UltraToolTipManager) and UltraMessageBox (UltraMessageBoxManager),
// built on WinForms panels, ToolTip and MessageBox.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>A pane around one control; Close hides its docking area, Show brings it back.</summary>
    public class DockableControlPane
    {
        private bool _closed;

        public DockableControlPane(Control control) { Control = control; }

        public Control Control { get; private set; }

        public string Text { get; set; }

        public bool Closed { get { return _closed; } set { if (value) Close(); else Show(); } }

        public bool IsVisible { get { return !_closed; } }

        public void Close()
        {
            _closed = true;
            // In this stub, Close hides the outermost WindowDockingArea around the control, so any
            // other pane in that area disappears too, whereas the vendor's manager closes only
            // this one pane.
            Area.Visible = false;
        }

        public void Show()
        {
            _closed = false;
            for (Control c = Control; c != null && !(c is Form); c = c.Parent) c.Visible = true;
        }

        public void Activate()
        {
            Show();
            Control.Focus();
        }

        /// <summary>The outermost docking area around the control, or the control itself.</summary>
        private Control Area
        {
            get
            {
                Control area = Control;
                for (Control c = Control.Parent; c != null; c = c.Parent)
                    if (c is WindowDockingArea) area = c;
                return area;
            }
        }
    }

    public class DockableControlPanesCollection : IEnumerable<DockableControlPane>
    {
        private readonly List<DockableControlPane> _list = new List<DockableControlPane>();

        public int Count { get { return _list.Count; } }

        public DockableControlPane this[int index] { get { return _list[index]; } }

        public void Add(DockableControlPane pane) { _list.Add(pane); }

        public IEnumerator<DockableControlPane> GetEnumerator() { return _list.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Knows the docked control panes (the Designer puts each control in a DockableWindow
    /// inside a WindowDockingArea and adds a DockableControlPane for it).</summary>
    public class UltraDockManager : Component, ISupportInitialize
    {
        private readonly DockableControlPanesCollection _panes = new DockableControlPanesCollection();

        public UltraDockManager() { }

        public UltraDockManager(IContainer container) { container.Add(this); }

        public DockableControlPanesCollection ControlPanes { get { return _panes; } }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>An edge area of the host form that holds docked windows.</summary>
    public class WindowDockingArea : Panel
    {
        public UltraDockManager Owner { get; set; }
    }

    public class DockableWindow : Panel
    {
        public UltraDockManager Owner { get; set; }
    }

    /// <summary>Holds the tabs of unpinned panes; kept empty by this stand-in.</summary>
    public class UnpinnedTabArea : Panel
    {
        public UltraDockManager Owner { get; set; }
    }

    public class AutoHideControl : Panel
    {
        public UltraDockManager Owner { get; set; }
    }
}

namespace Infragistics.Win.UltraWinToolTip
{
    public class UltraToolTipInfo
    {
        public UltraToolTipInfo() { }
        public UltraToolTipInfo(string text, string title) { ToolTipText = text; ToolTipTitle = title; }
        public string ToolTipText { get; set; }
        public string ToolTipTitle { get; set; }
    }

    /// <summary>Keeps a tip per control and shows it on hover or on request.</summary>
    public class UltraToolTipManager : Component
    {
        private readonly Dictionary<Control, UltraToolTipInfo> _tips = new Dictionary<Control, UltraToolTipInfo>();
        private readonly ToolTip _toolTip = new ToolTip();

        public UltraToolTipManager() { }

        public UltraToolTipManager(IContainer container) { container.Add(this); }

        public ContainerControl ContainingControl { get; set; }

        public void SetUltraToolTip(Control control, UltraToolTipInfo info)
        {
            _tips[control] = info;
            _toolTip.SetToolTip(control, info == null ? null : info.ToolTipText);
        }

        public UltraToolTipInfo GetUltraToolTip(Control control)
        {
            UltraToolTipInfo info;
            if (!_tips.TryGetValue(control, out info)) _tips[control] = info = new UltraToolTipInfo();
            return info;
        }

        /// <summary>Shows the control's tip at a screen point.</summary>
        public void ShowToolTip(Control control, bool hideOthers, Point screenLocation)
        {
            UltraToolTipInfo info;
            if (!_tips.TryGetValue(control, out info) || string.IsNullOrEmpty(info.ToolTipText)) return;
            _toolTip.ToolTipTitle = info.ToolTipTitle ?? string.Empty;
            _toolTip.Show(info.ToolTipText, control, control.PointToClient(screenLocation), 5000);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace Infragistics.Win.UltraMessageBox
{
    public enum MessageBoxStyle { Default, Standard, Vista }

    public class HelpInfo
    {
        public HelpInfo(string helpFilePath) { HelpFilePath = helpFilePath; }
        public string HelpFilePath { get; private set; }
    }

    /// <summary>What a message box shows: header, text (simple HTML markup) and footer, caption, buttons.</summary>
    public class UltraMessageBoxInfo
    {
        public UltraMessageBoxInfo() { }

        public UltraMessageBoxInfo(MessageBoxStyle style, IWin32Window owner, string header, string text, string footer,
            Image headerImage, Image contentImage, Image footerImage, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, DefaultableBoolean showHelpButton, HelpInfo helpInfo)
        {
            Style = style; Owner = owner; Header = header; Text = text; Footer = footer; Caption = caption;
            Buttons = buttons; Icon = icon; DefaultButton = defaultButton; ShowHelpButton = showHelpButton; HelpInfo = helpInfo;
        }

        public MessageBoxStyle Style { get; set; }
        public IWin32Window Owner { get; set; }
        public string Header { get; set; }
        public string Text { get; set; }
        public string Footer { get; set; }
        public string Caption { get; set; }
        public MessageBoxButtons Buttons { get; set; }
        public MessageBoxIcon Icon { get; set; }
        public MessageBoxDefaultButton DefaultButton { get; set; }
        public DefaultableBoolean ShowHelpButton { get; set; }
        public HelpInfo HelpInfo { get; set; }
    }

    /// <summary>Shows the message in a standard message box and returns the user's answer.</summary>
    public class UltraMessageBoxManager : Component
    {
        public UltraMessageBoxManager() { }

        public UltraMessageBoxManager(IContainer container) { container.Add(this); }

        /// <summary>
        /// In this stub, Style, the images, the help button and HelpInfo are ignored: the header,
        /// text and footer are stripped to plain lines, joined by blank lines and shown in a
        /// standard MessageBox, whereas the vendor's manager shows its own dialog with the markup
        /// formatted.
        /// </summary>
        public DialogResult ShowMessageBox(UltraMessageBoxInfo info)
        {
            List<string> parts = new List<string>();
            foreach (string part in new string[] { info.Header, info.Text, info.Footer })
                if (!string.IsNullOrEmpty(part)) parts.Add(PlainText(part));
            string message = string.Join(Environment.NewLine + Environment.NewLine, parts.ToArray());
            return info.Owner == null
                ? MessageBox.Show(message, info.Caption ?? string.Empty, info.Buttons, info.Icon, info.DefaultButton)
                : MessageBox.Show(info.Owner, message, info.Caption ?? string.Empty, info.Buttons, info.Icon, info.DefaultButton);
        }

        /// <summary>Turns the simple markup the callers write (br, span) into plain lines.</summary>
        internal static string PlainText(string markup)
        {
            string text = Regex.Replace(markup, @"<br\s*/?>", Environment.NewLine, RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]+>", string.Empty);
            return System.Net.WebUtility.HtmlDecode(text).Trim();
        }
    }
}
