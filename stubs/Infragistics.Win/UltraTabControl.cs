// Stand-in for the vendor's UltraWinTabControl (UltraTabControl, UltraTab, UltraTabPageControl,
// UltraTabSharedControlsPage): a strip of tab buttons above the page of the selected tab.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
    public enum UltraTabControlStyle { Default, Flat, Office2007Ribbon, PropertyPage, VisualStudio2005 }

    public delegate void ActiveTabChangedEventHandler(object sender, ActiveTabChangedEventArgs e);

    public class ActiveTabChangedEventArgs : EventArgs
    {
        public ActiveTabChangedEventArgs(UltraTab tab, UltraTab previousTab) { Tab = tab; PreviousTab = previousTab; }
        public UltraTab Tab { get; private set; }
        public UltraTab PreviousTab { get; private set; }
    }

    /// <summary>The panel that holds the controls of one tab.</summary>
    public class UltraTabPageControl : Panel
    {
        public UltraTab Tab { get; internal set; }
    }

    /// <summary>Holds controls meant for every tab (kept, not shown, by this stand-in).</summary>
    public class UltraTabSharedControlsPage : UltraTabPageControl
    {
    }

    public class UltraTab
    {
        private UltraTabPageControl _page;
        private bool _visible = true;
        private string _text = string.Empty;
        internal UltraTabControl Owner;
        internal readonly ToolStripButton Button = new ToolStripButton();

        public UltraTab() { Button.Click += delegate { Selected = true; }; }

        public UltraTab(string key, string text) : this() { Key = key; Text = text; }

        public string Key { get; set; }

        public string Text { get { return _text; } set { _text = value ?? string.Empty; Button.Text = _text; } }

        public UltraTabPageControl TabPage
        {
            get { return _page; }
            set { _page = value; if (value != null) value.Tab = this; if (Owner != null) Owner.LayoutPages(); }
        }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                Button.Visible = value;
                if (!value && Selected && Owner != null) Owner.SelectFirstVisible();
            }
        }

        public bool Selected
        {
            get { return Owner != null && Owner.SelectedTab == this; }
            set { if (value && Owner != null) Owner.SelectedTab = this; }
        }

        public override string ToString() { return Text; }
    }

    public class UltraTabsCollection : IEnumerable<UltraTab>
    {
        private readonly List<UltraTab> _list = new List<UltraTab>();
        private readonly UltraTabControl _owner;

        internal UltraTabsCollection(UltraTabControl owner) { _owner = owner; }

        public int Count { get { return _list.Count; } }

        public UltraTab this[int index] { get { return _list[index]; } }

        /// <summary>The tab with this key, compared without case; null when none has it.</summary>
        public UltraTab this[string key]
        {
            get { return _list.Find(t => string.Equals(t.Key, key, StringComparison.OrdinalIgnoreCase)); }
        }

        public void Add(UltraTab tab)
        {
            _list.Add(tab);
            _owner.Attach(tab);
        }

        public void AddRange(UltraTab[] tabs)
        {
            foreach (UltraTab tab in tabs) Add(tab);
        }

        public IEnumerator<UltraTab> GetEnumerator() { return _list.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    [DefaultEvent("ActiveTabChanged")]
    public class UltraTabControl : Control, ISupportInitialize
    {
        private readonly ToolStrip _strip = new ToolStrip();
        private readonly UltraTabsCollection _tabs;
        private UltraTab _selected;
        private bool _initializing;

        public event ActiveTabChangedEventHandler ActiveTabChanged;

        public UltraTabControl()
        {
            _tabs = new UltraTabsCollection(this);
            _strip.GripStyle = ToolStripGripStyle.Hidden;
            _strip.Dock = DockStyle.Top;
            _strip.RenderMode = ToolStripRenderMode.System;
            Controls.Add(_strip);
        }

        public UltraTabsCollection Tabs { get { return _tabs; } }

        public UltraTabSharedControlsPage SharedControlsPage { get; set; }

        /// <summary>
        /// Style is only stored in this stub and the strip always draws as a system-rendered
        /// ToolStrip, whereas the library's control changes its look with this style.
        /// </summary>
        public UltraTabControlStyle Style { get; set; }

        public UltraTab ActiveTab { get { return _selected; } set { SelectedTab = value; } }

        public UltraTab SelectedTab
        {
            get { return _selected; }
            set
            {
                if (value == _selected) return;
                UltraTab previous = _selected;
                _selected = value;
                LayoutPages();
                if (!_initializing && ActiveTabChanged != null) ActiveTabChanged(this, new ActiveTabChangedEventArgs(value, previous));
            }
        }

        public void BeginInit() { _initializing = true; }

        public void EndInit()
        {
            _initializing = false;
            if (_selected == null) SelectFirstVisible();
            LayoutPages();
        }

        internal void Attach(UltraTab tab)
        {
            tab.Owner = this;
            _strip.Items.Add(tab.Button);
            if (tab.TabPage != null && tab.TabPage.Parent != this) Controls.Add(tab.TabPage);
            if (_selected == null && tab.Visible && !_initializing) SelectedTab = tab;
            LayoutPages();
        }

        internal void SelectFirstVisible()
        {
            foreach (UltraTab tab in _tabs)
                if (tab.Visible) { SelectedTab = tab; return; }
            SelectedTab = null;
        }

        /// <summary>Shows the selected tab's page under the strip and hides the other pages.</summary>
        internal void LayoutPages()
        {
            Rectangle area = new Rectangle(0, _strip.Height, ClientSize.Width, Math.Max(0, ClientSize.Height - _strip.Height));
            foreach (Control c in Controls)
                if (c is UltraTabPageControl) c.Visible = false;
            foreach (UltraTab tab in _tabs)
            {
                tab.Button.Checked = tab == _selected;
                if (tab == _selected && tab.TabPage != null)
                {
                    tab.TabPage.Bounds = area;
                    tab.TabPage.Visible = true;
                }
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            LayoutPages();
        }
    }
}
