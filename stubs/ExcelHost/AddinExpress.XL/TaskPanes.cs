// Stand-in for Add-in Express (AddinExpress.XL): Excel task panes. The manager creates each enabled item's pane
// (a Form of the add-in, found by TaskPaneClassName) once the add-in is initialised; the host program docks the
// panes around its sheet grid and shows or hides them as the add-in sets Visible / Show() / Hide().
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;

namespace AddinExpress.XL
{
    public enum ADXExcelTaskPanePosition { Left = 0, Top = 1, Right = 2, Bottom = 3, Unknown = 4 }

    [Flags]
    public enum ADXExcelAllowedDropPositions { Left = 1, Top = 2, Right = 4, Bottom = 8, All = 15 }

    public enum ADXExcelSplitter { Standard = 0, None = 1 }

    public class ADXExcelTaskPane : Form
    {
        public ADXExcelTaskPane()
        {
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            Visible = false;
        }

        /// <summary>The manager that created this pane.</summary>
        public ADXExcelTaskPanesManager ExcelTaskPanesManager { get; internal set; }
        public ADXExcelTaskPanesCollectionItem Item { get; internal set; }
        public object ExcelAppObj { get { return ExcelTaskPanesManager == null || ExcelTaskPanesManager.AddinModule == null ? null : ExcelTaskPanesManager.AddinModule.HostApplication; } }
        public ADXExcelTaskPanePosition Position { get { return Item == null ? ADXExcelTaskPanePosition.Right : Item.Position; } }

        public void RefreshTaskPane() { Invalidate(true); }

        /// <summary>A pane shows without taking the keyboard focus from the window's control that has it (the sheet), as
        /// Excel's panes do: Mono's Form focuses its first control whenever it shows, docked in a window too, so the keys
        /// typed next went to the pane.</summary>
        protected override void SetVisibleCore(bool value)
        {
            Control focused = TopLevelControl is ContainerControl ? ((ContainerControl)TopLevelControl).ActiveControl : null;
            bool hadFocus = focused != null && focused.Focused;
            base.SetVisibleCore(value);
            if (hadFocus && !focused.Focused) focused.Focus();
        }
    }

    public class ADXExcelTaskPanesCollectionItem : Component
    {
        public ADXExcelTaskPanesCollectionItem() { }
        public ADXExcelTaskPanesCollectionItem(IContainer container) : this() { if (container != null) container.Add(this); }

        public string TaskPaneClassName { get; set; } = "";
        public ADXExcelTaskPane TaskPaneInstance { get; internal set; }
        public bool Enabled { get; set; } = true;
        public ADXExcelTaskPanePosition Position { get; set; } = ADXExcelTaskPanePosition.Right;
        public ADXExcelAllowedDropPositions AllowedDropPositions { get; set; } = ADXExcelAllowedDropPositions.All;
        public bool AlwaysShowHeader { get; set; }
        public bool CloseButton { get; set; }
        public ADXExcelSplitter Splitter { get; set; }
        public bool UseOfficeThemeForBackground { get; set; }
    }

    public class ADXExcelTaskPanesCollection : CollectionBase
    {
        public ADXExcelTaskPanesCollectionItem this[int index] { get { return (ADXExcelTaskPanesCollectionItem)List[index]; } }
        public int Add(ADXExcelTaskPanesCollectionItem item) { return List.Add(item); }
        public void Remove(ADXExcelTaskPanesCollectionItem item) { List.Remove(item); }
    }

    public class ADXExcelTaskPanesManager : Component, IADXHostComponent
    {
        public ADXExcelTaskPanesManager() { }
        public ADXExcelTaskPanesManager(IContainer container) : this() { if (container != null) container.Add(this); }

        public ADXExcelTaskPanesCollection Items { get; } = new ADXExcelTaskPanesCollection();
        public ADXAddinModule AddinModule { get; private set; }

        public void SetOwner(ADXAddinModule owner) { AddinModule = owner; }

        void IADXHostComponent.Connect(ADXAddinModule module) { if (AddinModule == null) AddinModule = module; }

        /// <summary>Creates the pane of each enabled item; a class that cannot be found leaves the instance null.</summary>
        void IADXHostComponent.AfterInitialize()
        {
            foreach (ADXExcelTaskPanesCollectionItem item in Items)
            {
                if (!item.Enabled || item.TaskPaneInstance != null) continue;
                Type t = AddinModule.GetType().Assembly.GetType(item.TaskPaneClassName)
                      ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(item.TaskPaneClassName)).FirstOrDefault(x => x != null);
                if (t == null || !typeof(ADXExcelTaskPane).IsAssignableFrom(t)) continue;
                ADXExcelTaskPane pane;
                try { pane = (ADXExcelTaskPane)Activator.CreateInstance(t); }
                catch (Exception ex) { Console.Error.WriteLine("Task pane " + item.TaskPaneClassName + ": " + (ex.InnerException ?? ex).Message); continue; }
                pane.ExcelTaskPanesManager = this;
                pane.Item = item;
                item.TaskPaneInstance = pane;
            }
        }

        void IADXHostComponent.Disconnect()
        {
            foreach (ADXExcelTaskPanesCollectionItem item in Items)
            {
                if (item.TaskPaneInstance != null) item.TaskPaneInstance.Dispose();
                item.TaskPaneInstance = null;
            }
        }
    }
}
