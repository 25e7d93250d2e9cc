/*
 * Tabbed colour picker: one LabledColorPicker per palette (the 56-colour standard grid, Distinct,
 * Ordered, DualOrdered, and Custom, whose empty slots take colours that are in no palette). Mode
 * Excel2003 shows only the standard grid; the other modes show every tab, less the standard one
 * when NoExcelTab is set. SelectedColorPicker is the picker of the last selection; a selection in
 * one picker clears the others. Appearance and selection settings are written to every picker
 * and read from the first (colorPickers_[0], the standard grid). It can float in a
 * ContextMenuForm (Show / CloseFrm), as the combo-box picker does.
 */
namespace OfficePickers.ColorPicker
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using OlapControls;

    /// <summary>
    /// DefaultEvent makes a designer double-click wire SelectedColorChanged.
    /// </summary>
    [ToolboxItem(true), DefaultEvent("SelectedColorChanged")]
    public class MicroChartsTabbedColorPicker : UserControl
    {
        public enum ModeType
        {
            Excel2003,
            Excel2007,
            Styles
        }

        /// <summary>
        /// The Standard grid is added first, so it is also colorPickers_[0]; First and the -1 case
        /// of SetSelectedColorLong rely on this.
        /// </summary>
        public LabledColorPicker excelPicker_;
        /// <summary>
        /// colorPickers_ and pages_ are parallel: entry i of each belongs to the same tab, and
        /// ShowTabs and ShowPicker find a picker's page by its IndexOf.
        /// </summary>
        public List<LabledColorPicker> colorPickers_ = new List<LabledColorPicker>();
        private readonly List<TabPage> pages_ = new List<TabPage>();
        private TabControl tabs_;
        private LabledColorPicker selectedColorPicker_;
        private LabledColorPicker customPicker_;
        private ModeType mode_ = ModeType.Excel2003;
        private bool noExcelTab_;
        /// <summary>
        /// Created on the first Show and created again if the previous popup form has been
        /// disposed.
        /// </summary>
        private ContextMenuForm contextForm_;

        public event EventHandler SelectedColorChanged;
        public event MouseEventHandler ColorClick;
        public event EventHandler ColorDoubleClick;

        public MicroChartsTabbedColorPicker()
        {
            this.tabs_ = new TabControl();
            this.tabs_.Dock = DockStyle.Fill;
            this.Controls.Add(this.tabs_);

            // The order of these calls fixes the tab order and each picker's index in
            // colorPickers_ and pages_.
            this.excelPicker_ = this.AddPicker("Standard", ColorPalettes.Palette.ExcelStandard, 8, 7);
            this.AddPicker("Distinct", ColorPalettes.Palette.Distinct, 8, 2);
            this.AddPicker("Ordered", ColorPalettes.Palette.Ordered, 5, 5);
            // Dual ordered, the widest grid at 11 columns, is the only picker given an explicit
            // button size of 18 by 18.
            this.AddPicker("Dual ordered", ColorPalettes.Palette.DualOrdered, 11, 4).ButtonSize = new Size(18, 18);
            this.customPicker_ = this.AddPicker("Custom", ColorPalettes.Palette.Empty, 8, 2);
            // The Standard grid got no SetPalette in AddPicker; its swatches are placed here
            // through ExcelColorMap instead.
            this.SetExcelColors(new ColorPalettes().GetPalette(ColorPalettes.Palette.ExcelStandard));
            this.selectedColorPicker_ = this.excelPicker_;
            this.ShowTabs();
            // ShowTabs must follow the creation of every picker, since it builds the tab list from
            // colorPickers_.
            this.Size = this.PopupSize();
        }

        private LabledColorPicker AddPicker(string title, ColorPalettes.Palette palette, int columns, int rows)
        {
            var picker = new LabledColorPicker();
            picker.Columns = columns;
            picker.Rows = rows;
            picker.RowLabelWidth = 0;
            // Only the Standard grid skips SetPalette, because SetExcelColors fills it position by
            // position.
            if (palette != ColorPalettes.Palette.ExcelStandard)
                picker.SetPalette(palette);
            picker.Dock = DockStyle.Fill;
            // Every picker shares these handlers, so each handler tells the pickers apart by
            // sender.
            picker.SelectedColorChanged += this.HandleSelectedColorChanged;
            picker.ExtensionButtonClick += this.HandleExtensionButtonClick;
            picker.ColorClick += this.HandleColorClick;
            picker.ColorDoubleClick += this.HandleColorDoubleClick;
            var page = new TabPage(title);
            page.Controls.Add(picker);
            this.colorPickers_.Add(picker);
            this.pages_.Add(page);
            return picker;
        }

        /// <summary>
        /// Puts spreadsheet colour i + 1 of the list at the grid position the map gives it.
        /// </summary>
        private void SetExcelColors(List<PickerColor> excelColors)
        {
            for (int pos = 0; pos < ColorPalettes.ExcelColorMap.Length; pos++)
            {
                int index = ColorPalettes.ExcelColorMap[pos];
                // Map values are 1-based spreadsheet indexes, hence index - 1. A list shorter than
                // 56 leaves the positions mapped to missing indexes unchanged; for example, 40
                // colours leave every position that shows index 41 to 56 as it was.
                if (index - 1 < excelColors.Count)
                    this.excelPicker_.SetColor(pos, excelColors[index - 1].Color, excelColors[index - 1].ToolTip, index);
            }
            this.excelPicker_.Refresh();
        }

        /// <summary>
        /// The pickers shown in the current mode, in tab order.
        /// </summary>
        private List<LabledColorPicker> VisiblePickers()
        {
            var list = new List<LabledColorPicker>();
            foreach (LabledColorPicker picker in this.colorPickers_)
            {
                // The Standard grid is shown unless NoExcelTab is set; every other picker is shown
                // unless the mode is Excel2003. Excel2003 together with NoExcelTab therefore shows
                // no tab at all.
                if (picker == this.excelPicker_ ? !this.noExcelTab_ : this.mode_ != ModeType.Excel2003)
                    list.Add(picker);
            }
            return list;
        }

        private void ShowTabs()
        {
            List<LabledColorPicker> visible = this.VisiblePickers();
            // Pages are cleared and added back in colorPickers_ order, so the tab order stays the
            // same whatever the mode.
            this.tabs_.TabPages.Clear();
            foreach (LabledColorPicker picker in visible)
                this.tabs_.TabPages.Add(this.pages_[this.colorPickers_.IndexOf(picker)]);
            // If the selected picker was hidden, the first visible one takes its place; when
            // nothing is visible, the old picker is kept and ShowPicker selects no tab.
            if (!visible.Contains(this.selectedColorPicker_) && visible.Count > 0)
                this.selectedColorPicker_ = visible[0];
            this.ShowPicker(this.selectedColorPicker_);
        }

        private void ShowPicker(LabledColorPicker picker)
        {
            TabPage page = this.pages_[this.colorPickers_.IndexOf(picker)];
            // Selecting a page that is not currently a tab does nothing.
            if (this.tabs_.TabPages.Contains(page))
                this.tabs_.SelectedTab = page;
        }

        private Size PopupSize()
        {
            Size size = new Size(0, 0);
            foreach (LabledColorPicker picker in this.colorPickers_)
            {
                Size s = picker.CalculatedSize;
                // The maximum is taken over every picker, hidden ones included, so the popup size
                // does not depend on Mode or NoExcelTab.
                size.Width = Math.Max(size.Width, s.Width + picker.PickerAreaPaddingRight + picker.LeftBorder);
                size.Height = Math.Max(size.Height, s.Height + picker.PickerAreaPaddingBottom + picker.TopBorder);
            }
            // tab headers and page borders
            return new Size(size.Width + 12, size.Height + 34);
        }

        #region selection
        [Browsable(false)]
        public LabledColorPicker SelectedColorPicker
        {
            get { return this.selectedColorPicker_; }
            set
            {
                // The setter only records the picker and switches to its tab; clearing the other
                // pickers is left to DeselectOthers. Null is stored without changing the tab.
                this.selectedColorPicker_ = value;
                if (value != null)
                    this.ShowPicker(value);
            }
        }

        public ModeType Mode
        {
            get { return this.mode_; }
            // Each change of Mode or NoExcelTab rebuilds the tab list straight away.
            set { this.mode_ = value; this.ShowTabs(); }
        }

        public bool NoExcelTab
        {
            get { return this.noExcelTab_; }
            set { this.noExcelTab_ = value; this.ShowTabs(); }
        }

        /// <summary>
        /// Index of the selected swatch counted over all shown pickers in tab order; -1 when none.
        /// </summary>
        public int SelectedAbsolutIndex
        {
            get
            {
                // Offsets add up the swatch counts of the visible pickers that come before the
                // selected one. For example, if the Standard grid holds 56 swatches and Distinct
                // 16, the third Distinct swatch (index 2) gives 56 + 2 = 58.
                int offset = 0;
                foreach (LabledColorPicker picker in this.VisiblePickers())
                {
                    if (picker == this.selectedColorPicker_)
                        return picker.SelectedIndex < 0 ? -1 : offset + picker.SelectedIndex;
                    offset += picker.GetColorsCount();
                }
                // Also reached when the selected picker is hidden in the current mode.
                return -1;
            }
            set
            {
                int offset = 0;
                foreach (LabledColorPicker picker in this.VisiblePickers())
                {
                    // A value beyond the last visible swatch, or a negative one, matches no picker
                    // and changes nothing.
                    if (value >= offset && value < offset + picker.GetColorsCount())
                    {
                        picker.SelectedIndex = value - offset;
                        this.SelectedColorPicker = picker;
                        return;
                    }
                    offset += picker.GetColorsCount();
                }
            }
        }

        /// <summary>
        /// Selects a colour code: -1 the extension button (Button style), 1 to 56 a spreadsheet
        /// palette index, 100 and more an RGB code (PickerColor.RGBToLong). In Excel2003 mode an RGB
        /// code selects the nearest standard colour; otherwise the first swatch of that colour, or
        /// a free Custom slot that takes it. Other codes change nothing.
        /// </summary>
        public void SetSelectedColorLong(long colorLong)
        {
            // -1 only selects the extension button when the first picker's button style is Button;
            // otherwise it falls through to the code below 100 and changes nothing.
            if (colorLong == -1 && this.colorPickers_[0].ExtensionButtonStyle == LabledColorPicker.ExtensionButtonStyleType.Button)
            {
                this.DeselectOthers(this.colorPickers_[0]);
                this.colorPickers_[0].ExtensionButtonSelected = true;
                this.SelectedColorPicker = this.colorPickers_[0];
                this.colorPickers_[0].Refresh();
                return;
            }
            if (colorLong >= 1 && colorLong <= 56)
            {
                // Indexes 1 to 56 always go to the Standard grid, even when its tab is hidden.
                this.excelPicker_.SelectedExcelIndex = (int)colorLong;
                return;
            }
            // Zero, codes 57 to 99, and other negative codes are ignored.
            if (colorLong < 100)
                return;
            Color color = PickerColor.LongToRGB(colorLong);
            if (this.mode_ == ModeType.Excel2003)
            {
                this.excelPicker_.SelectNearestColor(color);
                return;
            }
            // Visible pickers are searched in tab order, and the first swatch equal to the colour
            // wins; Custom is among them in every mode except Excel2003.
            foreach (LabledColorPicker picker in this.VisiblePickers())
            {
                for (int i = 0; i < picker.GetColorsCount(); i++)
                {
                    if (picker.GetColor(i) == color)
                    {
                        picker.SelectedIndex = i;
                        return;
                    }
                }
            }
            // When no swatch matches, the first Custom slot still holding Color.Empty takes the
            // colour with an empty tooltip and is selected; if all Custom slots are filled,
            // nothing is selected.
            for (int i = 0; i < this.customPicker_.GetColorsCount(); i++)
            {
                if (this.customPicker_.GetColor(i) == Color.Empty)
                {
                    this.customPicker_.SetColor(i, color, "");
                    this.customPicker_.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Replaces the standard grid's colours by the workbook palette: entry i is the RGB code
        /// (PickerColor.RGBToLong) of spreadsheet colour i + 1.
        /// </summary>
        public void SetExcelColorArray(long[] colorsLong)
        {
            var colors = new List<PickerColor>();
            for (int i = 0; i < colorsLong.Length; i++)
            {
                // Each colour carries its spreadsheet index i + 1, and SetExcelColors then places
                // it at the grid position that ExcelColorMap gives for that index.
                PickerColor col = new PickerColor(colorsLong[i], i + 1);
                col.ToolTip = "Color " + (i + 1).ToString();
                colors.Add(col);
            }
            this.SetExcelColors(colors);
        }

        private void DeselectOthers(LabledColorPicker keep)
        {
            foreach (LabledColorPicker picker in this.colorPickers_)
            {
                if (picker != keep)
                {
                    // Both the extension button flag and the swatch selection are cleared on every
                    // picker but the one kept.
                    picker.ExtensionButtonSelected = false;
                    picker.Deselect();
                }
            }
        }

        private void HandleSelectedColorChanged(object sender, EventArgs e)
        {
            var picker = (LabledColorPicker)sender;
            // Change events that leave the picker with no swatch, no extension button and no row
            // selected are dropped, so only a picker that gains a selection clears the others and
            // reaches subscribers.
            if (picker.SelectedIndex < 0 && !picker.ExtensionButtonSelected && picker.Row < 0)
                return;
            this.DeselectOthers(picker);
            this.SelectedColorPicker = picker;
            // Subscribers receive this control as sender, not the inner picker; they can read
            // SelectedColorPicker to find it.
            if (this.SelectedColorChanged != null)
                this.SelectedColorChanged(this, e);
        }

        private void HandleExtensionButtonClick(object sender, EventArgs e)
        {
            // An extension button click only records the picker: it neither clears the others nor
            // raises SelectedColorChanged.
            this.SelectedColorPicker = (LabledColorPicker)sender;
        }

        private void HandleColorClick(object sender, MouseEventArgs e)
        {
            // Forwarded with this control as sender, in the same way as the double-click.
            if (this.ColorClick != null)
                this.ColorClick(this, e);
        }

        private void HandleColorDoubleClick(object sender, EventArgs e)
        {
            if (this.ColorDoubleClick != null)
                this.ColorDoubleClick(this, e);
        }
        #endregion

        #region popup
        public void Show(Control parent, int left, int top)
        {
            // SetContainingControl docks this control inside the popup form, so the popup is
            // created only once for as long as it lives.
            if (this.contextForm_ == null || this.contextForm_.IsDisposed)
            {
                this.contextForm_ = new ContextMenuForm();
                this.contextForm_.SetContainingControl(this);
            }
            // The size is recomputed on every Show. The popup's height is copied from this
            // control, and its width is passed to ContextMenuForm.Show.
            this.Size = this.PopupSize();
            this.contextForm_.Height = this.Height;
            this.contextForm_.Show(parent, new Point(left, top), this.Width);
        }

        public void CloseFrm()
        {
            // FindForm returns the popup when the picker floats; when the picker is embedded in an
            // ordinary form, that form is hidden instead.
            Form form = this.FindForm();
            if (form != null)
                form.Hide();
        }
        #endregion

        #region settings written to every picker
        /// <summary>
        /// The same picker as excelPicker_, the Standard grid.
        /// </summary>
        private LabledColorPicker First
        {
            get { return this.colorPickers_[0]; }
        }

        /// <summary>
        /// Settings go to hidden pickers as well, so they still apply after Mode or NoExcelTab
        /// changes.
        /// </summary>
        private void ForAll(Action<LabledColorPicker> set)
        {
            foreach (LabledColorPicker picker in this.colorPickers_)
                set(picker);
        }

        /// <summary>
        /// Each getter reports the first picker's value only, while each setter writes to all five
        /// pickers.
        /// </summary>
        public OfficeColorPicker.SelectionModeType SelectionMode { get { return this.First.SelectionMode; } set { this.ForAll(p => p.SelectionMode = value); } }
        public RowSelectionStyleType RowSelectionStyle { get { return this.First.RowSelectionStyle; } set { this.ForAll(p => p.RowSelectionStyle = value); } }
        public Color HoverBorderColor { get { return this.First.HoverBorderColor; } set { this.ForAll(p => p.HoverBorderColor = value); } }
        public Color HoverFillColor { get { return this.First.HoverFillColor; } set { this.ForAll(p => p.HoverFillColor = value); } }
        public Color MarkerHoverColor { get { return this.First.MarkerHoverColor; } set { this.ForAll(p => p.MarkerHoverColor = value); } }
        public Color MarkerRowHoverColor { get { return this.First.MarkerRowHoverColor; } set { this.ForAll(p => p.MarkerRowHoverColor = value); } }
        public Color MarkerSelectionColor { get { return this.First.MarkerSelectionColor; } set { this.ForAll(p => p.MarkerSelectionColor = value); } }
        public Color RowMarkerBackColor { get { return this.First.RowMarkerBackColor; } set { this.ForAll(p => p.RowMarkerBackColor = value); } }
        public int RowMarkerHeight { get { return this.First.RowMarkerHeight; } set { this.ForAll(p => p.RowMarkerHeight = value); } }
        public int RowMarkerPaddingBorder { get { return this.First.RowMarkerPaddingBorder; } set { this.ForAll(p => p.RowMarkerPaddingBorder = value); } }
        public int RowMarkerPaddingColorButtons { get { return this.First.RowMarkerPaddingColorButtons; } set { this.ForAll(p => p.RowMarkerPaddingColorButtons = value); } }
        public int RowMarkerWidth { get { return this.First.RowMarkerWidth; } set { this.ForAll(p => p.RowMarkerWidth = value); } }
        public Color SelectionAndHoverBorderColor { get { return this.First.SelectionAndHoverBorderColor; } set { this.ForAll(p => p.SelectionAndHoverBorderColor = value); } }
        public Color SelectionAndHoverFillColor { get { return this.First.SelectionAndHoverFillColor; } set { this.ForAll(p => p.SelectionAndHoverFillColor = value); } }
        public Color SelectionBorderColor { get { return this.First.SelectionBorderColor; } set { this.ForAll(p => p.SelectionBorderColor = value); } }
        public Color SelectionFillColor { get { return this.First.SelectionFillColor; } set { this.ForAll(p => p.SelectionFillColor = value); } }
        #endregion
    }
}
