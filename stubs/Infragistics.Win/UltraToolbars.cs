// Stand-in for the vendor's UltraWinToolbars (UltraToolbarsManager, UltraToolbar, the tools and the
// dock areas), built on WinForms ToolStrips: tools found by key (without case), shared state that
// every instance of a tool shows, and ToolClick for each click.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum ToolbarStyle { Default, OfficeXP, Office2003, Office2007, VisualStudio2005 }
    public enum DockedPosition { Top, Bottom, Left, Right, Floating }
    public enum GrabHandleStyle { Default, None, Standard, Office2003 }
    public enum ToolDisplayStyle { Default, DefaultForToolType, ImageOnlyOnToolbars, TextOnlyAlways, TextOnlyInMenus, ImageAndText }

    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    public class ToolClickEventArgs : EventArgs
    {
        public ToolClickEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; private set; }
    }

    public class AppearancesSmall
    {
        private Appearance _appearance;
        internal Action Changed;

        public Appearance Appearance
        {
            get { return _appearance ?? (Appearance = new Appearance()); }
            set
            {
                _appearance = value;
                if (value != null) value.Changed += delegate { if (Changed != null) Changed(); };
                if (Changed != null) Changed();
            }
        }
    }

    /// <summary>What all instances of a tool share; each change shows on every instance at once.</summary>
    public class SharedProps
    {
        private readonly ToolBase _tool;
        private string _caption = string.Empty, _toolTipText;
        private bool _enabled = true, _visible = true;
        private ToolDisplayStyle _displayStyle;
        private readonly AppearancesSmall _appearancesSmall = new AppearancesSmall();

        internal SharedProps(ToolBase tool)
        {
            _tool = tool;
            _appearancesSmall.Changed = tool.UpdateItems;
        }

        public string Caption { get { return _caption; } set { _caption = value ?? string.Empty; _tool.UpdateItems(); } }
        public string ToolTipText { get { return _toolTipText; } set { _toolTipText = value; _tool.UpdateItems(); } }
        public bool Enabled { get { return _enabled; } set { _enabled = value; _tool.UpdateItems(); } }
        public bool Visible { get { return _visible; } set { _visible = value; _tool.UpdateItems(); } }
        public ToolDisplayStyle DisplayStyle { get { return _displayStyle; } set { _displayStyle = value; _tool.UpdateItems(); } }
        public AppearancesSmall AppearancesSmall { get { return _appearancesSmall; } }
    }

    public class InstanceProps
    {
        public bool IsFirstInGroup { get; set; }
    }

    /// <summary>A tool; the manager's root tool with the same key holds the state of all its instances.</summary>
    public abstract class ToolBase
    {
        private readonly SharedProps _sharedProps;
        private readonly InstanceProps _instanceProps = new InstanceProps();
        internal readonly List<ToolStripItem> Items = new List<ToolStripItem>();
        internal UltraToolbarsManager Manager;

        protected ToolBase(string key)
        {
            Key = key;
            _sharedProps = new SharedProps(this);
        }

        public string Key { get; private set; }
        public object Tag { get; set; }
        public SharedProps SharedProps { get { return _sharedProps; } }
        public SharedProps SharedPropsInternal { get { return _sharedProps; } }
        public InstanceProps InstanceProps { get { return _instanceProps; } }

        public override string ToString() { return Key; }

        internal virtual ToolStripItem CreateItem()
        {
            ToolStripButton button = new ToolStripButton();
            button.Click += delegate { OnClick(); };
            return button;
        }

        internal virtual void OnClick()
        {
            if (Manager != null) Manager.OnToolClick(this);
        }

        internal void UpdateItems()
        {
            foreach (ToolStripItem item in Items) UpdateItem(item);
        }

        internal virtual void UpdateItem(ToolStripItem item)
        {
            item.Text = _sharedProps.Caption;
            item.ToolTipText = _sharedProps.ToolTipText ?? _sharedProps.Caption.Replace("&", "");
            item.Enabled = _sharedProps.Enabled;
            item.Visible = _sharedProps.Visible;
            Image image = Appearance.ResolveImage(_sharedProps.AppearancesSmall.Appearance.Image, null);
            item.Image = image;
            ToolDisplayStyle style = _sharedProps.DisplayStyle;
            item.DisplayStyle = style == ToolDisplayStyle.ImageAndText ? ToolStripItemDisplayStyle.ImageAndText
                : style == ToolDisplayStyle.TextOnlyAlways || image == null ? ToolStripItemDisplayStyle.Text
                : ToolStripItemDisplayStyle.Image;
        }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }
    }

    /// <summary>A button that toggles Checked on each click, before ToolClick.</summary>
    public class StateButtonTool : ButtonTool
    {
        private bool _checked;

        public StateButtonTool(string key) : base(key) { }

        /// <summary>
        /// The customizer caption is ignored in this stub, whereas the library keeps it as the
        /// caption shown for the tool when the toolbars are customized.
        /// </summary>
        public StateButtonTool(string key, string customizerCaption) : base(key) { }

        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; UpdateItems(); }
        }

        internal override void OnClick()
        {
            Checked = !Checked;
            base.OnClick();
        }

        internal override void UpdateItem(ToolStripItem item)
        {
            base.UpdateItem(item);
            ((ToolStripButton)item).Checked = _checked;
        }
    }

    public class LabelTool : ToolBase
    {
        public LabelTool(string key) : base(key) { }

        internal override ToolStripItem CreateItem() { return new ToolStripLabel(); }
    }

    /// <summary>A drop-down list; choosing an entry raises ToolClick.</summary>
    public class ComboBoxTool : ToolBase
    {
        public ComboBoxTool(string key) : base(key) { }

        /// <summary>
        /// In this stub ValueList is only stored and never used to fill the combo, so the drop-down
        /// opens with no entries, whereas the library's combo tool lists the items of its
        /// ValueList.
        /// </summary>
        public ValueList ValueList { get; set; }

        internal override ToolStripItem CreateItem()
        {
            ToolStripComboBox combo = new ToolStripComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.SelectedIndexChanged += delegate { OnClick(); };
            return combo;
        }

        internal override void UpdateItem(ToolStripItem item)
        {
            base.UpdateItem(item);
            item.Text = string.Empty;
        }
    }

    /// <summary>A button that drops down its Control.</summary>
    public class PopupControlContainerTool : ToolBase
    {
        public PopupControlContainerTool(string key) : base(key) { }

        public Control Control { get; set; }

        internal override ToolStripItem CreateItem()
        {
            ToolStripDropDownButton button = new ToolStripDropDownButton();
            button.DropDownOpening += delegate
            {
                button.DropDownItems.Clear();
                if (Control != null) button.DropDownItems.Add(new ToolStripControlHost(Control));
            };
            button.Click += delegate { OnClick(); };
            return button;
        }
    }

    public class ToolsCollection : IEnumerable<ToolBase>
    {
        private readonly List<ToolBase> _list = new List<ToolBase>();
        private readonly Action<ToolBase> _added;

        internal ToolsCollection(Action<ToolBase> added) { _added = added; }

        public int Count { get { return _list.Count; } }

        public ToolBase this[int index] { get { return _list[index]; } }

        /// <summary>The tool with this key, compared without case; callers spell some keys in two casings.</summary>
        public ToolBase this[string key]
        {
            get
            {
                ToolBase tool = _list.Find(t => string.Equals(t.Key, key, StringComparison.OrdinalIgnoreCase));
                if (tool == null) throw new KeyNotFoundException("No tool with key " + key);
                return tool;
            }
        }

        public bool Exists(string key) { return _list.Exists(t => string.Equals(t.Key, key, StringComparison.OrdinalIgnoreCase)); }

        public void Add(ToolBase tool)
        {
            _list.Add(tool);
            if (_added != null) _added(tool);
        }

        public void AddRange(ToolBase[] tools)
        {
            foreach (ToolBase tool in tools) Add(tool);
        }

        public IEnumerator<ToolBase> GetEnumerator() { return _list.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ToolbarSettings
    {
        /// <summary>
        /// These settings are only stored in this stub and nothing reads them, so toolbars can't be
        /// customized, floated or hidden and show no grab handle whatever the values say, whereas
        /// the library's toolbars follow them.
        /// </summary>
        public DefaultableBoolean AllowCustomize { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowHiding { get; set; }
        public DefaultableBoolean FillEntireRow { get; set; }
        public GrabHandleStyle GrabHandleStyle { get; set; }
    }

    /// <summary>A toolbar: the instances of root tools, in order.</summary>
    public class UltraToolbar
    {
        private readonly ToolsCollection _tools = new ToolsCollection(null);
        private readonly ToolbarSettings _settings = new ToolbarSettings();

        public UltraToolbar(string key) { Key = key; Text = key; Visible = true; }

        public string Key { get; private set; }
        public string Text { get; set; }
        /// <summary>
        /// In this stub, changing Visible or DockedPosition after the strips are built shows
        /// nothing until the next Rebuild, and DockedRow and DockedColumn are never read, so the
        /// toolbars at one edge simply stack in list order; the library moves or hides a toolbar at
        /// once and places it by its row and column.
        /// </summary>
        public bool Visible { get; set; }
        public int DockedColumn { get; set; }
        public int DockedRow { get; set; }
        public DockedPosition DockedPosition { get; set; }
        public ToolsCollection Tools { get { return _tools; } }
        public ToolsCollection NonInheritedTools { get { return _tools; } }
        public ToolbarSettings Settings { get { return _settings; } }
    }

    public class UltraToolbarsCollection : IEnumerable<UltraToolbar>
    {
        private readonly List<UltraToolbar> _list = new List<UltraToolbar>();
        private readonly UltraToolbarsManager _owner;

        internal UltraToolbarsCollection(UltraToolbarsManager owner) { _owner = owner; }

        public int Count { get { return _list.Count; } }

        public UltraToolbar this[int index] { get { return _list[index]; } }

        public void AddRange(UltraToolbar[] toolbars)
        {
            _list.AddRange(toolbars);
            _owner.Rebuild();
        }

        public IEnumerator<UltraToolbar> GetEnumerator() { return _list.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Owns the root tools and the toolbars and shows the toolbars in its dock areas.</summary>
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        private readonly ToolsCollection _tools;
        private readonly UltraToolbarsCollection _toolbars;
        internal readonly List<UltraToolbarsDockArea> DockAreas = new List<UltraToolbarsDockArea>();
        private bool _initializing;

        public event ToolClickEventHandler ToolClick;

        public UltraToolbarsManager()
        {
            _tools = new ToolsCollection(t => { t.Manager = this; t.UpdateItems(); });
            _toolbars = new UltraToolbarsCollection(this);
        }

        public UltraToolbarsManager(IContainer container) : this() { container.Add(this); }

        public ToolsCollection Tools { get { return _tools; } }
        public UltraToolbarsCollection Toolbars { get { return _toolbars; } }
        public ContainerControl DockWithinContainer { get; set; }
        /// <summary>
        /// Style, DesignerFlags and ShowFullMenusDelay are only stored in this stub, so the strips
        /// keep the default ToolStrip look, whereas the library's manager draws its toolbars in the
        /// chosen style.
        /// </summary>
        public ToolbarStyle Style { get; set; }
        public int DesignerFlags { get; set; }
        public int ShowFullMenusDelay { get; set; }

        public void BeginInit() { _initializing = true; }

        public void EndInit()
        {
            _initializing = false;
            Rebuild();
        }

        internal void OnToolClick(ToolBase tool)
        {
            if (ToolClick != null) ToolClick(this, new ToolClickEventArgs(tool));
        }

        /// <summary>Fills every dock area with a ToolStrip per toolbar docked at its edge.</summary>
        internal void Rebuild()
        {
            if (_initializing) return;
            foreach (ToolBase tool in _tools) tool.Items.Clear();
            foreach (UltraToolbarsDockArea area in DockAreas)
            {
                area.Controls.Clear();
                bool vertical = area.DockedPosition == DockedPosition.Left || area.DockedPosition == DockedPosition.Right;
                int extent = 0;
                foreach (UltraToolbar toolbar in _toolbars)
                {
                    if (!toolbar.Visible || toolbar.DockedPosition != area.DockedPosition) continue;
                    ToolStrip strip = new ToolStrip();
                    strip.GripStyle = ToolStripGripStyle.Hidden;
                    strip.Text = toolbar.Text;
                    strip.Dock = vertical ? DockStyle.Left : DockStyle.Top;
                    if (vertical) strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                    foreach (ToolBase instance in toolbar.Tools)
                    {
                        ToolBase root = _tools.Exists(instance.Key) ? _tools[instance.Key] : instance;
                        root.Manager = this;
                        if (instance.InstanceProps.IsFirstInGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                        ToolStripItem item = root.CreateItem();
                        item.Name = root.Key;
                        root.Items.Add(item);
                        root.UpdateItem(item);
                        strip.Items.Add(item);
                    }
                    area.Controls.Add(strip);
                    strip.BringToFront();
                    extent += vertical ? strip.PreferredSize.Width : strip.PreferredSize.Height;
                }
                if (vertical) area.Width = extent; else area.Height = extent;
            }
        }
    }

    /// <summary>An edge of the container that shows the toolbars docked there.</summary>
    public class UltraToolbarsDockArea : Panel
    {
        private UltraToolbarsManager _manager;
        private DockedPosition _position;

        public DockedPosition DockedPosition
        {
            get { return _position; }
            set
            {
                _position = value;
                Dock = value == DockedPosition.Left ? DockStyle.Left : value == DockedPosition.Right ? DockStyle.Right
                    : value == DockedPosition.Bottom ? DockStyle.Bottom : DockStyle.Top;
            }
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get { return _manager; }
            set
            {
                if (_manager != null) _manager.DockAreas.Remove(this);
                _manager = value;
                if (value != null) { value.DockAreas.Add(this); value.Rebuild(); }
            }
        }
    }
}
