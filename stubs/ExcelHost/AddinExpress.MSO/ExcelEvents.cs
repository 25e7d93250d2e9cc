// Stand-in for Add-in Express (AddinExpress.MSO): ADXExcelAppEvents, which hands Excel's application events on
// to the add-in in Add-in Express' shapes, and the Office 2003 command bars (shown by the host as buttons).
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace AddinExpress.MSO
{
    public delegate void ADXHostActiveObject_EventHandler(object sender, object hostObj);
    public delegate void ADXExcelSheet_EventHandler(object sender, object sheet, object range);
    public delegate void ADXExcelSheetBefore_EventHandler(object sender, ADXExcelSheetBeforeEventArgs e);
    public delegate void ADXHostBeforeSave_EventHandler(object sender, ADXHostBeforeSaveEventArgs e);
    public delegate void ADXHostBeforeAction_EventHandler(object sender, ADXHostBeforeActionEventArgs e);
    public delegate void ADXExcelWorkbookAfterSave_EventHandler(object sender, object workbook, bool success);

    public class ADXHostBeforeActionEventArgs : EventArgs
    {
        public ADXHostBeforeActionEventArgs(object hostObject, bool cancel) { HostObject = hostObject; Cancel = cancel; }
        public object HostObject { get; }
        public bool Cancel { get; set; }
    }

    public class ADXHostBeforeSaveEventArgs : ADXHostBeforeActionEventArgs
    {
        public ADXHostBeforeSaveEventArgs(object hostObject, bool saveAsUI, bool cancel) : base(hostObject, cancel) { SaveAsUI = saveAsUI; }
        public bool SaveAsUI { get; }
    }

    public class ADXExcelSheetBeforeEventArgs : EventArgs
    {
        public ADXExcelSheetBeforeEventArgs(object sheet, object range, bool cancel) { Sheet = sheet; Range = range; Cancel = cancel; }
        public object Sheet { get; }
        public object Range { get; }
        public bool Cancel { get; set; }
    }

    public class ADXExcelAppEvents : Component, IADXHostComponent
    {
        Excel.Application app;

        public ADXExcelAppEvents() { }
        public ADXExcelAppEvents(IContainer container) : this() { if (container != null) container.Add(this); }

        public event ADXHostActiveObject_EventHandler NewWorkbook;
        public event ADXHostActiveObject_EventHandler WorkbookOpen;
        public event ADXHostActiveObject_EventHandler WorkbookActivate;
        public event ADXHostActiveObject_EventHandler WorkbookDeactivate;
        public event ADXHostBeforeSave_EventHandler WorkbookBeforeSave;
        public event ADXExcelWorkbookAfterSave_EventHandler WorkbookAfterSave;
        public event ADXHostBeforeAction_EventHandler WorkbookBeforeClose;
        public event ADXHostActiveObject_EventHandler SheetActivate;
        public event ADXHostActiveObject_EventHandler SheetDeactivate;
        public event ADXExcelSheet_EventHandler SheetChange;
        public event ADXExcelSheet_EventHandler SheetSelectionChange;
        public event ADXExcelSheetBefore_EventHandler SheetBeforeDoubleClick;
        public event ADXExcelSheetBefore_EventHandler SheetBeforeRightClick;
        public event ADXHostActiveObject_EventHandler SheetCalculate;

        void IADXHostComponent.Connect(ADXAddinModule module)
        {
            app = module.HostApplication as Excel.Application;
            if (app == null) return;
            app.NewWorkbook += OnNewWorkbook;
            app.WorkbookOpen += OnWorkbookOpen;
            app.WorkbookActivate += OnWorkbookActivate;
            app.WorkbookDeactivate += OnWorkbookDeactivate;
            app.WorkbookBeforeSave += OnWorkbookBeforeSave;
            app.WorkbookAfterSave += OnWorkbookAfterSave;
            app.WorkbookBeforeClose += OnWorkbookBeforeClose;
            app.SheetActivate += OnSheetActivate;
            app.SheetDeactivate += OnSheetDeactivate;
            app.SheetChange += OnSheetChange;
            app.SheetSelectionChange += OnSheetSelectionChange;
            app.SheetBeforeDoubleClick += OnSheetBeforeDoubleClick;
            app.SheetBeforeRightClick += OnSheetBeforeRightClick;
            app.SheetCalculate += OnSheetCalculate;
        }

        void IADXHostComponent.AfterInitialize() { }

        void IADXHostComponent.Disconnect()
        {
            if (app == null) return;
            app.NewWorkbook -= OnNewWorkbook;
            app.WorkbookOpen -= OnWorkbookOpen;
            app.WorkbookActivate -= OnWorkbookActivate;
            app.WorkbookDeactivate -= OnWorkbookDeactivate;
            app.WorkbookBeforeSave -= OnWorkbookBeforeSave;
            app.WorkbookAfterSave -= OnWorkbookAfterSave;
            app.WorkbookBeforeClose -= OnWorkbookBeforeClose;
            app.SheetActivate -= OnSheetActivate;
            app.SheetDeactivate -= OnSheetDeactivate;
            app.SheetChange -= OnSheetChange;
            app.SheetSelectionChange -= OnSheetSelectionChange;
            app.SheetBeforeDoubleClick -= OnSheetBeforeDoubleClick;
            app.SheetBeforeRightClick -= OnSheetBeforeRightClick;
            app.SheetCalculate -= OnSheetCalculate;
            app = null;
        }

        void OnNewWorkbook(Excel.Workbook wb) { if (NewWorkbook != null) NewWorkbook(this, wb); }
        void OnWorkbookOpen(Excel.Workbook wb) { if (WorkbookOpen != null) WorkbookOpen(this, wb); }
        void OnWorkbookActivate(Excel.Workbook wb) { if (WorkbookActivate != null) WorkbookActivate(this, wb); }
        void OnWorkbookDeactivate(Excel.Workbook wb) { if (WorkbookDeactivate != null) WorkbookDeactivate(this, wb); }
        void OnWorkbookAfterSave(Excel.Workbook wb, bool success) { if (WorkbookAfterSave != null) WorkbookAfterSave(this, wb, success); }
        void OnSheetActivate(object sh) { if (SheetActivate != null) SheetActivate(this, sh); }
        void OnSheetDeactivate(object sh) { if (SheetDeactivate != null) SheetDeactivate(this, sh); }
        void OnSheetChange(object sh, Excel.Range target) { if (SheetChange != null) SheetChange(this, sh, target); }
        void OnSheetSelectionChange(object sh, Excel.Range target) { if (SheetSelectionChange != null) SheetSelectionChange(this, sh, target); }
        void OnSheetCalculate(object sh) { if (SheetCalculate != null) SheetCalculate(this, sh); }

        void OnWorkbookBeforeSave(Excel.Workbook wb, bool saveAsUI, ref bool cancel)
        {
            if (WorkbookBeforeSave == null) return;
            ADXHostBeforeSaveEventArgs e = new ADXHostBeforeSaveEventArgs(wb, saveAsUI, cancel);
            WorkbookBeforeSave(this, e);
            cancel = e.Cancel;
        }

        void OnWorkbookBeforeClose(Excel.Workbook wb, ref bool cancel)
        {
            if (WorkbookBeforeClose == null) return;
            ADXHostBeforeActionEventArgs e = new ADXHostBeforeActionEventArgs(wb, cancel);
            WorkbookBeforeClose(this, e);
            cancel = e.Cancel;
        }

        void OnSheetBeforeDoubleClick(object sh, Excel.Range target, ref bool cancel)
        {
            if (SheetBeforeDoubleClick == null) return;
            ADXExcelSheetBeforeEventArgs e = new ADXExcelSheetBeforeEventArgs(sh, target, cancel);
            SheetBeforeDoubleClick(this, e);
            cancel = e.Cancel;
        }

        void OnSheetBeforeRightClick(object sh, Excel.Range target, ref bool cancel)
        {
            if (SheetBeforeRightClick == null) return;
            ADXExcelSheetBeforeEventArgs e = new ADXExcelSheetBeforeEventArgs(sh, target, cancel);
            SheetBeforeRightClick(this, e);
            cancel = e.Cancel;
        }
    }

    // ---- Office 2003 command bars -------------------------------------------------------------------------

    public delegate void ADXClick_EventHandler(object sender);

    public enum ADXMsoButtonStyle { adxMsoButtonAutomatic = 0, adxMsoButtonIcon = 1, adxMsoButtonCaption = 2, adxMsoButtonIconAndCaption = 3 }

    /// <summary>
    /// In this stub, Caption, Enabled, Visible and the other properties are only stored values, and
    /// setting one changes nothing on its own. In Add-in Express, the same properties are applied
    /// to the Office command bar control that the component owns.
    /// </summary>
    public class ADXCommandBarControl : Component
    {
        public ADXCommandBarControl() { }
        public ADXCommandBarControl(IContainer container) : this() { if (container != null) container.Add(this); }
        public string Caption { get; set; } = "";
        public string ControlTag { get; set; } = "";
        public string Tag { get; set; } = "";
        public string TooltipText { get; set; } = "";
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public int UpdateCounter { get; set; }
    }

    public class ADXCommandBarButton : ADXCommandBarControl
    {
        public ADXCommandBarButton() { }
        public ADXCommandBarButton(IContainer container) : base(container) { }
        public int Image { get; set; } = -1;
        public ImageList ImageList { get; set; }
        public Color ImageTransparentColor { get; set; } = Color.Transparent;
        public ADXMsoButtonStyle Style { get; set; }

        public event ADXClick_EventHandler Click;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void PerformClick() { if (Click != null) Click(this); }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Image GetImage() { return ImageList != null && Image >= 0 && Image < ImageList.Images.Count ? ImageList.Images[Image] : null; }
    }

    public class ADXCommandBarControlCollection : CollectionBase
    {
        public ADXCommandBarControl this[int index] { get { return (ADXCommandBarControl)List[index]; } }
        public int Add(ADXCommandBarControl control) { return List.Add(control); }
        public void Remove(ADXCommandBarControl control) { List.Remove(control); }
    }

    public class ADXCommandBar : Component
    {
        public ADXCommandBar() { }
        public ADXCommandBar(IContainer container) : this() { if (container != null) container.Add(this); }
        public string CommandBarName { get; set; } = "";
        public string CommandBarTag { get; set; } = "";
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public int UpdateCounter { get; set; }
        public ADXCommandBarControlCollection Controls { get; } = new ADXCommandBarControlCollection();
    }
}
