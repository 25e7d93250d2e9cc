// Stand-in for the Excel host program (plain): the one window. A File menu (new, open, save, save as, exit), the
// add-in's ribbon tabs and command bars as tool strips (buttons, split buttons, menus, edit and combo boxes),
// its task panes docked by position, the sheet grid, sheet tabs and the status bar.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using AddinExpress.XL;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelHost
{
    class HostForm : Form, IRibbonUI
    {
        readonly Excel.Application excel;
        readonly ADXAddinModule module;
        readonly string startWorkbook;
        readonly SheetGrid grid;
        readonly ToolStrip sheetTabs = new ToolStrip { Dock = DockStyle.Bottom, GripStyle = ToolStripGripStyle.Hidden };
        readonly StatusStrip status = new StatusStrip();
        readonly ToolStripStatusLabel statusText = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
        readonly List<KeyValuePair<ToolStripItem, object>> bound = new List<KeyValuePair<ToolStripItem, object>>();
        readonly Dictionary<ToolStripItem, ADXRibbonCustomControl> groupOf = new Dictionary<ToolStripItem, ADXRibbonCustomControl>();
        readonly Dictionary<ADXExcelTaskPanePosition, Panel> docks = new Dictionary<ADXExcelTaskPanePosition, Panel>();
        /// <summary>
        /// Ribbon, pane and status state are polled every 300 ms and after each action here,
        /// whereas Office rereads a control's callbacks only when the add-in invalidates it.
        /// </summary>
        readonly Timer refresh = new Timer { Interval = 300 };
        string tabsKey = "";
        bool syncing;

        public HostForm(Excel.Application excel, ADXAddinModule module, string workbook)
        {
            this.excel = excel; this.module = module; startWorkbook = workbook;
            Text = "Microsoft Excel";
            Size = new Size(1200, 800);
            grid = new SheetGrid(excel) { Dock = DockStyle.Fill };
            Controls.Add(grid);
            foreach (ADXExcelTaskPanePosition p in new[] { ADXExcelTaskPanePosition.Left, ADXExcelTaskPanePosition.Right, ADXExcelTaskPanePosition.Top, ADXExcelTaskPanePosition.Bottom })
            {
                Panel panel = new Panel { BorderStyle = BorderStyle.FixedSingle };
                panel.Dock = p == ADXExcelTaskPanePosition.Left ? DockStyle.Left : p == ADXExcelTaskPanePosition.Right ? DockStyle.Right : p == ADXExcelTaskPanePosition.Top ? DockStyle.Top : DockStyle.Bottom;
                if (panel.Dock == DockStyle.Left || panel.Dock == DockStyle.Right) panel.Width = 3; else panel.Height = 3;
                docks[p] = panel;
                Controls.Add(panel);
            }
            Controls.Add(sheetTabs);
            status.Items.Add(statusText);
            Controls.Add(status);
            refresh.Tick += (s, e) => SyncAll();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Excel sets its own Hwnd and its object model only reads it; here the window hands
            // its handle in.
            excel.Hwnd = Handle.ToInt32();
            excel.Caption = Text;

            // the Office host connects the add-in, builds its ribbon, then reports the start-up complete
            module.OnConnection(excel);
            BuildToolbars();
            BuildTaskPanes();
            module.OnRibbonLoad(this);
            module.OnStartupComplete();

            if (startWorkbook != null) Try(() => excel.Workbooks.Open(startWorkbook));   // a missing book shows the error box
            else excel.UserNewWorkbook();
            SyncAll();
            refresh.Start();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            foreach (Excel.Workbook wb in excel.Workbooks.Cast<Excel.Workbook>().ToList())
            {
                // Each workbook is closed with its changes dropped and no save prompt, whereas
                // Excel asks whether to save a changed book on exit.
                wb.Close(false);
                if (excel.Workbooks.Cast<Excel.Workbook>().Contains(wb)) { e.Cancel = true; return; }   // a handler cancelled
            }
            refresh.Stop();
            module.OnDisconnection();
        }

        // ---- IRibbonUI: the add-in asks the ribbon to read its controls again ---------------------------------
        void IRibbonUI.Invalidate() { SyncAll(); }
        /// <summary>
        /// Office refreshes only the named control, but any invalidation here rereads every bound
        /// control.
        /// </summary>
        void IRibbonUI.InvalidateControl(string ControlID) { SyncAll(); }

        // ---- toolbars from the ribbon and command bars -------------------------------------------------------
        void BuildToolbars()
        {
            List<ToolStrip> strips = new List<ToolStrip>();
            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add("&New", null, (s, e) => excel.UserNewWorkbook());
            // Only .xlsx is offered by name, while Excel's Open dialog lists many more file
            // formats.
            file.DropDownItems.Add("&Open...", null, (s, e) => { using (OpenFileDialog d = new OpenFileDialog { Filter = "Excel workbooks|*.xlsx|All files|*.*" }) if (d.ShowDialog(this) == DialogResult.OK) Try(() => excel.Workbooks.Open(d.FileName)); });
            file.DropDownItems.Add("&Save", null, (s, e) => { if (excel.ActiveWorkbook == null) return; if (excel.ActiveWorkbook.FilePath == null) SaveAs(); else Try(() => excel.ActiveWorkbook.Save()); });
            file.DropDownItems.Add("Save &As...", null, (s, e) => SaveAs());
            file.DropDownItems.Add("&Close", null, (s, e) => Try(() => excel.ActiveWorkbook?.Close(false)));
            file.DropDownItems.Add("E&xit", null, (s, e) => Close());
            menu.Items.Add(file);

            foreach (ADXRibbonTab tab in module.HostComponents.OfType<ADXRibbonTab>())
            {
                ToolStrip strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, ImageScalingSize = new Size(16, 16) };
                strip.Items.Add(new ToolStripLabel(tab.Caption) { Font = new System.Drawing.Font(Font, FontStyle.Bold) });
                foreach (ADXRibbonCustomControl group in tab.Controls)
                {
                    strip.Items.Add(new ToolStripSeparator());
                    ToolStripLabel caption = new ToolStripLabel(group.Caption + ":") { ForeColor = Color.DimGray };
                    Bind(caption, group);
                    strip.Items.Add(caption);
                    foreach (ADXRibbonCustomControl c in group.Controls) AddControl(strip.Items, c, group);
                    for (int i = strip.Items.IndexOf(caption) + 1; i < strip.Items.Count; i++) groupOf[strip.Items[i]] = group;
                }
                strips.Add(strip);
            }
            foreach (ADXCommandBar bar in module.HostComponents.OfType<ADXCommandBar>())
            {
                ToolStrip strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
                strip.Items.Add(new ToolStripLabel(bar.CommandBarName) { Font = new System.Drawing.Font(Font, FontStyle.Bold) });
                foreach (ADXCommandBarControl c in bar.Controls)
                {
                    ADXCommandBarButton b = c as ADXCommandBarButton;
                    // Only a command bar's buttons are shown, whereas Office also shows its other
                    // controls, such as pop-ups and combo boxes.
                    if (b == null) continue;
                    ToolStripButton item = new ToolStripButton(b.Caption, b.GetImage()) { DisplayStyle = b.Style == ADXMsoButtonStyle.adxMsoButtonIcon ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText };
                    item.Click += (s, e) => Try(b.PerformClick);
                    Bind(item, b);
                    strip.Items.Add(item);
                }
                strips.Add(strip);
            }
            strips.Reverse();
            // the strips wrap, showing every group as the ribbon does: Mono's overflow does not open a split button's menu
            foreach (ToolStrip s in strips) { s.Dock = DockStyle.Top; s.LayoutStyle = ToolStripLayoutStyle.Flow; Controls.Add(s); }
            menu.Dock = DockStyle.Top;
            Controls.Add(menu);
            MainMenuStrip = menu;
        }

        void AddControl(ToolStripItemCollection items, ADXRibbonCustomControl c, ADXRibbonCustomControl parent)
        {
            bool inMenu = items.Count >= 0 && parent is ADXRibbonMenu || parent is ADXRibbonSplitButton;
            ToolStripItem item = null;
            if (c is ADXRibbonSeparator || c is ADXRibbonMenuSeparator) item = new ToolStripSeparator();
            else if (c is ADXRibbonButtonGroup) { foreach (ADXRibbonCustomControl sub in c.Controls) AddControl(items, sub, c); return; }
            else if (c is ADXRibbonSplitButton)
            {
                ADXRibbonSplitButton sb = (ADXRibbonSplitButton)c;
                ToolStripSplitButton split = new SplitButton(sb.Caption, sb.GetImage());
                split.ButtonClick += (s, e) => Try(sb.Click);
                foreach (ADXRibbonCustomControl sub in MenuChildren(sb)) AddControl(split.DropDownItems, sub, sb);
                item = split;
            }
            else if (c is ADXRibbonMenu)
            {
                ToolStripDropDownItem menuItem = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem(c.Caption, c.GetImage()) : new ToolStripDropDownButton(c.Caption, c.GetImage());
                foreach (ADXRibbonCustomControl sub in c.Controls) AddControl(menuItem.DropDownItems, sub, c);
                item = menuItem;
            }
            else if (c is ADXRibbonActionControl)
            {
                ADXRibbonActionControl b = (ADXRibbonActionControl)c;
                ToolStripItem button = inMenu ? (ToolStripItem)new ToolStripMenuItem(b.Caption, b.GetImage()) : new ToolStripButton(b.Caption, b.GetImage());
                if (!inMenu && !b.ShowCaption && b.GetImage() != null) button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                button.ToolTipText = string.IsNullOrEmpty(b.Description) ? b.ScreenTip : b.Description;
                button.Click += (s, e) => Try(b.Click);
                item = button;
            }
            else if (c is ADXRibbonDialogBoxLauncher)
            {
                ADXRibbonDialogBoxLauncher l = (ADXRibbonDialogBoxLauncher)c;
                // Office draws a launcher as a small arrow in the group's corner, but here it is a
                // "..." button among the group's items.
                item = new ToolStripButton("...") { ToolTipText = l.ScreenTip };
                item.Click += (s, e) => Try(l.Click);
            }
            else if (c is ADXRibbonComboBox)
            {
                ADXRibbonComboBox cb = (ADXRibbonComboBox)c;
                // The width is fixed at 140 and SizeString is ignored, whereas Office sizes edit
                // and combo boxes from their sizeString.
                ToolStripComboBox box = new ToolStripComboBox { ToolTipText = cb.Caption, AutoSize = false, Width = 140 };
                box.DropDown += (s, e) => { box.Items.Clear(); foreach (ADXRibbonItem i in cb.Items) box.Items.Add(i.Caption); };
                box.SelectedIndexChanged += (s, e) => { if (!syncing && box.SelectedItem != null) Try(() => cb.Change(box.SelectedItem.ToString())); };
                box.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Try(() => cb.Change(box.Text)); };
                item = box;
            }
            else if (c is ADXRibbonCustomComboBox)
            {
                ADXRibbonCustomComboBox eb = (ADXRibbonCustomComboBox)c;
                ToolStripTextBox box = new ToolStripTextBox { ToolTipText = eb.Caption, AutoSize = false, Width = 140, BorderStyle = BorderStyle.FixedSingle };
                box.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Try(() => eb.Change(box.Text)); };
                box.Leave += (s, e) => { if (box.Text != eb.Text) Try(() => eb.Change(box.Text)); };
                item = box;
            }
            else if (c is ADXRibbonLabel) item = new ToolStripLabel(c.Caption);
            if (item == null) return;
            Bind(item, c);
            items.Add(item);
        }

        /// <summary>A split button's menu: its own menu control's children.</summary>
        static IEnumerable<ADXRibbonCustomControl> MenuChildren(ADXRibbonCustomControl split)
        {
            foreach (ADXRibbonCustomControl c in split.Controls)
            {
                if (c is ADXRibbonMenu) { foreach (ADXRibbonCustomControl sub in c.Controls) yield return sub; }
                else yield return c;
            }
        }

        void Bind(ToolStripItem item, object control) { bound.Add(new KeyValuePair<ToolStripItem, object>(item, control)); }

        /// <summary>Reads the add-in's controls, task panes, sheets and status bar into the window.</summary>
        void SyncAll()
        {
            if (syncing) return;
            syncing = true;
            try
            {
                foreach (var kv in bound)
                {
                    ToolStripItem item = kv.Key;
                    ADXRibbonCustomControl rc = kv.Value as ADXRibbonCustomControl;
                    if (rc != null)
                    {
                        item.Enabled = rc.Enabled;
                        ADXRibbonCustomControl group;
                        item.Visible = rc.Visible && (!groupOf.TryGetValue(item, out group) || group.Visible);   // a hidden group hides its items
                        if (!(item is ToolStripSeparator) && !(item is ToolStripTextBox) && !(item is ToolStripComboBox) && !string.IsNullOrEmpty(rc.Caption))
                            item.Text = item is ToolStripLabel && rc is ADXRibbonGroup ? rc.Caption + ":" : rc.Caption;
                        ADXRibbonActionControl ac = rc as ADXRibbonActionControl;
                        if (ac != null && ac.ToggleButton)
                        {
                            if (item is ToolStripButton) ((ToolStripButton)item).Checked = ac.Pressed;
                            if (item is ToolStripMenuItem) ((ToolStripMenuItem)item).Checked = ac.Pressed;
                        }
                        ADXRibbonCustomComboBox cb = rc as ADXRibbonCustomComboBox;
                        if (cb != null && !item.Selected && item.Text != cb.Text) item.Text = cb.Text;
                    }
                    ADXCommandBarControl bc = kv.Value as ADXCommandBarControl;
                    if (bc != null) { item.Enabled = bc.Enabled; item.Visible = bc.Visible; }
                }
                // a pane's Visible reads true only inside a shown parent: the docks stay shown and close to 3 px (a pane in a
                // 0-px dock gets a window of no size, which Mono maps from inside its own SetWindowPos, without end)
                foreach (var dock in docks)
                {
                    bool any = false;
                    foreach (Control c in dock.Value.Controls) any |= c.Visible;
                    Panel p = dock.Value;
                    // Panes get a fixed 300 px width or 260 px height, and the item's Splitter,
                    // CloseButton, AlwaysShowHeader and AllowedDropPositions are not used, so the
                    // user cannot resize, close or move a pane as in Excel.
                    if (p.Dock == DockStyle.Left || p.Dock == DockStyle.Right) p.Width = any ? 300 : 3; else p.Height = any ? 260 : 3;
                }
                SyncSheetTabs();
                object sb = excel.StatusBar;
                statusText.Text = sb is string ? (string)sb : "Ready";
                Text = (excel.ActiveWorkbook != null ? excel.ActiveWorkbook.Name + " - " : "") + "Microsoft Excel";
                grid.SyncWindow();
                grid.Invalidate();
            }
            finally { syncing = false; }
        }

        void SyncSheetTabs()
        {
            Excel.Workbook wb = excel.ActiveWorkbook;
            List<Excel.Worksheet> sheets = wb == null ? new List<Excel.Worksheet>() : wb.SheetList.Where(s => s.Visible == Excel.XlSheetVisibility.xlSheetVisible).ToList();
            string key = (wb == null ? "" : wb.Name) + "|" + string.Join("|", sheets.Select(s => s.Name)) + "|" + (wb == null ? "" : ((Excel.Worksheet)wb.ActiveSheet)?.Name);
            if (key == tabsKey) return;
            tabsKey = key;
            sheetTabs.Items.Clear();
            foreach (Excel.Workbook book in excel.Workbooks)
            {
                if (book == wb) continue;
                Excel.Workbook other = book;
                // Other open workbooks appear here as bracketed tabs in this one window, whereas
                // Excel gives each workbook its own window.
                sheetTabs.Items.Add(new ToolStripButton("[" + book.Name + "]", null, (s, e) => Try(other.Activate)));
            }
            foreach (Excel.Worksheet ws in sheets)
            {
                Excel.Worksheet sheet = ws;
                ToolStripButton b = new ToolStripButton(ws.Name, null, (s, e) => Try(sheet.Activate)) { Checked = wb.ActiveSheet == ws };
                sheetTabs.Items.Add(b);
            }
            sheetTabs.Items.Add(new ToolStripButton("+", null, (s, e) => Try(() => excel.ActiveWorkbook?.Worksheets.Add())));
        }

        void BuildTaskPanes()
        {
            foreach (ADXExcelTaskPanesManager manager in module.HostComponents.OfType<ADXExcelTaskPanesManager>())
                foreach (ADXExcelTaskPanesCollectionItem item in manager.Items)
                {
                    ADXExcelTaskPane pane = item.TaskPaneInstance;
                    if (pane == null) continue;
                    ADXExcelTaskPanePosition pos = docks.ContainsKey(item.Position) ? item.Position : ADXExcelTaskPanePosition.Right;
                    pane.Dock = DockStyle.Fill;
                    pane.VisibleChanged += (s, e) => { if (!syncing) SyncAll(); };
                    docks[pos].Controls.Add(pane);
                }
        }

        void SaveAs()
        {
            if (excel.ActiveWorkbook == null) return;
            using (SaveFileDialog d = new SaveFileDialog { Filter = "Excel workbook|*.xlsx", FileName = excel.ActiveWorkbook.Name })
                if (d.ShowDialog(this) == DialogResult.OK) Try(() => excel.ActiveWorkbook.SaveAs(d.FileName));
        }

        void Try(Action a)
        {
            try { a(); }
            catch (Exception ex) { ShowError(ex); }
            SyncAll();
        }

        /// <summary>A split button whose arrow opens its menu on every row of a wrapped strip: Mono tests a click on the
        /// arrow from the strip's top, so only on its first row.</summary>
        sealed class SplitButton : ToolStripSplitButton
        {
            public SplitButton(string text, Image image) : base(text, image) { }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                if (ButtonBounds.Contains(e.Location)) base.OnMouseDown(e);
                else if (DropDown.Visible) HideDropDown();
                else ShowDropDown();
            }
        }

        /// <summary>An add-in's exception would show in Excel as an error box (its type and message, which fit the screen
        /// where a stack would not); it does not end the host.</summary>
        public void ShowError(Exception ex) { MessageBox.Show(this, ex.GetType().FullName + ": " + ex.Message, "Add-in error", MessageBoxButtons.OK, MessageBoxIcon.Error); }
    }
}
