/*
 * Renders an OLAP cellset into an Excel worksheet through the Office interop API. It implements
 * the base renderer's drawing calls (text, formulas, fonts, borders, sizes) on 1-based worksheet
 * cells, while callers pass 0-based coordinates. RunAndCalculate runs the generated MDX, finds the
 * report origin and sizes the report. InitDisplayReport suspends Excel screen updating, events and
 * calculation, then clears the old report area and its shapes. SetCellValue buffers plain values
 * in m_values, builds embedded or micro charts, and groups cube number formats by format string.
 * AfterCellsetRendered writes the buffer in one assignment, FormatCharts styles the charts in the
 * report area, and TerminateDisplayQuery restores only the Excel states that were changed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Runtime.InteropServices;
using System.Diagnostics;


using Excel = Microsoft.Office.Interop.Excel;

using Microsoft.AnalysisServices.AdomdClient;
using BraneTia;

namespace OlapControls
{
    /// <summary>
    /// Excel implementation of the pivot table renderer. Its state (workbook, worksheet,
    /// application, report origin, value buffer, number-format groups and the saved Excel modes) is
    /// shared by all methods, so a report pass must start with RunAndCalculate or
    /// EvaluateReportOrigen before any cell method touches m_worksheet.
    /// </summary>
    public class PivotTableRendererExcel : OlapControls.PivotTableRenderer
    {
        /// <summary>
        /// Maps an Excel number format string to one or more comma-joined cell reference lists.
        /// AddNumberFormatStr fills it, AfterCellsetRendered applies it, and InitDisplayReport
        /// empties it at the start of each report.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> m_NumberFormats = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();

        /// <summary>
        /// Name given to every chart object that SetChartCell creates on the sheet.
        /// </summary>
        public const string GUID_PIVOTTABLE_CHART_NAME = "5BF4B0AE877E11DF8B69734BDFD72085";

        /// <summary>
        /// Raised by TerminateDisplayQuery with the current workbook, before Excel events and
        /// calculation are re-enabled.
        /// </summary>
        public event BeforeTerminateDelegate BeforeTerminateEvent;

        /// <summary>
        /// Raised by FormatCharts once for each chart it has formatted inside the report area.
        /// </summary>
        public event RegisterChartDelegate RegisterChartEvent;

        private Excel.Workbook m_workbook;
        private Excel.Worksheet m_worksheet;
        /// <summary>
        /// Excel application, set from outside through ExcelApp. It must be assigned before any
        /// method that reads regional separators, evaluates ranges or changes application modes.
        /// </summary>
        private Excel._Application m_app;
        /// <summary>
        /// Records whether the sheet had drawing objects protected when InitDisplayReport ran.
        /// </summary>
        private bool m_protectDrawingObjects;

        /// <summary>
        /// Calculation mode saved by DisableAllExcelEvents as an int; -1 means the mode was already
        /// manual and is not restored.
        /// </summary>
        int m_calculationMode = -1;
        /// <summary>
        /// True only if DisableAllExcelEvents turned screen updating off, so EnableAllExcelEvents
        /// turns it back on only in that case.
        /// </summary>
        bool m_resetScreenUpdating = false;
        /// <summary>
        /// True only if DisableAllExcelEvents turned off EnableEvents and Interactive, so both are
        /// restored together.
        /// </summary>
        bool m_resetEnableEvents = false;

        /// <summary>
        /// Column separator from the application's international settings, read on each access.
        /// </summary>
        private string ChartDataListSeperator { get { return m_app.get_International(Excel.XlApplicationInternational.xlColumnSeparator) as string; } }
        /// <summary>
        /// List separator from the application's international settings. The conditional-format
        /// formulas in FormatStrippedRows and FormatStrippedColumns use it between function
        /// arguments.
        /// </summary>
        private string ListSeperator { get { return m_app.get_International(Excel.XlApplicationInternational.xlListSeparator) as string; } }

        public Excel._Application ExcelApp { set { m_app = value; } }

        /// <summary>The renderer of "Refresh All": renders without freezing panes or selecting the report.</summary>
        public bool IsInBatchMode { get; set; }

        /// <summary>Name of the series of a chart cell (row, col relative to the first data cell): its row and column members less the measure.</summary>
        private string GetSeriesName(int row, int col)
        {
            // Captions are collected from the column axis first and the row axis second, so a
            // column member "2020" and a row member "North" give "2020/North".
            List<string> captions = new List<string>();
            // Axis 0 holds columns and axis 1 rows. A cellset with a single axis only contributes
            // column captions.
            for (int axis = 0; axis < 2 && axis < m_cellSet.Axes.Count; axis++)
            {
                int pos = axis == 0 ? col : row;
                // Positions outside the axis, including the -1 produced for header cells, are
                // ignored rather than throwing.
                if (pos < 0 || pos >= m_cellSet.Axes[axis].Positions.Count) continue;
                foreach (Member member in m_cellSet.Axes[axis].Positions[pos].Members)
                {
                    // Measure members are left out because every series in a chart cell shares the
                    // same measure.
                    if (!member.UniqueName.StartsWith("[Measures]")) captions.Add(member.Caption);
                }
            }
            return string.Join("/", captions.ToArray());
        }

        public Excel.Workbook Workbook
        {
            get { return m_workbook; }
            // Assigning null breaks into an attached debugger. The value is still stored.
            set { m_workbook = value; if (m_workbook == null) System.Diagnostics.Debugger.Break(); }
        }

        public override double CellHeightConversionFactor
        {
            // Ratio of the first data cell's Height to its RowHeight, both read from Excel for the
            // cell at m_rowCellset, m_colCellset converted to 1-based.
            get { return (double)(((Excel.Range)m_worksheet.Cells[m_rowCellset + 1, m_colCellset + 1]).Height / (double)((Excel.Range)m_worksheet.Cells[m_rowCellset + 1, m_colCellset + 1]).RowHeight); }
        }

        public override double CellWithConversionFactor
        {
            // Ratio of the first data cell's Width in points to its ColumnWidth in Excel's column
            // width units. It converts the chart cell width setting into points.
            get { return (double)(((Excel.Range)m_worksheet.Cells[m_rowCellset + 1, m_colCellset + 1]).Width / (double)((Excel.Range)m_worksheet.Cells[m_rowCellset + 1, m_colCellset + 1]).ColumnWidth); }
        }

        /// <summary>
        /// Recovers a point's legend color. SetChartCell stores a running index, not a real color,
        /// in each point's Interior.Color, and this method turns that index back into a color.
        /// </summary>
        protected int GetValueScaleLegendColorRBGFromPointTag(Excel.Point point)
        {
            // The index read here was written as m_colorValueIndex when the point was created. For
            // example, the third colored point rendered has index 2 and maps to m_colorValues[2].
            int index = (int)point.Interior.Color;
            Color color;
            // Any index outside the collected values, including colors Excel changed itself, falls
            // back to black.
            if (index >= 0 && index < m_colorValues.Count)
                color = GetValueScaleLegendColor(m_colorValues[index]);
            else
                color = Color.Black;
            // Returns an OLE color integer because callers assign it straight to
            // Point.Interior.Color or Border.Color.
            return System.Drawing.ColorTranslator.ToOle(color);
        }

        public override void SetText(int row, int column, string text)
        {
            // Every public cell method adds 1 to row and column because callers are 0-based and
            // Worksheet.Cells is 1-based. Row 0, column 0 is cell A1.
            m_worksheet.Cells[row + 1, column + 1].Value2 = "'" + text; // add ' because numbers are interpreted as numbers and not as text     
        }

        public override void SetFormula(int row, int column, string formula)
        {
            // The formula string is assigned as given; no separator translation is done here.
            m_worksheet.Cells[row + 1, column + 1].Formula = formula;
        }

        public override object GetCellValue(int row, int column)
        {
            // Returns Value2, which gives dates as doubles rather than DateTime.
            return m_worksheet.Cells[row + 1, column + 1].Value2;
        }

        public override void SetNumberFormat(int row, int column, string text)
        {
            m_worksheet.Cells[row + 1, column + 1].NumberFormat = text;
        }

        public override void SetNumberFormat(int row1, int column1, int row2, int column2, string text)
        {
            // Range overloads span the rectangle from (row1, column1) to (row2, column2),
            // inclusive at both ends.
            m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).NumberFormat = text;
        }

        public override void SetCellFillColor(int row1, int column1, int row2, int column2, int colorIndex)
        {
            // ColorIndex here is the workbook palette index, which LoadColors has filled from
            // ColorPalette.
            m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).Interior.ColorIndex = colorIndex;
        }

        public override void SetCellFillColor(int row, int column, int colorIndex)
        {
            m_worksheet.Cells[row + 1, column + 1].Interior.ColorIndex = colorIndex;
        }

        public override void FormatBold(int row1, int column1, int row2, int column2)
        {
            m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).Font.Bold = true;
        }

        public override void FormatBold(int row1, int column1, int row2, int column2, bool bold)
        {
            m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).Font.Bold = bold;
        }

        public override void FormatBold(int row, int column)
        {
            m_worksheet.Cells[row + 1, column + 1].Font.Bold = true;
        }

        public override void FormatFontSize(int row1, int column1, int row2, int column2, float size)
        {
            m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).Font.Size = size;
        }

        public override void FormatSubstring(int row, int column, int pos, int color)
        {
            // Character positions in get_Characters are 1-based and one character long, so pos 1
            // colors the first character only.
            m_worksheet.Cells[row + 1, column + 1].get_Characters(pos, 1).Font.Color = color;
        }

        public override void FormatTextSettings(int row, int column, TextSettings textSettings)
        {
            // Each font property is set with its own COM call on the same cell, one after another.
            m_worksheet.Cells[row + 1, column + 1].Font.Name = textSettings.FontName;
            m_worksheet.Cells[row + 1, column + 1].Font.Size = textSettings.FontSize;
            m_worksheet.Cells[row + 1, column + 1].Font.Bold = textSettings.FontBold;
            m_worksheet.Cells[row + 1, column + 1].Font.Italic = textSettings.FontItalic;
            m_worksheet.Cells[row + 1, column + 1].Font.Underline = textSettings.FontUnderlined;
            // The font color index is looked up in ColorPalette, with black for an unknown index,
            // and passed as an OLE color.
            m_worksheet.Cells[row + 1, column + 1].Font.Color = System.Drawing.ColorTranslator.ToOle(ColorPalette.Instance.GetColorAtIndex(textSettings.FontColor, Color.Black));
        }

        public override void FormatTextSettings(int row1, int column1, int row2, int column2, TextSettings textSettings)
        {
            m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).Font.Name = textSettings.FontName;
            m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).Font.Size = textSettings.FontSize;
            m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).Font.Bold = textSettings.FontBold;
            m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).Font.Italic = textSettings.FontItalic;
            m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).Font.Underline = textSettings.FontUnderlined;
            // The range overload sets the same six font properties as the single-cell version
            // across the whole rectangle.
            m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).Font.Color = System.Drawing.ColorTranslator.ToOle(ColorPalette.Instance.GetColorAtIndex(textSettings.FontColor, Color.Black));
        }

        public override void FormatSubstring(int row, int column, int pos, int color, string fontName)
        {
            // Sets both color and font name on one character. A symbol font can then render a
            // marker glyph inside ordinary text.
            m_worksheet.Cells[row + 1, column + 1].get_Characters(pos, 1).Font.Color = color;
            m_worksheet.Cells[row + 1, column + 1].get_Characters(pos, 1).Font.Name = fontName;
        }

        public override void SetBorderColor(int row1, int column1, int row2, int column2, eBordersIndex bordersIndex, int colorIndex)
        {
            // Maps the renderer's border enum to Excel's. A value matching none of the branches
            // keeps the xlEdgeTop default.
            Excel.XlBordersIndex borderIndex = Excel.XlBordersIndex.xlEdgeTop;
            if (bordersIndex == eBordersIndex.xlInsideHorizontal)
                borderIndex = Excel.XlBordersIndex.xlInsideHorizontal;
            else if (bordersIndex == eBordersIndex.xlEdgeBottom)
                borderIndex = Excel.XlBordersIndex.xlEdgeBottom;
            else if (bordersIndex == eBordersIndex.xlEdgeLeft)
                borderIndex = Excel.XlBordersIndex.xlEdgeLeft;
            else if (bordersIndex == eBordersIndex.xlEdgeRight)
                borderIndex = Excel.XlBordersIndex.xlEdgeRight;
            else if (bordersIndex == eBordersIndex.xlEdgeTop)
                borderIndex = Excel.XlBordersIndex.xlEdgeTop;
            else if (bordersIndex == eBordersIndex.xlInsideVertical)
                borderIndex = Excel.XlBordersIndex.xlInsideVertical;

            // Here -1 removes the line by setting its style to none. This differs from
            // SetColorIndex, where -1 means Excel's automatic color.
            if (colorIndex == -1)
            {
                m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).Borders[borderIndex].LineStyle = Excel.XlLineStyle.xlLineStyleNone;
            }
            else
                SetColorIndex(m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).Borders[borderIndex], colorIndex);
        }

        public override void SetRowHeight(int row1, int column1, int row2, int column2, double height)
        {
            m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).RowHeight = height;
        }
        public override void SetColumnWidth(int row1, int column1, int row2, int column2, double width)
        {
            m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).ColumnWidth = width;
        }

        public override void MergeCells(int row1, int column1, int row2, int column2)
        {
            // Turning DisplayAlerts off stops Excel from prompting when the merge discards the
            // values of every cell but the top-left. It stays off after this call.
            m_worksheet.Application.DisplayAlerts = false;
            m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).Merge(System.Reflection.Missing.Value);
        }
        public override void FormatFillColor(int row1, int column1, int row2, int column2, int colorIndex)
        {
            // Goes through SetColorIndex, so the color follows the version-dependent palette
            // mapping, unlike SetCellFillColor, which sets ColorIndex directly.
            SetColorIndex(m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).Interior, colorIndex);
        }

        public override void WrapText(int row1, int column1, int row2, int column2, bool wrapText)
        {
            m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).WrapText = wrapText;
        }

        public override void AutoFitRows(int row1, int column1, int row2, int column2)
        {
            m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).Rows.AutoFit();
        }
        public override void AutoFitColumns(int row1, int column1, int row2, int column2)
        {
            m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).Columns.AutoFit();
        }

        public override void AutoFitColumns(int row1, int column1, int row2, int column2, MicroChartData data)
        {
            // The micro chart data is not used; the columns are auto-fitted exactly as in the
            // overload without it.
            m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).Columns.AutoFit();
        }

        public override void FormatVAlignment(int row1, int column1, int row2, int column2, TextSettings.eVAlign vAlignment)
        {
            // Alignment values with no branch leave the range's current alignment untouched.
            if (vAlignment == TextSettings.eVAlign.Top)
                m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
            else if (vAlignment == TextSettings.eVAlign.Center)
                m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
            else if (vAlignment == TextSettings.eVAlign.Bottom)
                m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).VerticalAlignment = Excel.XlVAlign.xlVAlignBottom;
        }

        public override void FormatHAlignment(int row1, int column1, int row2, int column2, TextSettings.eHAlign hAlignment)
        {
            if (hAlignment == TextSettings.eHAlign.Left)
                m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
            else if (hAlignment == TextSettings.eHAlign.Center)
                m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            else if (hAlignment == TextSettings.eHAlign.Right)
                m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
        }

        public override void WrapText(int row1, int column1, int row2, int column2)
        {
            m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).WrapText = true;
        }

        public override void FormatOrientation(int row1, int column1, int row2, int column2, int orientation)
        {
            // Orientation is passed straight through as an angle in degrees.
            m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]).Orientation = orientation;
        }

        public override double GetCellHeight(int row, int column)
        {
            // RowHeight is in points; GetCellWidth below returns ColumnWidth in Excel's width
            // units, not points.
            return (double)(((Excel.Range)m_worksheet.Cells[row + 1, column + 1]).RowHeight);
        }

        public override double GetCellWidth(int row, int column)
        {
            return (double)(((Excel.Range)m_worksheet.Cells[row + 1, column + 1]).ColumnWidth);
        }

        public override void FormatStrippedRows(int row1, int column1, int row2, int column2, int size, int colorIndex)
        {
            Excel.Range range = m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]);
            // Adds an expression-based conditional format that colors every size-th row. With size
            // 2 and "," as list separator, the formula is =MOD(ROW(),2)=0, which is true on even
            // worksheet rows.
            Excel.FormatCondition formatCond = range.FormatConditions.Add(Excel.XlFormatConditionType.xlExpression, Excel.XlFormatConditionOperator.xlEqual, string.Format("=MOD(ROW(){1}{0})=0", size, ListSeperator), "");
            // Colors the condition's Interior, so the stripes come from conditional formatting and
            // vanish with it, not from cell fills.
            SetColorIndex(formatCond.Interior, colorIndex);
        }

        public override void FormatStrippedColumns(int row1, int column1, int row2, int column2, int size, int colorIndex)
        {
            Excel.Range range = m_worksheet.get_Range(m_worksheet.Cells[row1 + 1, column1 + 1], m_worksheet.Cells[row2 + 1, column2 + 1]);
            Excel.FormatCondition formatCond = range.FormatConditions.Add(Excel.XlFormatConditionType.xlExpression, Excel.XlFormatConditionOperator.xlEqual, string.Format("=MOD(COLUMN(){1}{0})=0", size, ListSeperator), "");
            SetColorIndex(formatCond.Interior, colorIndex);
        }

        /// <summary>
        /// Value buffer for the data area, indexed [row, column] from 0. It is written to Excel in
        /// a single Value2 assignment in AfterCellsetRendered.
        /// </summary>
        object[,] m_values;

        public override void AfterReportSizeCalculated()
        {
            // Empty cells default to the text "#N/A" unless the settings give another empty-cell
            // string.
            string ss = "#N/A";
            if (Settings.EmptyCellString != null)
            {
                ss = Settings.EmptyCellString;
            }

            // Sized to the cellset's data area, so it must be reallocated whenever the report size
            // changes. SetCellValue indexes it with row and column less one.
            m_values = new object[m_rowCountCellset, m_colCountCellset];
            for (int i = 0; i < m_rowCountCellset; i++)
            {
                for (int j = 0; j < m_colCountCellset; j++)
                {
                    // Every slot is preset, so cells that SetCellValue never reaches show the
                    // empty-cell string after the bulk write.
                    m_values[i, j] = ss;
                }
            }
        }

        public void RunAndCalculate(bool resetInternalMetrics)
        {

            // When hosted by a browser control, its settings and connection replace the current
            // ones before anything is computed.
            if (OlapBrowserControl != null)
            {
                Settings = OlapBrowserControl.Settings;
                QueryExecutor.Connection = OlapBrowserControl.Connection;
            }

            // The default measure is resolved before the busy and null-settings checks.
            GetDefaultMeasure();

            // Returns without rendering while another query is running or when no settings are
            // available.
            if (QueryExecutor.IsBusy || Settings == null)
                return;


            if (resetInternalMetrics)
                ResetInternalMetrics();


            // Drill-downs are pruned before the MDX is generated, because GenerateMDX builds from
            // the current settings.
            ClearUnneededDrillDowns();

            // Report variables are substituted into the generated MDX text before it is handed to
            // the executor.
            QueryExecutor.MDX = Settings.PivotTableVariables.SubstVariables(Settings.GenerateMDX());

            try
            {
                // The order below matters. The origin must be known before sizes are computed,
                // micro-chart functions and base variables feed CalculateReportSize, and
                // AfterReportSizeCalculated then sizes m_values.
                m_cellSet = QueryExecutor.ExecuteCellset();

                EvaluateReportOrigen();

                InitMicroChartFunctions();

                CaclulateBaseVariables();

                CalculateReportSize();
            }
            catch (AdomdException ex)
            {
                // Only ADOMD errors are caught and reported as display errors; other exceptions
                // reach the caller.
                RaiseDisplayErrorEvent(ex.Message);
            }
        }

        public override void BeforeDisplayReport()
        {
            // Re-reads the origin before display, because the top-left cell may now point at
            // another sheet or position.
            EvaluateReportOrigen();
        }

        void EvaluateReportOrigen()
        {
            // Evaluates a reference such as 'Book1.xlsx'!Sheet1!$C$5 built from the workbook name
            // and the stored top-left cell name. The quotes let workbook names with spaces
            // evaluate.
            Excel.Range rngReport = (Excel.Range)m_app.Evaluate("'" + m_workbook.Name + "'!" + Settings.TopLeftCellName);
            // Stores the origin 0-based: Excel row 5 becomes m_rowReport 4.
            m_rowReport = rngReport.Row - 1;
            m_colReport = rngReport.Column - 1;
            m_worksheet = (Excel.Worksheet)rngReport.Worksheet;
            // Also updates the worksheet name in the settings, so InitDisplayReport's name check
            // matches the sheet just found.
            m_settings.WorksheetName = ((Excel._Worksheet)rngReport.Worksheet).Name;
        }

        public override bool CheckIfSheetIsProtcted()
        {
            // A sheet counts as protected if either its contents or its drawing objects are
            // protected, because the renderer writes cells and also adds or deletes charts and
            // shapes.
            if (m_worksheet.ProtectContents || m_worksheet.ProtectDrawingObjects)
                return true;
            else
                return false;
        }

        public override bool CheckIfReportExceedsRecommendedLimits()
        {
            // No limit is checked here; the report is always accepted.
            return true;
        }

        public override bool CheckIfReportOverwritesContents()
        {
            // Only the HTML render type is checked; all other types report that nothing is
            // overwritten.
            if (RenderType != eRenderType.HTML)
                return true;


            // Checks only the columns beyond Settings.ColumnsCount across all report rows. For
            // example, with 5 columns in the settings and an 8-column report, the 3 extra columns
            // are tested.
            if (m_colCountReport > Settings.ColumnsCount && Settings.ColumnsCount > 0)
            {
                Excel.Range rng = null;
                try
                {
                    // Any failure to build the range, for example one past the sheet's edge,
                    // leaves rng null and skips the check.
                    rng = (Excel.Range)m_worksheet.get_Range(m_worksheet.Cells[m_rowReport + 1, m_colReport + Settings.ColumnsCount + 1], m_worksheet.Cells[m_rowReport + m_rowCountReport, m_colReport + m_colCountReport]);
                }
                catch { }

                if (rng != null)
                {
                    int count = -1;

                    try
                    {
                        // CountBlank failures leave count at -1, which also skips the check.
                        count = (int)m_app.WorksheetFunction.CountBlank(rng);
                    }
                    catch
                    {
                    }

                    // Fewer blanks than cells means the new area holds data. With 3 columns by 8
                    // rows (24 cells) and 21 blanks, the method returns false.
                    if (count != -1 && count != (rng.Columns.Count * rng.Rows.Count))
                    {

                        return false;
                    }
                }
            }


            // Same test for the rows beyond Settings.RowsCount, spanning every report column.
            if (m_rowCountReport > Settings.RowsCount && Settings.RowsCount > 0)
            {
                Excel.Range rng = null;
                try
                {
                    rng = (Excel.Range)m_worksheet.get_Range(m_worksheet.Cells[m_rowReport + Settings.RowsCount + 1, m_colReport + 1], m_worksheet.Cells[m_rowReport + m_rowCountReport, m_colReport + m_colCountReport]);
                }
                catch { }

                if (rng != null)
                {
                    int count = -1;
                    try
                    {
                        count = (int)m_app.WorksheetFunction.CountBlank(rng);
                    }
                    catch
                    {
                    }

                    if (count != -1 && count != (rng.Columns.Count * rng.Rows.Count))
                    {

                        return false;
                    }
                }
            }

            // Reached when neither extra area exists, neither could be measured, or both are
            // entirely blank.
            return true;
        }


        public override bool InitDisplayReport()
        {
            bool succeeded = false;
            try
            {
                // Breaks into an attached debugger if the sheet found by EvaluateReportOrigen
                // differs from the stored sheet name. The method then continues.
                if (m_worksheet.Name != Settings.WorksheetName)
                    System.Diagnostics.Debugger.Break();

                // Must come before the bulk clearing below. Screen updating, events and manual
                // calculation stay suspended until TerminateDisplayQuery calls
                // EnableAllExcelEvents.
                DisableAllExcelEvents();


                // Loads the renderer's palette into the workbook, so the palette indices used by
                // SetColorIndex and ColorIndex resolve to the intended colors.
                LoadColors((Excel.Workbook)m_worksheet.Parent);

                Excel.Range rngFilters = null;
                // The filter block is one row per filter and two columns wide (caption and value)
                // at the report origin. HTML rendering does not write it, so it is left alone.
                if (Settings.FilterSettings.Count > 0 && RenderType != eRenderType.HTML)
                {
                    rngFilters = m_worksheet.get_Range(m_worksheet.Cells[m_rowReport + 1, m_colReport + 1], m_worksheet.Cells[m_rowReport + Settings.FilterSettings.Count, m_colReport + 2]);
                    try
                    {
                        // Cells are unmerged first, because a merged area extending past the range
                        // would make ClearContents fail. Failures here are ignored.
                        rngFilters.MergeCells = false;
                        rngFilters.ClearContents();
                    }
                    catch
                    {
                    }
                }


                Excel.Range rngAll = null;
                // An empty report, with zero rows or columns, skips all clearing and also skips
                // shape removal below.
                if (m_rowCountReport > 0 && m_colCountReport > 0)
                {
                    rngAll = m_worksheet.get_Range(m_worksheet.Cells[m_rowReport + 1, m_colReport + 1], m_worksheet.Cells[m_rowReport + m_rowCountReport, m_colReport + m_colCountReport]);
                    try
                    {
                        rngAll.MergeCells = false;

                        // When formatting is preserved, formats and borders stay and only contents
                        // are cleared.
                        if (!Settings.PreserveFormatting)
                        {
                            rngAll.ClearFormats();


                            // Passing -1 as the color removes each of the six border lines over
                            // the whole report rectangle, given here in 0-based coordinates.
                            SetBorderColor(m_rowReport, m_colReport, m_rowReport + m_rowCountReport - 1, m_colReport + m_colCountReport - 1, eBordersIndex.xlEdgeLeft, -1);
                            SetBorderColor(m_rowReport, m_colReport, m_rowReport + m_rowCountReport - 1, m_colReport + m_colCountReport - 1, eBordersIndex.xlEdgeRight, -1);
                            SetBorderColor(m_rowReport, m_colReport, m_rowReport + m_rowCountReport - 1, m_colReport + m_colCountReport - 1, eBordersIndex.xlEdgeTop, -1);
                            SetBorderColor(m_rowReport, m_colReport, m_rowReport + m_rowCountReport - 1, m_colReport + m_colCountReport - 1, eBordersIndex.xlEdgeBottom, -1);
                            SetBorderColor(m_rowReport, m_colReport, m_rowReport + m_rowCountReport - 1, m_colReport + m_colCountReport - 1, eBordersIndex.xlInsideHorizontal, -1);
                            SetBorderColor(m_rowReport, m_colReport, m_rowReport + m_rowCountReport - 1, m_colReport + m_colCountReport - 1, eBordersIndex.xlInsideVertical, -1);

                        }
                        rngAll.ClearContents();

                        // Rows are auto-fitted unless charts are shown with fixed cell sizes; with
                        // charts, RezizeGrid sets the heights instead.
                        if (!Settings.QueryHasCharts || Settings.AutoFitChartCells)
                        {
                            rngAll.Rows.AutoFit();
                        }
                    }
                    catch
                    {
                    }
                }

                if (m_worksheet.ProtectDrawingObjects)
                {
                    m_protectDrawingObjects = true;
                }
                else
                    m_protectDrawingObjects = false;

                // Remove old shapes
                List<string> shapeNames = new List<string>();

                if (rngAll != null)
                {
                    // A shape is removed when its top-left cell lies inside the report rectangle.
                    // Shapes starting outside it are kept even if they extend into it.
                    foreach (Excel.Shape shape in m_worksheet.Shapes)
                    {
                        Excel.Range topLeftCell = shape.TopLeftCell;
                        if (topLeftCell.Column >= m_colReport + 1 && topLeftCell.Column <= m_colReport + 1 + rngAll.Columns.Count - 1 && topLeftCell.Row >= m_rowReport + 1 && topLeftCell.Row <= m_rowReport + 1 + rngAll.Rows.Count - 1)
                        {
                            // Names are gathered first and deleted in a second loop, so the Shapes
                            // collection is not changed while it is being enumerated.
                            shapeNames.Add(shape.Name);
                        }
                    }

                    foreach (string shapeName in shapeNames)
                    {
                        m_worksheet.Shapes.Item(shapeName).Delete();
                    }
                }

                // Number-format groups from the previous report are dropped, so AddNumberFormatStr
                // starts fresh.
                m_NumberFormats.Clear();

                // Batch mode leaves the window's panes alone; otherwise freeze and split are
                // cleared here and set again by AfterReportRendered.
                if (!IsInBatchMode)
                {
                    m_app.ActiveWindow.FreezePanes = false;
                    m_app.ActiveWindow.Split = false;
                }



                // Any exception in the steps above leaves this false; the error itself is not
                // reported.
                succeeded = true;
            }
            catch
            {
            }

            return succeeded;
        }


        public static void LoadColors(Excel.Workbook workbook)
        {
            // Excel's workbook palette has 56 entries, indexed 1 to 56, and each one is
            // overwritten from ColorPalette.
            for (int i = 1; i <= 56; i++)
            {
                Color color = ColorPalette.Instance.GetColorAtIndex(i);
                // set_Colors expects a Win32 color value (red in the low byte), hence ToWin32
                // rather than ToOle.
                int col = ColorTranslator.ToWin32(color);

                workbook.set_Colors(i, col);
            }
        }


        public void EnableAllExcelEvents()
        {
            // Each state is restored only if DisableAllExcelEvents changed it, so a state the user
            // had already turned off stays off.
            if (m_resetScreenUpdating)
            {
                m_app.ScreenUpdating = true;
            }

            if (m_resetEnableEvents)
            {
                // Events and interactivity are restored together, just as they were switched off
                // together.
                m_app.EnableEvents = true;
                m_app.Interactive = true;
            }

            if (m_calculationMode != -1)
            {
                // Restores the calculation mode saved as an int; -1 means calculation was already
                // manual and is left as is.
                m_app.Calculation = (Excel.XlCalculation)m_calculationMode;
            }
        }

        public void DisableAllExcelEvents()
        {
            // Saves each application state only when this method changes it. Calling it twice
            // without EnableAllExcelEvents in between overwrites the flags with false and loses
            // the first saved states.
            if (m_app.ScreenUpdating)
            {
                m_resetScreenUpdating = true;
                m_app.ScreenUpdating = false;
            }
            else
            {
                m_resetScreenUpdating = false;
            }

            if (m_app.EnableEvents)
            {
                m_resetEnableEvents = true;
                m_app.EnableEvents = false;
                // Interactive is turned off with events, so the user cannot edit the sheet while
                // the report is written.
                m_app.Interactive = false;
            }
            else
            {
                m_resetEnableEvents = false;
            }

            // Switching to manual calculation stops formulas elsewhere from recalculating on every
            // cell write.
            if (m_app.Calculation != Excel.XlCalculation.xlCalculationManual)
            {
                m_calculationMode = (int)m_app.Calculation;
                m_app.Calculation = Excel.XlCalculation.xlCalculationManual;
            }
            else
            {
                m_calculationMode = -1;
            }
        }

        public override void RezizeGrid()
        {
            // Only reports with charts get a fixed grid; every data cell gets the configured chart
            // cell height and width.
            if (Settings.QueryHasCharts)
            {
                for (int r = 0; r < m_rowCountCellset; r++)
                {
                    for (int c = 0; c < m_colCountCellset; c++)
                    {
                        ((Excel.Range)m_worksheet.Cells[m_rowCellset + r + 1, m_colCellset + c + 1]).RowHeight = Settings.ChartCellHeight;
                        ((Excel.Range)m_worksheet.Cells[m_rowCellset + r + 1, m_colCellset + c + 1]).ColumnWidth = Settings.ChartCellWidth;
                    }
                }
            }
        }

        public bool RezizeGrid2()
        {
            bool dimensionChange = false;

            // Detects that the user resized a chart cell and spreads the new size to the whole
            // chart grid. It returns true only when something changed.
            if (Settings.QueryHasCharts && Settings.AutoFitChartCells)
            {
                double oldCellWidth = Settings.ChartCellWidth;
                double oldCellHeight = Settings.ChartCellHeight;

                // first we scan for the first cell change - height;
                for (int r = 0; r < m_rowCountCellset; r++)
                {
                    // Scans the first data column row by row. The first height different from the
                    // stored ChartCellHeight becomes the new height; for example, a stored 50 with
                    // row 3 at 80 gives 80 for all rows.
                    if (oldCellHeight != (double)((Excel.Range)m_worksheet.Cells[m_rowCellset + r + 1, m_colCellset + 1]).RowHeight)
                    {
                        oldCellHeight = (double)((Excel.Range)m_worksheet.Cells[m_rowCellset + r + 1, m_colCellset + 1]).RowHeight;
                        Settings.ChartCellHeight = oldCellHeight;
                        dimensionChange = true;
                        break;
                    }
                }

                // The width scan, over the first data row, runs only when no height change was
                // found, so a single call applies at most one new dimension.
                if (!dimensionChange)
                {
                    for (int c = 0; c < m_colCountCellset; c++)
                    {
                        if (oldCellWidth != (double)((Excel.Range)m_worksheet.Cells[m_rowCellset + 1, m_colCellset + c + 1]).ColumnWidth)
                        {
                            oldCellWidth = (double)((Excel.Range)m_worksheet.Cells[m_rowCellset + 1, m_colCellset + c + 1]).ColumnWidth;
                            Settings.ChartCellWidth = oldCellWidth;
                            dimensionChange = true;
                            break;
                        }
                    }
                }

                // The new size is saved in Settings before being applied, so later RezizeGrid
                // calls use it.
                if (dimensionChange)
                {
                    // now we can use the new size to resize all cells
                    m_app.ScreenUpdating = false;
                    // Updating and events are switched off directly here and forced back on after
                    // the loop, without the saved-state handling of DisableAllExcelEvents.
                    m_app.EnableEvents = false;

                    for (int r = 0; r < m_rowCountCellset; r++)
                    {
                        for (int c = 0; c < m_colCountCellset; c++)
                        {
                            ((Excel.Range)m_worksheet.Cells[m_rowCellset + r + 1, m_colCellset + c + 1]).RowHeight = oldCellHeight;
                            ((Excel.Range)m_worksheet.Cells[m_rowCellset + r + 1, m_colCellset + c + 1]).ColumnWidth = oldCellWidth;
                        }
                    }

                    AlignPlotAreas();

                    m_app.ScreenUpdating = true;
                    m_app.EnableEvents = true;
                }
            }

            return dimensionChange;
        }

        public override string GetCellAddress(int row, int column)
        {
            // Returns an absolute A1 address that includes the workbook and sheet, because the
            // external flag is true.
            return ((Excel.Range)m_worksheet.Cells[row + 1, column + 1]).get_Address(true, true, Excel.XlReferenceStyle.xlA1, true, System.Reflection.Missing.Value);
        }

        public override int GetActiveCellRow()
        {
            // Converted to the 0-based coordinates used by callers.
            return m_app.ActiveCell.Row - 1;
        }


        public override int GetActiveCellColumn()
        {
            return m_app.ActiveCell.Column - 1;
        }

        /// <summary>
        /// Builds one embedded chart over a data cell whose value is a "chartdata=" string. Series
        /// are separated by '#', points by '|', and fields within a point by ';'. row and col
        /// arrive 1-based relative to the data area, as incremented by SetCellValue. The ref min
        /// and max values are widened across all chart cells so the charts can share scales.
        /// </summary>
        public void SetChartCell(Microsoft.AnalysisServices.AdomdClient.Cell cell, int row, int col, ref double xAxisMin, ref double xAxisMax, ref double yAxisMin, ref double yAxisMax)
        {

            // Cells whose value is not a string, including null, produce no chart.
            if (!(cell.Value is string))
                return;

            string data = ((string)cell.Value).Substring("chartdata=".Length);

            // Data of 32756 characters or more is rejected with an exception.
            if (data.Length >= 32756)
                throw new System.Exception("The chart has too many category members. Reduce the amount of members in the category data area.");

            string data_clone = data;
            // Commas become dots so decimal commas from the server parse as Excel array constants,
            // where "," separates the elements.
            data_clone = data_clone.Replace(",", ".");

            // The chart is positioned and sized to cover exactly the target cell.
            double left = (double)((Excel.Range)m_worksheet.Cells[m_rowCellset + row, m_colCellset + col]).Left;
            double top = (double)((Excel.Range)m_worksheet.Cells[m_rowCellset + row, m_colCellset + col]).Top;
            double width = (double)((Excel.Range)m_worksheet.Cells[m_rowCellset + row, m_colCellset + col]).Width;
            double height = (double)((Excel.Range)m_worksheet.Cells[m_rowCellset + row, m_colCellset + col]).Height;


            Excel.ChartObjects chartObjects = (Excel.ChartObjects)m_worksheet.ChartObjects(System.Reflection.Missing.Value);

            Excel.ChartObject chartObject = chartObjects.Add(left, top, width, height);
            // Every chart gets the same fixed name, which other code can match to recognize
            // renderer-created charts.
            chartObject.Name = GUID_PIVOTTABLE_CHART_NAME;

            Excel.Chart chart = chartObject.Chart;

            Excel.Axis categoryAxis = (Excel.Axis)chart.Axes(Excel.XlAxisType.xlCategory, Excel.XlAxisGroup.xlPrimary);
            Excel.Axis valueAxis = (Excel.Axis)chart.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary);
            Excel.SeriesCollection serie_s = (Excel.SeriesCollection)chart.SeriesCollection(System.Type.Missing);


            string format = "General";
            // The cell's server FORMAT_STRING, translated to Excel syntax, becomes the value axis
            // label format; without it the format is "General".
            Microsoft.AnalysisServices.AdomdClient.CellProperty cellProperty = cell.CellProperties.Find("FORMAT_STRING");
            if (cellProperty != null && cellProperty.Value != null)
            {
                format = cellProperty.Value.ToString();
                format = base.TranslateServerNumberFormatToExcel(format);
            }

            valueAxis.TickLabels.NumberFormat = format;

            string s = ",";

            // Category labels are built once per cell with "," as separator and shared by every
            // series of the chart. The 0-based row and col are passed.
            string categoryData = base.GenerateCategoriesLabelStringAndTestLevels(s, row - 1, col - 1);

            string[] arr = data_clone.Split('#');

            // Stacked types need the min and max of stacked sums across all series, computed once
            // here. Other types widen the range per series inside the loop.
            if (m_settings.ChartType == ChartType.ColumnStacked || m_settings.ChartType == ChartType.BarStacked)
            {
                base.GetMinMaxStackedColumn(data_clone, ref yAxisMin, ref yAxisMax);
            }

            int iIndex = 0;

            // Missing values are written as 0, so the array constants always keep one slot per
            // position.
            string empty = "0";
            foreach (string seriedata in arr)
            {
                Excel.Series serie = serie_s.NewSeries();
                string sName = GetSeriesName(row - 1, col - 1);
                // With a categorical color legend of two or more members, series iIndex is named
                // after legend member iIndex, for example "2020/North/Red". This assumes one
                // series per legend member.
                if (Settings.QueryHasCategorialColorLegend && Settings.LegendMembers.Count > 1)
                {
                    serie.Name = sName + (sName != "" ? "/" : "") + Settings.LegendMembers[iIndex].Caption;
                }
                else
                    serie.Name = sName;

                if (m_settings.ChartType == ChartType.Scatter || m_settings.ChartType == ChartType.Bubble)
                {
                    base.GetMinMaxXY(seriedata, ref xAxisMin, ref xAxisMax, ref yAxisMin, ref yAxisMax);
                }
                else
                {
                    if (m_settings.ChartType != ChartType.ColumnStacked && m_settings.ChartType != ChartType.BarStacked)
                    {
                        base.GetMinMax(seriedata, ref yAxisMin, ref yAxisMax);
                    }
                }

                string valueString = "";
                string xvalueString = "";
                string bubbleValueString = "";
                string colorValueString = "";


                if (m_settings.ChartType == ChartType.Scatter)
                {
                    // Scatter positions are "x;y" or "x;y;color" when a value color legend is
                    // used. An empty position adds 0 to each list so the point indices stay
                    // aligned.
                    string[] positions = seriedata.Split('|');

                    foreach (string position in positions)
                    {
                        if (position == "")
                        {
                            xvalueString += empty + s;
                            valueString += empty + s;
                            if (m_settings.QueryHasValueColorLegend)
                                colorValueString += empty + s;
                        }
                        else
                        {
                            // A position "1.5;;" becomes x "1.5" and y "0".
                            xvalueString += (position.Split(';')[0] == "" ? empty : position.Split(';')[0]) + s;
                            valueString += (position.Split(';')[1] == "" ? empty : position.Split(';')[1]) + s;
                            if (m_settings.QueryHasValueColorLegend)
                                colorValueString += (position.Split(';')[2] == "" ? empty : position.Split(';')[2]) + s;
                        }
                    }
                    // Removes the trailing separator after the last element.
                    if (xvalueString != "")
                        xvalueString = xvalueString.Substring(0, xvalueString.Length - 1);
                    if (m_settings.QueryHasValueColorLegend)
                        colorValueString = colorValueString.Substring(0, colorValueString.Length - 1);
                }
                else if (m_settings.ChartType == ChartType.Bubble)
                {
                    // Bubble positions are "x;y;size" plus a fourth color field when a value color
                    // legend is used.
                    string[] positions = seriedata.Split('|');

                    foreach (string position in positions)
                    {
                        if (position == "")
                        {
                            xvalueString += empty + s;
                            valueString += empty + s;
                            bubbleValueString += empty + s;
                            if (m_settings.QueryHasValueColorLegend)
                                colorValueString += empty + s;
                        }
                        else
                        {
                            xvalueString += (position.Split(';')[0] == "" ? empty : position.Split(';')[0]) + s;
                            valueString += (position.Split(';')[1] == "" ? empty : position.Split(';')[1]) + s;
                            bubbleValueString += (position.Split(';')[2] == "" ? empty : position.Split(';')[2]) + s;
                            if (m_settings.QueryHasValueColorLegend)
                                colorValueString += (position.Split(';')[3] == "" ? empty : position.Split(';')[3]) + s;
                        }
                    }
                    if (xvalueString != "")
                        xvalueString = xvalueString.Substring(0, xvalueString.Length - 1);
                    if (bubbleValueString != "")
                        bubbleValueString = bubbleValueString.Substring(0, bubbleValueString.Length - 1);
                    if (m_settings.QueryHasValueColorLegend)
                        colorValueString = colorValueString.Substring(0, colorValueString.Length - 1);
                }
                else if (m_settings.QueryHasValueColorLegend && (m_settings.ChartType.ToString().Contains("Bar") || m_settings.ChartType.ToString().Contains("Column") || m_settings.ChartType.ToString().Contains("Line")))
                {
                    string[] positions = seriedata.Split('|');

                    foreach (string position in positions)
                    {
                        if (position == "")
                        {
                            valueString += empty + s;
                            colorValueString += empty + s;
                        }
                        else
                        {
                            valueString += (position.Split(';')[0] == "" ? empty : position.Split(';')[0]) + s;
                            colorValueString += (position.Split(';')[1] == "" ? empty : position.Split(';')[1]) + s;
                        }
                    }

                    colorValueString = colorValueString.Substring(0, colorValueString.Length - 1);
                }
                else
                {
                    // All other cases treat each position as a plain value.
                    string[] positions = seriedata.Split('|');

                    foreach (string position in positions)
                    {
                        if (position == "")
                        {
                            valueString += empty + s;
                        }
                        else
                            valueString += position + s;
                    }
                }
                // Every branch appends at least one element followed by ",", so this trailing
                // comma always exists.
                valueString = valueString.Substring(0, valueString.Length - 1);


                // Chart types without a case keep the default type of the new series.
                switch (m_settings.ChartType)
                {
                    case ChartType.BarStacked:
                        serie.ChartType = Excel.XlChartType.xlBarStacked;
                        break;
                    case ChartType.ColumnStacked:
                        serie.ChartType = Excel.XlChartType.xlColumnStacked;
                        break;
                    case ChartType.Bubble:
                        serie.ChartType = Excel.XlChartType.xlBubble;
                        break;
                    case ChartType.Bar:
                        serie.ChartType = Excel.XlChartType.xlBarClustered;
                        break;
                    case ChartType.Column:
                        serie.ChartType = Excel.XlChartType.xlColumnClustered;
                        break;
                    case ChartType.Line:
                        serie.ChartType = Excel.XlChartType.xlLine;
                        break;
                    case ChartType.LinePoints:
                        serie.ChartType = Excel.XlChartType.xlLineMarkers;
                        break;
                    case ChartType.Scatter:
                        serie.ChartType = Excel.XlChartType.xlXYScatter;
                        break;
                }

                // A list starting with "INF" means an infinite value from the server and aborts
                // the chart with an exception.
                if (valueString.StartsWith("INF") || xvalueString.StartsWith("INF") || bubbleValueString.StartsWith("INF"))
                {
                    throw new System.Exception("MDX Error in the dataset of the dataseries");
                }

                if (m_settings.ChartType == ChartType.Bubble)
                {
                    // Each array constant must stay below 8192 characters, or an exception is
                    // thrown.
                    if (xvalueString.Length >= 8192 || valueString.Length >= 8192 || bubbleValueString.Length >= 8192)
                    {
                        throw new System.Exception("The chart has too many category members. Reduce the amount of members in the category data area.");
                    }

                    // Values are assigned as array constants like "{1,2,3}", so the chart holds
                    // literal data rather than cell references.
                    serie.BubbleSizes = "{" + bubbleValueString + "}";
                    serie.XValues = "{" + xvalueString + "}";
                    serie.Values = "{" + valueString + "}";
                }
                else if (m_settings.ChartType == ChartType.Scatter)
                {
                    if (xvalueString.Length >= 8192 || valueString.Length >= 8192)
                    {
                        throw new System.Exception("The chart has too many category members. Reduce the amount of members in the category data area.");
                    }

                    serie.XValues = "{" + xvalueString + "}";
                    serie.Values = "{" + valueString + "}";
                }
                else
                {
                    if (valueString.Length >= 8192 || categoryData.Length >= 8192)
                    {
                        throw new System.Exception("The chart has too many category members. Reduce the amount of members in the category data area.");
                    }

                    serie.Values = "{" + valueString + "}";
                    // Bar, column and line charts take their x values from the category label
                    // string.
                    serie.XValues = "{" + categoryData + "}";
                }

                // Each colored point gets the next running index as its Interior.Color.
                // FormatBarChart, FormatLineChart and the other formatters read it back with
                // GetValueScaleLegendColorRBGFromPointTag, after m_colorMin and m_colorMax cover
                // every chart.
                if (m_settings.QueryHasValueColorLegend && colorValueString != "")
                {
                    string[] arr4 = colorValueString.Split(s[0]);

                    int iCount = 0;
                    foreach (string c in arr4)
                    {
                        if (c != "")
                        {
                            double value;
                            // Values that fail to parse become 0 and still count toward the min,
                            // max and stored values.
                            double.TryParse(c, out value);

                            if (value < m_colorMin)
                                m_colorMin = value;

                            if (value > m_colorMax)
                                m_colorMax = value;

                            m_colorValues.Add(value);
                            ((Excel.Point)serie.Points(iCount + 1)).Interior.Color = m_colorValueIndex;

                            m_colorValueIndex++;
                        }

                        // The point index advances for empty entries too, so colors stay aligned
                        // with positions.
                        iCount++;
                    }
                }

                // Tracks the overall smallest and largest bubble size across all charts;
                // FormatBubbleChart uses m_sizeMax.
                if (bubbleValueString != "")
                {
                    string[] arr4 = bubbleValueString.Split(s[0]);

                    int iCount = 0;
                    foreach (string c in arr4)
                    {
                        if (c != "")
                        {
                            double value;
                            double.TryParse(c, out value);

                            if (value < m_sizeMin)
                                m_sizeMin = value;

                            if (value > m_sizeMax)
                                m_sizeMax = value;
                        }

                        iCount++;
                    }
                }

                if (m_settings.ShowDataLabels)
                {
                    // Scatter and bubble points have no category axis, so each point gets its
                    // category label as data label text.
                    if (m_settings.ChartType == ChartType.Bubble || m_settings.ChartType == ChartType.Scatter)
                    {
                        string[] arr6 = categoryData.Split(s[0]);

                        int iCount = 0;
                        serie.HasDataLabels = true;
                        foreach (string c in arr6)
                        {
                            // Drops the first and last character of each label entry. The entries
                            // must be at least two characters long.
                            string c2 = c.Substring(1, c.Length - 2);

                            ((Excel.Point)serie.Points(iCount + 1)).DataLabel.Text = c2;
                            iCount++;
                        }
                    }
                    else
                    {
                        serie.HasDataLabels = true;
                    }
                }

                // Advances the legend member used to name the next series.
                iIndex++;
            }


        }


        public override void SetCellValue(Microsoft.AnalysisServices.AdomdClient.Cell cell, int row, int col, ref double xAxisMin, ref double xAxisMax, ref double yAxisMin, ref double yAxisMax)
        {
            // From here on row and col are 1-based; m_values is indexed with them minus one.
            row++;
            col++;

            // Cells beyond Excel's sheet limit of 1,048,576 rows or 16,384 columns are skipped.
            if (row > 1048576 || col > 16384)
            {
            }
            else
            {

                try
                {
                    // CHART
                    if (Settings.QueryHasCharts)
                    {
                        // With charts, every cell goes to SetChartCell and nothing is buffered in
                        // m_values.
                        SetChartCell(cell, row, col, ref xAxisMin, ref xAxisMax, ref yAxisMin, ref yAxisMax);
                    }
                    else
                        if (cell.Value is Int16)
                        {
                            // Numeric types are stored as double, so the bulk write puts numbers,
                            // not text, into the cells.
                            m_values[row - 1, col - 1] = (double)(Int16)cell.Value;
                        }
                        else if (cell.Value is double)
                        {
                            m_values[row - 1, col - 1] = (double)cell.Value;
                        }
                        else if (cell.Value is int)
                        {
                            m_values[row - 1, col - 1] = (double)(int)cell.Value;
                        }
                        else if (cell.Value is decimal)
                        {
                            m_values[row - 1, col - 1] = (double)(decimal)cell.Value;
                        }
                        else if (cell.Value is string)
                        {
                            // Micro chart data is only handled when micro chart functions were set
                            // up; otherwise the string is shown as text.
                            if (m_currentMicroChartsData != null && ((string)cell.Value).StartsWith("microchartdata"))
                            {
                                string data = ((string)cell.Value).Substring("microchartdata=".Length);
                                // The micro chart is tied to the absolute external address of its
                                // sheet cell.
                                string address = ((Excel.Range)m_worksheet.Cells[m_rowCellset + row, m_colCellset + col]).get_Address(true, true, Excel.XlReferenceStyle.xlA1, true, System.Reflection.Missing.Value);
                                SetMicroChartCell(data, address);

                            }
                            else
                                m_values[row - 1, col - 1] = (string)cell.Value;
                        }
                        else if (cell.Value == null)
                        {
                            // Null cells still register an empty micro chart when micro charts are
                            // active, so that cell is included. Otherwise an error string is used
                            // if the cell is an error, and the preset empty-cell string remains if
                            // not.
                            if (m_currentMicroChartsData != null)
                            {
                                string data = "";

                                string address = ((Excel.Range)m_worksheet.Cells[m_rowCellset + row, m_colCellset + col]).get_Address(true, true, Excel.XlReferenceStyle.xlA1, true, System.Reflection.Missing.Value);
                                SetMicroChartCell(data, address);
                            }
                            else if (Settings.ErrorValueString != null && IsErrorCell(cell))
                                m_values[row - 1, col - 1] = Settings.ErrorValueString;
                        }

                    // Formats are collected rather than set per cell, and are applied in groups by
                    // AfterCellsetRendered.
                    if (Settings.UseCubeNumberFormat && !Settings.PreserveFormatting)
                    {
                        Microsoft.AnalysisServices.AdomdClient.CellProperty cellProperty = cell.CellProperties.Find("FORMAT_STRING");

                        if (cellProperty != null && cellProperty.Value != null)
                        {
                            string format = cellProperty.Value.ToString();

                            format = base.TranslateServerNumberFormatToExcel(format);

                            // The reference is relative (for example "D7"), built from the data
                            // origin plus the 1-based cell position.
                            AddNumberFormatStr(format, GetCellRefString((m_rowCellset + row), (m_colCellset + col)));

                            cellProperty = null;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Any failure for one cell is reported and rendering continues with the next
                    // cell.
                    RaiseDisplayErrorEvent(ex.Message);
                }
            }
        }

        /// <summary>
        /// Groups cell references by number format so each format can be applied with few range
        /// assignments. The list's last entry grows as "A1,B2,C3" until adding the next reference
        /// would reach 255 characters.
        /// </summary>
        private void AddNumberFormatStr(string formatString, string cellReference)
        {
            if (!m_NumberFormats.ContainsKey(formatString))
            {
                System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
                list.Add(cellReference);
                m_NumberFormats.Add(formatString, list);

            }
            else
            {
                System.Collections.Generic.List<string> list = m_NumberFormats[formatString];


                string lastRange = list[list.Count - 1];

                // Example: with "D7,D8" in the list and a format already seen, "D9" gives
                // "D7,D8,D9". A range address string passed to Evaluate must stay under 255
                // characters.
                if ((lastRange.Length + cellReference.Length) < 255)
                {
                    list[list.Count - 1] = list[list.Count - 1] + "," + cellReference;
                }
                else
                {
                    // When the list is full, the address list is evaluated to a range, and the
                    // range's own address replaces the comma list before a new entry starts with
                    // the current reference.
                    Excel.Range rng = m_app.Evaluate(lastRange) as Excel.Range;
                    // Assert is checked only in debug builds; a null range would fail at the Union
                    // call.
                    System.Diagnostics.Debug.Assert(rng != null);

                    rng = m_app.Union(rng, rng,
                                         System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                         System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                         System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                         System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                         System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                         System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                         System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                         System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                         System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                         System.Reflection.Missing.Value);

                    list[list.Count - 1] = rng.get_Address(false, false, Excel.XlReferenceStyle.xlA1, false, System.Reflection.Missing.Value);
                    list.Add(cellReference);
                }
            }
        }

        private string GetCellRefString(int row, int column)
        {
            // For row 7 and column 28, this gives "AB7".
            string colName = GetExcelColumnName(column);

            return colName + row.ToString();
        }

        /// <summary>
        /// Turns a 1-based column number into letters. For 28: (28-1)%26=1 gives 'B', then
        /// (28-1)/26=1 gives 'A', so "AB". For 26: 25 gives 'Z' and the loop ends, so "Z". Zero or
        /// negative input returns an empty string.
        /// </summary>
        private string GetExcelColumnName(int columnNumber)
        {
            int dividend = columnNumber;
            string columnName = String.Empty;
            while (dividend > 0)
            {
                int modulo = (dividend - 1) % 26;
                columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
                dividend = (dividend - modulo) / 26;
            }
            return columnName;
        }


        public override void RenderMicroCharts()
        {
            try
            {
                // With no micro charts queued, nothing is touched, including the workbook's saved
                // state.
                if (FormattedRenderers.Count == 0)
                    return;

                Excel.Application xlApp = (Excel.Application)m_app;
                Excel.Worksheet xlSheet = (Excel.Worksheet)xlApp.ActiveSheet;
                Excel.Workbook xlBook = xlApp.ActiveWorkbook;
                Excel.Range activeCell = xlApp.ActiveCell;
                // The saved flag is recorded so the formatting below does not mark the workbook as
                // changed; it is restored at the end.
                bool workbookSaved = xlBook.Saved;

                int count = 0;
                SparkFormattedRenderer sparkfmt;
                Excel.Range rngChart;


                foreach (KeyValuePair<string,SparkFormattedRenderer> r in FormattedRenderers)
                {
                    sparkfmt = r.Value;
                    
                    try
                    {
                        // The chart address is resolved against the application, so it can point
                        // to any open workbook.
                        rngChart = xlApp.get_Range(sparkfmt.ChartAddress, System.Reflection.Missing.Value);
                    }
                    //This will throw when cells haven't been defined,
                    //so don't bother.
                    catch(System.Runtime.InteropServices.COMException)
                    {
                        rngChart = null;
                    }

                    // Only charts in the active workbook are rendered; addresses in other
                    // workbooks are skipped.
                    if (rngChart != null && rngChart.Worksheet.Parent == xlBook)
                    {
                        try
                        {
                            if (!sparkfmt.Monochrome)
                            {
                                // Text-based micro charts write their character string into the
                                // cell; other kinds only get formatting.
                                if (((SparkRenderer)sparkfmt).RenderChartString)
                                {
                                    if (sparkfmt.ChartString.Length >= 1024) // Excel has a limit on 1024 characters in a cell
                                    {
                                         rngChart.Value2 = "#";
                                     }
                                    else
                                        rngChart.Value2 = sparkfmt.ChartString;
                                }

                                if (sparkfmt.Formatters.Count > 0)
                                {
                                    // When per-character formatters exist, the cell's font color
                                    // is first reset to index 0, and the formatters then color
                                    // their own ranges.
                                    rngChart.Font.ColorIndex = 0;
                                }
                            }

                            // Label renderers keep the cell's font. Other renderers switch to the
                            // chart font, and any number format other than General is reset,
                            // except for axis renderers.
                            if (!(sparkfmt is SparkLabelRenderer))
                            {
                                rngChart.Font.Name = sparkfmt.ChartFontName;

                                if (!(sparkfmt is SparkAxisRenderer) && rngChart.NumberFormat != null && !string.IsNullOrEmpty(rngChart.NumberFormat.ToString()) && rngChart.NumberFormat.ToString() != "General")
                                {
                                    try
                                    {
                                        rngChart.NumberFormat = "General";
                                    }
                                    catch
                                    {
                                    }
                                }
                            }

                            //Apply All Formatters
                            foreach (StringFormatter c in sparkfmt.Formatters)
                            {
                                // Here -1 means the formatter sets no color.
                                if (c.ColorIndex != -1)
                                {

                                    // Values below 100 are palette indices. Values of 100 or more
                                    // hold a direct color offset by 100, so 100 + 255 sets color
                                    // 255.
                                    if (c.ColorIndex < 100)
                                    {
                                        rngChart.get_Characters(c.From, c.Length).Font.ColorIndex = c.ColorIndex;
                                    }
                                    else
                                    {
                                        rngChart.get_Characters(c.From, c.Length).Font.Color = c.ColorIndex - 100;
                                    }
                                }

                                // Only data-label formatters change font name and size, so labels
                                // can use a readable font inside a symbol-font chart.
                                if (c.IsDataLabel)
                                {
                                    rngChart.get_Characters(c.From, c.Length).Font.Name = c.FontName;
                                    rngChart.get_Characters(c.From, c.Length).Font.Size = c.FontSize;
                                }
                            }


                            count++;
                        }
                        catch (System.Runtime.InteropServices.COMException)
                        {
                            // A COM failure skips this chart without counting it; other exceptions
                            // are caught and dropped.
                            continue;
                        }
                        catch (System.Exception ex)
                        {
                            System.Exception up = ex;

                        }
                    }
                }

                // We Clear the list so that the container can be reused.

                FormattedRenderers.Clear();

                // The restore comes after Clear, so the queued renderers are cleared even though
                // the saved flag is reset.
                xlBook.Saved = workbookSaved;
            }
            catch (System.Exception ex)
            {
                System.Exception up = ex;

            }
        }

        public override void TerminateDisplayQuery()
        {
            if ((BeforeTerminateEvent != null))
            {
                // Subscribers run while Excel events and calculation are still suspended.
                BeforeTerminateEvent(Workbook);
            }

            // Must close every report pass started by InitDisplayReport, or Excel stays without
            // screen updates, events and automatic calculation.
            EnableAllExcelEvents();
        }

        public delegate void BeforeTerminateDelegate(Excel.Workbook workbook);

        public delegate void RegisterChartDelegate(Excel.Chart chart);

        public override void AfterReportRendered(int selectedRow, int selectedColumn)
        {
            AlignPlotAreas();

            // Freeze panes only when the setting asks for it, there is at least one axis, and the
            // report is not rendered in batch.
            if (Settings.FreezePanes && m_cellSet.Axes.Count > 0 && !IsInBatchMode)
            {
                m_app.ActiveWindow.Split = false;
                // Scrolling to the top-left first makes the visible range start at row 1, so the
                // split row computed next equals the number of rows above the data area.
                m_app.ActiveWindow.ScrollColumn = 1;
                m_app.ActiveWindow.ScrollRow = 1;
                // Example: the data starts on 0-based row 6 and the visible top is row 1, so the
                // split lands after six rows and the column headers stay frozen.
                m_app.ActiveWindow.SplitRow = (m_rowCellset) - (m_app.ActiveWindow.VisibleRange.Row) + 1;
                // Freezes every column to the left of the data area, which holds the row headers.
                m_app.ActiveWindow.SplitColumn = m_colCellset;
                m_app.ActiveWindow.FreezePanes = true;
            }

            Excel.Range rngSel = (Excel.Range)m_worksheet.Cells[selectedRow + 1, selectedColumn + 1];

            try
            {
                // Only selects and scrolls when the report sheet is the active sheet, since
                // selecting on an inactive sheet fails. Any failure here is ignored.
                if (((Excel.Worksheet)m_workbook.ActiveSheet).Name == m_worksheet.Name && !IsInBatchMode)
                {

                    rngSel.Select();


                    // Scrolls only when the selected cell is outside the active pane's visible
                    // rows or columns.
                    if (rngSel.Row < m_app.ActiveWindow.ActivePane.ScrollRow || rngSel.Row > m_app.ActiveWindow.ActivePane.ScrollRow + m_app.ActiveWindow.ActivePane.VisibleRange.Rows.Count)
                    {
                        m_app.ActiveWindow.ActivePane.ScrollRow = rngSel.Row;
                    }

                    if (rngSel.Column < m_app.ActiveWindow.ActivePane.ScrollColumn || rngSel.Column > m_app.ActiveWindow.ActivePane.ScrollColumn + m_app.ActiveWindow.ActivePane.VisibleRange.Columns.Count)
                    {
                        m_app.ActiveWindow.ActivePane.ScrollColumn = rngSel.Column;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Extends user formulas placed in columns right of the report to match the new row count.
        /// It runs after the data area is written.
        /// </summary>
        public override void FillDownFormulas()
        {
            int iCount = 0;
            // Counts the contiguous non-empty formula cells on the first data row right of the
            // report, up to 255; the first empty cell ends the count.
            while (iCount < 255)
            {
                Excel.Range rngIndicator = (Excel.Range)m_worksheet.Cells[m_rowCellset + 1, m_colReport + m_colCountReport + iCount + 1];
                if (((rngIndicator.Formula).ToString() == ""))
                {
                    break;
                }
                iCount = iCount + 1;
            }

            if (iCount == 0)
                return;
            
            // The formula cells one row above the first data row hold range references whose end
            // rows are rewritten below.
            Excel.Range rngMDX = m_worksheet.get_Range(m_worksheet.Cells[m_rowCellset, m_colReport + m_colCountReport + 1], m_worksheet.Cells[m_rowCellset, m_colReport + m_colCountReport + iCount]);
            // If the previous report was taller than the first data row, the old filled-down area
            // in those columns is cleared before refilling.
            if (m_rowCellset < (m_rowReport + m_settings.RowsCount - 1))
            {
                if (Settings.PreserveFormatting)
                {

                    // With preserved formatting, the row header formats from the old report extent
                    // are cleared; they are copied again from the first data row at the end.
                    Excel.Range rngRowHeader = m_worksheet.get_Range(m_worksheet.Cells[m_rowCellset + 2, m_colReport + 1], m_worksheet.Cells[m_rowReport + m_settings.RowsCount, m_colReport + m_colCountRowHeaders]);
                    rngRowHeader.ClearFormats();
                }


                Excel.Range rngTableRemove = m_worksheet.get_Range(m_worksheet.Cells[m_rowCellset + 2, m_colReport + m_colCountReport + 1], m_worksheet.Cells[m_rowReport + m_settings.RowsCount, m_colReport + m_colCountReport + iCount]);
                rngTableRemove.ClearContents();
                rngTableRemove.ClearFormats();
            }


            foreach (Excel.Range rng in rngMDX)
            {
                string cellsMDX = ((rng.Formula).ToString());

                if (cellsMDX != "")
                {
                    // Each range end at the old last report row is moved to the new last row. For
                    // example, with 20 rows before and 35 now in column C, ":C20" becomes ":C35".
                    // This is repeated for every report and extra column.
                    for (int additionalColumnCount = 0; additionalColumnCount < m_colCountReport + iCount; additionalColumnCount++)
                    {
                        Excel.Range rngEnd = (Excel.Range)m_worksheet.Cells[m_rowReport + m_settings.RowsCount, m_colReport + additionalColumnCount + 1];
                        string repTo = ":" + rngEnd.get_Address(false, false, Excel.XlReferenceStyle.xlA1, false, System.Reflection.Missing.Value);
                        Excel.Range rngEnd2 = (Excel.Range)m_worksheet.Cells[m_rowReport + m_rowCountReport, m_colReport + additionalColumnCount + 1];
                        string repEnd = ":" + rngEnd2.get_Address(false, false, Excel.XlReferenceStyle.xlA1, false, System.Reflection.Missing.Value);

                        cellsMDX = cellsMDX.Replace(repTo, repEnd);
                    }

                    rng.Formula = cellsMDX;
                }
            }


            // A data area of one row or less needs no fill-down.
            if (m_rowCountCellset <= 1)
                return;

            Excel.Range rngDrag = m_worksheet.get_Range(m_worksheet.Cells[m_rowCellset + 1, m_colReport + m_colCountReport + 1], m_worksheet.Cells[m_rowCellset + m_rowCountCellset, m_colReport + m_colCountReport + iCount]);
            // FillDown copies the first data row's formulas and formats into every data row of the
            // extra columns, adjusting relative references.
            rngDrag.FillDown();

            if (Settings.PreserveFormatting)
            {
                Excel.Range rngColHeader = m_worksheet.get_Range(m_worksheet.Cells[m_rowCellset + 1, m_colReport + 1], m_worksheet.Cells[m_rowCellset + 1, m_colReport + m_colCountRowHeaders]);
                Excel.Range rngRowHeader = m_worksheet.get_Range(m_worksheet.Cells[m_rowCellset + 2, m_colReport + 1], m_worksheet.Cells[m_rowCellset + m_rowCountCellset, m_colReport + m_colCountRowHeaders]);

                // Copies the first data row's header formats onto all later header rows; setting
                // CutCopyMode afterwards ends the copy mode.
                rngColHeader.Copy(System.Reflection.Missing.Value);
                rngRowHeader.PasteSpecial(Excel.XlPasteType.xlPasteFormats, Excel.XlPasteSpecialOperation.xlPasteSpecialOperationNone, true, false);
                m_app.CutCopyMode = Excel.XlCutCopyMode.xlCut;

            }
        }

        public override void AfterCellsetRendered()
        {
            // Returns early when formulas are filled down and there are no column settings.
            if (Settings.FillDownFormulas && Settings.ColumnSettings.Count == 0)
                return;


            Excel.Range rng = (Excel.Range)m_worksheet.get_Range(m_worksheet.Cells[m_rowCellset + 1, m_colCellset + 1], m_worksheet.Cells[m_rowCellset + m_rowCountCellset, m_colCellset + m_colCountCellset]);

            // Only HTML rendering without charts writes values here. Writing the whole array in
            // one Value2 assignment avoids one COM call per cell.
            if (!Settings.QueryHasCharts && RenderType == eRenderType.HTML)
            {   //It's faster to copy values instead of fill down/right.
                Excel.Range rngAll = m_worksheet.get_Range(m_worksheet.Cells[m_rowCellset + 1, m_colCellset + 1], m_worksheet.Cells[m_rowCellset + m_rowCountCellset, m_colCellset + m_colCountCellset]);
                // The array must match the range size, m_rowCountCellset by m_colCountCellset,
                // which AfterReportSizeCalculated guarantees while the size is unchanged.
                rngAll.Value2 = m_values;


                // Formats are applied after the values so the grouped formats are not overwritten.
                if (Settings.UseCubeNumberFormat)
                {
                    foreach (KeyValuePair<string, System.Collections.Generic.List<string>> kvp in m_NumberFormats)
                    {
                        foreach (string cells in kvp.Value)
                        {
                            try
                            {
                                // Each stored address list is evaluated to a (possibly multi-area)
                                // range and formatted in one assignment. Failures are ignored so
                                // one bad group does not stop the rest.
                                Excel.Range rng2 = m_app.Evaluate(cells) as Excel.Range;
                                System.Diagnostics.Debug.Assert(rng2 != null);
                                if (rng2 != null)
                                {
                                    rng2.NumberFormat = kvp.Key;
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
        }

        private void AlignPlotAreas()
        {
        }


        /// <summary>
        /// Writes one CUBEVALUE formula over the whole data area. Each argument reference is
        /// anchored so Excel adjusts it per cell: filter cells fully absolute ($B$1), row headers
        /// column-absolute ($A6) and column headers row-absolute (C$4).
        /// </summary>
        public override void DisplayFormulaCellset()
        {
            string sHRange = "";
            for (int i = 0; i < Settings.FilterSettings.Count; i++)
            {
                // Filter value cells sit in the second column of the filter block, one per row.
                Excel.Range rngFilt = (Excel.Range)m_worksheet.Cells[m_rowReport + i + 1, m_colReport + 2];
                sHRange += rngFilt.get_Address(true, true, Excel.XlReferenceStyle.xlA1, false, System.Reflection.Missing.Value) + ",";
            }
            for (int i = 0; i < Settings.RowSettings.Count; i++)
            {
                // Row header cells are taken from the first data row, one per row level; their row
                // is relative, so it follows each data row.
                Excel.Range rngHLevel = (Excel.Range)m_worksheet.Cells[m_rowCellset + 1, m_colReport + i + 1];
                sHRange += rngHLevel.get_Address(false, true, Excel.XlReferenceStyle.xlA1, false, System.Reflection.Missing.Value) + ",";
            }
            for (int i = 0; i < Settings.ColumnSettings.Count; i++)
            {
                // Column header cells are taken from the first data column, one per column level
                // above the data; their column is relative, so it follows each data column.
                Excel.Range rngVLevel = (Excel.Range)m_worksheet.Cells[m_rowCellset - m_rowCountColumnHeaders + i + 1, m_colCellset + 1];
                sHRange += rngVLevel.get_Address(true, false, Excel.XlReferenceStyle.xlA1, false, System.Reflection.Missing.Value) + ",";
            }
            // Removes the trailing comma. With no filters, rows or columns the string is empty and
            // Substring throws.
            sHRange = sHRange.Substring(0, sHRange.Length - 1);

            Excel.Range rngEmMDX = m_worksheet.get_Range(m_worksheet.Cells[m_rowCellset + 1, m_colCellset + 1], m_worksheet.Cells[m_rowCellset + m_rowCountCellset, m_colCellset + m_colCountCellset]);
            // Example: =CUBEVALUE("Conn",$B$1,$A6,C$4), written once and adjusted by Excel for
            // every cell of the range.
            rngEmMDX.Formula = string.Format("=CUBEVALUE(\"{0}\",{1})", Settings.ConnectionName, sHRange);
        }

        public override void DisplayFormulaFiters()
        {
            if (Settings.FilterSettings.Count == 0)
                return;


            int iCount;
            // The Formulas render type builds a pivot table for non-measure filters; any other
            // type writes a CUBEMEMBER formula per filter.
            if (RenderType == eRenderType.Formulas)
            {
                bool multiselectMeasure = false;
                MemberBrowserSettings measureFilterSettings = null;

                // Only the first filter on the measures hierarchy is used.
                foreach (MemberBrowserSettings settings in Settings.FilterSettings)
                {
                    if (settings.Hierarchy.UniqueName.StartsWith(@"[Measures]"))
                    {
                        multiselectMeasure = true;
                        measureFilterSettings = settings;
                        break;
                    }
                }

                Excel.PivotCache objPvtCache = null;
                Excel.PivotTable objPvtTable = null;

                // A pivot table is created unless the measure filter is the only filter.
                if (!(multiselectMeasure && !(Settings.FilterSettings.Count > 1)))
                {

                    object objConnection = GetWorkbookConnectionFromName(Settings.ConnectionName);
                    object objWorkbookInstance = m_workbook.PivotCaches();

                    // PivotCaches().Create is called late-bound with an external source and the
                    // workbook connection found by name.
                    objPvtCache = (Excel.PivotCache)objWorkbookInstance.GetType().InvokeMember("Create", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.InvokeMethod, null, objWorkbookInstance, new object[] { Excel.XlPivotTableSourceType.xlExternal, objConnection });

                    // The pivot table is placed one empty row below the filter block, at the
                    // report's first column.
                    Excel.Range rngAdds = (Excel.Range)m_worksheet.Cells[m_rowReport + Settings.FilterSettings.Count + 2, m_colReport + 1];
                    objPvtTable = objPvtCache.CreatePivotTable(rngAdds, System.Reflection.Missing.Value, false);
                    objPvtTable.HasAutoFormat = false;
                    objPvtTable.PreserveFormatting = true;
                    // Calculated members are enabled through a late-bound property set.
                    objPvtTable.GetType().InvokeMember("ViewCalculatedMembers", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.SetProperty, null, objPvtTable, new object[] { true });
                }

                iCount = 0;

                if (multiselectMeasure)
                {
                    // The measure filter takes the first filter row and shows the default measure
                    // when none is selected, otherwise the first selected measure.
                    SetText(m_rowReport + iCount, m_colReport, "Measures");

                    if (measureFilterSettings.SelectedMembers.Count == 0)
                    {
                        SetFormula(m_rowReport + iCount, m_colReport + 1, string.Format("=CUBEMEMBER(\"{0}\",\"[Measures].DefaultMember\")", Settings.ConnectionName));
                    }
                    else
                    {
                        SetFormula(m_rowReport + iCount, m_colReport + 1, string.Format("=CUBEMEMBER(\"{0}\",\"{1}\")", Settings.ConnectionName, measureFilterSettings.SelectedMembers[0].UniqueName));
                    }

                    iCount++;
                }


                foreach (MemberBrowserSettings settings in Settings.FilterSettings)
                {
                    if (!settings.Hierarchy.UniqueName.StartsWith(@"[Measures]"))
                    {
                        Excel.PivotField objPvtField = null;

                        // Each non-measure filter hierarchy becomes a page field of the pivot
                        // table.
                        Excel.CubeField objCubeField = (Excel.CubeField)objPvtTable.CubeFields[settings.Hierarchy.UniqueName];
                        objCubeField.Orientation = Excel.XlPivotFieldOrientation.xlPageField;

                        for (int i = 0; i < ((Excel.PivotFields)objPvtTable.PivotFields(System.Reflection.Missing.Value)).Count; i++)
                        {
                            Excel.PivotField thepivtField = (Excel.PivotField)objPvtTable.PivotFields(i + 1);
                            // Finds the pivot field whose source name starts with the hierarchy's
                            // unique name; the first match is used.
                            if (thepivtField.SourceName.StartsWith(settings.Hierarchy.UniqueName))
                            {
                                objPvtField = thepivtField;
                                break;
                            }
                        }

                        if (settings.SelectedMembers.Count > 0)
                        {
                            try
                            {
                                // Only the first selected member is applied, after variable
                                // substitution. If no field matched or the member is rejected, the
                                // error is ignored.
                                objPvtField.CurrentPageName = Settings.PivotTableVariables.SubstVariables(settings.SelectedMembers[0].UniqueName);
                            }
                            catch
                            {
                            }
                        }

                        iCount++;
                    }
                }



                if (!(multiselectMeasure && !(Settings.FilterSettings.Count > 1)))
                {
                    // Hides the pivot table field list that Excel shows for the new table.
                    m_workbook.GetType().InvokeMember("ShowPivotTableFieldList", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.SetProperty, null, m_workbook, new object[] { false });
                }
            }
            else
            {
                iCount = 0;
                foreach (MemberBrowserSettings settings in Settings.FilterSettings)
                {

                    // Each filter row shows the hierarchy caption and a CUBEMEMBER formula for
                    // either its default member or its first selected member.
                    SetText(m_rowReport + iCount, m_colReport, settings.Hierarchy.Caption);

                    if (settings.SelectedMembers.Count == 0)
                    {
                        SetFormula(m_rowReport + iCount, m_colReport + 1, string.Format("=CUBEMEMBER(\"{0}\",\"{1}\")", Settings.ConnectionName, settings.Hierarchy.UniqueName + ".DefaultMember"));
                    }
                    else
                    {
                        SetFormula(m_rowReport + iCount, m_colReport + 1, string.Format("=CUBEMEMBER(\"{0}\",\"{1}\")", Settings.ConnectionName, settings.SelectedMembers[0].UniqueName));
                    }

                    iCount++;
                }
            }

            // Styles every filter row the same way: a bottom border with palette index 15, caption
            // and value text settings, and fill with palette index 55 across both columns.
            iCount = 0;
            foreach (MemberBrowserSettings settings in Settings.FilterSettings)
            {
                SetBorderColor(m_rowReport + iCount, m_colReport, m_rowReport + iCount, m_colReport + 1, eBordersIndex.xlEdgeBottom, 15);
                FormatTextSettings(m_rowReport + iCount, m_colReport, m_rowReport + iCount, m_colReport, Settings.TableFormatSetttings.TextSettingsDimensionCaptions);
                FormatTextSettings(m_rowReport + iCount, m_colReport + 1, m_rowReport + iCount, m_colReport + 1, Settings.TableFormatSetttings.TextSettingsFilters);
                FormatFillColor(m_rowReport + iCount, m_colReport, m_rowReport + iCount, m_colReport + 1, 55);
                iCount++;
            }
        }

        /// <summary>
        /// Looks up a workbook connection by name through late binding. Returns null if the
        /// workbook has no Connections collection; an unknown name makes Item throw.
        /// </summary>
        public object GetWorkbookConnectionFromName(string connectionName)
        {
            object objConnections = m_workbook.GetType().InvokeMember("Connections", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.GetProperty, null, m_workbook, null);
            object objConnection = null;
            if (objConnections != null)
            {
                objConnection = objConnections.GetType().InvokeMember("Item", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.InvokeMethod, null, objConnections, new object[] { connectionName }); ;
            }

            return objConnection;
        }




        public override void FormatCharts()
        {
            try
            {
                Excel.Chart lastChart = null;

                // Goes through every chart on the sheet, including charts that are not the
                // renderer's; only position decides which are formatted.
                foreach (Excel.ChartObject chartObject in (Excel.ChartObjects)m_worksheet.ChartObjects(System.Reflection.Missing.Value))
                {
                    int row = chartObject.TopLeftCell.Row;
                    int col = chartObject.TopLeftCell.Column;

                    Excel.Chart chart = chartObject.Chart;

                    lastChart = chart;

                    Excel.Axis categoryAxis = (Excel.Axis)chart.Axes(Excel.XlAxisType.xlCategory, Excel.XlAxisGroup.xlPrimary);
                    Excel.Axis valueAxis = (Excel.Axis)chart.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary);

                    // A chart is formatted only when its top-left cell lies within the report
                    // rectangle.
                    if (col >= m_colReport + 1 && col <= m_colReport + 1 + m_colCountReport - 1 && row >= m_rowReport + 1 && row <= m_rowReport + 1 + m_rowCountReport - 1)
                    {
                        // Row and column are converted to offsets from the data origin, so the
                        // first data cell gives 1, 1, matching SetChartCell.
                        FormatChart(chart, row - m_rowCellset, col - m_colCellset);

                        if (RegisterChartEvent != null)
                        {
                            RegisterChartEvent(chart);
                        }
                    }

                }
            }
            catch (System.Exception exc)
            {
            }
        }

        private void FormatChart(Excel.Chart chart, int row, int col)
        {
            try
            {
                // The title is kept only for a categorical color legend with at least two members.
                if (!Settings.QueryHasCategorialColorLegend || Settings.LegendMembers.Count < 2)
                {

                    try
                    {
                        chart.ChartTitle.Delete();
                    }
                    catch
                    {
                    }
                }

                // Areas are formatted first, then axis scales, then type-specific series
                // formatting.
                FormatChartAreaAndPlotArea(chart, row, col);

                SetChartScalesAndFormatAxis(chart, row, col);


                if (m_settings.ChartType == ChartType.Scatter)
                {
                    FormatScatterChart(chart);
                }
                else if (m_settings.ChartType == ChartType.Bubble)
                {
                    FormatBubbleChart(chart);
                }
                else if (m_settings.ChartType.ToString().Contains("Line"))
                {
                    FormatLineChart(chart);
                }
                else if (m_settings.ChartType.ToString().Contains("Bar")
                    || m_settings.ChartType.ToString().Contains("Column"))
                {
                    FormatBarChart(chart);
                }

            }
            catch (System.Exception exc)
            {
            }
        }

        private void SetChartScalesAndFormatAxis(Excel.Chart chart, int row, int col)
        {
            Excel.Axis categoryAxis = (Excel.Axis)chart.Axes(Excel.XlAxisType.xlCategory, Excel.XlAxisGroup.xlPrimary);
            Excel.Axis valueAxis = (Excel.Axis)chart.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary);


            double valueAxisMin = 0;
            double valueAxisMax = 0;
            double categoryAxisMin = 0;
            double categoryAxisMax = 0;

            // Positions are converted back to 0-based to find the measure shown in this chart
            // cell, which selects its scale settings.
            string measureUName = GetAxisMeasure(row - 1, col - 1);
            AxisScaleSettings ValueAxisScaleSettings = GetYAxisScaleSettings(measureUName);
            AxisScaleSettings CategoryAxisScaleSettings = null;

            AxisSettings valueAxisSettings = GetYAxis();
            AxisSettings categoryAxisSettings = null;

            // Computes the automatic scale ranges from the minimum and maximum values collected by
            // SetChartCell for the cell's measure.
            CalculateChartScales(out categoryAxisMin, out categoryAxisMax, out valueAxisMin, out valueAxisMax, measureUName);


            // Line, column and bar charts scale only the value axis; the category axis stays
            // automatic.
            if (Settings.ChartType.ToString().Contains("Line") || Settings.ChartType.ToString().Contains("Column") || Settings.ChartType.ToString().Contains("Bar"))
            {

                // Each bound uses the computed value when set to automatic, otherwise the fixed
                // value from the settings.
                valueAxis.MinimumScale = ValueAxisScaleSettings.MinimumScaleIsAuto ? valueAxisMin : ValueAxisScaleSettings.MinimumScale;
                valueAxis.MaximumScale = ValueAxisScaleSettings.MaximumScaleIsAuto ? valueAxisMax : ValueAxisScaleSettings.MaximumScale;
                if (ValueAxisScaleSettings.MajorUnitIsAuto)
                {
                    valueAxis.MajorUnitIsAuto = true;
                }
                else
                {
                    // A rejected major unit, for example zero or one too small for the scale, is
                    // ignored.
                    try
                    {
                        valueAxis.MajorUnit = ValueAxisScaleSettings.MajorUnit;
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                // Scatter and bubble charts have numeric x axes, so the category axis gets its own
                // settings and computed bounds.
                categoryAxisSettings = GetXAxis();
                CategoryAxisScaleSettings = GetXAxisScaleSettings(measureUName);

                valueAxis.MinimumScale = ValueAxisScaleSettings.MinimumScaleIsAuto ? valueAxisMin : ValueAxisScaleSettings.MinimumScale;
                valueAxis.MaximumScale = ValueAxisScaleSettings.MaximumScaleIsAuto ? valueAxisMax : ValueAxisScaleSettings.MaximumScale;


                categoryAxis.MinimumScale = CategoryAxisScaleSettings.MinimumScaleIsAuto ? categoryAxisMin : CategoryAxisScaleSettings.MinimumScale;
                categoryAxis.MaximumScale = CategoryAxisScaleSettings.MaximumScaleIsAuto ? categoryAxisMax : CategoryAxisScaleSettings.MaximumScale;

                if (ValueAxisScaleSettings.MajorUnitIsAuto)
                {
                    valueAxis.MajorUnitIsAuto = true;
                }
                else
                {
                    try
                    {
                        valueAxis.MajorUnit = ValueAxisScaleSettings.MajorUnit;
                    }
                    catch
                    {
                    }
                }

                if (CategoryAxisScaleSettings.MajorUnitIsAuto)
                {
                    categoryAxis.MajorUnitIsAuto = true;
                }
                else
                {
                    try
                    {
                        categoryAxis.MajorUnit = CategoryAxisScaleSettings.MajorUnit;
                    }
                    catch
                    {
                    }
                }
            }


            // Grid line settings are copied into the axis settings before FormatAxis reads them.
            Settings.WriteGridLineSettingsToAxisSettings();

            if (Settings.ChartType.ToString().Contains("Line") || Settings.ChartType.ToString().Contains("Column") || Settings.ChartType.ToString().Contains("Bar"))
            {
                // Category axes of line, column and bar charts use the global category settings
                // without scale settings; FormatAxis does not read scale settings for non-value
                // axes.
                FormatAxis(categoryAxis, Settings.CategoryAxisSettings, null);
                FormatAxis(valueAxis, valueAxisSettings, ValueAxisScaleSettings);
            }
            else
            {
                FormatAxis(categoryAxis, categoryAxisSettings, CategoryAxisScaleSettings);
                FormatAxis(valueAxis, valueAxisSettings, ValueAxisScaleSettings);
            }
        }




        private void FormatChartAreaAndPlotArea(Excel.Chart chart, int row, int col)
        {
            // hide title and legend
            chart.HasTitle = false;
            chart.HasLegend = false;

            // The chart area is transparent with no border, so the chart blends into its cell.
            chart.ChartArea.Interior.ColorIndex = Excel.XlColorIndex.xlColorIndexNone;
            chart.ChartArea.Border.ColorIndex = Excel.XlColorIndex.xlColorIndexNone;

            // Plot area border and fill each use the configured palette color when visible and are
            // removed otherwise.
            if (m_settings.ChartFormatSetttings.PlotAreaBorderVisible)
            {
                SetColorIndex(chart.PlotArea.Border, m_settings.ChartFormatSetttings.ValidPlotAreaBorderColor);
            }
            else
            {
                chart.PlotArea.Border.ColorIndex = Excel.XlColorIndex.xlColorIndexNone;
            }

            if (m_settings.ChartFormatSetttings.PlotAreaFillVisible)
            {
                SetColorIndex(chart.PlotArea.Interior, m_settings.ChartFormatSetttings.ValidPlotAreaFillColor);
            }
            else
            {
                chart.PlotArea.Interior.ColorIndex = Excel.XlColorIndex.xlColorIndexNone;
            }
        }

        private void FormatBarChart(Excel.Chart chart)
        {
            Excel.SeriesCollection seriesCollection = (Excel.SeriesCollection)chart.SeriesCollection(System.Type.Missing);
            SeriesFormatSettings seriesFormatSettings;
            for (int seriesIndex = 0; seriesIndex < seriesCollection.Count; seriesIndex++)
            {
                // Each series gets its format from the settings by 0-based series index.
                seriesFormatSettings = Settings.GetChartSeriesFormatSettings(seriesIndex);

                Excel.Series series = (Excel.Series)chart.SeriesCollection(seriesIndex + 1);

                if (seriesFormatSettings.BarBorderVisible)
                {
                    SetColorIndex(series.Border, seriesFormatSettings.ValidBarBorderColor);
                    series.Border.LineStyle = Excel.XlLineStyle.xlContinuous;
                }

                if (!seriesFormatSettings.BarFillVisible)
                {
                    series.Interior.ColorIndex = Excel.XlColorIndex.xlColorIndexNone;
                }
                else
                {
                    // With a value color legend, each point is colored from the index stored in
                    // its Interior.Color when the chart was built; otherwise the whole series gets
                    // one fill.
                    if (m_settings.QueryHasValueColorLegend)
                    {
                        for (int iPos = 0; iPos < ((Excel.Points)series.Points(System.Type.Missing)).Count; iPos++)
                        {
                            Excel.Point point = (Excel.Point)series.Points((iPos + 1));
                            int stdColor = GetValueScaleLegendColorRBGFromPointTag(point);
                            point.Interior.Color = stdColor;
                        }
                    }
                    else
                        SetColorIndex(series.Interior, seriesFormatSettings.ValidBarFillColor);
                }

                FormatDataLabels(series, seriesFormatSettings);
            }

            // Distribution charts have no gap between bars; other bar and column charts use the
            // configured gap width.
            if (m_settings.ChartType == ChartType.Bar || m_settings.ChartType == ChartType.BarStacked)
            {
                if (m_settings.IsDistributionChart)
                    ((Excel.ChartGroup)chart.ChartGroups(1)).GapWidth = 0;
                else
                    ((Excel.ChartGroup)chart.ChartGroups(1)).GapWidth = (int)m_settings.ChartFormatSetttings.GapWidth;
            }
            if (m_settings.ChartType == ChartType.Column || m_settings.ChartType == ChartType.ColumnStacked)
            {
                if (m_settings.IsDistributionChart)
                    ((Excel.ChartGroup)chart.ChartGroups(1)).GapWidth = 0;
                else
                    ((Excel.ChartGroup)chart.ChartGroups(1)).GapWidth = (int)m_settings.ChartFormatSetttings.GapWidth;
            }
        }


        private void FormatDataLabels(Excel.Series series, SeriesFormatSettings seriesFormatSettings)
        {
            // Without data labels the series is left unchanged; data labels were already enabled
            // in SetChartCell when shown.
            if (!Settings.ShowDataLabels)
                return;

            // Takes the series' data labels object through the DataLabels call; its font, format
            // and orientation are set below.
            Excel.DataLabel dataLabel = (Excel.DataLabel)series.DataLabels(0);

            // Scatter and bubble charts keep the per-point label text set in SetChartCell; the
            // other types choose category name and value display, set late-bound.
            if (!((Settings.ChartType).ToString().Contains("Scatter") || (Settings.ChartType).ToString().Contains("Bubble")))
            {
                series.HasDataLabels = Settings.ShowDataLabels;

                dataLabel.GetType().InvokeMember("ShowCategoryName", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.SetProperty, null, dataLabel, new object[] { seriesFormatSettings.ShowCategoryName });
                dataLabel.GetType().InvokeMember("ShowValue", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.SetProperty, null, dataLabel, new object[] { seriesFormatSettings.ShowValue });
            }

            if (!series.HasDataLabels)
                return;
            dataLabel.Font.Name = seriesFormatSettings.DataLabelTextSettings.FontName;
            dataLabel.Font.Bold = seriesFormatSettings.DataLabelTextSettings.FontBold;
            dataLabel.Font.Italic = seriesFormatSettings.DataLabelTextSettings.FontItalic;
            dataLabel.Font.Underline = seriesFormatSettings.DataLabelTextSettings.FontUnderlined;
            SetColorIndex(dataLabel.Font, seriesFormatSettings.DataLabelTextSettings.FontColor);
            dataLabel.Font.Size = seriesFormatSettings.DataLabelTextSettings.FontSize;
            dataLabel.NumberFormat = seriesFormatSettings.DataLabelNumberFormat;
            // Orientation 0 is horizontal, 90 is downward, and any other value is upward.
            if (seriesFormatSettings.DataLabelOrientation == 0)
            {
                dataLabel.Orientation = Excel.XlTickLabelOrientation.xlTickLabelOrientationHorizontal;
            }
            else if (seriesFormatSettings.DataLabelOrientation == 90)
            {
                dataLabel.Orientation = Excel.XlTickLabelOrientation.xlTickLabelOrientationDownward;
            }
            else
            {
                dataLabel.Orientation = Excel.XlTickLabelOrientation.xlTickLabelOrientationUpward;
            }
        }

        private void FormatLineChart(Excel.Chart chart)
        {
            Excel.SeriesCollection seriesCollection = (Excel.SeriesCollection)chart.SeriesCollection(System.Type.Missing);
            SeriesFormatSettings seriesFormatSettings;
            for (int seriesIndex = 0; seriesIndex < seriesCollection.Count; seriesIndex++)
            {
                seriesFormatSettings = Settings.GetChartSeriesFormatSettings(seriesIndex);

                Excel.Series series = (Excel.Series)chart.SeriesCollection(seriesIndex + 1);

                // Without a value color legend, line and markers get series-wide palette colors.
                if (!m_settings.QueryHasValueColorLegend)
                {
                    if (seriesFormatSettings.LineVisible)
                    {
                        SetColorIndex(series.Border, seriesFormatSettings.ValidLineColor);
                    }

                    if (seriesFormatSettings.MarkerStyle == SeriesFormatSettings.eMarkerStyle.Circle)
                    {
                        series.MarkerSize = seriesFormatSettings.MarkerSize;

                        // Both marker colors use the foreground color, so circles are filled in
                        // the line's marker color.
                        SetMarkerBackgroundColorIndex(series, seriesFormatSettings.ValidMarkerForegroundColor);
                        SetMarkerForegroundColorIndex(series, seriesFormatSettings.ValidMarkerForegroundColor);
                    }
                }
                else
                {
                    // With a value color legend, each point's line segment and marker take the
                    // color derived from its stored index.
                    for (int iPos = 0; iPos < ((Excel.Points)series.Points(System.Type.Missing)).Count; iPos++)
                    {
                        Excel.Point point = (Excel.Point)series.Points((iPos + 1));
                        int stdColor = GetValueScaleLegendColorRBGFromPointTag(point);


                        point.Border.Color = stdColor;
                        if (seriesFormatSettings.MarkerStyle == SeriesFormatSettings.eMarkerStyle.Circle)
                        {
                            point.MarkerSize = seriesFormatSettings.MarkerSize;
                            // A marker background color of -1 leaves the circle unfilled.
                            if (seriesFormatSettings.MarkerBackgroundColor == -1)
                            {
                                point.MarkerBackgroundColorIndex = Excel.XlColorIndex.xlColorIndexNone;
                            }
                            else
                            {
                                point.MarkerBackgroundColor = stdColor;
                            }
                            point.MarkerForegroundColor = stdColor;

                        }
                    }
                }

                // Line weight is set only for visible lines; hidden lines get no border color.
                if (seriesFormatSettings.LineVisible)
                {
                    SetFormatLineWeight(series, seriesFormatSettings.LineWeight);
                }
                else
                {
                    series.Border.ColorIndex = Excel.XlColorIndex.xlColorIndexNone;
                }

                // Marker style and size are set on the series after the per-point colors.
                if (seriesFormatSettings.MarkerStyle == SeriesFormatSettings.eMarkerStyle.Circle)
                {
                    series.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleCircle;
                    series.MarkerSize = seriesFormatSettings.MarkerSize;
                }
                else
                {
                    series.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleNone;
                }

                FormatDataLabels(series, seriesFormatSettings);
            }
        }

        /// <summary>
        /// Sets bubble scaling, colors each bubble series, then adds an invisible series so bubble
        /// sizes are scaled the same way in every chart.
        /// </summary>
        private void FormatBubbleChart(Excel.Chart chart)
        {
            Excel.SeriesCollection seriesCollection = (Excel.SeriesCollection)chart.SeriesCollection(System.Type.Missing);

            ((Excel.ChartGroup)chart.ChartGroups(1)).BubbleScale = (int)(20.0 * Settings.ChartFormatSetttings.BubbleSize / 100.0);
            ((Excel.ChartGroup)chart.ChartGroups(1)).SizeRepresents = Excel.XlSizeRepresents.xlSizeIsArea;


            // Example: a bubble size setting of 50 gives a bubble scale of 20 * 50 / 100 = 10.
            SeriesFormatSettings seriesFormatSettings = null;
            for (int seriesIndex = 0; seriesIndex < seriesCollection.Count; seriesIndex++)
            {
                seriesFormatSettings = Settings.GetChartSeriesFormatSettings(seriesIndex);

                Excel.Series series = (Excel.Series)chart.SeriesCollection(seriesIndex + 1);

                int colorIndex = seriesIndex % 6;

                // With a value color legend, each bubble's border and fill take the color derived
                // from its stored index.
                if (m_settings.QueryHasValueColorLegend)
                {
                    for (int iPos = 0; iPos < ((Excel.Points)series.Points(System.Type.Missing)).Count; iPos++)
                    {
                        Excel.Point point = (Excel.Point)series.Points((iPos + 1));
                        int stdColor = GetValueScaleLegendColorRBGFromPointTag(point);

                        if (seriesFormatSettings.PointBorderVisible)
                        {
                            point.Border.LineStyle = Excel.XlLineStyle.xlContinuous;
                            SetFormatLineWeight(point, seriesFormatSettings.PointBoderWeight);
                            point.Border.Color = stdColor;
                        }

                        if (!seriesFormatSettings.PointFillVisible)
                        {
                            point.Interior.ColorIndex = Excel.XlColorIndex.xlColorIndexNone;
                        }
                        else
                        {
                            point.Interior.Color = stdColor;
                        }
                    }
                }
                else
                {
                    // Otherwise border and fill use series-wide palette colors from the series
                    // settings.
                    if (seriesFormatSettings.PointBorderVisible)
                    {
                        series.Border.LineStyle = Excel.XlLineStyle.xlContinuous;
                        SetFormatLineWeight(series, seriesFormatSettings.PointBoderWeight);
                        SetColorIndex(series.Border, seriesFormatSettings.ValidPointBorderColor);
                    }

                    if (!seriesFormatSettings.PointFillVisible)
                    {
                        series.Interior.ColorIndex = Excel.XlColorIndex.xlColorIndexNone;
                    }
                    else
                    {
                        SetColorIndex(series.Interior, seriesFormatSettings.PointFillColor);
                    }
                }

                FormatDataLabels(series, seriesFormatSettings);
            }

            // This extra series has a bubble at (0,0) with the largest size seen across all charts
            // and no border or fill. Excel scales bubbles against the largest one in a chart, so
            // every chart uses the same reference size.
            Excel.Series s = seriesCollection.NewSeries();
            s.Values = "{0}";
            s.XValues = "{0}";
            s.BubbleSizes = "{" + m_sizeMax + "}";

            s.Border.ColorIndex = Excel.XlColorIndex.xlColorIndexNone;
            s.Interior.ColorIndex = Excel.XlColorIndex.xlColorIndexNone;
        }




        private void FormatScatterChart(Excel.Chart chart)
        {
            Excel.SeriesCollection seriesCollection = (Excel.SeriesCollection)chart.SeriesCollection(System.Type.Missing);
            SeriesFormatSettings seriesFormatSettings;
            for (int seriesIndex = 0; seriesIndex < seriesCollection.Count; seriesIndex++)
            {
                seriesFormatSettings = Settings.GetChartSeriesFormatSettings(seriesIndex);

                Excel.Series series = (Excel.Series)chart.SeriesCollection(seriesIndex + 1);



                // Scatter lines are drawn only without a value color legend at series level;
                // per-point lines are handled in the color-legend branch below.
                if (seriesFormatSettings.ScatterLineVisible && !m_settings.QueryHasValueColorLegend)
                {
                    SetFormatLineWeight(series, seriesFormatSettings.ScatterLineWeight);
                }
                else
                {
                    series.Border.ColorIndex = Excel.XlColorIndex.xlColorIndexNone;
                }

                // Circle markers use the scatter marker size; any other style hides the markers.
                if (seriesFormatSettings.ScatterMarkerStyle == SeriesFormatSettings.eMarkerStyle.Circle)
                {
                    series.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleCircle;
                    series.MarkerSize = seriesFormatSettings.ScatterMarkerSize;
                }
                else
                {
                    series.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleNone;
                }

                if (!m_settings.QueryHasValueColorLegend)
                {
                    if (seriesFormatSettings.ScatterLineVisible)
                    {
                        SetColorIndex(series.Border, seriesFormatSettings.ValidScatterLineColor);
                    }

                    if (seriesFormatSettings.ScatterMarkerStyle == SeriesFormatSettings.eMarkerStyle.Circle)
                    {
                        // A background color of -1 leaves the marker unfilled; otherwise the
                        // palette color is used.
                        if (seriesFormatSettings.ScatterMarkerBackgroundColor == -1)
                        {
                            series.MarkerBackgroundColorIndex = Excel.XlColorIndex.xlColorIndexNone;
                        }
                        else
                        {

                            SetMarkerBackgroundColorIndex(series, seriesFormatSettings.ScatterMarkerBackgroundColor);

                        }
                        SetMarkerForegroundColorIndex(series, seriesFormatSettings.ValidScatterMarkerForegroundColor);
                    }
                }
                else
                {
                    // With a value color legend, each point's line segment and marker take the
                    // color derived from its stored index.
                    for (int iPos = 0; iPos < ((Excel.Points)series.Points(System.Type.Missing)).Count; iPos++)
                    {
                        Excel.Point point = (Excel.Point)series.Points((iPos + 1));
                        int stdColor = GetValueScaleLegendColorRBGFromPointTag(point);

                        if (seriesFormatSettings.ScatterLineVisible)
                        {
                            point.Border.Color = stdColor;
                            SetFormatLineWeight(point, seriesFormatSettings.ScatterLineWeight);
                        }

                        if (seriesFormatSettings.ScatterMarkerStyle == SeriesFormatSettings.eMarkerStyle.Circle)
                        {
                            if (seriesFormatSettings.ScatterMarkerBackgroundColor == -1)
                            {
                                point.MarkerBackgroundColorIndex = Excel.XlColorIndex.xlColorIndexNone;
                            }
                            else
                            {
                                point.MarkerBackgroundColor = stdColor;
                            }
                            point.MarkerForegroundColor = stdColor;
                        }
                    }
                }

                FormatDataLabels(series, seriesFormatSettings);
            }
        }



        private void FormatAxis(Excel.Axis axis, AxisSettings axisSettings, AxisScaleSettings axisScaleSettings)
        {
            // Tick label position and tick mark style are cast directly from the stored numeric
            // settings to Excel's enums.
            axis.TickLabelPosition = (Excel.XlTickLabelPosition)axisSettings.XlTickLabelPosition;
            axis.MajorTickMark = (Excel.XlTickMark)axisSettings.XlMajorTickMark;
            axis.TickLabels.Font.Size = axisSettings.TickLabelsTextSettings.FontSize;
            axis.TickLabels.Font.Name = axisSettings.TickLabelsTextSettings.FontName;
            axis.TickLabels.Font.Bold = axisSettings.TickLabelsTextSettings.FontBold;
            axis.TickLabels.Font.Italic = axisSettings.TickLabelsTextSettings.FontItalic;
            axis.TickLabels.Font.Underline = axisSettings.TickLabelsTextSettings.FontUnderlined;

            // A font color of -1 falls back to the user's chart axis label color.
            if (axisSettings.TickLabelsTextSettings.FontColor == -1)
            {
                SetColorIndex(axis.TickLabels.Font, UserSettings.Instance.ChartTableAxisLabels.FontColor);
            }
            else
            {
                SetColorIndex(axis.TickLabels.Font, axisSettings.TickLabelsTextSettings.FontColor);
            }

            // A hidden axis keeps its tick labels but loses its line color.
            if (axisSettings.AxisVisible)
            {
                SetColorIndex(axis.Border, axisSettings.AxisColor);
                SetFormatLineWeight(axis, axisSettings.AxisLineWeight);
            }
            else
            {
                axis.Border.ColorIndex = Excel.XlColorIndex.xlColorIndexNone;
            }
            if (axisSettings.GridlineVisible)
            {


                axis.HasMajorGridlines = true;

                // A grid line color of -1 falls back to the user's grid line color.
                if (axisSettings.GridlineColor == -1)
                {
                    SetColorIndex(axis.MajorGridlines.Border, UserSettings.Instance.GridLines);
                }
                else
                {
                    SetColorIndex(axis.MajorGridlines.Border, axisSettings.GridlineColor);
                }

                SetFormatLineWeight(axis.MajorGridlines, axisSettings.GridlineLineWeight);
            }
            else
            {
                axis.HasMajorGridlines = false;
                axis.MajorGridlines.Border.ColorIndex = Excel.XlColorIndex.xlColorIndexNone;
            }

            // The same mapping as data labels: 0 horizontal, 90 downward, anything else upward.
            if (axisSettings.TickLabelsDirection == 0)
            {
                axis.TickLabels.Orientation = Excel.XlTickLabelOrientation.xlTickLabelOrientationHorizontal;
            }
            else if (axisSettings.TickLabelsDirection == 90)
            {
                axis.TickLabels.Orientation = Excel.XlTickLabelOrientation.xlTickLabelOrientationDownward;
            }
            else
            {
                axis.TickLabels.Orientation = Excel.XlTickLabelOrientation.xlTickLabelOrientationUpward;
            }

            if (axisSettings.Type == AxisSettings.eAxisType.Value)
            {

                // Automatic formats choose units by the axis span. For example, 0 to 25,000 gives
                // a span over 10,000, so "#,##0,\"K\"" shows 25K; 0 to 5 gives "0.0".
                if (axisScaleSettings.TickLabelsNumberFormat == "Automatic")
                {
                    double dBuffer = axis.MaximumScale - axis.MinimumScale;

                    // Percentage formats set from the cube format are kept unchanged.
                    if (!axis.TickLabels.NumberFormat.Contains("%"))
                    {


                        if (dBuffer > 10000000)
                        {
                            axis.TickLabels.NumberFormat = "#,##0,,\"M\"";
                        }
                        else if (dBuffer > 1000000)
                        {
                            axis.TickLabels.NumberFormat = "#,##0.0,,\"M\"";
                        }
                        else if (dBuffer > 10000)
                        {
                            axis.TickLabels.NumberFormat = "#,##0,\"K\"";
                        }
                        else if (dBuffer > 1000)
                        {
                            axis.TickLabels.NumberFormat = "#,##0.0,\"K\"";
                        }
                        else if (dBuffer > 10)
                        {
                            axis.TickLabels.NumberFormat = "#,##0";
                        }
                        else if (dBuffer > 0.5)
                        {
                            axis.TickLabels.NumberFormat = "0.0";
                        }
                        else
                        {
                            axis.TickLabels.NumberFormat = "0.00";
                        }
                    }
                }
                else
                {
                    axis.TickLabels.NumberFormat = axisScaleSettings.TickLabelsNumberFormat;
                }
            }

            if (axisSettings.Crosses == AxisSettings.eAxisCrosses.Automatic)
            {
                axis.Crosses = Excel.XlAxisCrosses.xlAxisCrossesAutomatic;
            }
            else if (axisSettings.Crosses == AxisSettings.eAxisCrosses.Max)
            {
                axis.Crosses = Excel.XlAxisCrosses.xlAxisCrossesMaximum;
            }
            else if (axisSettings.Crosses == AxisSettings.eAxisCrosses.Custom)
            {
                axis.Crosses = Excel.XlAxisCrosses.xlAxisCrossesCustom;
                axis.CrossesAt = axisSettings.CrossesAt;
            }

            // Category axes get spacing and crossing-between settings; value axes get linear or
            // logarithmic scale type.
            if (axisSettings.Type != AxisSettings.eAxisType.Value)
            {
                axis.TickMarkSpacing = axisSettings.TickMarkSpacing;
                axis.TickLabelSpacing = axisSettings.TickLabelSpacing;

                object[] WINDOWS_IS_SHIT = new object[1];
                WINDOWS_IS_SHIT[0] = axisSettings.TickLabelSpacingIsAuto;

                // TickLabelSpacingIsAuto is set through a late-bound property set.
                axis.GetType().InvokeMember("TickLabelSpacingIsAuto", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.SetProperty, null, axis, WINDOWS_IS_SHIT);

                axis.AxisBetweenCategories = axisSettings.AxisBetweenCategories;

            }
            else
            {
                if (axisSettings.ScaleType == AxisSettings.eScaleType.Linear)
                    axis.ScaleType = Excel.XlScaleType.xlScaleLinear;
                else
                    axis.ScaleType = Excel.XlScaleType.xlScaleLogarithmic;
            }

            // For bar charts the category axis runs top to bottom by default, so the stored
            // reverse flag is inverted there to keep the first category on top.
            if ((Settings.ChartType).ToString().Contains("Bar") && axisSettings.Type != AxisSettings.eAxisType.Value)
            {
                axis.ReversePlotOrder = !axisSettings.ReversePlotOrder;
            }
            else
            {
                axis.ReversePlotOrder = axisSettings.ReversePlotOrder;
            }
        }



        /// <summary>
        /// Sets Format.Line.Weight through late binding, so one method works for series, points,
        /// axes and gridlines.
        /// </summary>
        private void SetFormatLineWeight(object object_, double weight)
        {
            object Format = object_.GetType().InvokeMember("Format", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.GetProperty, null, object_, null); ;
            object Line = Format.GetType().InvokeMember("Line", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.GetProperty, null, Format, null);

            Line.GetType().InvokeMember("Weight", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.SetProperty, null, Line, new object[1] { weight });
        }

        private void SetFormatMarkerBackgroundColor(object object_, int iColor)
        {
            // The palette index is converted to a Win32 color value, then set as the marker fill's
            // foreground color through Format.Fill.ForeColor.RGB.
            Color color = ColorPalette.Instance.GetColorAtIndex(iColor);
            int icolor = ColorTranslator.ToWin32(color);

            object Format = object_.GetType().InvokeMember("Format", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.GetProperty, null, object_, null); ;
            object Fill = Format.GetType().InvokeMember("Fill", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.GetProperty, null, Format, null);
            object ForeColor = Fill.GetType().InvokeMember("ForeColor", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.GetProperty, null, Fill, null);

            ForeColor.GetType().InvokeMember("RGB", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.SetProperty, null, ForeColor, new object[1] { icolor });
        }

        private void SetFormatMarkerForegroundColor(object object_, int iColor)
        {
            // Same conversion, but set on Format.Line.ForeColor.RGB, which colors the marker
            // outline.
            Color color = ColorPalette.Instance.GetColorAtIndex(iColor);
            int icolor = ColorTranslator.ToWin32(color);

            object Format = object_.GetType().InvokeMember("Format", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.GetProperty, null, object_, null); ;
            object Fill = Format.GetType().InvokeMember("Line", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.GetProperty, null, Format, null);
            object ForeColor = Fill.GetType().InvokeMember("ForeColor", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.GetProperty, null, Fill, null);
            ForeColor.GetType().InvokeMember("RGB", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.SetProperty, null, ForeColor, new object[1] { icolor });
        }

        /// <summary>
        /// -1 sets the automatic color
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="colorIx"></param>
        private void SetColorIndex(object obj, int colorIx)
        {
            object[] param = new object[1];

            // Works on any object with ColorIndex or Color properties (borders, interiors, fonts)
            // through late binding.
            if (colorIx == -1)
            {
                param[0] = Excel.XlColorIndex.xlColorIndexAutomatic;
                obj.GetType().InvokeMember("ColorIndex", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.SetProperty, null, obj, param); ;
            }
            else
                if (GetExcelVersion() >= 12) // Excel 2007 and later
            {
                // From version 12 on, the palette index is turned into the workbook's color value
                // and set as Color; LoadColors made that palette match ColorPalette.
                param[0] = ((Excel.Workbook)m_worksheet.Parent).get_Colors(colorIx);
                obj.GetType().InvokeMember("Color", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.SetProperty, null, obj, param);
            }
            else
            {
                // Earlier versions take the palette index directly.
                param[0] = colorIx;
                obj.GetType().InvokeMember("ColorIndex", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.SetProperty, null, obj, param); ;
            }

        }

        private void SetMarkerForegroundColorIndex(object obj, int colorIx)
        {
            object[] param = new object[1];
            // Same version switch as SetColorIndex, but with no special case for -1.
            if (GetExcelVersion() >= 12) // Excel 2007 and later
            {
                param[0] = ((Excel.Workbook)m_worksheet.Parent).get_Colors(colorIx);
                obj.GetType().InvokeMember("MarkerForegroundColor", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.SetProperty, null, obj, param);
            }
            else
            {
                param[0] = colorIx;
                obj.GetType().InvokeMember("MarkerForegroundColorIndex", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.SetProperty, null, obj, param);
            }
        }

        private void SetMarkerBackgroundColorIndex(object obj, int colorIx)
        {
            object[] param = new object[1];

            if (GetExcelVersion() >= 12) // Excel 2007 and later
            {
                param[0] = ((Excel.Workbook)m_worksheet.Parent).get_Colors(colorIx);
                obj.GetType().InvokeMember("MarkerBackgroundColor", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.SetProperty, null, obj, param);
            }
            else
            {
                param[0] = colorIx;
                obj.GetType().InvokeMember("MarkerBackgroundColorIndex", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.SetProperty, null, obj, param);
            }
        }

        private int GetExcelVersion()
        {
            // Reads the major version from strings such as "12.0" as 12. If the first part does
            // not parse, TryParse sets 0, so the older-version branches are taken.
            string[] versions = m_app.Version.ToString().Split('.');
            int version = -1;
            int.TryParse(versions[0], out version);
            return version;
        }

        private void ReadSettingsFromSheet()
        {
        }

        private struct CellRef
        {
            public int row1;
            public int col1;
            public int row2;
            public int col2;
        }

    }
}
