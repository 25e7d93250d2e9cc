// The colour pickers as the chart dialogs open them, under Xvfb: swatches are picked by mouse
// messages sent through the controls' own window procedure, as a click would arrive.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using OfficePickers.ColorPicker;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OfficePickers.Tests
{
    /// <summary>
    /// Every test builds real forms on the test thread and pumps them with Application.DoEvents.
    /// The assembly attribute runs the tests one after another, so windows from different tests
    /// never open or close at the same time.
    /// </summary>
    public class PickerTests
    {
        /// <summary>
        /// Control.WndProc is protected, so it is fetched once by reflection. Invoking it still
        /// dispatches virtually to the override of the control's runtime type, so each picker
        /// handles the message in its own code.
        /// </summary>
        static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        static void Click(Control c, int x, int y)
        {
            // x goes in the low 16 bits and y in the high bits; x is masked so a negative value
            // cannot spill into y. For x 30 and y 12 this gives 12 << 16 = 786432, plus 30 =
            // 786462.
            IntPtr lp = (IntPtr)((y << 16) | (x & 0xFFFF));
            // Sends left button down, with wParam 1 marking the left button as held, and then
            // button up. Reading c.Handle creates the window handle if it doesn't exist yet.
            WndProc.Invoke(c, new object[] { Message.Create(c.Handle, 0x201, (IntPtr)1, lp) });
            WndProc.Invoke(c, new object[] { Message.Create(c.Handle, 0x202, IntPtr.Zero, lp) });
            Application.DoEvents();
        }

        /// <summary>
        /// Returns the centre of a swatch. Each column before it adds one button width plus
        /// ColumnsPadding, and the row rectangle gives the left edge and the vertical middle. With
        /// 16-pixel buttons and padding 2, column 2 lies at r.Left + 2*18 + 8 = r.Left + 44.
        /// </summary>
        static Point Cell(OfficeColorPicker p, int row, int col)
        {
            Rectangle r = p.GetRowPositionRect(row);
            return new Point(r.Left + col * (p.ButtonSize.Width + p.ColumnsPadding) + p.ButtonSize.Width / 2, r.Top + r.Height / 2);
        }

        static Form Host(params Control[] controls)
        {
            var f = new Form { Width = 500, Height = 400 };
            f.Controls.AddRange(controls);
            f.Show();
            Application.DoEvents();
            return f;
        }

        /// <summary>
        /// Fills the 7 by 8 grid from the standard Excel palette. ExcelColorMap gives each grid
        /// position a 1-based palette number, hence the - 1, and that entry's colour, tooltip and
        /// Excel index go to position p.
        /// </summary>
        static OfficeColorPicker StandardGrid()
        {
            var grid = new OfficeColorPicker { Rows = 7, Columns = 8 };
            var std = new ColorPalettes().GetPalette(ColorPalettes.Palette.ExcelStandard);
            for (int p = 0; p < 56; p++)
            {
                PickerColor pc = std[ColorPalettes.ExcelColorMap[p] - 1];
                grid.SetColor(p, pc.Color, pc.ToolTip, pc.ExcelIndex);
            }
            grid.RefreshSize();
            return grid;
        }

        [Fact]
        public void GridPopupReportsClickedSwatch()
        {
            var owner = new Form { Width = 300, Height = 300 };
            owner.Show();
            OfficeColorPicker grid = StandardGrid();
            int changed = 0, clicks = 0;
            grid.SelectedColorChanged += (s, e) => changed++;
            grid.ColorClick += (s, e) => clicks++;
            // Opens the grid in a popup owned by owner; FindForm returns that popup, which must be
            // visible before the click and hidden after it.
            grid.Show(owner, new Point(10, 10));
            Application.DoEvents();
            Form popup = grid.FindForm();
            Assert.True(popup != null && popup.Visible);
            Assert.Equal(56, grid.GetColorsCount());

            // Row 2, column 2 is position 2*8 + 2 = 18. The click must select it, raise each event
            // once and close the popup.
            Point p = Cell(grid, 2, 2);
            Click(grid, p.X, p.Y);

            Assert.Equal(Color.FromArgb(0x99, 0xCC, 0x00), grid.SelectedColor);
            Assert.Equal(43, grid.SelectedExcelIndex);
            Assert.Equal("Lime", grid.ColorName);
            Assert.Equal(1, changed);
            Assert.Equal(1, clicks);
            Assert.False(popup.Visible);
            owner.Close();
        }

        [Fact]
        public void LabelledPickerReportsSwatchAndExtensionButton()
        {
            var lab = new LabledColorPicker { Rows = 7, Columns = 8 };
            lab.ExtensionButtonStyle = LabledColorPicker.ExtensionButtonStyleType.Button;
            lab.ExtensionButtonText = "Automatic";
            lab.SetPalette(ColorPalettes.Palette.Distinct);
            lab.SetRowLabel(0, "1:");
            lab.RefreshSize();
            int extension = 0;
            lab.ExtensionButtonClick += (s, e) => extension++;
            Form f = Host(lab);
            // Read before the click: row 1, column 2 of the 8-column grid is index 1*8 + 2 = 10.
            Color expected = lab.GetColor(10);
            Point p = Cell(lab, 1, 2);
            Click(lab, p.X, p.Y);
            Assert.Equal(expected, lab.SelectedColor);
            Assert.Equal(10, lab.SelectedIndex);

            // The point 5 pixels below ExtensionButtonPaddingTop falls on the Automatic button.
            // Choosing it selects the button and resets the swatch index to -1.
            Click(lab, 20, lab.ExtensionButtonPaddingTop + 5);
            Assert.Equal(1, extension);
            Assert.True(lab.ExtensionButtonSelected);
            Assert.Equal(-1, lab.SelectedIndex);
            f.Close();
        }

        [Fact]
        public void ComboDropDownPicksColourCode()
        {
            var combo = new MicroChartsColorPickerPerf { Width = 150 };
            combo.Mode = MicroChartsTabbedColorPicker.ModeType.Excel2007;
            Form f = Host(combo);
            int changed = 0;
            combo.SelectedColorChanged += (s, e) => changed++;
            // Mono opens the list on mouse down, raising DropDown but no reflected CBN_DROPDOWN
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(combo, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
            Application.DoEvents();
            Form popup = combo.TabbedColorPicker.FindForm();
            Assert.True(popup != null && popup.Visible);

            // The Excel tab's picker is read from its field. Picking row 1, column 4 in it must
            // set the combo's code to 14 and close the popup.
            LabledColorPicker excel = combo.TabbedColorPicker.excelPicker_;
            Point p = Cell(excel, 1, 4);
            Click(excel, p.X, p.Y);

            Assert.Equal(Color.FromArgb(0x00, 0x80, 0x80), combo.SelectedColor);
            Assert.Equal(14, combo.SelectedColorIndexLong);
            Assert.True(changed > 0);
            Assert.False(popup.Visible);
            f.Close();
        }

        [Fact]
        public void RowAndColumnModesSelectWholeBands()
        {
            OfficeColorPicker grid = StandardGrid();
            grid.SelectionMode = OfficeColorPicker.SelectionModeType.Row;
            Form f = Host(grid);
            // In Row mode, a click on index 3*8 + 5 = 29 selects the whole row. SelectedIndex is
            // the row start 24, SelectedColor stays the clicked colour, and SelectedColors runs
            // through index 31.
            Point p = Cell(grid, 3, 5);
            Click(grid, p.X, p.Y);
            Assert.Equal(24, grid.SelectedIndex);
            Assert.Equal(grid.GetColor(29), grid.SelectedColor);
            Assert.Equal(8, grid.SelectedColors.Length);
            Assert.Equal(grid.GetColor(31), grid.SelectedColors[7]);

            // SingleOrRow: a click in the right marker band selects the row, a swatch click the swatch
            grid.SelectionMode = OfficeColorPicker.SelectionModeType.SingleOrRow;
            grid.RowSelectionStyle = RowSelectionStyleType.MarkerRight;
            Rectangle r = grid.GetRowPositionRect(2);
            // This x is 2 pixels past the eighth column's slot, in the right marker band of row 2.
            // Clicking it selects the row with no single swatch (index -1), starting at index 16.
            int right = r.Left + 8 * (grid.ButtonSize.Width + grid.ColumnsPadding) + 2;
            Click(grid, right, r.Top + r.Height / 2);
            Assert.Equal(-1, grid.SelectedIndex);
            Assert.Equal(2, grid.Row);
            Assert.Equal(grid.GetColor(16), grid.SelectedColors[0]);
            p = Cell(grid, 0, 1);
            Click(grid, p.X, p.Y);
            Assert.Single(grid.SelectedColors);
            Assert.Equal(1, grid.SelectedIndex);

            // Column mode: the highlighted band covers the rows, not as many rows as columns
            grid.Rows = 2;
            grid.SelectionMode = OfficeColorPicker.SelectionModeType.Column;
            grid.SelectionFillColor = Color.Red;
            grid.PickerAreaColor = Color.White;
            grid.SelectedIndex = 0;
            Assert.Equal(2, grid.SelectedColors.Length);
            // Renders to a bitmap. A pixel in the last row's cell must be red, and one 20 pixels
            // below it must not, so the band ends with the two rows.
            using (var bmp = new Bitmap(grid.Width, grid.Height))
            {
                grid.DrawToBitmap(bmp, new Rectangle(0, 0, grid.Width, grid.Height));
                Rectangle cell = grid.GetRowPositionRect(1);
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(cell.Left + 1, cell.Bottom - 2).ToArgb());
                Assert.NotEqual(Color.Red.ToArgb(), bmp.GetPixel(cell.Left + 1, cell.Bottom + 20).ToArgb());
            }
            f.Close();
        }

        [Fact]
        public void GroupSelectionClearsSiblings()
        {
            OfficeColorPicker a = StandardGrid(), b = StandardGrid();
            // b is moved beside a on the host. With group mode on both, clicking b resets a from 3
            // to -1.
            b.Left = 230;
            a.GroupSelectionMode = b.GroupSelectionMode = true;
            Form f = Host(a, b);
            a.SelectedIndex = 3;
            Point p = Cell(b, 0, 0);
            Click(b, p.X, p.Y);
            Assert.Equal(0, b.SelectedIndex);
            Assert.Equal(-1, a.SelectedIndex);
            f.Close();
        }

        [Fact]
        public void ColourCodesRoundTripThroughTheCombo()
        {
            var stored = new MicroChartsColorPickerPerf();
            // before the popup exists: palette codes, and codes <= 0 that name no colour
            stored.SelectedColorIndexLong = 10;
            Assert.Equal(Color.FromArgb(0x00, 0x80, 0x00), stored.SelectedColor);
            stored.SelectedColorIndexLong = 0;
            Assert.Equal(-1, stored.SelectedColorIndexLong);
            Assert.Equal(Color.Empty, stored.SelectedColor);
            stored.SelectedColorIndexLong = -7;
            Assert.Equal(-1, stored.SelectedColorIndexLong);

            var combo = new MicroChartsColorPickerPerf { HasAutomaticColorItem = true };
            combo.Mode = MicroChartsTabbedColorPicker.ModeType.Excel2007;
            Assert.NotNull(combo.TabbedColorPicker); // from here on the codes go to the popup
            // From here on each of the 56 palette codes must read back unchanged.
            for (int code = 1; code <= 56; code++)
            {
                combo.SelectedColorIndexLong = code;
                Assert.Equal(code, combo.SelectedColorIndexLong);
            }
            // An RGB-built code round-trips and gives back that colour, and code -1 selects the
            // Automatic button.
            long custom = PickerColor.RGBToLong(Color.FromArgb(1, 2, 3));
            combo.SelectedColorIndexLong = custom;
            Assert.Equal(custom, combo.SelectedColorIndexLong);
            Assert.Equal(Color.FromArgb(1, 2, 3), combo.SelectedColor);
            combo.SelectedColorIndexLong = -1;
            Assert.True(combo.ExtensionButtonSelected);
            Assert.Equal(-1, combo.SelectedColorIndexLong);

            // Excel2003 snaps an RGB code to the nearest standard colour
            var old = new MicroChartsColorPickerPerf();
            // The RGB code is written straight into the picker, and the combo reads back palette
            // code 3, the nearest standard colour.
            old.TabbedColorPicker.SetSelectedColorLong(PickerColor.RGBToLong(Color.FromArgb(250, 5, 0)));
            Assert.Equal(3, old.SelectedColorIndexLong);
        }
    }
}
