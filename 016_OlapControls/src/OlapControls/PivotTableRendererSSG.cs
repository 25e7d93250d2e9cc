/*
 * Writes the result of a cube query into a worksheet of an embedded workbook view and formats it.
 * RunAndCalculate runs the generated query, and the base renderer then calls back into
 * InitDisplayReport, SetCellValue, FormatCharts, FillDownFormulas, AfterReportRendered and
 * TerminateDisplayQuery. Each data cell becomes plain text, a number, an in-cell micro-chart or a
 * full chart shape laid over the cell. EvaluateReportOrigen takes the view lock and turns off the
 * paint-time grid check. TerminateDisplayQuery releases the lock and turns the check back on, so
 * the two must always be called as a pair around a render.
 */
using System;
using System.Collections.Generic;
using SpreadsheetGear;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using SpreadsheetGear.Windows.Forms;
using Microsoft.AnalysisServices.AdomdClient;
using BraneTia;

namespace OlapControls
{
    /// <summary>
    /// Turns the base renderer's abstract drawing calls into SpreadsheetGear calls. Every row and
    /// column argument is a zero-based sheet index and goes straight into Cells[row, column], so
    /// the caller must already have added the report origin and the cell-set offsets.
    /// </summary>
    public class PivotTableRendererSSG : PivotTableRenderer
    {
        /// <summary>
        /// Sheet the report is drawn on. The Worksheet setter can assign it, but
        /// EvaluateReportOrigen overwrites it on every render with the sheet named in the settings.
        /// </summary>
        IWorksheet m_worksheet = null;
        IWorkbook m_workbook = null;
        /// <summary>
        /// Same object as m_worksheet, cast to the low-level values interface. InitDisplayReport
        /// assigns it, so SetText and the text and number branches of SetCellValue need that call
        /// to have run first.
        /// </summary>
        SpreadsheetGear.Advanced.Cells.IValues m_values = null;
        /// <summary>
        /// Set by EvaluateReportOrigen and cleared by TerminateDisplayQuery. While it is true,
        /// paint events do not resize chart cells that are still being written.
        /// </summary>
        bool m_checkGridSizeDisabled = false;

        /// <summary>
        /// Workbook whose sheets, palette and stored settings are used. EvaluateReportOrigen,
        /// InitDisplayReport and FixMicroChartColor read it, so it must be assigned before any
        /// render.
        /// </summary>
        public IWorkbook Workbook
        {
            get
            {
                return m_workbook;
            }
            set
            {
                m_workbook = value;
            }
        }


        /// <summary>
        /// Ratio of Height to RowHeight for the first data cell at m_rowCellset, m_colCellset. The
        /// view lock is held while it is read, and the finally block releases the lock even if the
        /// cell access throws.
        /// </summary>
        public override double CellHeightConversionFactor
        {
            get
            {
                try
                {
                    if (m_workbookView != null)
                        m_workbookView.GetLock();
                    // Both operands are doubles, so a zero row height gives infinity or NaN rather
                    // than an exception.
                    return m_worksheet.Cells[m_rowCellset, m_colCellset].Height / m_worksheet.Cells[m_rowCellset, m_colCellset].RowHeight;
                }
                finally 
                {
                    if (m_workbookView != null)
                        m_workbookView.ReleaseLock();
                }
            }
        }

        /// <summary>
        /// Same pattern as CellHeightConversionFactor, using the first data cell's Width divided by
        /// its ColumnWidth. This converts between the sheet's column-width unit and the unit Width
        /// is given in.
        /// </summary>
        public override double CellWithConversionFactor
        {
            get
            {
                try
                {
                    if (m_workbookView != null)
                        m_workbookView.GetLock();
                    return m_worksheet.Cells[m_rowCellset, m_colCellset].Width / m_worksheet.Cells[m_rowCellset, m_colCellset].ColumnWidth;
                }
                finally 
                {
                    if (m_workbookView != null)
                        m_workbookView.ReleaseLock();
                }
            }
        }

        /// <summary>
        /// Assigning a view also sets LockCharts and hooks its paint event to CheckGridSize. The
        /// instance created in the field initializer never passes through this setter, so it gets
        /// neither.
        /// </summary>
        public SpreadsheetGear.Windows.Forms.WorkbookViewEx WorkbookView
        {
            get
            {
                return m_workbookView;
            }
            set
            {
                m_workbookView = value;
                if (m_workbookView != null)
                {
                    m_workbookView.LockCharts = true;
                    m_workbookView.PaintEvent +=new WorkbookViewEx.OnPaintDelegate(m_workbookView_PaintEvent);

                }
            }
        }

        /// <summary>
        /// Checks only while the view has focus, so the grid is only checked while the user is
        /// working in the sheet.
        /// </summary>
        void m_workbookView_PaintEvent()
        {
            if (m_workbookView != null && m_workbookView.Focused)
            {
                CheckGridSize();
            }
        }

        /// <summary>
        /// Re-syncs chart cell sizes after the user drags a row or column border. It does nothing
        /// when there are no settings, while a render is in progress, or when the query has no
        /// charts. HasCellSizeChanged decides whether RezizeGrid2 runs. Any exception is swallowed,
        /// so a failed check only leaves the sizes as they were.
        /// </summary>
        void CheckGridSize()
        {
            if (m_settings == null || m_checkGridSizeDisabled)
                return;

            try
            {
                // The lock is taken inside the try so that the finally block always releases it,
                // including on the early exits below.
                this.WorkbookView.GetLock();
                if (m_settings.QueryHasCharts)
                {
                    if (HasCellSizeChanged())
                    {
                        RezizeGrid2();
                    }
                }
            }
            catch
            {
            }
            finally
            {
                this.WorkbookView.ReleaseLock();
            }

        }

      

        public SpreadsheetGear.IWorksheet Worksheet
        {
            get
            {
                return m_worksheet;
            }
            set
            {
                m_worksheet = value;
            }
        }

        public override void FormatSubstring(int row, int column, int pos, int color)
        {
        }

        /// <summary>
        /// The low-level interface stores the string as given. A value such as "007" therefore
        /// keeps its leading zeros and is not turned into a number. m_values is only set once
        /// InitDisplayReport has run.
        /// </summary>
        public override void SetText(int row, int column, string text)
        {
            // we have to use the IValues interface to avoid leading zero removal and scalling to double
            m_values.SetText(row, column, text);
        }

        public override object GetCellValue(int row, int column)
        {
            return m_worksheet.Cells[row, column].Value;
        }


        public override void SetNumberFormat(int row, int column, string text)
        {
            m_worksheet.Cells[row, column].NumberFormat = text;
        }

        public override void SetNumberFormat(int row1, int column1, int row2, int column2, string text)
        {
            m_worksheet.Cells[row1, column1, row2, column2].NumberFormat = text;
        }

        public override void FormatBold(int row, int column)
        {
            m_worksheet.Cells[row, column].Font.Bold = true;
        }

        public override void FormatFontSize(int row1, int column1, int row2, int column2, float size)
        {
            m_worksheet.Cells[row1, column1, row2, column2].Font.Size = size;
        }

        public override void FormatBold(int row1, int column1, int row2, int column2)
        {
            m_worksheet.Cells[row1, column1, row2, column2].Font.Bold = true;
        }

        public override void FormatBold(int row1, int column1, int row2, int column2, bool bold)
        {
            m_worksheet.Cells[row1, column1, row2, column2].Font.Bold = bold;
        }

        /// <summary>
        /// A colorIndex of -1 removes the chosen border by setting its line style to None. Any
        /// other value is looked up in the shared ColorPalette and applied as the border colour,
        /// which keeps the existing line style.
        /// </summary>
        public override void SetBorderColor(int row1, int column1, int row2, int column2, eBordersIndex bordersIndex, int colorIndex)
        {
            if (colorIndex == -1)
            {
                m_worksheet.Cells[row1, column1, row2, column2].Borders[(BordersIndex)bordersIndex].LineStyle = LineStyle.None;
            }
            else
            {
                m_worksheet.Cells[row1, column1, row2, column2].Borders[(BordersIndex)bordersIndex].Color = (SpreadsheetGear.Drawing.Color)ColorPalette.Instance.GetColorAtIndex(colorIndex);
            }
        }

        public override void SetRowHeight(int row1, int column1, int row2, int column2, double height)
        {
            m_worksheet.Cells[row1, column1, row2, column2].RowHeight = height;
        }

        public override void SetColumnWidth(int row1, int column1, int row2, int column2, double width)
        {
            m_worksheet.Cells[row1, column1, row2, column2].ColumnWidth = width;
        }

        public override void MergeCells(int row1, int column1, int row2, int column2)
        {
            m_worksheet.Cells[row1, column1, row2, column2].Merge();
        }

        public override void WrapText(int row1, int column1, int row2, int column2, bool wrapText)
        {
            m_worksheet.Cells[row1, column1, row2, column2].WrapText = wrapText;
        }

        public override void FormatFillColor(int row1, int column1, int row2, int column2, int colorIndex)
        {
            m_worksheet.Cells[row1, column1, row2, column2].Interior.Color = (SpreadsheetGear.Drawing.Color)ColorPalette.Instance.GetColorAtIndex(colorIndex);
        }

        public override void AutoFitRows(int row1, int column1, int row2, int column2)
        {
            m_worksheet.Cells[row1, column1, row2, column2].Rows.AutoFit();
        }

        public override void AutoFitColumns(int row1, int column1, int row2, int column2)
        {
            m_worksheet.Cells[row1, column1, row2, column2].Columns.AutoFit();
        }

        /// <summary>
        /// Sizes the column of a micro-chart cell in pixels and then converts the pixel count to
        /// the sheet's character-based column width. The starting width is the larger of 10 pixels
        /// and the measured text of the top-left cell. Only the first renderer in
        /// data.FormattedRenderers picks the chart width. The result is never narrower than the
        /// text. For example, text measuring 42 pixels beside a line chart sized 30 pixels gives a
        /// 42-pixel column.
        /// </summary>
        public override void AutoFitColumns(int row1, int column1, int row2, int column2, MicroChartData data)
        {
            // Floor width in pixels. It also serves as the fallback width for charts with too few
            // values to size.
            int minSize = 10;
            IRange range = m_worksheet.Cells[row1, column1];
            float fontSize = (float)range.Font.Size;
            // -1 means no width has been chosen yet. If it is still -1 after the renderer checks,
            // the column is auto-fitted instead.
            double newWidth = -1;

            if (!String.IsNullOrEmpty(range.Text))
            {
                // The text is measured with a new GDI font built from the cell's own font name and
                // size, so wide or bold headers widen the column.
                int measuredWidth = TextRenderer.MeasureText(range.Text, new System.Drawing.Font(range.Font.Name, (float)range.Font.Size)).Width;
                if (measuredWidth > minSize)
                {
                    minSize = measuredWidth;
                    newWidth = minSize;
                }
            }

            
            // With no renderers the method returns without changing the column at all. Not even
            // the AutoFit fallback runs.
            if (data.FormattedRenderers.Values.Count > 0)
            {
                SparkFormattedRenderer renderer = null;
                // The loop exists only to take the first value of the collection. Every other
                // renderer is ignored for sizing.
                foreach (SparkFormattedRenderer r in data.FormattedRenderers.Values)
                {
                    renderer = r;
                    break;
                }

                if (renderer is SparkLineRenderer)
                {
                    SparkLineRenderer lineRenderer = renderer as SparkLineRenderer;
                    // A line needs at least two points. With one or zero values the column falls
                    // back to minSize.
                    if (lineRenderer.NullableValues.Length > 1)
                    {
                        newWidth = BraneTia.Functions.Info.LineChartSize(fontSize, lineRenderer.NullableValues.Length, 1).Width;
                        // Five extra pixels are added on top of the width the sparkline library
                        // reports for the line chart.
                        newWidth += 5;
                    }
                    else
                    {
                        newWidth = minSize;
                    }
                }

                // Win/lose renderers are sized through the columns branch as well. With no values,
                // the width falls back to minSize.
                if (renderer is SparkColumnsRenderer || renderer is SparkWinLoseRenderer)
                {
                    SparkColumnsRenderer columnsRenderer = renderer as SparkColumnsRenderer;
                    if (columnsRenderer.Values.Length > 0)
                    {
                        newWidth = BraneTia.Functions.Info.ColumnsChartSize(fontSize, columnsRenderer.Values.Length).Width;
                    }
                    else
                    {
                        newWidth = minSize;
                    }
                }

                if (renderer is SparkPieRenderer)
                {
                    newWidth = BraneTia.Functions.Info.PieChartWidth(fontSize).Width;
                }

                if (renderer is SparkIconRenderer)
                {
                    newWidth = BraneTia.Functions.Info.IconChartSize(fontSize).Width;
                }

                // Clamping happens here, after any renderer width has replaced the text width. A
                // chart narrower than the caption therefore still gets at least the caption's
                // pixel width.
                if (newWidth != -1)
                {
                    if (newWidth < minSize)
                    {
                        newWidth = minSize;
                    }

                    // The same pixel width is converted once and applied to every column in the
                    // range.
                    m_worksheet.Cells[row1, column1, row2, column2].ColumnWidth = PixelWidthToCharacterWidth(newWidth);


                }
                else
                {
                    // Reached when no text was measured and the first renderer is none of the
                    // handled types.
                    m_worksheet.Cells[row1, column1, row2, column2].Columns.AutoFit();
                }
            }
        }

        /// <summary>
        /// Converts pixels to the number of characters of the workbook's default font that fit in
        /// them. The per-character width is found by measuring twenty 'a' characters and using
        /// integer division.
        /// </summary>
        double PixelWidthToCharacterWidth(double pixelWidth)
        {
            System.Drawing.Font font = new System.Drawing.Font(m_worksheet.Workbook.WorkbookSet.DefaultFontName, (float)m_worksheet.Workbook.WorkbookSet.DefaultFontSize);
            // For example, if twenty 'a' characters measure 140 pixels, the character is 7 pixels,
            // or 8 after the increment below. A 100-pixel chart then becomes a column width of
            // 12.5.
            int singleCharacterWith = TextRenderer.MeasureText(
                "aaaaaaaaaaaaaaaaaaaa",
                font).Width / 20;
            singleCharacterWith++;//+1 becase column width depends in the number of characters that can be fit in pixels, but plus one to be sure is the same size
            
            // A zero width returns 0 directly. The divisor is at least 1 after the increment, so
            // division itself cannot fail.
            if (pixelWidth != 0)
            {
                return pixelWidth / (singleCharacterWith);
            }
            return 0;
        }

        public override void SetFormula(int row, int column, string formula)
        {
            m_worksheet.Cells[row, column].Formula = formula;
        }

        /// <summary>
        /// Only Top, Bottom and Center are mapped. Any other value leaves the range's vertical
        /// alignment as it was.
        /// </summary>
        public override void FormatVAlignment(int row1, int column1, int row2, int column2, TextSettings.eVAlign vAlignment)
        {
            if (vAlignment == TextSettings.eVAlign.Top)
                m_worksheet.Cells[row1, column1, row2, column2].VerticalAlignment = VAlign.Top;
            else
                if (vAlignment == TextSettings.eVAlign.Bottom)
                    m_worksheet.Cells[row1, column1, row2, column2].VerticalAlignment = VAlign.Bottom;
                else if (vAlignment == TextSettings.eVAlign.Center)
                    m_worksheet.Cells[row1, column1, row2, column2].VerticalAlignment = VAlign.Center;
        }

        /// <summary>
        /// Only Left, Center and Right are mapped. Any other value leaves the horizontal alignment
        /// unchanged.
        /// </summary>
        public override void FormatHAlignment(int row1, int column1, int row2, int column2, TextSettings.eHAlign hAlignment)
        {
            if (hAlignment == TextSettings.eHAlign.Left)
                m_worksheet.Cells[row1, column1, row2, column2].HorizontalAlignment = HAlign.Left;
            else
                if (hAlignment == TextSettings.eHAlign.Center)
                    m_worksheet.Cells[row1, column1, row2, column2].HorizontalAlignment = HAlign.Center;
                else
                    if (hAlignment == TextSettings.eHAlign.Right)
                        m_worksheet.Cells[row1, column1, row2, column2].HorizontalAlignment = HAlign.Right;
        }


        public override void WrapText(int row1, int column1, int row2, int column2)
        {
            m_worksheet.Cells[row1, column1, row2, column2].WrapText = true;
        }

        /// <summary>
        /// The orientation value goes straight to the range's Orientation property without
        /// conversion.
        /// </summary>
        public override void FormatOrientation(int row1, int column1, int row2, int column2, int orientation)
        {           
            m_worksheet.Cells[row1, column1, row2, column2].Orientation = orientation;
        }

        public override double GetCellHeight(int row, int column)
        {
            return m_worksheet.Cells[row, column].RowHeight;
        }

        public override double GetCellWidth(int row, int column)
        {
            return m_worksheet.Cells[row, column].ColumnWidth;
        }

        /// <summary>
        /// Writes every font attribute in TextSettings to a single cell. Underline is either Single
        /// or None, and the font colour comes from the palette index, with Color.Black passed as
        /// the second argument.
        /// </summary>
        public override void FormatTextSettings(int row, int column, TextSettings textSettings)
        {
            m_worksheet.Cells[row, column].Font.Name = textSettings.FontName;
            m_worksheet.Cells[row, column].Font.Size = textSettings.FontSize;
            m_worksheet.Cells[row, column].Font.Bold = textSettings.FontBold;
            m_worksheet.Cells[row, column].Font.Italic = textSettings.FontItalic;
            m_worksheet.Cells[row, column].Font.Underline = textSettings.FontUnderlined? UnderlineStyle.Single:UnderlineStyle.None;
            m_worksheet.Cells[row, column].Font.Color = (SpreadsheetGear.Drawing.Color)ColorPalette.Instance.GetColorAtIndex(textSettings.FontColor,Color.Black);

        }

        /// <summary>
        /// Range version of FormatTextSettings. It applies the same mapping to every cell from
        /// row1, column1 to row2, column2.
        /// </summary>
        public override void FormatTextSettings(int row1, int column1, int row2, int column2, TextSettings textSettings)
        {
            m_worksheet.Cells[row1, column1, row2,column2 ].Font.Name = textSettings.FontName;
            m_worksheet.Cells[row1, column1, row2,column2 ].Font.Size = textSettings.FontSize;
            m_worksheet.Cells[row1, column1, row2,column2 ].Font.Bold = textSettings.FontBold;
            m_worksheet.Cells[row1, column1, row2, column2].Font.Italic = textSettings.FontItalic;
            m_worksheet.Cells[row1, column1, row2,column2 ].Font.Underline = textSettings.FontUnderlined ? UnderlineStyle.Single : UnderlineStyle.None;
            m_worksheet.Cells[row1, column1, row2,column2 ].Font.Color = (SpreadsheetGear.Drawing.Color)ColorPalette.Instance.GetColorAtIndex(textSettings.FontColor, Color.Black);

        }

        /// <summary>
        /// Adds a conditional format rather than colouring cells directly, so the stripes stay
        /// correct when values change. ROW() is the absolute sheet row, so with size 2 every even
        /// sheet row is filled whichever row the range starts on.
        /// </summary>
        public override void FormatStrippedRows(int row1, int column1, int row2, int column2, int size, int colorIndex)
        {
            IRange range = m_worksheet.Cells[row1, column1, row2, column2];
            IFormatCondition condition =range.FormatConditions.Add(FormatConditionType.Expression, FormatConditionOperator.None,
                string.Format("=MOD(ROW(),{0})=0", size),"");
            condition.Interior.Color = (SpreadsheetGear.Drawing.Color) ColorPalette.Instance.GetColorAtIndex(colorIndex);
        }

        /// <summary>
        /// Column version of the stripe rule. With size 3, the absolute columns 3, 6, 9 and so on
        /// are filled.
        /// </summary>
        public override void FormatStrippedColumns(int row1, int column1, int row2, int column2, int size, int colorIndex)
        {
            IRange range = m_worksheet.Cells[row1, column1, row2, column2];
            IFormatCondition condition = range.FormatConditions.Add(FormatConditionType.Expression, FormatConditionOperator.None,
                string.Format("=MOD(COLUMN(),{0})=0", size), "");
            condition.Interior.Color = (SpreadsheetGear.Drawing.Color)ColorPalette.Instance.GetColorAtIndex(colorIndex);
        }

        public override void AfterReportSizeCalculated()
        {
        }

        /// <summary>
        /// Rewrites every colour field of a micro-chart renderer through FixMicroChartColor.
        /// Palette indices become encoded RGB values, and values that are already encoded pass
        /// through unchanged. The checks are separate ifs, not else-ifs, so a renderer that matches
        /// several types has each group of fields converted, and conversion can safely be repeated.
        /// </summary>
        public override void FixMicroChartColors(SparkFormattedRenderer renderer)
        {
            if (renderer is SparkBarRenderer)
            {
                SparkBarRenderer bar = renderer as SparkBarRenderer;
                FixMicroChartColors(bar.Colors);
                bar.DataLabelColor = FixMicroChartColor(bar.DataLabelColor);
            }

            if (renderer is SparkLineRenderer)
            {
                SparkLineRenderer line = renderer as SparkLineRenderer;
                line.AreaColor = FixMicroChartColor(line.AreaColor);
                line.AxisColor = FixMicroChartColor(line.AxisColor);
                line.CloseColor = FixMicroChartColor(line.CloseColor);
                line.DataLabelColor = FixMicroChartColor(line.DataLabelColor);
                line.HighColor = FixMicroChartColor(line.HighColor);
                line.LineColor = FixMicroChartColor(line.LineColor);
                line.LowColor = FixMicroChartColor(line.LowColor);
                line.OpenColor = FixMicroChartColor(line.OpenColor);
                line.PointColor = FixMicroChartColor(line.PointColor);
                line.ReferenceValueColor = FixMicroChartColor(line.ReferenceValueColor);
            }

            if (renderer is BulletGraphRenderer)
            {
                BulletGraphRenderer bullet = (BulletGraphRenderer)renderer;
                FixMicroChartColors(bullet.Colors);
                bullet.DataLabelColor = FixMicroChartColor(bullet.DataLabelColor);
                bullet.PerformanceColor = FixMicroChartColor(bullet.PerformanceColor);
                bullet.ProjectionColor = FixMicroChartColor(bullet.ProjectionColor);
                bullet.ReferenceValueColor = FixMicroChartColor(bullet.ReferenceValueColor);
                bullet.ReferenceValue2Color = FixMicroChartColor(bullet.ReferenceValue2Color);
            }
            if (renderer is SparkColumnsRenderer)
            {
                SparkColumnsRenderer bullet = (SparkColumnsRenderer)renderer;
                bullet.AxisColor = FixMicroChartColor(bullet.AxisColor);
                bullet.AxisColorNegativeValue = FixMicroChartColor(bullet.AxisColorNegativeValue);
                bullet.BarColor = FixMicroChartColor(bullet.BarColor);
                bullet.BarColorNegativeValues = FixMicroChartColor(bullet.BarColorNegativeValues);
                bullet.CloseColor = FixMicroChartColor(bullet.CloseColor);
                bullet.DataLabelColor = FixMicroChartColor(bullet.DataLabelColor);
                bullet.HighColor = FixMicroChartColor(bullet.HighColor);
                bullet.LowColor = FixMicroChartColor(bullet.LowColor);
                bullet.OpenColor = FixMicroChartColor(bullet.OpenColor);
                bullet.ReferenceValueColor = FixMicroChartColor(bullet.ReferenceValueColor);
            }

            if (renderer is SparkPieRenderer)
            {
                SparkPieRenderer pie = (SparkPieRenderer)renderer;
                FixMicroChartColors(pie.Colors);
                pie.DataLabelColor = FixMicroChartColor(pie.DataLabelColor);
            }
            if (renderer is SparkIconRenderer)
            {
                SparkIconRenderer icon = (SparkIconRenderer)renderer;
                FixMicroChartColors(icon.Colors);
                icon.DataLabelColor = FixMicroChartColor(icon.DataLabelColor);
            }
            if (renderer is SparkAxisRenderer)
            {
                SparkAxisRenderer axis = (SparkAxisRenderer)renderer;
                axis.DataLabelColor = FixMicroChartColor(axis.DataLabelColor);
            }


        }

        /// <summary>
        /// Converts the array elements in place, so the caller's array itself is changed.
        /// </summary>
        public void FixMicroChartColors(int[] colors)
        {
            for (int i = 0; i < colors.Length; i++)
            {
                colors[i] = FixMicroChartColor(colors[i]);
            }
        }

        /// <summary>
        /// Values from 1 to 99 are treated as positions in the workbook palette, which is 1-based
        /// here and read with colorIndex - 1. They are returned as R + G*256 + B*65536 + 100. Every
        /// other value is returned unchanged.
        /// </summary>
        public int FixMicroChartColor(int colorIndex)
        {
            if (colorIndex < 100 && colorIndex > 0)
            {
                Color col = (Color)m_workbook.Colors[colorIndex -1];
                // For example, palette colour (10, 20, 30) becomes 10 + 5120 + 1966080 + 100 =
                // 1971310. The +100 puts every result at 100 or above, so a second pass leaves it
                // alone.
                return col.R + col.G * 256 + col.B * 256 * 256 + 100;

            }
            return colorIndex;
        }

        /// <summary>
        /// Only locates the report. The view lock taken there stays held until
        /// TerminateDisplayQuery.
        /// </summary>
        public override void BeforeDisplayReport()
        {
            EvaluateReportOrigen();
        }

        /// <summary>
        /// Resolves the target sheet and the report's top-left cell from the settings and stores
        /// them for every later cell write. It takes the view lock without releasing it and
        /// disables the paint-time grid check. TerminateDisplayQuery must follow to undo both.
        /// </summary>
        void EvaluateReportOrigen()
        {
            if (m_workbookView != null)
                    m_workbookView.GetLock();

            // An empty WorksheetName selects the first sheet. Any other name is looked up in the
            // workbook's worksheet collection.
            IWorksheet worksheet = m_settings.WorksheetName == "" ? m_workbook.Worksheets[0] : m_workbook.Worksheets[m_settings.WorksheetName];
            // TopLeftCellName is evaluated as a reference, so it may hold any address or defined
            // name that resolves to a range. Only its first row and column are kept.
            IRange range = worksheet.EvaluateRange(m_settings.TopLeftCellName);
            m_rowReport = m_settings.TopLeftCellRow = range.Row;
            m_colReport = m_settings.TopLeftCellColumn = range.Column;
            m_worksheet = worksheet;
            m_checkGridSizeDisabled = true;
        }

        /// <summary>
        /// Prepares the sheet before any cell of a new result is written. It copies the application
        /// palette into the workbook, loads user settings stored in the workbook, clears the old
        /// filter block and report area, removes text boxes left inside it, and resets gridlines,
        /// splits and frozen panes. It always returns true.
        /// </summary>
        public override bool InitDisplayReport()
        {

            // to avoid leading zero removal and scalling to double
            m_values = (SpreadsheetGear.Advanced.Cells.IValues)m_worksheet;

            // Copies palette indices 1 to 55 into workbook colour slots 0 to 54.
            // FixMicroChartColor later reads these same slots with a 1-based index.
            for (int i = 1; i < 56; i++)
            {
                m_worksheet.Workbook.Colors[i - 1] = (SpreadsheetGear.Drawing.Color)ColorPalette.Instance.GetColorAtIndex(i);
            }
            // If the workbook carries a stored settings object, it replaces the global
            // UserSettings instance. A failure during reading or casting is ignored, and the
            // current instance is kept.
            if (SSGStorage.LongNameExits(m_workbook, "UserDefaultSettings"))
            {
                object obj = UserSettings.Instance;
                try
                {
                    SSGStorage.GetLongNameAsObject(m_workbook, "UserDefaultSettings", ref obj);
                    UserSettings.Instance = (UserSettings)obj;
                }
                catch { }
            }

            IRange filtersRange = null;
            // The filter block is one row per filter and two columns wide, starting at the report
            // origin. It is not cleared when rendering as a pivot table.
            if (m_settings.FilterSettings.Count > 0 && this.RenderType != eRenderType.RenderAsPivotTable)
            {
                filtersRange = m_worksheet.Cells[m_rowReport, m_colReport, m_rowReport + m_settings.FilterSettings.Count - 1, m_colReport + 1];
                filtersRange.ClearContents();
            }


            IRange pivotTable = null;
            // The clearing steps run only when the previous report size is known and non-empty in
            // both directions.
            if (m_rowCountReport > 0 && m_colCountReport > 0)
            {
                pivotTable = m_worksheet.Cells[m_rowReport, m_colReport, m_rowReport + m_rowCountReport - 1, m_colReport + m_colCountReport - 1];

                try
                {
                    // Unmerging is done first and any failure is ignored, so merged headers left
                    // by the last render cannot block the clears that follow.
                    pivotTable.UnMerge();
                }
                catch { }


                try
                {
                    // When formatting is not preserved, values and formats are wiped and every
                    // border inside and around the area is removed. This includes the facing edges
                    // of the neighbouring cells, so no frame is left behind.
                    if (!m_settings.PreserveFormatting)
                    {
                        pivotTable.Clear();
                        pivotTable.ClearFormats();

                        SetBorderColor(m_rowReport, m_colReport, m_rowReport + m_rowCountReport - 1, m_colReport + m_colCountReport - 1, eBordersIndex.EdgeLeft, -1);
                        SetBorderColor(m_rowReport, m_colReport, m_rowReport + m_rowCountReport - 1, m_colReport + m_colCountReport - 1, eBordersIndex.EdgeRight, -1);
                        SetBorderColor(m_rowReport, m_colReport, m_rowReport + m_rowCountReport - 1, m_colReport + m_colCountReport - 1, eBordersIndex.EdgeTop, -1);
                        SetBorderColor(m_rowReport, m_colReport, m_rowReport + m_rowCountReport - 1, m_colReport + m_colCountReport - 1, eBordersIndex.EdgeBottom, -1);
                        SetBorderColor(m_rowReport, m_colReport, m_rowReport + m_rowCountReport - 1, m_colReport + m_colCountReport - 1, eBordersIndex.InsideHorizontal, -1);
                        SetBorderColor(m_rowReport, m_colReport, m_rowReport + m_rowCountReport - 1, m_colReport + m_colCountReport - 1, eBordersIndex.InsideVertical, -1);

                        // The left and top neighbours are touched only when they exist. At column
                        // 0 or row 0 there is no cell before the report.
                        if (m_colReport > 0)
                            SetBorderColor(m_rowReport, m_colReport - 1, m_rowReport + m_rowCountReport - 1, m_colReport - 1, eBordersIndex.EdgeRight, -1);

                        SetBorderColor(m_rowReport, m_colReport + m_colCountReport, m_rowReport + m_rowCountReport - 1, m_colReport + m_colCountReport, eBordersIndex.EdgeLeft, -1);

                        if (m_rowReport > 0)
                            SetBorderColor(m_rowReport - 1, m_colReport, m_rowReport - 1, m_colReport + m_colCountReport - 1, eBordersIndex.EdgeBottom, -1);

                        SetBorderColor(m_rowReport + m_rowCountReport, m_colReport, m_rowReport + m_rowCountReport, m_colReport + m_colCountReport - 1, eBordersIndex.EdgeTop, -1);
                    }
                    // Contents are always cleared, even when formatting is preserved, so stale
                    // values never survive a smaller result.
                    pivotTable.ClearContents();
                    // Row heights are auto-fitted unless the query draws charts with fixed cell
                    // sizes. In that case the stored chart heights must stay.
                    if (!m_settings.QueryHasCharts || m_settings.AutoFitChartCells)
                    {
                        pivotTable.Rows.AutoFit();
                    }
                }
                catch { }


            }

            // Only text boxes whose top-left cell lies inside the old report area are removed.
            // Their names are collected first and deleted afterwards, so the Shapes collection is
            // not changed while it is being enumerated.
            List<string> nameShapesToDelete = new List<string>();
            if (pivotTable != null)
            {
                foreach (SpreadsheetGear.Shapes.IShape shape in m_worksheet.Shapes)
                {
                    IRange range = shape.TopLeftCell;
                    if (range.Column >= m_colReport && range.Column <= m_colReport + pivotTable.Columns.Count - 1 &&
                        range.Row >= m_rowReport && range.Row <= m_rowReport + pivotTable.Rows.Count - 1)
                    {
                        if (shape.Type == SpreadsheetGear.Shapes.ShapeType.TextBox)
                        {
                            nameShapesToDelete.Add(shape.Name);
                        }
                    }
                }

                foreach (string shapeName in nameShapesToDelete)
                {
                    m_worksheet.Shapes[shapeName].Delete();
                }
            }

            // Frozen panes and splits are reset here, and AfterReportRendered applies them again
            // at the new data origin when the settings ask for it.
            m_worksheet.WindowInfo.DisplayGridlines = false;
            m_worksheet.WindowInfo.FreezePanes = false;
            m_worksheet.WindowInfo.SplitRows = 0;
            m_worksheet.WindowInfo.SplitColumns = 0;
            return true;
        }


        /// <summary>
        /// Runs the current query and prepares the layout. Settings and connection are taken from
        /// OlapBrowserControl when there is one. The method returns early if the executor is busy
        /// or there are no settings. Only AdomdException is turned into a displayed error. Other
        /// exceptions reach the caller.
        /// </summary>
        public void RunAndCalculate(bool resetInternalMetrics)
        {
            if (this.OlapBrowserControl != null)
            {
                m_settings = this.OlapBrowserControl.Settings;
                this.QueryExecutor.Connection = this.OlapBrowserControl.Connection;
            }

            // GetDefaultMeasure runs before the busy and null-settings check, so it is called even
            // on runs that stop there.
            GetDefaultMeasure();
            if (QueryExecutor.IsBusy || m_settings == null)
                return;
            
            if (resetInternalMetrics)
            {
                ResetInternalMetrics();
            }

            ClearUnneededDrillDowns();

            // Variables are substituted into the generated MDX text before it is sent, so the
            // server only sees literal values.
            QueryExecutor.MDX = m_settings.PivotTableVariables.SubstVariables(m_settings.GenerateMDX());
            try
            {
                m_cellSet = QueryExecutor.ExecuteCellset();
                // The order below matters. The report origin must be known before the micro-chart
                // functions, base variables and report size are worked out from it. This call also
                // takes the view lock that TerminateDisplayQuery releases.
                EvaluateReportOrigen();
                InitMicroChartFunctions();
                CaclulateBaseVariables();
                CalculateReportSize();
            }
            catch (AdomdException exc)
            {
                RaiseDisplayErrorEvent(exc.Message);
            }
        }

        /// <summary>
        /// Reacts to a manual resize of chart cells. It scans the first data column for a row
        /// height that differs from ChartCellHeight. If none differs, it scans the first data row
        /// for a different column width. The first difference found becomes the new stored value,
        /// and then every data cell's column width is set to the stored width.
        /// </summary>
        public void RezizeGrid2()
        {
            if (m_settings.QueryHasCharts && m_settings.AutoFitChartCells)
            {
                bool done = false;

                double newCellWidth = m_settings.ChartCellWidth;
                double newCellHeight = m_settings.ChartCellHeight;
                // For example, with ChartCellHeight at 60, if the user drags row 2 to 80,
                // ChartCellHeight becomes 80 and the width scan is skipped. Every column then gets
                // ChartCellWidth, which has not changed.
                for (int row = 0; row < m_rowCountCellset; row++)
                {
                    if (newCellHeight != m_worksheet.Cells[m_rowCellset + row, m_colCellset].RowHeight)
                    {
                        newCellHeight = m_worksheet.Cells[m_rowCellset + row, m_colCellset].RowHeight;
                        m_settings.ChartCellHeight = newCellHeight;
                        done = true;
                        break;
                    }
                }

                if (!done)
                {
                    for (int col = 0; col < m_colCountCellset; col++)
                    {
                        if (newCellWidth != m_worksheet.Cells[m_rowCellset, m_colCellset + col].ColumnWidth)
                        {
                            newCellWidth = m_worksheet.Cells[m_rowCellset, m_colCellset + col].ColumnWidth;
                            m_settings.ChartCellWidth = newCellWidth;
                            done = true;
                            break;

                        }

                    }
                }

                // Only column widths are rewritten here. Row heights are left as the user set
                // them.
                if (done)
                {
                    for (int row = 0; row < m_rowCountCellset; row++)
                    {
                        for (int col = 0; col < m_colCountCellset; col++)
                        {
                            m_worksheet.Cells[m_rowCellset + row, m_colCellset + col].ColumnWidth = newCellWidth;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Forces every data cell to the stored chart height and width, so all chart cells get the
        /// same size before charts are placed over them.
        /// </summary>
        public override void RezizeGrid()
        {
            if (m_settings.QueryHasCharts)
            {
                for (int row = 0; row < m_rowCountCellset; row++)
                {
                    for (int col = 0; col < m_colCountCellset; col++)
                    {
                        m_worksheet.Cells[m_rowCellset + row, m_colCellset + col].RowHeight = m_settings.ChartCellHeight;
                        m_worksheet.Cells[m_rowCellset + row, m_colCellset + col].ColumnWidth = m_settings.ChartCellWidth;
                    }
                }
            }
        }

        /// <summary>
        /// Returns an absolute A1 reference such as $B$3 in external form, built with the same
        /// arguments SetCellValue uses for micro-chart cell addresses.
        /// </summary>
        public override string GetCellAddress(int row, int column)
        {
            return m_worksheet.Cells[row, column].GetAddress(true, true, SpreadsheetGear.ReferenceStyle.A1, true, null);
        }

        /// <summary>
        /// Returns -1 when no worksheet has been set, so callers can tell there is no active cell.
        /// </summary>
        public override int GetActiveCellRow()
        {
            if (m_worksheet == null)
                return -1;
            return m_worksheet.WindowInfo.ActiveCell.Row;
        }

        public override int GetActiveCellColumn()
        {
            if (m_worksheet == null)
                return -1;
            return m_worksheet.WindowInfo.ActiveCell.Column;
        }

        /// <summary>
        /// Builds a chart shape over one data cell from a text value of the form "chartdata=...".
        /// Series are separated by '#', points by '|' and fields within a point by ';'. While
        /// parsing, it widens the shared axis minimum and maximum passed by ref, so all charts can
        /// later use common scales. It also records colour and bubble-size values that the format
        /// methods read back.
        /// </summary>
        public void SetChartCell(Microsoft.AnalysisServices.AdomdClient.Cell cell, int row, int col, ref double xAxisMin, ref double xAxisMax, ref double yAxisMin, ref double yAxisMax)
        {
            string chartString = (string)cell.Value;
            // The prefix is removed without a check. The caller only sends values that start with
            // "chartdata=".
            string chartDataString = chartString.Substring("chartdata=".Length);

            string tmp = chartDataString;
            // Every comma becomes a dot, so data written with a comma decimal separator parses the
            // same way. Commas are then free to be used as the list separator below.
            tmp = tmp.Replace(",", ".");
            // The cell's edges in points, used to size the chart exactly over the cell with a
            // one-point inset at the top-left.
            double left = m_worksheet.WindowInfo.ColumnToPoints(m_colCellset + col);
            double top = m_worksheet.WindowInfo.RowToPoints(m_rowCellset + row);
            double right = m_worksheet.WindowInfo.ColumnToPoints(m_colCellset + col + 1);
            double bottom = m_worksheet.WindowInfo.RowToPoints(m_rowCellset + row + 1);

            SpreadsheetGear.Shapes.IShapes shapes = m_worksheet.Shapes;
            SpreadsheetGear.Shapes.IShape shape = shapes.AddChart(left + 1, top + 1, right - left, bottom - top);
            // A free-floating chart does not move or resize with its cell. RezizeGrid and
            // RezizeGrid2 only change the cells under it.
            shape.Placement = SpreadsheetGear.Shapes.Placement.FreeFloating;

            SpreadsheetGear.Charts.IChart chart = shape.Chart;

            string separator = ",";
            // One comma-separated category label list is shared by every series in this chart, and
            // it is used as the X values of non-XY charts.
            string category = GenerateCategoriesLabelStringAndTestLevels(separator, row, col);

            string [] chartDataItems = tmp.Split('#');

            // The cube's format string, translated to a spreadsheet format, is applied later only
            // to data labels of non-XY charts.
            CellProperty cp = cell.CellProperties.Find("FORMAT_STRING");

            string numberFormat = "";

            if (cp != null && cp.Value != null)
            {
                numberFormat = cp.Value.ToString();
                numberFormat = TranslateServerNumberFormatToExcel(numberFormat);
            }

            // Stacked charts need the min and max of the stacked totals, so the whole data string
            // is measured once here instead of series by series.
            if (m_settings.ChartType == ChartType.ColumnStacked || m_settings.ChartType == ChartType.BarStacked)
            {
                GetMinMaxStackedColumn(tmp, ref yAxisMin, ref yAxisMax);
            }

            int j = 0;
            foreach (string item in chartDataItems)
            {
                // Series are added and then fetched by position, and j tracks that position.
                chart.SeriesCollection.Add();
                SpreadsheetGear.Charts.ISeries series = chart.SeriesCollection[j];

                // XY charts widen both axis ranges. Other unstacked charts widen only the value
                // axis.
                if (m_settings.ChartType == ChartType.Scatter || m_settings.ChartType == ChartType.Bubble)
                {
                    GetMinMaxXY(item, ref xAxisMin, ref xAxisMax, ref yAxisMin, ref yAxisMax);
                }
                else if (!(m_settings.ChartType == ChartType.ColumnStacked || m_settings.ChartType == ChartType.BarStacked))
                {
                    GetMinMax(item, ref yAxisMin, ref yAxisMax);
                }

                string dataItemX = "";
                string dataItemY = "";
                string dataItemZ = "";
                string dataColors = "";

                // Scatter points are "x;y" or "x;y;colour". For example, "1.5;2|3;4" gives X
                // "1.5,3" and Y "2,4". An empty point or an empty field becomes 0, so every list
                // keeps one entry per point.
                if (m_settings.ChartType == ChartType.Scatter)
                {
                    string[] points = item.Split('|');
                    foreach (string point in points)
                    {
                        string[] pointData = point.Split(';');
                        // The fields are split before the empty check. An empty point still
                        // produces a one-element array, but the array is not used in that branch.
                        if (point == "")
                        {
                            dataItemX += "0" + separator;
                            dataItemY += "0" + separator;
                            if (m_settings.QueryHasValueColorLegend)
                                dataColors += "0" + separator;
                        }
                        else
                        {
                            dataItemX += (pointData[0] == "" ? "0" : pointData[0]) + separator;
                            dataItemY += (pointData[1] == "" ? "0" : pointData[1]) + separator;
                            if (m_settings.QueryHasValueColorLegend)
                                dataColors += (pointData[2] == "" ? "0" : pointData[2]) + separator;
                        }
                    }

                    // The trailing separator is removed here for Y and colours. The shared trim
                    // after the branches removes it from X.
                    dataItemY = dataItemY.Substring(0, dataItemY.Length - 1);
                    if (m_settings.QueryHasValueColorLegend)
                        dataColors = dataColors.Substring(0, dataColors.Length - 1);
                }
                else if (m_settings.ChartType == ChartType.Bubble)
                {
                    // Bubble points are "x;y;size" or "x;y;size;colour". The size field fills the
                    // Z list that becomes the bubble sizes.
                    string[] points = item.Split('|');
                    foreach (string point in points)
                    {
                        string[] pointData = point.Split(';');
                        if (point == "")
                        {
                            dataItemX += "0" + separator;
                            dataItemY += "0" + separator;
                            dataItemZ += "0" + separator;
                            if (m_settings.QueryHasValueColorLegend)
                                dataColors += "0" + separator;
                        }
                        else
                        {
                            dataItemX += (pointData[0] == "" ? "0" : pointData[0]) + separator;
                            dataItemY += (pointData[1] == "" ? "0" : pointData[1]) + separator;
                            dataItemZ += (pointData[2] == "" ? "0" : pointData[2]) + separator;
                            if (m_settings.QueryHasValueColorLegend)
                                dataColors += (pointData[3] == "" ? "0" : pointData[3]) + separator;
                        }
                    }

                    dataItemY = dataItemY.Substring(0, dataItemY.Length - 1);
                    dataItemZ = dataItemZ.Substring(0, dataItemZ.Length - 1);
                    if (m_settings.QueryHasValueColorLegend)
                        dataColors = dataColors.Substring(0, dataColors.Length - 1);
                }
                else if ((m_settings.ChartType.ToString().Contains("Bar") ||
                    m_settings.ChartType.ToString().Contains("Column") ||
                    m_settings.ChartType.ToString().Contains("Line")) &&
                    m_settings.QueryHasValueColorLegend
                    )
                {
                    // With a value colour legend, bar, column and line points are "value;colour".
                    // The value goes into the X list, which these chart types use as their values.
                    string[] points = item.Split('|');
                    foreach (string point in points)
                    {
                        string[] pointData = point.Split(';');
                        if (point == "")
                        {
                            dataItemX += "0" + separator;
                            dataColors += "0" + separator;
                        }
                        else
                        {
                            dataItemX += (pointData[0] == "" ? "0" : pointData[0]) + separator;
                            dataColors += (pointData[1] == "" ? "0" : pointData[1]) + separator;
                        }
                    }

                    dataColors = dataColors.Substring(0, dataColors.Length - 1);
                }
                else
                {
                    // Plain category charts use only the first field of each point as the value.
                    string[] points = item.Split('|');
                    foreach (string point in points)
                    {
                        string[] pointData = point.Split(';');
                        if (point == "")
                        {
                            dataItemX += "0" + separator;
                        }
                        else
                        {
                            dataItemX += (pointData[0] == "" ? "0" : pointData[0]) + separator;
                        }
                    }
                }
                // Every branch adds at least one entry plus a separator to dataItemX, so this trim
                // always has something to remove.
                dataItemX = dataItemX.Substring(0, dataItemX.Length - 1);

                // Maps the settings chart type to the spreadsheet chart type. A type not listed
                // leaves the series with the new chart's default type.
                switch (m_settings.ChartType)
                {
                    case ChartType.Bar: series.ChartType = SpreadsheetGear.Charts.ChartType.BarClustered; break;
                    case ChartType.BarStacked: series.ChartType = SpreadsheetGear.Charts.ChartType.BarStacked; break;
                    case ChartType.Bubble: series.ChartType = SpreadsheetGear.Charts.ChartType.Bubble; break;
                    case ChartType.Column: series.ChartType = SpreadsheetGear.Charts.ChartType.ColumnClustered; break;
                    case ChartType.ColumnStacked: series.ChartType = SpreadsheetGear.Charts.ChartType.ColumnStacked; break;
                    case ChartType.Line: series.ChartType = SpreadsheetGear.Charts.ChartType.Line; break;
                    case ChartType.LinePoints: series.ChartType = SpreadsheetGear.Charts.ChartType.LineMarkers; break;
                    case ChartType.Scatter: series.ChartType = SpreadsheetGear.Charts.ChartType.XYScatter; break;
                }


                // Only the start of each list is tested for the INF marker. The exception is
                // raised inside SetCellValue's try and is caught there, so the cell simply gets no
                // further series.
                if (dataItemX.StartsWith("INF") || dataItemY.StartsWith("INF") || dataItemZ.StartsWith("INF"))
                {
                    throw new Exception("MDX Error in the dataset of the dataseries");
                }

                // Bubble and scatter charts take X and Y from the data. The other types plot the
                // data as values against the shared category labels.
                if (m_settings.ChartType == ChartType.Bubble)
                {
                    series.BubbleSizes = "{" + dataItemZ + "}";
                    series.XValues = "{" + dataItemX + "}";
                    series.Values = "{" + dataItemY + "}";
                }
                else if (m_settings.ChartType == ChartType.Scatter)
                {
                    series.XValues = "{" + dataItemX + "}";
                    series.Values = "{" + dataItemY + "}";
                }
                else
                {
                    series.Values = "{" + dataItemX + "}";
                    series.XValues = "{" + category + "}";
                }

                // Each colour value is stored in m_colorValues, and its position,
                // m_colorValueIndex, is encoded into the point's back colour through
                // ColorTranslator.FromOle. The format methods later decode it with ToOle and look
                // the value up again. The two counters move together for every non-empty entry, so
                // they stay aligned as long as they start aligned.
                if (m_settings.QueryHasValueColorLegend && dataColors != "")
                {
                    string[] colorsItem = dataColors.Split(',');
                    int i = 0;
                    foreach (string point in colorsItem)
                    {
                        if (point != "")
                        {
                            bool ok;
                            // A value that fails to parse counts as 0 for both the colour range
                            // and the stored list.
                            double dd = ParseNumber(point, out ok);
                            if (dd < m_colorMin) m_colorMin = dd;
                            if (dd > m_colorMax) m_colorMax = dd;
                            m_colorValues.Add(dd);

                            series.Points[i].Format.Fill.BackColor.RGB =
                             (SpreadsheetGear.Drawing.Color)ColorTranslator.FromOle(m_colorValueIndex);
                            m_colorValueIndex++;
                        }
                        i++;
                    }
                }

                // Bubble sizes widen m_sizeMin and m_sizeMax across all chart cells.
                // FormatBubbleChart uses the global maximum for its hidden reference bubble.
                if (dataItemZ != "")
                {
                    string[] zItem = dataItemZ.Split(separator[0]);
                    int i = 0;
                    foreach (string point in zItem)
                    {
                        if (point != "")
                        {
                            bool ok;
                            double dd = ParseNumber(point, out ok);
                            if (dd < m_sizeMin) m_sizeMin = dd;
                            if (dd > m_sizeMax) m_sizeMax = dd;
                        }
                        i++;
                    }
                }

                if (m_settings.ShowDataLabels)
                {
                    if (m_settings.ChartType == ChartType.Bubble || m_settings.ChartType == ChartType.Scatter)
                    {
                        // On XY charts each point is labelled with its category name, after
                        // dropping the first and last character of that label. The labels are
                        // matched to points by position.
                        string[] catItem = category.Split(',');
                        int i = 0;
                        
                        series.HasDataLabels = true;
                        foreach (string point in catItem)
                        {
                            string point2 = point.Substring(1, point.Length - 2);
                            series.Points[i].DataLabel.Text = point2;
                            series.Points[i].DataLabel.Font.Size = 8;
                            i++;
                        }
                    }
                    else
                    {
                        // Other chart types show labels for the whole series at a fixed size,
                        // using the cube's number format when one was given.
                        series.HasDataLabels = true;
                        series.DataLabels.Font.Size = 8;
                        if (!String.IsNullOrEmpty(numberFormat))
                        {
                            series.DataLabels.NumberFormat = numberFormat;
                        }
                    }
                }

                    ++j;
            }

        }
       
        /// <summary>
        /// Writes one query cell at the offset of the first data cell. Strings are micro-chart
        /// data, chart data or text. Numbers are written as doubles. Nulls become an empty
        /// micro-chart or the empty-cell text. Cells outside the sheet's index range are skipped,
        /// and any exception goes to the display error event without stopping the render.
        /// </summary>
        public override void SetCellValue(Microsoft.AnalysisServices.AdomdClient.Cell cell, int row, int col, ref double xAxisMin, ref double xAxisMax, ref double yAxisMin, ref double yAxisMax)
        {

            // Row indices above 1048575 or column indices above 16383 are dropped without a write.
            if (row > 1048575 || col > 16383)
            {
                return;
            }

            try
            {
                CellProperty cellProperty;
                if (cell.Value is string)
                {

                    string text = (string)cell.Value;

                    // A text of 32766 characters or more raises the message below. The catch at
                    // the end of this method reports it, and the cell is left unwritten.
                    if (text.Length >= 32766)
                    {
                        throw new Exception("The chart has too many category members. Reduce the amount of members in the category data area.");
                    }
                    // The micro-chart branch only applies while micro-chart data is being
                    // collected. Otherwise a "microchartdata" string falls through to the checks
                    // below.
                    if (m_currentMicroChartsData != null && ((string)cell.Value).StartsWith("microchartdata"))
                    {
                        string microString = ((string)cell.Value).Substring("microchartdata=".Length);
                        string cellAddress = 
                            m_worksheet.Cells[m_rowCellset + row, m_colCellset + col].GetAddress(true, true, SpreadsheetGear.ReferenceStyle.A1, true, null);
                        SetMicroChartCell(microString, cellAddress);
                    }
                    else if (text.StartsWith("chartdata="))
                    {
                        SetChartCell(cell, row, col, ref xAxisMin, ref xAxisMax, ref yAxisMin, ref yAxisMax);
                    }
                    else
                    {
                        // Any other string goes through the low-level interface, so
                        // numeric-looking text stays text.
                        m_values.SetText(m_rowCellset + row, m_colCellset + col, (string)cell.Value);
                    }
                }
                else if (cell.Value is double)
                    m_values.SetNumber(m_rowCellset + row, m_colCellset + col, (double)cell.Value);
                else if (cell.Value is short)
                    m_values.SetNumber(m_rowCellset + row, m_colCellset + col, (double)(short)cell.Value);
                else if (cell.Value is int)
                    m_values.SetNumber(m_rowCellset + row, m_colCellset + col, (double)(int)cell.Value);
                else if (cell.Value is decimal)
                    m_values.SetNumber(m_rowCellset + row, m_colCellset + col, (double)(decimal)cell.Value);
                else if (cell.Value is long || cell.Value is float || cell.Value is byte || cell.Value is uint || cell.Value is ulong || cell.Value is ushort || cell.Value is sbyte)
                    m_values.SetNumber(m_rowCellset + row, m_colCellset + col, Convert.ToDouble(cell.Value));
                else if (cell.Value == null && m_currentMicroChartsData != null)
                {
                    // A null value in micro-chart mode still registers the cell with empty data,
                    // so it keeps its place in the micro-chart layout.
                    string microString = "";
                    string cellAddress =
                        m_worksheet.Cells[m_rowCellset + row, m_colCellset + col].GetAddress(true, true, SpreadsheetGear.ReferenceStyle.A1, true, null);
                    SetMicroChartCell(microString, cellAddress);
                }
                else if (cell.Value == null && !m_settings.QueryHasCharts)
                {
                    // Without charts, an empty cell shows EmptyCellString, or "#N/A" when that
                    // setting is null. A null cell in a chart query without micro-charts is left
                    // untouched.
                    if (m_settings.EmptyCellString == null)
                    {
                        m_values.SetText(m_rowCellset + row, m_colCellset + col, "#N/A");
                    }
                    else
                    {
                        m_values.SetText(m_rowCellset + row, m_colCellset + col,  m_settings.EmptyCellString);
                    }

                    if (m_settings.QueryHasCharts)
                    {
                        m_worksheet.Cells[m_rowCellset + row, m_colCellset + col].HorizontalAlignment = HAlign.Center;
                        m_worksheet.Cells[m_rowCellset + row, m_colCellset + col].VerticalAlignment = VAlign.Center;
                    
                    }
                    else
                    {
                        m_worksheet.Cells[m_rowCellset + row, m_colCellset + col].HorizontalAlignment = HAlign.Right;
                        m_worksheet.Cells[m_rowCellset + row, m_colCellset + col].HorizontalAlignment = HAlign.Right;
                    }

                }
                // The cube format is applied after the value for every value type, including text
                // and chart cells.
                if (m_settings.UseCubeNumberFormat)
                {
                    cellProperty = cell.CellProperties.Find("FORMAT_STRING");

                    if (cellProperty != null && cellProperty.Value != null)
                    {
                        string format = cellProperty.Value.ToString();
                        format = TranslateServerNumberFormatToExcel(format);
                        m_worksheet.Cells[m_rowCellset + row, m_colCellset + col].NumberFormat = format;

                        cellProperty = null;
                    }
                }
            }
            catch (Exception ex)
            {
                RaiseDisplayErrorEvent(ex.Message);
            }
        }

        /// <summary>
        /// Ends a render started by EvaluateReportOrigen. It turns the paint-time grid check back
        /// on and releases the view lock that was taken there.
        /// </summary>
        public override void TerminateDisplayQuery()
        {
            m_checkGridSizeDisabled = false;
            if (m_workbookView != null)
            {
                m_workbookView.ReleaseLock();
            }
        }

        /// <summary>
        /// Freezes panes at the first data cell when the settings ask for it and the result has at
        /// least one axis, and then selects the given cell.
        /// </summary>
        public override void AfterReportRendered(int selectedRow, int selectedColumn)
        {
            if (m_settings.FreezePanes && m_cellSet.Axes.Count != 0)
            {
                
                // Scrolling to the top-left first makes the split counts below measure from row 0
                // and column 0. The frozen headers are then exactly the rows above m_rowCellset
                // and the columns left of m_colCellset.
                m_worksheet.WindowInfo.ScrollColumn = 0;
                m_worksheet.WindowInfo.ScrollRow = 0;
                m_worksheet.WindowInfo.SplitRows = m_rowCellset;
                m_worksheet.WindowInfo.SplitColumns = m_colCellset;
                m_worksheet.WindowInfo.FreezePanes = true;
                
            }

            m_worksheet.Cells[selectedRow, selectedColumn].Select();
        }


        /// <summary>
        /// Extends user formulas placed to the right of the report. The formula columns are the run
        /// of non-empty formulas on the first data row. Header-row formulas have references ending
        /// at the old last report row moved to the new last row. The first data row's formulas are
        /// then filled down over every data row.
        /// </summary>
        public override void FillDownFormulas()
        {
            int left = 0;
            // Counts up to 255 consecutive formula columns starting just right of the report. left
            // is the number found, and the first empty formula ends the run.
            for (; left < 255; left++)
            {
                IRange cell = m_worksheet.Cells[m_rowCellset, m_colReport + m_colCountReport + left];
                if (cell.Formula.ToString() == "")
                {
                    break;
                }
            }


            // With no formula column next to the report, there is nothing to extend.
            if (left == 0)
                return;

            // The row just above the first data row holds the formulas whose range references are
            // adjusted below.
            IRange formula = m_worksheet.Cells[m_rowCellset - 1, m_colReport + m_colCountReport, m_rowCellset - 1, m_colReport + m_colCountReport + left - 1];
            IRange under;

            // Old formula copies below the first data row, down to row m_rowReport + RowsCount -
            // 1, are cleared so the fill below starts from a clean block.
            if (m_rowCellset < m_rowReport + m_settings.RowsCount - 1)
            {
                under = m_worksheet.Cells[m_rowCellset + 1, m_colReport + m_colCountReport, m_rowReport + m_settings.RowsCount - 1, m_colReport + m_colCountReport + left - 1];
                under.ClearContents();
                under.ClearFormats();
            }


            foreach (IRange c in formula)
            {
                string strformula = c.Formula.ToString();
                if (strformula != "")
                {
                    // For example, with the report at row 0, RowsCount 10 and m_rowCountReport 15,
                    // column A rewrites ":A10" as ":A15". "=SUM(A3:A10)" then becomes
                    // "=SUM(A3:A15)". Only references written as the end of a range, after a
                    // colon, are changed.
                    for (int i = 0; i < m_colCountReport + left; i++)
                    {
                        IRange ar1 = m_worksheet.Cells[m_rowReport + m_settings.RowsCount - 1, m_colReport + i];
                        string ar1name = ":" + ar1.GetAddress(false, false, SpreadsheetGear.ReferenceStyle.A1, false, null);

                        IRange ar2 = m_worksheet.Cells[m_rowReport + m_rowCountReport - 1, m_colReport + i];
                        string ar2name = ":" + ar2.GetAddress(false, false, SpreadsheetGear.ReferenceStyle.A1, false, null);

                        strformula = strformula.Replace(ar1name, ar2name);
                    }
                    c.Formula = strformula;

                }

            }

            // A single data row has nothing to fill into.
            if (m_rowCountCellset <= 1)
                return;

            IRange col1 = m_worksheet.Cells[m_rowCellset, m_colReport + m_colCountReport, m_rowCellset + m_rowCountCellset - 1, m_colReport + m_colCountReport + left - 1];
            col1.FillDown();

        }


        /// <summary>
        /// Formats every chart shape whose top-left cell lies inside the report area. The chart is
        /// passed with its row and column relative to the first data cell, so per-cell measures can
        /// be looked up. Any exception stops the rest of the pass without being reported.
        /// </summary>
        public override void FormatCharts()
        {
            try
            {
                SpreadsheetGear.Charts.IChart chart;

                foreach (SpreadsheetGear.Shapes.IShape shape in m_worksheet.Shapes)
                {
                    int row = shape.TopLeftCell.Row;
                    int col = shape.TopLeftCell.Column;
                    bool isFirstCell = col == m_colCellset;
                    bool isLastCell = row == m_rowCellset + m_rowCountCellset - 1;

                    chart = shape.Chart;

                    if (col >= m_colReport && col <= m_colReport+m_colCountReport-1 && row >= m_rowReport && row <= m_rowReport+m_rowCountReport-1)
                    {
                        FormatChart (chart, shape,row - m_rowCellset,col - m_colCellset);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Applies one axis's AxisSettings to a chart axis: tick labels, line, gridlines, number
        /// format, crossing point, spacing or scale type, and plot order. axisScaleSettings is only
        /// read for non-category axes, so category axes may pass null.
        /// </summary>
        void FormatAxis(SpreadsheetGear.Charts.IAxis axis, AxisSettings axisSettings, AxisScaleSettings axisScaleSettings)
        {
            axis.TickLabelPosition = (SpreadsheetGear.Charts.TickLabelPosition)Enum.Parse(typeof(SpreadsheetGear.Charts.TickLabelPosition), axisSettings.TickLabelPosition.ToString());
            axis.MajorTickMark = (SpreadsheetGear.Charts.TickMark)Enum.Parse(typeof(SpreadsheetGear.Charts.TickMark), axisSettings.MajorTickMark.ToString());
            axis.TickLabels.Font.Size = axisSettings.TickLabelsTextSettings.FontSize;
            axis.TickLabels.Font.Name = axisSettings.TickLabelsTextSettings.FontName;
            axis.TickLabels.Font.Bold = axisSettings.TickLabelsTextSettings.FontBold;
            axis.TickLabels.Font.Italic = axisSettings.TickLabelsTextSettings.FontItalic;
            axis.TickLabels.Font.Underline = axisSettings.TickLabelsTextSettings.FontUnderlined ? UnderlineStyle.Single : UnderlineStyle.None;
            // The tick label colour comes from the palette index in the settings, with the user's
            // default axis-label colour passed as the second argument.
            axis.TickLabels.Font.Color = (SpreadsheetGear.Drawing.Color)ColorPalette.Instance.GetColorAtIndex(axisSettings.TickLabelsTextSettings.FontColor,
                UserSettings.Instance.ChartTableAxisLabels.FontColor);

            if (axisSettings.AxisVisible)
            {
                // An axis or gridline colour of -1 means the user's default colour from
                // UserSettings is used instead of the axis's own colour.
                if (axisSettings.AxisColor == -1)
                {
                    axis.Format.Line.ForeColor.RGB = (SpreadsheetGear.Drawing.Color)ColorPalette.Instance.GetColorAtIndex(UserSettings.Instance.AxesAndTickMarks);
                }
                else
                {
                    axis.Format.Line.ForeColor.RGB = (SpreadsheetGear.Drawing.Color)ColorPalette.Instance.GetColorAtIndex(axisSettings.AxisColor);
                }
                axis.Format.Line.Weight = axisSettings.AxisLineWeight;
            }
            else
            {
                axis.Format.Line.Visible = false;
            }

            if (axisSettings.GridlineVisible)
            {
                axis.HasMajorGridlines = true;
                if (axisSettings.GridlineColor == -1)
                {
                    axis.MajorGridlines.Format.Line.ForeColor.RGB = (SpreadsheetGear.Drawing.Color)ColorPalette.Instance.GetColorAtIndex(UserSettings.Instance.GridLines);
                }
                else
                {
                    axis.MajorGridlines.Format.Line.ForeColor.RGB = (SpreadsheetGear.Drawing.Color)ColorPalette.Instance.GetColorAtIndex(axisSettings.GridlineColor);
                }
                axis.MajorGridlines.Format.Line.Weight = axisSettings.GridlineLineWeight;
            }
            else
            {
                axis.HasMajorGridlines = false;
            }

            // Tick label orientation is set before the number format so it also applies to
            // category axes, which have no number format step.
            axis.TickLabels.Orientation = axisSettings.TickLabelsDirection;

            if (axisSettings.Type != AxisSettings.eAxisType.Category)
            {
                // The automatic format is chosen from the span of the scale that is already set on
                // the axis. A span of 2,500,000 gives "#,##0.0,,\"M\"", shown as 2.5M. A span of
                // 25,000 gives "#,##0,\"K\"", shown as 25K. A span of 0.3 gives two decimals.
                if (axisScaleSettings.TickLabelsNumberFormat == "Automatic")
                {
                    double diff = axis.MaximumScale - axis.MinimumScale;
                    // An existing percent format is kept, because scaling it to K or M would break
                    // the percent display.
                    if (!axis.TickLabels.NumberFormat.Contains("%"))
                    {
                        if (diff > 10000000)
                            axis.TickLabels.NumberFormat = "#,##0,,\"M\"";
                        else
                            if (diff > 1000000)
                                axis.TickLabels.NumberFormat = "#,##0.0,,\"M\"";
                            else
                                if (diff > 10000)
                                    axis.TickLabels.NumberFormat = "#,##0,\"K\"";
                                else
                                    if (diff > 1000)
                                        axis.TickLabels.NumberFormat = "#,##0.0,\"K\"";
                                    else
                                        if (diff > 10)
                                            axis.TickLabels.NumberFormat = "#,##0";
                                        else
                                            if (diff > 0.5)
                                                axis.TickLabels.NumberFormat = "0.0";
                                            else
                                                axis.TickLabels.NumberFormat = "0.00";
                    }

                }
                else
                {
                    axis.TickLabels.NumberFormat = axisScaleSettings.TickLabelsNumberFormat;
                }
            }

            // Only Automatic, Maximum and Custom are mapped. Custom also sets the crossing value.
            // Any other value leaves the axis's crossing as it is.
            if (axisSettings.Crosses == AxisSettings.eAxisCrosses.Automatic)
            {
                axis.Crosses = SpreadsheetGear.Charts.AxisCrosses.Automatic;
            }
            else
                if (axisSettings.Crosses == AxisSettings.eAxisCrosses.Maximum)
                {
                    axis.Crosses = SpreadsheetGear.Charts.AxisCrosses.Maximum;
                }
                else
                if (axisSettings.Crosses == AxisSettings.eAxisCrosses.Custom)
                {
                    axis.Crosses = SpreadsheetGear.Charts.AxisCrosses.Custom;
                    axis.CrossesAt = axisSettings.CrossesAt;
                }

            // Category axes take spacing and between-categories settings. Value axes take the
            // linear or logarithmic scale type instead.
            if (axisSettings.Type == AxisSettings.eAxisType.Category)
            {
                axis.TickMarkSpacing = axisSettings.TickMarkSpacing;
                axis.TickLabelSpacing = axisSettings.TickLabelSpacing;
                axis.TickLabelSpacingIsAuto = axisSettings.TickLabelSpacingIsAuto;
                axis.AxisBetweenCategories = axisSettings.AxisBetweenCategories;
            }
            else
            {
                if (axisSettings.ScaleType == AxisSettings.eScaleType.Linear)
                    axis.ScaleType = SpreadsheetGear.Charts.ScaleType.Linear;
                else
                    axis.ScaleType = SpreadsheetGear.Charts.ScaleType.Logarithmic;
            }

            // Bar charts draw their category axis from the bottom up. The flag is inverted there
            // so that false lists the first category at the top, as it does on the other chart
            // types.
            if (Settings.ChartType.ToString().Contains("Bar")  && axisSettings.Type == AxisSettings.eAxisType.Category)
            {
                axis.ReversePlotOrder = !axisSettings.ReversePlotOrder;
            }
            else
            {
                axis.ReversePlotOrder = axisSettings.ReversePlotOrder;
            }

        }

        /// <summary>
        /// Formats one chart in a fixed order: chart and plot area, then scales and axes, then
        /// series styling by chart type. Scale limits are set before FormatAxis picks automatic
        /// tick formats from them. Any exception leaves the chart partly formatted without being
        /// reported.
        /// </summary>
        private void FormatChart(SpreadsheetGear.Charts.IChart chart, SpreadsheetGear.Shapes.IShape chartShape, int row, int col)
        {
            try
            {

                FormatChartAreaAndPlotArea(chart, row, col);
                SetChartScalesAndFormatAxis(chart,  row,  col);

                // Scatter and bubble are checked before the name-based tests, so their types never
                // reach the Line, Bar or Column branches.
                if (m_settings.ChartType == ChartType.Scatter)
                {
                    FormatScatterChart(chart);

                }
                else
                    if (m_settings.ChartType == ChartType.Bubble)
                    {
                        FormatBubbleChart(chart);

                    }
                    else
                        if (m_settings.ChartType.ToString().Contains("Line"))
                        {
                            FormatLineChart(chart); 

                        }
                        else
                            if (m_settings.ChartType.ToString().Contains("Bar") || m_settings.ChartType.ToString().Contains("Column"))
                            {
                                FormatBarChart(chart);
                            }

            }
            catch (Exception)
            { }

            
        }

        /// <summary>
        /// Styles each bar or column series from its own SeriesFormatSettings, looked up by series
        /// position. With a value colour legend, each point is coloured from its recorded value.
        /// The gap width is then set once for the first chart group.
        /// </summary>
        void FormatBarChart(SpreadsheetGear.Charts.IChart chart)
        {
            SeriesFormatSettings sfs = null;
            SpreadsheetGear.Charts.ISeriesCollection sc = chart.SeriesCollection;
            for (int iseries = 0; iseries < sc.Count; iseries++)
            {

                sfs = Settings.GetChartSeriesFormatSettings(iseries);
                SpreadsheetGear.Charts.ISeries series = chart.SeriesCollection[iseries];

                // A border is only turned on when it is asked for. When it is not, the series
                // keeps its existing border.
                if (sfs.BarBorderVisible)
                {
                    series.Format.Line.ForeColor.RGB = (Color)ColorPalette.Instance.GetColorAtIndex(sfs.ValidBarBorderColor);
                    series.Format.Line.Visible = true;
                }
                
                if (!sfs.BarFillVisible)
                {
                    series.Format.Fill.Visible = false;
                }
                else
                {
                    if (m_settings.QueryHasValueColorLegend)
                    {
                        for (int i = 0; i < series.Points.Count; i++)
                        {
                            SpreadsheetGear.Charts.IPoint point = series.Points[i];
                            // ColorTranslator.ToOle reads back the integer that SetChartCell
                            // stored with FromOle, which is the position of this point's value in
                            // m_colorValues.
                            int val = ColorTranslator.ToOle((Color)point.Format.Fill.BackColor.RGB);
                            Color col = GetValueScaleLegendColor(m_colorValues[val]);
                            point.Format.Fill.ForeColor.RGB = col;
                        }
                    }
                    else
                    {
                        series.Format.Fill.ForeColor.RGB = (Color)ColorPalette.Instance.GetColorAtIndex(sfs.ValidBarFillColor);
                    }
                    
                }
                
                FormatDataLabels(series, sfs);
            }

            // Distribution charts use a zero gap so the bars touch. Other bar and column charts
            // use the configured gap width.
            if (m_settings.ChartType == ChartType.Bar || m_settings.ChartType == ChartType.BarStacked)
            {
                if (m_settings.IsDistributionChart)
                {
                    chart.ChartGroups[0].GapWidth = 0;
                }
                else
                {
                    chart.ChartGroups[0].GapWidth = m_settings.ChartFormatSetttings.GapWidth;
                }
            }

            if (m_settings.ChartType == ChartType.Column || m_settings.ChartType == ChartType.ColumnStacked)
            {
                if (m_settings.IsDistributionChart)
                {
                    chart.ChartGroups[0].GapWidth = 0;
                }
                else
                {
                    chart.ChartGroups[0].GapWidth = m_settings.ChartFormatSetttings.GapWidth;
                }
            }

        }

        /// <summary>
        /// Styles line series. Without a colour legend, the whole series gets the line and marker
        /// colours from its settings. With one, each point's line segment and markers get the
        /// legend colour of its value. Line weight, visibility and marker style are then set for
        /// the series in both cases.
        /// </summary>
        void FormatLineChart(SpreadsheetGear.Charts.IChart chart)
        {
            SeriesFormatSettings sfs = null;
            SpreadsheetGear.Charts.ISeriesCollection sc = chart.SeriesCollection;
            for (int iseries = 0; iseries < sc.Count; iseries++)
            {

                sfs = Settings.GetChartSeriesFormatSettings(iseries);
                SpreadsheetGear.Charts.ISeries series = chart.SeriesCollection[iseries];
                // Without a legend, both marker colours use the marker foreground colour, so
                // circle markers are solid.
                if (!m_settings.QueryHasValueColorLegend)
                {
                    if (sfs.LineVisible)
                    {
                        series.Format.Line.ForeColor.RGB = (Color)ColorPalette.Instance.GetColorAtIndex(sfs.ValidLineColor);
                    }

                    if (sfs.MarkerStyle == SeriesFormatSettings.eMarkerStyle.Circle)
                    {
                        series.MarkerSize = sfs.MarkerSize;
                        series.MarkerBackgroundColor = (Color)ColorPalette.Instance.GetColorAtIndex(sfs.ValidMarkerForegroundColor);
                        series.MarkerForegroundColor = (Color)ColorPalette.Instance.GetColorAtIndex(sfs.ValidMarkerForegroundColor);
                    }
                }
                else
                {
                    // A MarkerBackgroundColor of -1 gives a white centre with a coloured edge. Any
                    // other value fills the marker with the legend colour.
                    for (int i = 0; i < series.Points.Count; i++)
                    {
                        SpreadsheetGear.Charts.IPoint point = series.Points[i];
                        int val = ColorTranslator.ToOle((Color)point.Format.Fill.BackColor.RGB);
                        Color col = GetValueScaleLegendColor(m_colorValues[val]);
                        point.Format.Line.ForeColor.RGB = col;
                        if (sfs.MarkerStyle == SeriesFormatSettings.eMarkerStyle.Circle)
                        {
                            point.MarkerSize = sfs.MarkerSize;
                            if (sfs.MarkerBackgroundColor == -1)
                            {
                                point.MarkerBackgroundColor = (Color)Color.White;
                            }
                            else
                            {
                                point.MarkerBackgroundColor = col;
                            }
                            point.MarkerForegroundColor = col;
                        }
                    }
                }

                // Weight and visibility are applied after the colours, so a hidden line stays
                // hidden whichever colour branch ran.
                if (sfs.LineVisible)
                {
                    series.Format.Line.Weight = sfs.LineWeight;
                }
                else
                {
                    series.Format.Line.Visible = false;
                }

                if (sfs.MarkerStyle == SeriesFormatSettings.eMarkerStyle.Circle)
                {
                    series.MarkerStyle = SpreadsheetGear.Charts.MarkerStyle.Circle;
                    series.MarkerSize = sfs.MarkerSize;
                }
                else
                {
                    series.MarkerStyle = SpreadsheetGear.Charts.MarkerStyle.None;
                }

                FormatDataLabels(series, sfs);
            }
        }

        /// <summary>
        /// Styles bubble series and adds an invisible reference bubble. Bubble size represents
        /// width, and the bubble scale comes from the BubbleSize setting. Each series is then
        /// coloured by point from the value legend or as a whole from its settings.
        /// </summary>
        void FormatBubbleChart(SpreadsheetGear.Charts.IChart chart)
        {
            SeriesFormatSettings sfs = null;
            SpreadsheetGear.Charts.ISeriesCollection sc = chart.SeriesCollection;

            // The setting is scaled to a tenth of itself and truncated. BubbleSize 100 gives 10,
            // 250 gives 25, and anything under 10 gives 0.
            chart.ChartGroups[0].BubbleScale = (int)(10d * m_settings.ChartFormatSetttings.BubbleSize / 100);
            chart.ChartGroups[0].SizeRepresents = SpreadsheetGear.Charts.SizeRepresents.Width;

            for (int iseries = 0; iseries < sc.Count; iseries++)
            {

                sfs = Settings.GetChartSeriesFormatSettings(iseries);
                SpreadsheetGear.Charts.ISeries series = chart.SeriesCollection[iseries];

                // With a value legend, the border and fill of each point both take the legend
                // colour of that point's value. The border weight still comes from the series
                // settings.
                if (m_settings.QueryHasValueColorLegend)
                {
                    for (int i = 0; i < series.Points.Count; i++)
                    {
                        SpreadsheetGear.Charts.IPoint point = series.Points[i];
                        int val = ColorTranslator.ToOle((Color)point.Format.Fill.BackColor.RGB);
                        Color col = GetValueScaleLegendColor(m_colorValues[val]);

                        if (sfs.PointBorderVisible)
                        {
                            point.Format.Line.Visible = true;
                            point.Format.Line.Weight = sfs.PointBoderWeight;
                            point.Format.Line.ForeColor.RGB = col;
                        }

                        if (!sfs.PointFillVisible)
                        {
                            point.Format.Fill.Visible = false;
                        }
                        else
                        {
                            point.Format.Fill.ForeColor.RGB = col;
                        }
                    }
                }
                else
                {
                    if (sfs.PointBorderVisible)
                    {
                        series.Format.Line.Visible = true;
                        series.Format.Line.Weight = sfs.PointBoderWeight;
                        series.Format.Line.ForeColor.RGB = (Color)ColorPalette.Instance.GetColorAtIndex(sfs.ValidPointBorderColor);
                    }

                    if (!sfs.PointFillVisible)
                    {
                        series.Format.Fill.Visible = false;
                    }
                    else
                    {
                        series.Format.Fill.ForeColor.RGB = (Color)ColorPalette.Instance.GetColorAtIndex(sfs.PointFillColor);
                    }
                    
                }
                FormatDataLabels(series, sfs);
            }

            // The hidden series sits at (0, 0) with the largest bubble size found across all chart
            // cells. Every chart therefore holds a bubble of that global size, which keeps bubble
            // sizes comparable from cell to cell. This series is added after the loop, so the loop
            // never formats it.
            SpreadsheetGear.Charts.ISeries fakeSeries = chart.SeriesCollection.Add();
            fakeSeries.Values = "{0}";
            fakeSeries.XValues = "{0}";
            fakeSeries.BubbleSizes = "{" + m_sizeMax.ToString(System.Globalization.CultureInfo.InvariantCulture) + "}";
            fakeSeries.Format.Line.Visible = false;
            fakeSeries.Format.Fill.Visible = false;
        }

        /// <summary>
        /// Styles scatter series. Connecting lines are shown only when enabled and there is no
        /// value colour legend. Circle markers use the settings' colours, or the legend colour of
        /// each point's value when a legend is present.
        /// </summary>
        void FormatScatterChart(SpreadsheetGear.Charts.IChart chart)
        {
            SeriesFormatSettings sfs = null;
            SpreadsheetGear.Charts.ISeriesCollection sc = chart.SeriesCollection;
            for (int iseries = 0; iseries < sc.Count; iseries++)
            {

                sfs = Settings.GetChartSeriesFormatSettings(iseries);
                SpreadsheetGear.Charts.ISeries series = chart.SeriesCollection[iseries];

                // With a value legend the series line is hidden. If ScatterLineVisible is set, the
                // per-point loop below then gives colour and weight to each point's line.
                if (sfs.ScatterLineVisible && !m_settings.QueryHasValueColorLegend)
                {
                    series.Format.Line.Weight = sfs.ScatterLineWeight;
                }
                else
                {
                    series.Format.Line.Visible = false;
                }

                if (sfs.ScatterMarkerStyle == SeriesFormatSettings.eMarkerStyle.Circle)
                {
                    series.MarkerStyle = SpreadsheetGear.Charts.MarkerStyle.Circle;
                    series.MarkerSize = sfs.ScatterMarkerSize;
                }
                else
                {
                    series.MarkerStyle = SpreadsheetGear.Charts.MarkerStyle.None;
                }

                if (!m_settings.QueryHasValueColorLegend)
                {
                    if (sfs.ScatterLineVisible)
                    {
                        series.Format.Line.ForeColor.RGB = (Color)ColorPalette.Instance.GetColorAtIndex(sfs.ValidScatterLineColor);
                    }

                    if (sfs.ScatterMarkerStyle == SeriesFormatSettings.eMarkerStyle.Circle)
                    {
                        // A background colour of -1 means a white marker centre. Otherwise the
                        // palette colour from the settings is used.
                        if (sfs.ScatterMarkerBackgroundColor == -1)
                        {
                            series.MarkerBackgroundColor = (Color)Color.White;
                        }
                        else
                        {
                            series.MarkerBackgroundColor = (Color)ColorPalette.Instance.GetColorAtIndex(sfs.ScatterMarkerBackgroundColor);
                        }
                        series.MarkerForegroundColor = (Color)ColorPalette.Instance.GetColorAtIndex(sfs.ValidScatterMarkerForegroundColor);
                    }
                
                }
                else
                {
                    for (int i = 0; i < series.Points.Count; i++)
                    {
                        SpreadsheetGear.Charts.IPoint point = series.Points[i];
                        int val = ColorTranslator.ToOle((Color)point.Format.Fill.BackColor.RGB);
                        Color col = GetValueScaleLegendColor(m_colorValues[val]);
                        if (sfs.ScatterLineVisible)
                        {
                            point.Format.Line.ForeColor.RGB = col;
                            point.Format.Line.Weight = sfs.ScatterLineWeight;
                        }
                        if (sfs.ScatterMarkerStyle == SeriesFormatSettings.eMarkerStyle.Circle)
                        {
                            if (sfs.ScatterMarkerBackgroundColor == -1)
                            {
                                point.MarkerBackgroundColor = (Color)Color.White;
                            }
                            else
                            {
                                point.MarkerBackgroundColor = col;
                            }
                            point.MarkerForegroundColor = col;
                        }
                    }
                }
                
                FormatDataLabels(series, sfs);
            }
        }

        /// <summary>
        /// Applies a series' data-label settings when labels are shown at all. Label visibility and
        /// content are set only for non-XY charts. Scatter and bubble labels were given their
        /// category text point by point in SetChartCell, and that text is kept. Font, number format
        /// and orientation are applied for every chart type.
        /// </summary>
        void FormatDataLabels(SpreadsheetGear.Charts.ISeries series, SeriesFormatSettings seriesFormatSettings)
        {
            if (!m_settings.ShowDataLabels)
            {
                return;
            }

            SpreadsheetGear.Charts.IDataLabels dl = series.DataLabels;

            // The chart type is tested by name, so every type whose name contains Scatter or
            // Bubble is excluded.
            if (!Settings.ChartType.ToString().Contains("Scatter") && !Settings.ChartType.ToString().Contains("Bubble"))
            {

                series.HasDataLabels = this.Settings.ShowDataLabels;
                dl.ShowCategoryName = seriesFormatSettings.ShowCategoryName;
                dl.ShowValue = seriesFormatSettings.ShowValue;
                
            }

            dl.Font.Name = seriesFormatSettings.DataLabelTextSettings.FontName;
            dl.Font.Bold = seriesFormatSettings.DataLabelTextSettings.FontBold;
            dl.Font.Italic = seriesFormatSettings.DataLabelTextSettings.FontItalic;
            dl.Font.Underline = seriesFormatSettings.DataLabelTextSettings.FontUnderlined ? UnderlineStyle.Single : UnderlineStyle.None;
            dl.Font.Color = (SpreadsheetGear.Drawing.Color) ColorPalette.Instance.GetColorAtIndex(
                seriesFormatSettings.DataLabelTextSettings.FontColor, Color.Black);
            dl.Font.Size = seriesFormatSettings.DataLabelTextSettings.FontSize;
            dl.NumberFormat = seriesFormatSettings.DataLabelNumberFormat;
            dl.Orientation = seriesFormatSettings.DataLabelOrientation;

    
        }


        /// <summary>
        /// Sets the axis scales of one chart from the measure shown in its cell. An explicit
        /// minimum, maximum or major unit from the scale settings wins, and otherwise the value
        /// worked out by CalculateChartScales is used. Both axes are then formatted through
        /// FormatAxis.
        /// </summary>
        void SetChartScalesAndFormatAxis(SpreadsheetGear.Charts.IChart chart, int row, int col)
        {
            SpreadsheetGear.Charts.IAxis axisX = chart.Axes[SpreadsheetGear.Charts.AxisType.Category];
            SpreadsheetGear.Charts.IAxis axisY = chart.Axes[SpreadsheetGear.Charts.AxisType.Value];

            double xMin = 0;
            double xMax = 0;
            double yMin = 0;
            double yMax = 0;
            // row and col are relative to the first data cell. They select which measure, and so
            // which scale settings, this chart uses.
            string measure = GetAxisMeasure(row, col);
            AxisScaleSettings yass = GetYAxisScaleSettings(measure);
            AxisSettings yas = GetYAxis();
            AxisScaleSettings xass = null;
            AxisSettings xas = null;
            
            CalculateChartScales(out xMin, out xMax, out yMin, out yMax,measure);

            // Category-based charts only scale the value axis. Scatter and bubble charts scale
            // both axes, each from its own scale settings.
            if (m_settings.ChartType.ToString().Contains("Line") ||
                m_settings.ChartType.ToString().Contains("Column") ||
                m_settings.ChartType.ToString().Contains("Bar"))
            {
                axisY.MinimumScale = yass.MinimumScaleIsAuto ? yMin : yass.MinimumScale;
                axisY.MaximumScale = yass.MaximumScaleIsAuto ? yMax : yass.MaximumScale;
                if (yass.MajorUnitIsAuto)
                {
                    axisY.MajorUnitIsAuto = true;
                }
                else
                {
                    // A major unit the axis rejects is ignored, and the axis keeps the unit it
                    // already had.
                    try
                    {
                        axisY.MajorUnit = yass.MajorUnit;
                    }
                    catch { }
                }
            }
            else
            {
                xass = GetXAxisScaleSettings(measure);
                xas = GetXAxis();

                axisY.MinimumScale = yass.MinimumScaleIsAuto ? yMin : yass.MinimumScale;
                axisY.MaximumScale = yass.MaximumScaleIsAuto ? yMax : yass.MaximumScale;

                axisX.MinimumScale = xass.MinimumScaleIsAuto ? xMin : xass.MinimumScale;
                axisX.MaximumScale = xass.MaximumScaleIsAuto ? xMax : xass.MaximumScale;


                if (yass.MajorUnitIsAuto)
                {
                    axisY.MajorUnitIsAuto = true;
                }
                else
                {
                    try
                    {
                        axisY.MajorUnit = yass.MajorUnit;
                    }
                    catch { }
                }

                if (xass.MajorUnitIsAuto)
                {
                    axisX.MajorUnitIsAuto = true;
                }
                else
                {
                    try
                    {
                        axisX.MajorUnit = xass.MajorUnit;
                    }
                    catch { }
                }
            }

            // Called before any FormatAxis call, so the gridline fields those calls read are
            // already written into the axis settings.
            Settings.WriteGridLineSettingsToAxisSettings();

            // Category charts format the X axis with the shared category settings and no scale
            // settings, because FormatAxis skips scale handling for category axes.
            if  (m_settings.ChartType.ToString().Contains("Line") ||
                m_settings.ChartType.ToString().Contains("Column") ||
                m_settings.ChartType.ToString().Contains("Bar"))
            {
                FormatAxis(axisX, Settings.CategoryAxisSettings, null);
                FormatAxis(axisY, yas, yass);
            }
            else
            {
                FormatAxis(axisX, xas, xass);
                FormatAxis(axisY, yas, yass);
            }
        }

        /// <summary>
        /// Hides the chart title, legend, and chart-area border and fill, so each chart blends into
        /// its cell. The plot-area border and fill follow the chart format settings, using the
        /// palette colours they provide.
        /// </summary>
        void FormatChartAreaAndPlotArea(SpreadsheetGear.Charts.IChart chart, int row, int col)
        {
            chart.HasTitle = false;
            chart.HasLegend = false;
            chart.ChartArea.Format.Line.Visible = false;
            chart.ChartArea.Format.Fill.Visible = false;

            if (m_settings.ChartFormatSetttings.PlotAreaBorderVisible)
            {
                chart.PlotArea.Format.Line.Visible = true;
                chart.PlotArea.Format.Line.ForeColor.RGB = (Color)ColorPalette.Instance.GetColorAtIndex(m_settings.ChartFormatSetttings.ValidPlotAreaBorderColor);
            }
            else
            {

                chart.PlotArea.Format.Line.Visible = false;
            }

            if (m_settings.ChartFormatSetttings.PlotAreaFillVisible)
            {
                chart.PlotArea.Format.Fill.ForeColor.RGB = (Color)ColorPalette.Instance.GetColorAtIndex(m_settings.ChartFormatSetttings.ValidPlotAreaFillColor);
            }
            else
            {
                chart.PlotArea.Format.Fill.Visible = false;
            }
        }

        /// <summary>
        /// Formats a chart with fixed styling instead of per-series settings. Series colours cycle
        /// through six palette entries, line weights are fixed, markers are fixed, and the gap
        /// width is 50. The axes are formatted as in SetChartScalesAndFormatAxis.
        /// </summary>
        private void FormatChart2(SpreadsheetGear.Charts.IChart chart, SpreadsheetGear.Shapes.IShape chartShape, int row, int col )
        {
            try
            {
                chart.HasTitle = false;
                chart.HasLegend = false;
                chart.ChartArea.Format.Line.Visible = false;
                chart.ChartArea.Format.Fill.Visible = false;

                SpreadsheetGear.Charts.IAxis axisX = chart.Axes[SpreadsheetGear.Charts.AxisType.Category];
                SpreadsheetGear.Charts.IAxis axisY = chart.Axes[SpreadsheetGear.Charts.AxisType.Value];

                double xMin = 0;
                double xMax = 0;
                double yMin = 0;
                double yMax = 0;

                // The measure is taken from the row axis, then from the column axis, and otherwise
                // "[Measures].DefaultMember" is used.
                string measure =(!String.IsNullOrEmpty(m_rowAxisMeasures[ row]))? m_rowAxisMeasures[row] : 
                                ( !String.IsNullOrEmpty(m_colAxisMeasures[col])) ? m_colAxisMeasures[col] :
                                  "[Measures].DefaultMember";

                AxisSettings yas = GetYAxis();
                AxisSettings xas = null;
                AxisScaleSettings yass = GetYAxisScaleSettings(measure);
                AxisScaleSettings xass = null;

                // An all-positive scale is anchored at zero. For example, 20 to 80 gives 0 to 80.
                // An all-negative scale runs from its minimum to zero, and a scale that crosses
                // zero is kept as it is.
                if (yass.MinimumScale > 0 && yass.MaximumScale > 0)
                {
                    xMin = 0;
                    xMax = yass.MaximumScale;
                }
                else if (yass.MinimumScale < 0 && yass.MaximumScale < 0)
                {
                    xMin = yass.MinimumScale;
                    xMax = 0;
                }
                else
                {
                    xMin = yass.MinimumScale;
                    xMax = yass.MaximumScale;
                }

                if (m_settings.ChartType == ChartType.Scatter)
                {
                    xas = GetYAxis();

                    if (xass.MaximumScale > 0 && xass.MaximumScale > 0)
                    {
                        yMin = 0;
                        yMax = xass.MaximumScale;
                    }
                    else if (xass.MaximumScale < 0 && xass.MaximumScale < 0)
                    {
                        yMin = xass.MaximumScale;
                        yMax = 0;
                    }
                    else
                    {
                        yMin = xass.MaximumScale;
                        yMax = xass.MaximumScale;
                    }
                    
                }
                else if (m_settings.ChartType == ChartType.Bubble)
                {
                    xas = GetYAxis();

                    
                    double xdiff = xass.MaximumScale - xass.MaximumScale;
                    double ydiff = yass.MaximumScale - yass.MinimumScale;

                    if (xass.MaximumScale > xdiff * 0.1 && xass.MaximumScale > xdiff * 0.1)
                    {
                        yMin = 0;
                        yMax = xass.MaximumScale + xdiff * 0.1;
                    }
                    else if (xass.MaximumScale < -xdiff * 0.1 && xass.MaximumScale < -xdiff * 0.1)
                    {
                        yMin = xass.MaximumScale - xdiff * 0.1;
                        yMax = 0;
                    }
                    else
                    {
                        yMin = xass.MaximumScale - xdiff * 0.1;
                        yMax = xass.MaximumScale + xdiff * 0.1;
                    }

                    if (yass.MinimumScale > ydiff * 0.1 && yass.MaximumScale > ydiff * 0.1)
                    {
                        xMin = 0;
                        xMax = yass.MaximumScale + ydiff * 0.1;
                    }
                    else if (yass.MinimumScale < -ydiff * 0.1 && yass.MaximumScale < -ydiff * 0.1)
                    {
                        xMin = yass.MinimumScale - ydiff * 0.1;
                        xMax = 0;
                    }
                    else
                    {
                        xMin = yass.MinimumScale - ydiff * 0.1;
                        xMax = yass.MaximumScale + ydiff * 0.1;
                    }
                }

                if (m_settings.ChartType.ToString().Contains("Line") ||
                    m_settings.ChartType.ToString().Contains("Column") ||
                    m_settings.ChartType.ToString().Contains("Bar"))
                {

                    // Where the scale settings are automatic, the value axis uses the
                    // zero-anchored limits worked out above.
                    axisY.MinimumScale = yass.MinimumScaleIsAuto ? xMin : yass.MinimumScale;
                    axisY.MaximumScale = yass.MaximumScaleIsAuto ? xMax : yass.MaximumScale;

                    if (yass.MajorUnitIsAuto)
                        axisY.MajorUnitIsAuto = true;
                    else
                        axisY.MajorUnit = yass.MajorUnit;
                }
                else
                {
                    axisY.MinimumScale = yass.MinimumScaleIsAuto ? xMin : yass.MinimumScale;
                    axisY.MaximumScale = yass.MaximumScaleIsAuto ? xMax : yass.MaximumScale;

                    axisX.MinimumScale = xass.MinimumScaleIsAuto ? yMin : xass.MinimumScale;
                    axisX.MaximumScale = xass.MaximumScaleIsAuto ? yMax : xass.MaximumScale;

                    if (xass.MajorUnitIsAuto)
                        axisX.MajorUnitIsAuto = true;
                    else
                        axisX.MajorUnit = yass.MajorUnit;
                }

                Settings.WriteGridLineSettingsToAxisSettings();

                if (m_settings.ChartType.ToString().Contains("Line") ||
                    m_settings.ChartType.ToString().Contains("Column") ||
                    m_settings.ChartType.ToString().Contains("Bar"))
                {
                    FormatAxis(axisX, Settings.CategoryAxisSettings, null);
                    FormatAxis(axisY, yas, yass);
                }
                else
                {
                    FormatAxis(axisX, xas, xass);
                    FormatAxis(axisY, yas, yass);
                }

                // Scatter charts use size-5 circle markers. With a value legend both marker
                // colours follow the value of each point. Otherwise each series gets one of six
                // palette colours.
                if (m_settings.ChartType == ChartType.Scatter)
                {
                    if (m_settings.QueryHasValueColorLegend)
                    {
                        for (int ii = 0; ii < chart.SeriesCollection.Count; ii++)
                        {
                            chart.SeriesCollection[ii].MarkerStyle = SpreadsheetGear.Charts.MarkerStyle.Circle;
                            chart.SeriesCollection[ii].MarkerSize = 5;
                            for (int kk = 0; kk < chart.SeriesCollection[ii].Points.Count; kk++)
                            {

                                int val = ColorTranslator.ToOle((Color)chart.SeriesCollection[0].Points[kk].Format.Fill.BackColor.RGB);
                                Color col1 = GetValueScaleLegendColor(m_colorValues[val]);
                                chart.SeriesCollection[ii].Points[kk].MarkerForegroundColor = col1;
                                chart.SeriesCollection[ii].Points[kk].MarkerBackgroundColor = col1;
                            }
                        }
                    }
                    else
                    {
                        for (int ii = 0; ii < chart.SeriesCollection.Count; ii++)
                        {
                            int i6 = ii % 6;
                            // Colours cycle every six series. For example, series 7 gives 7 % 6 =
                            // 1 and uses palette index 26.
                            Color seriesColor = ColorPalette.Instance.GetColorAtIndex(25 + i6);

                            chart.SeriesCollection[ii].MarkerStyle = SpreadsheetGear.Charts.MarkerStyle.Circle;
                            chart.SeriesCollection[ii].MarkerSize = 5;
                            chart.SeriesCollection[ii].MarkerForegroundColor = seriesColor;
                            chart.SeriesCollection[ii].MarkerBackgroundColor = seriesColor;
                        }
                    }
                }
                else if (m_settings.ChartType == ChartType.Bubble)
                {

                    // Fixed bubble scale, with bubble size representing width. Bubbles are drawn
                    // as outlines only, with a 1.5-point line.
                    chart.ChartGroups[0].BubbleScale = 10;
                    chart.ChartGroups[0].SizeRepresents = SpreadsheetGear.Charts.SizeRepresents.Width;

                    if (m_settings.QueryHasValueColorLegend)
                    {
                        for (int ii = 0; ii < chart.SeriesCollection.Count; ii++)
                        {
                            chart.SeriesCollection[ii].Format.Fill.Visible = false;
                            chart.SeriesCollection[ii].Format.Line.Visible = true;
                            chart.SeriesCollection[ii].Format.Line.Weight = 1.5;
                            for (int kk = 0; kk < chart.SeriesCollection[ii].Points.Count; kk++)
                            {
                                int val = ColorTranslator.ToOle((Color)chart.SeriesCollection[0].Points[kk].Format.Fill.BackColor.RGB);
                                Color col1 = GetValueScaleLegendColor(m_colorValues[val]);
                                chart.SeriesCollection[ii].Points[kk].Format.Line.ForeColor.RGB = col1;
                            }
                        }
                    }
                    else
                    {
                        for (int ii = 0; ii < chart.SeriesCollection.Count; ii++)
                        {
                            int i6 = ii % 6;
                            Color seriesColor = ColorPalette.Instance.GetColorAtIndex(25 + i6);

                            chart.SeriesCollection[ii].Format.Fill.Visible = false;
                            chart.SeriesCollection[ii].Format.Line.Visible = true;
                            chart.SeriesCollection[ii].Format.Line.Weight = 1.5;
                            chart.SeriesCollection[ii].Format.Line.ForeColor.RGB = seriesColor;
                        }
                    }

                    // Same hidden global-maximum bubble as in FormatBubbleChart, added after the
                    // series are styled so it is not coloured.
                    SpreadsheetGear.Charts.ISeries fakeSeries = chart.SeriesCollection.Add();
                    fakeSeries.Values = "{0}";
                    fakeSeries.XValues = "{0}";
                    fakeSeries.BubbleSizes = "{" + m_sizeMax.ToString(System.Globalization.CultureInfo.InvariantCulture) + "}";
                    fakeSeries.Format.Line.Visible = false;
                    fakeSeries.Format.Fill.Visible = false;

                }
                else if (m_settings.ChartType.ToString().Contains("Line"))
                {

                    // With a value legend, each line segment takes the legend colour of its point.
                    // LinePoints charts also colour the markers that way and use size-3 markers.
                    if (m_settings.QueryHasValueColorLegend)
                    {
                        for (int ii = 0; ii < chart.SeriesCollection.Count; ii++)
                        {
                            int i6 = ii % 6;

                            chart.SeriesCollection[ii].Format.Line.Weight = 1.5;
                            if (m_settings.ChartType == ChartType.LinePoints)
                            {
                                chart.SeriesCollection[ii].Format.Line.Weight = 1.5;
                                chart.SeriesCollection[ii].MarkerSize = 3;
                            }

                            for (int kk = 0; kk < chart.SeriesCollection[ii].Points.Count; kk++)
                            {
                                int val = ColorTranslator.ToOle((Color)chart.SeriesCollection[0].Points[kk].Format.Fill.BackColor.RGB);
                                Color col1 = GetValueScaleLegendColor(m_colorValues[val]);
                                chart.SeriesCollection[ii].Points[kk].Format.Line.ForeColor.RGB = col1;
                                if (m_settings.ChartType == ChartType.LinePoints)
                                {
                                    chart.SeriesCollection[ii].Points[kk].MarkerForegroundColor = col1;
                                    chart.SeriesCollection[ii].Points[kk].MarkerBackgroundColor = col1;
                                }
                                
                            }
                        }
                    }
                    else
                    {
                        // Without a legend, each line series takes one of six palette colours
                        // starting at index 25, with a 1.5-point weight.
                        for (int ii = 0; ii < chart.SeriesCollection.Count; ii++)
                        {
                            int i6 = ii % 6;
                            Color seriesColor = ColorPalette.Instance.GetColorAtIndex(25 + i6);

                            chart.SeriesCollection[ii].Format.Line.ForeColor.RGB = seriesColor;
                            chart.SeriesCollection[ii].Format.Line.Weight = 1.5;
                            if (m_settings.ChartType == ChartType.LinePoints)
                            {
                                chart.SeriesCollection[ii].MarkerForegroundColor = seriesColor;
                                chart.SeriesCollection[ii].MarkerBackgroundColor = seriesColor;
                                chart.SeriesCollection[ii].Format.Line.Weight = 1.5;
                                chart.SeriesCollection[ii].MarkerSize = 3;
                            }


                        }
                    }
                }
                else
                {
                    // With a value legend, bars and columns are coloured per point from the
                    // decoded value, and the colour is written to the first series.
                    if ((m_settings.ChartType.ToString().Contains("Bar") || m_settings.ChartType.ToString().Contains("Column")) &&
                        m_settings.QueryHasValueColorLegend)
                    {
                        for (int ii = 0; ii < chart.SeriesCollection.Count; ii++)
                        {
                            for (int kk = 0; kk < chart.SeriesCollection[ii].Points.Count; kk++)
                            {
                                int val = ColorTranslator.ToOle((Color)chart.SeriesCollection[0].Points[kk].Format.Fill.BackColor.RGB);
                                Color col1 = GetValueScaleLegendColor(m_colorValues[val]);
                                chart.SeriesCollection[0].Points[kk].Format.Fill.ForeColor.RGB = col1;
                            }
                        }
                    }
                    else
                    {
                        // Without a legend, bar and column series cycle through six palette
                        // colours starting at index 17.
                        for (int ii = 0; ii < chart.SeriesCollection.Count; ii++)
                        {
                            int i6 = ii % 6;
                            Color seriesColor = ColorPalette.Instance.GetColorAtIndex(17 + i6);
                            chart.SeriesCollection[ii].Format.Fill.ForeColor.RGB = seriesColor;
                        }

                        // With only one series, points with negative values are recoloured with
                        // palette index 20. The values are parsed from the series' values text
                        // after dropping its first two characters and its last one, then splitting
                        // on commas. A value that fails to parse counts as 0 and is left as it is.
                        if (chart.SeriesCollection.Count == 1)
                        {
                            Color seriesColor = ColorPalette.Instance.GetColorAtIndex(20);
                            string tt = chart.SeriesCollection[0].Values.ToString();
                            string tt2 = tt.Substring(2, tt.Length - 3);
                            string[] items = tt2.Split(',');
                            for (int ii = 0; ii < chart.SeriesCollection[0].Points.Count; ii++)
                            {
                                double v;
                                double.TryParse(items[ii], out v);
                                if (v < 0)
                                {
                                    chart.SeriesCollection[0].Points[ii].Format.Fill.ForeColor.RGB = seriesColor;
                                }
                            }
                        }
                    }
                }
                // Bar charts get a zero gap for distribution charts and 50 otherwise. The category
                // tick labels are placed next to the axis.
                if (m_settings.ChartType == ChartType.Bar || m_settings.ChartType == ChartType.BarStacked)
                {
                    if (m_settings.IsDistributionChart)
                    {
                        chart.ChartGroups[0].GapWidth = 0;
                    }
                    else
                    {
                        chart.ChartGroups[0].GapWidth = 50;
                    }
                    chart.Axes[SpreadsheetGear.Charts.AxisType.Category].TickLabelPosition = SpreadsheetGear.Charts.TickLabelPosition.NextToAxis;

                }
                // Column charts use the same gap rule as bar charts, without changing the tick
                // label position.
                if (m_settings.ChartType == ChartType.Column || m_settings.ChartType == ChartType.ColumnStacked)
                {
                    if (m_settings.IsDistributionChart)
                    {
                        chart.ChartGroups[0].GapWidth = 0;
                    }
                    else
                    {
                        chart.ChartGroups[0].GapWidth = 50;
                    }
                }
            }
            catch (Exception)
            { }
       }

        /// <summary>
        /// Created when the renderer is constructed, so the lock calls that test for null find a
        /// view even if WorkbookView is never assigned. The paint hook and LockCharts are only set
        /// up when a view is assigned through the WorkbookView setter.
        /// </summary>
        private SpreadsheetGear.Windows.Forms.WorkbookViewEx m_workbookView = new SpreadsheetGear.Windows.Forms.WorkbookViewEx();
    }


}
