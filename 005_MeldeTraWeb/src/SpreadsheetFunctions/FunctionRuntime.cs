/*
 * Runs a two-pass SpreadsheetGear calculation for a set of custom worksheet functions: micro
 * charts, bullet graphs, parameter links, lookups and column and row visibility. One instance owns
 * one object per function and a single MicroChartRenderer that all of them share.
 * SetupCustomFunctions registers those objects with the provider's workbook set. Calculate or
 * RecalculateAll then runs a first calculation and lets the renderer and listeners react; if any
 * cell asked for a second pass, those cells are re-dirtied and the workbook is calculated again.
 * Deferred date formats are applied next, and Reset clears the per-calculation state even when a
 * step throws. Functions report back through the Signal methods, which raise events for the host;
 * static helpers convert zero-based positions to references and A1 addresses, localize formula
 * separators and evaluate conditional formats.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

using SpreadsheetGear;
using SpreadsheetGear.CustomFunctions;
using System.IO;

using MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions;

using System.Drawing;
using System.Drawing.Imaging;
using ValueType = SpreadsheetGear.ValueType;

using MeldeTra.Web.SpreadsheetFunctions;

namespace MeldeTra.Web.SpreadsheetFunctions
{
    /// <summary>
    /// Declare an instance of this class for each workbookset you have open.
    /// When you want to calculate, call Calculate().
    /// When CustomFunctions have been called it will fire the FunctionCalled event.
    /// </summary>
    internal class FunctionRuntime
    {
        #region field declarations

        internal const string MicrochartPlaceholderText = "";

        // We need to guarantee that MicroColumns, MicroLine and MicroWinLose are called before MicroBar, so
        // I need to call them by hand (foreach will not guarantee my calling order).
        private MicroLine m_MicroLine;
        private MicroColumns m_MicroColumns;
        private MicroWinLose m_MicroWinLose;
        private MicroBar m_MicroBar;
        private MicroPie m_MicroPie;
        private CMicroLine m_CMicroLine;
        private CMicroColumns m_CMicroColumns;
        private CMicroWinLose m_CMicroWinLose;
        private CMicroBar m_CMicroBar;
        private CMicroPie m_CMicroPie;
        private CMicroIcon m_CMicroIcon;
        private BulletGraph m_BulletGraph;
        private ParamLink m_ParamLink;
        private MDX m_MDX;
        private MeldeTraInfo m_MeldeTraInfo;
        private ColumnVisible m_ColumnVisible;
        private RowVisible m_RowVisible;

        /// <summary>
        /// One renderer is shared by every function object; it is cleared in Reset and notified
        /// after each calculation pass.
        /// </summary>
        private MicroChartRenderer m_MicroChartRenderer;

        // All micro-chart functions go in this list.
        private List<Function> m_Functions;

        /// <summary>
        /// Supplies the workbook, whose workbook set is calculated and receives the functions, and
        /// the culture used for separators, number text and date patterns.
        /// </summary>
        private IWorkbookProvider m_WorkbookProvider;

        /// <summary>
        /// True from construction or Reset through the first calculation; ExecFirstPassComplete
        /// clears it before any second calculation.
        /// </summary>
        private bool     m_FirstPass;
        /// <summary>
        /// Cells that asked for a second pass during the current calculation; recreated empty by
        /// Reset.
        /// </summary>
        private List<IRange> m_cells;

        /// <summary>
        /// Holds the most recent lookup arguments passed to the AddSniffed methods, with Set
        /// marking that a value was stored. It is a struct field, so the AddSniffed methods change
        /// the field in place rather than a copy.
        /// </summary>
        private struct SniffedArguments
        {
            private bool m_Set;
            private int m_ConnectionID;
            private string[] m_Hierarchies;
            private string[] m_Members;
            private int? m_Format;
            private int? m_AggregateFunction;

            internal bool Set { get { return m_Set; } set { m_Set = value; } }
            internal int ConnectionID { get { return m_ConnectionID; } set { m_ConnectionID = value; } }
            internal string[] Hierarchies { get { return m_Hierarchies; } set { m_Hierarchies = value; } }
            internal string[] Members { get { return m_Members; } set { m_Members = value; } }
            internal int? Format { get { return m_Format; } set { m_Format = value; } }
            internal int? AggregateFunction { get { return m_AggregateFunction; } set { m_AggregateFunction = value; } }
        }
        private SniffedArguments m_SniffedArguments;

        /// <summary>
        /// The two separator caches are filled on first read from the provider's culture and kept
        /// for the life of this instance.
        /// </summary>
        private bool m_ListSepInitialised;
        private char m_ListSeparator;
        private bool m_DecimalSepInitialised;
        private char m_DecimalSeparator;

        #endregion

        #region constructor and custom function setup

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="WorkbookProvider">Object implementing IWorkbookProvider</param>
        internal FunctionRuntime(IWorkbookProvider WorkbookProvider)
        {
            m_WorkbookProvider = WorkbookProvider;

            m_MicroLine = new MicroLine();
            m_MicroColumns = new MicroColumns();
            m_MicroWinLose = new MicroWinLose();
            m_MicroBar = new MicroBar();
            m_MicroPie = new MicroPie();
            m_CMicroLine = new CMicroLine();
            m_CMicroColumns = new CMicroColumns();
            m_CMicroWinLose = new CMicroWinLose();
            m_CMicroBar = new CMicroBar();
            m_CMicroPie = new CMicroPie();
            m_CMicroIcon = new CMicroIcon();
            m_BulletGraph = new BulletGraph();
            m_ParamLink = new ParamLink();
            m_MDX = new MDX();
            m_MeldeTraInfo = new MeldeTraInfo();
            m_ColumnVisible = new ColumnVisible();
            m_RowVisible = new RowVisible();

            // Every function object below gets the same renderer, so all charts drawn in one
            // calculation land in one shared state.
            m_MicroChartRenderer = new MicroChartRenderer();

            m_MicroLine.Renderer = m_MicroChartRenderer;
            m_MicroColumns.Renderer = m_MicroChartRenderer;
            m_MicroWinLose.Renderer = m_MicroChartRenderer;
            m_MicroBar.Renderer = m_MicroChartRenderer;
            m_MicroPie.Renderer = m_MicroChartRenderer;
            m_CMicroLine.Renderer = m_MicroChartRenderer;
            m_CMicroColumns.Renderer = m_MicroChartRenderer;
            m_CMicroWinLose.Renderer = m_MicroChartRenderer;
            m_CMicroBar.Renderer = m_MicroChartRenderer;
            m_CMicroPie.Renderer = m_MicroChartRenderer;
            m_CMicroIcon.Renderer = m_MicroChartRenderer;
            m_BulletGraph.Renderer = m_MicroChartRenderer;
            m_ParamLink.Renderer = m_MicroChartRenderer;
            m_MDX.Renderer = m_MicroChartRenderer;
            m_MeldeTraInfo.Renderer = m_MicroChartRenderer;
            m_RowVisible.Renderer = m_MicroChartRenderer;
            m_ColumnVisible.Renderer = m_MicroChartRenderer;

            // The back-reference lets the renderer reach this runtime, for example to read
            // FirstPass.
            m_MicroChartRenderer.FuncRuntime = this;

            // We need to guarantee that MicroColumns, MicroLine and MicroWinLose are 
            // called before MicroBar, so I need to call them by hand.
            m_Functions = new List<Function>();

            // Besides registration order, this list is what SetFunctionListener searches by name.
            m_Functions.Add(m_MicroLine);
            m_Functions.Add(m_MicroColumns);
            m_Functions.Add(m_MicroWinLose);
            m_Functions.Add(m_MicroBar);
            m_Functions.Add(m_MicroPie);
            m_Functions.Add(m_CMicroLine);
            m_Functions.Add(m_CMicroColumns);
            m_Functions.Add(m_CMicroWinLose);
            m_Functions.Add(m_CMicroBar);
            m_Functions.Add(m_CMicroPie);
            m_Functions.Add(m_CMicroIcon);
            m_Functions.Add(m_BulletGraph);
            m_Functions.Add(m_ParamLink);
            m_Functions.Add(m_MDX);
            m_Functions.Add(m_MeldeTraInfo);
            m_Functions.Add(m_ColumnVisible);
            m_Functions.Add(m_RowVisible);

            // Reset creates the two-pass and number-format lists; without this call,
            // AddTwoPassCell and AddNumberFormatCell would hit null lists. No handler can be
            // attached yet, so the AfterCalculate it raises reaches no one here.
            Reset();
        }

        /// <summary>
        /// These Add methods pass cell positions, formula parameter strings and typed arguments
        /// straight to the matching function object's Evaluate.
        /// </summary>
        internal void AddMicroLines(SpreadsheetGear.IWorksheet sheet, List<Point> Cells, List<string> FormulaParamters, MicroLineArguments Arguments)
        {
            m_CMicroLine.Evaluate(sheet, Cells, FormulaParamters, Arguments);
        }

        internal void AddMicroColumns(SpreadsheetGear.IWorksheet sheet, List<Point> Cells, List<string> FormulaParamters, MicroColumnArguments Arguments)
        {
            m_CMicroColumns.Evaluate(sheet, Cells, FormulaParamters, Arguments);
        }

        internal void AddMicroWinLose(SpreadsheetGear.IWorksheet sheet, List<Point> Cells, List<string> FormulaParamters, MicroWinLoseArguments Arguments)
        {
            m_CMicroWinLose.Evaluate(sheet, Cells, FormulaParamters, Arguments);
        }

        /// <summary>
        /// Bar and bullet charts also take AxisCells, which are passed on alongside the chart
        /// cells.
        /// </summary>
        internal void AddMicroBar(SpreadsheetGear.IWorksheet sheet, List<Point> AxisCells, List<Point> Cells, List<string> FormulaParamters, MicroBarArguments Arguments)
        {
            m_CMicroBar.Evaluate(sheet, AxisCells, Cells, FormulaParamters, Arguments);
        }

        internal void AddMicroBullet(SpreadsheetGear.IWorksheet sheet, List<Point> AxisCells, List<Point> Cells, List<string> FormulaParamters, MicroBulletArguments Arguments)
        {
            m_BulletGraph.Evaluate(sheet, AxisCells, Cells, FormulaParamters, Arguments);
        }

        internal void AddMicroIcon(SpreadsheetGear.IWorksheet sheet, List<Point> Cells, List<string> FormulaParamters, MicroIconArguments Arguments)
        {
            m_CMicroIcon.Evaluate(sheet, Cells, FormulaParamters, Arguments);
        }

        /// <summary>
        /// Configure the CustomFunctions in all the WorkbookSets that use this instance of FunctionRuntime.
        /// </summary>
        internal void SetupCustomFunctions()
        {
            // Needs the provider's workbook to exist already; all functions are added to its
            // workbook set, so every workbook in that set can call them.
            IWorkbook wb = WorkbookProvider.Workbook;
            
            // Don't allow the PPI of a bitmap to vary from 96.
            BraneTia.Drawing.ImageSettings.GetInstance().ImageSizeRelativToDpiSettings = true;

            // Same objects and order as m_Functions.
            wb.WorkbookSet.Add(m_MicroLine);
            wb.WorkbookSet.Add(m_MicroColumns);
            wb.WorkbookSet.Add(m_MicroWinLose);
            wb.WorkbookSet.Add(m_MicroBar);
            wb.WorkbookSet.Add(m_MicroPie);
            wb.WorkbookSet.Add(m_CMicroLine);
            wb.WorkbookSet.Add(m_CMicroColumns);
            wb.WorkbookSet.Add(m_CMicroWinLose);
            wb.WorkbookSet.Add(m_CMicroBar);
            wb.WorkbookSet.Add(m_CMicroPie);
            wb.WorkbookSet.Add(m_CMicroIcon);
            wb.WorkbookSet.Add(m_BulletGraph);
            wb.WorkbookSet.Add(m_ParamLink);
            wb.WorkbookSet.Add(m_MDX);
            wb.WorkbookSet.Add(m_MeldeTraInfo);
            wb.WorkbookSet.Add(m_ColumnVisible);
            wb.WorkbookSet.Add(m_RowVisible);
        }
        #endregion

        /// <summary>
        /// Return the associated WorkbookProvider object.
        /// </summary>
        internal IWorkbookProvider WorkbookProvider { get { return m_WorkbookProvider; } }

        /// <summary>
        /// Force a recalculation on the WorkbookSet (Called from MicroChartComponent)
        /// </summary>
        internal void RecalculateAll()
        {
            // Forces CalculateFull, so every formula is recalculated rather than only dirty and
            // volatile cells.
            Calculate(true);
        }

        /// <summary>
        /// Perform a calculation on the WorkbookSet (But don't force a Dirty-all, so that volatile functions oly will update)
        /// </summary>
        internal void Calculate()
        {
            Calculate(false);
        }

        /// <summary>
        /// Perform the calculation on the WorkbookSet.  Set the cells into FirstPass mode then recalculate, then disable FirstPass.
        /// </summary>
        private void Calculate(bool RecalculateAll)
        {
            // Order matters: FirstPass is set and BeforeCalculate raised, then the workbook is
            // calculated, then first-pass handling runs and may trigger a second calculation, then
            // formats and second-pass handling are applied.
            try
            {
                ExecBeforeCalculate();

                if (RecalculateAll)
                {
                    // Recalculate everything (but don't re-fetch from the CubeSource)
                    WorkbookProvider.Workbook.WorkbookSet.CalculateFull();
                }
                else
                {
                    // Recalculate only the cells that need it
                    WorkbookProvider.Workbook.WorkbookSet.Calculate();
                }

                // True only when at least one cell was recorded through AddTwoPassCell. Those
                // cells were just re-dirtied, so the plain Calculate below recomputes them with
                // FirstPass false.
                if (ExecFirstPassComplete())
                {
                    // Recalc in case one or more microchart reduces the size of another microchart.
                    WorkbookProvider.Workbook.WorkbookSet.Calculate();
                }
                // Runs even when no second calculation happened, so number formats and the
                // renderer's second-pass step are applied on every call.
                ExecSecondPassComplete();
            }
            finally
            {
                // Runs after success or an exception, so lists are cleared, the renderer is reset
                // and AfterCalculate fires either way.
                Reset();
            }
        }

        /// <summary>
        /// Tell all our microharts it's the first calc pass.
        /// </summary>
        internal bool FirstPass { get { return m_FirstPass; } }

        /// <summary>
        /// SpreadsheetGear indexes Cells by row first, hence the swapped order. Cells added during
        /// the second calculation are not re-dirtied; Reset discards them.
        /// </summary>
        internal void AddTwoPassCell(IWorksheet sheet, int Column, int Row)
        {
            m_cells.Add(sheet.Cells[Row, Column]);
        }

        #region MicroChart Events

        /// <summary>
        /// Raised in this order within one Calculate: BeforeCalculate, FirstPassComplete,
        /// SecondPassComplete, AfterCalculate. AfterCalculate comes from Reset.
        /// </summary>
        internal event EventHandler BeforeCalculate;
        internal event EventHandler FirstPassComplete;
        internal event EventHandler SecondPassComplete;
        internal event EventHandler AfterCalculate;

        protected void OnBeforeCalculate()
        {
            if (BeforeCalculate != null)
            {
                BeforeCalculate(this, new EventArgs());
            }
        }

        protected void OnFirstPassComplete()
        {
            if (FirstPassComplete != null)
            {
                FirstPassComplete(this, new EventArgs());
            }
        }

        protected void OnSecondPassComplete()
        {
            if (SecondPassComplete != null)
            {
                SecondPassComplete(this, new EventArgs());
            }
        }

        protected void OnAfterCalculate()
        {
            if (AfterCalculate != null)
            {
                AfterCalculate(this, new EventArgs());
            }
        }
        #endregion

        /// <summary>
        /// Execute pre-calculate
        /// </summary>
        internal void ExecBeforeCalculate()
        {
            // Set before calculation starts, so functions evaluated in the first calculation see
            // FirstPass true.
            m_FirstPass = true;

            OnBeforeCalculate();
        }

        /// <summary>
        /// Execute post first calculate
        /// </summary>
        internal bool ExecFirstPassComplete()
        {
            // The FirstPass calculate is complete, so those functions which cannot
            // run in firstpass mode can now restart.

            // Create the new secondpass microcharts
            m_MicroChartRenderer.FirstPassComplete();

            // The renderer is told first, so listeners see its first-pass results.
            OnFirstPassComplete();

            // Cleared before the cells are re-dirtied, so the second calculation runs those
            // functions in second-pass mode.
            m_FirstPass = false;

            return (DirtyTwoPassCells());
        }

        private bool DirtyTwoPassCells()
        {
            // Assigning a cell's formula back to itself marks the cell for recalculation by the
            // next WorkbookSet.Calculate().
            foreach (IRange r in m_cells)
            {
                r.Formula = r.Formula;
            }
            // An empty list returns false, and Calculate then skips the extra calculation.
            return (m_cells.Count > 0);
        }

        /// <summary>
        /// Execute post second calculate
        /// </summary>
        internal void ExecSecondPassComplete()
        {
            // Date formats queued by AddNumberFormatCell during both calculations are written only
            // now, after the calculations have finished.
            NumberFormatCells();
            
            // The secondPass calculate is complete, so those functions which
            // cannot run in FirstPass are done with, so clean up any
            // left over state for the next round
            m_MicroChartRenderer.SecondPassComplete();

            OnSecondPassComplete();
        }

        /// <summary>
        /// Reset the runtime state after a recalc. Do some event notifying first.
        /// </summary>
        private void Reset()
        {
            // FirstPass returns to true, so the next calculation starts in first-pass mode even
            // when the last one failed midway.
            m_FirstPass = true;
            m_NumberFormattedCells = new List<NumberFormattedCell>();
            m_cells = new List<IRange>();

            m_MicroChartRenderer.Reset();

            // Because Reset also runs from the constructor and from Calculate's finally block,
            // AfterCalculate marks the end of every calculation, including failed ones.
            OnAfterCalculate();
        }

        /// <summary>
        /// This renders the microchart at the cell (pass-through to MicroChartRenderer)
        /// </summary>
        internal void RenderImage(string sheet, int column, int row, Stream stream, ImageFormat format)
        {
            // The three RenderImage overloads differ only in output: written to a stream, returned
            // as a Bitmap, or returned as a string, all via the renderer.
            m_MicroChartRenderer.Render(sheet, column, row, stream, format);
        }

        /// <summary>
        /// This renders the microchart at the cell (pass-through to MicroChartRenderer)
        /// </summary>
        internal Bitmap RenderImage(string sheet, int column, int row)
        {
            return m_MicroChartRenderer.Render(sheet, column, row);
        }

        /// <summary>
        /// This renders the microchart at the cell (pass-through to MicroChartRenderer)
        /// </summary>
        internal string RenderImage(string sheet, int column, int row, ImageFormat format)
        {
            return m_MicroChartRenderer.Render(sheet, column, row, format);
        }

        #region Utility functions for functions in FunctionRuntime

        /// <summary>
        /// Builds the internal "sheet!column:row" key from zero-based numbers; for example, sheet
        /// S, column 2, row 4 gives "S!2:4".
        /// </summary>
        internal static string GetCellRef(string sheet, int Col, int Row)
        {
            return sheet + "!" + Col.ToString() + ":" + Row.ToString();
        }

        /// <summary>
        /// Expects the sheet!column:row form from GetCellRef. "S!27:4" splits into S, 27 and 4;
        /// ColumnLetter(27) is "AB" and the row becomes 5, giving 'S'!$AB$5.
        /// </summary>
        internal static string GetCellAddressFromRef(string cellRef)
        {
            string[] parts = cellRef.Split(new char[] { '!' });
            string[] pos = parts[1].Split(new char[] { ':' });

            return "'" + parts[0] + "'!$" + ColumnLetter(Convert.ToInt32(pos[0])) + "$" + (Convert.ToInt32(pos[1]) + 1).ToString();
        }

        /// <summary>
        /// Inverse of GetCellRef: returns the zero-based column and row unchanged, without the A1
        /// conversion.
        /// </summary>
        internal static void GetCellPositionFromCellRef(string cellRef, out string sheetName, out int column, out int row)
        {
            string[] parts = cellRef.Split(new char[] { '!' });
            string[] pos = parts[1].Split(new char[] { ':' });

            sheetName = parts[0];
            column = Convert.ToInt32(pos[0]);
            row = Convert.ToInt32(pos[1]);
        }

        /// <summary>
        /// Finds each known add-in function name, case-insensitively and optionally preceded by
        /// '!', and lets ReplaceAddinName qualify it with an add-in workbook name.
        /// </summary>
        internal static string CheckAddinNameInFormula(string Formula)
        {
            Regex regex = new Regex(@"!?((bulletgraph)|(paramlink)|((xl3)?(column|row)visible)|(c?micro(bar|columns|icon|line|pie|winlose))|(xl3(dimensionlookup|input|link|memberchildlookup|memberlevellookup|propertylookup|ranklookup|valueranklookup)))",
                    RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            return regex.Replace(Formula, new MatchEvaluator(ReplaceAddinName));
        }

        private static string ReplaceAddinName(Match m)
        {
            // A match that starts with '!' is already qualified, so it is returned as it is and
            // names are not prefixed twice.
            if (String.IsNullOrEmpty(m.Value) || m.Value[0] == '!')
            {
                return m.Value;
            }
            // Names that start with xl3 get one workbook prefix and all others get the second,
            // each followed by ".xla!". For example, "microline" becomes the second prefix plus
            // ".xla!microline".
            return (m.Value.StartsWith("xl3", StringComparison.InvariantCultureIgnoreCase) ? "XLCubedV2" : "MicroCharts") + ".xla!" + m.Value;
        }

        /// <summary>
        /// Stores hierarchies and members as given and leaves Format and AggregateFunction at
        /// whatever values they already had.
        /// </summary>
        internal void AddSniffedXL3LookupArguments(int ConnectionID, string[] Hierarchies, string[] Members)
        {
            m_SniffedArguments.ConnectionID = ConnectionID;
            m_SniffedArguments.Hierarchies = Hierarchies;
            m_SniffedArguments.Members = Members;
            m_SniffedArguments.Set = true;
        }

        /// <summary>
        /// The single hierarchy is wrapped in a one-element array, so Hierarchies has the same
        /// shape as in the multi-hierarchy overload.
        /// </summary>
        internal void AddSniffedXL3MemberLookupArguments(int ConnectionID, string Hierarchy, string[] Members,
            int? Format, int? AggregateFunction)
        {
            m_SniffedArguments.ConnectionID = ConnectionID;
            m_SniffedArguments.Hierarchies = new string[] { Hierarchy };
            m_SniffedArguments.Members = Members;
            m_SniffedArguments.Format = Format;
            m_SniffedArguments.AggregateFunction = AggregateFunction;
            m_SniffedArguments.Set = true;
        }

        #endregion

        #region custom func listener functions

        internal event EventHandler<FunctionFiredEventArgs> FunctionCalled;
        internal event EventHandler<ParamLinkEventArgs> ParamLinkCalled;
        internal event EventHandler<RangeHiddenEventArgs> ColumnHiddenChange;
        internal event EventHandler<RangeHiddenEventArgs> RowHiddenChange;
        internal event EventHandler<QueryTableFunctionFiredEventArgs> QueryTableFunctionCalled;

        /// <summary>
        /// Internal so that the visibility functions can report column or row hidden-state changes
        /// through this runtime's events.
        /// </summary>
        internal void OnColumnHiddenChange(RangeHiddenEventArgs rhea)
        {
            if (ColumnHiddenChange != null)
            {
                ColumnHiddenChange(this, rhea);
            }
        }

        internal void OnRowHiddenChange(RangeHiddenEventArgs rhea)
        {
            if (RowHiddenChange != null)
            {
                RowHiddenChange(this, rhea);
            }
        }

        /// <summary>
        /// Only the RaiseEvents flag of the matching function object changes; the function stays
        /// registered either way.
        /// </summary>
        internal void SetFunctionListener(string FunctionName, bool Listen)
        {
            // The name is upper-cased with the current culture and compared exactly, so only
            // functions whose Name is upper case can match. The first match is updated; an unknown
            // name does nothing.
            string funcName = FunctionName.ToUpper();
            foreach (Function func in m_Functions)
            {
                if (func.Name == funcName)
                {
                    func.RaiseEvents = Listen;
                    break;
                }
            }
        }

        /// <summary>
        /// Raises the FunctionCalled event.
        /// </summary>
        /// <param name="func"></param>
        /// <param name="arguments">Associated myCustomFunction arguments</param>
        internal void SignalFunctionCalled(Function func, IArguments arguments)
        {
            // The worksheet is cast to ISheet to get its name; the event carries the calling
            // cell's position.
            OnFunctionCalled(func.Name, ((ISheet)arguments.CurrentWorksheet).Name, arguments.CurrentColumn, arguments.CurrentRow);
        }

        /// <summary>
        /// Signals self as event handler for ParamLink
        /// </summary>
        /// <param name="func"></param>
        /// <param name="arguments">Associated CustomFunction arguments</param>
        public void SignalParamLinkCalled(Function func, IArguments arguments, Link link)
        {
            // Carries the Link object along with the calling cell's sheet name and position.
            if (ParamLinkCalled != null)
            {
                ParamLinkCalled(this, new ParamLinkEventArgs(func.Name, ((ISheet)arguments.CurrentWorksheet).Name,
                    arguments.CurrentColumn, arguments.CurrentRow, link));
            }
        }

        /// <summary>
        /// Raises the FunctionCalled event.
        /// </summary>
        /// <param name="func"></param>
        /// <param name="arguments">Associated myCustomFunction arguments</param>
        protected void OnFunctionCalled(string functionname, string sheetname, int col, int row)
        {
            if (FunctionCalled != null)
            {
                FunctionCalled(this, new FunctionFiredEventArgs(functionname, sheetname, col, row));
            }
        }


        /// <summary>
        /// Raises the QueryTableFunctionCalled event.
        /// </summary>
        /// <param name="func"></param>
        /// <param name="arguments">Associated myCustomFunction arguments</param>
        internal void SignalQueryTableFunctionCalled(Function func, IArguments arguments, string queryTableSheetName, string queryTableName, string Sql, string Paramname, object Value, ref object ret)
        {
            OnQueryTableFunctionCalled(func.Name, ((ISheet)arguments.CurrentWorksheet).Name, arguments.CurrentColumn, arguments.CurrentRow, queryTableSheetName, queryTableName, Sql, Paramname, Value, ref ret);
        }

        /// <summary>
        /// Raises the QueryTableFunctionCalled event.
        /// </summary>
        /// <param name="func"></param>
        /// <param name="arguments">Associated myCustomFunction arguments</param>
        protected void OnQueryTableFunctionCalled(string functionname, string sheetname, int col, int row, string queryTableSheetName, string queryTableName, string Sql, string Paramname, object Value, ref object ret)
        {
            // When no handler is attached, ret is left exactly as the caller passed it.
            if (QueryTableFunctionCalled != null)
            {
                // All handlers share one args object seeded with ret, so the last handler to set
                // ReturnValue decides the value copied back.
                QueryTableFunctionFiredEventArgs qtffea = new QueryTableFunctionFiredEventArgs(functionname, sheetname, col, row, queryTableSheetName, queryTableName, Sql, Paramname, Value, ret);
                QueryTableFunctionCalled(this, qtffea);
                ret = qtffea.ReturnValue;
            }
        }

        #endregion

        #region MicroChart function listener
        internal event EventHandler<MicroChartAddedEventArgs> MicroChartAdded;

        /// <summary>
        /// Measures the chart with an empty size before raising MicroChartAdded; the next overload
        /// passes an explicit size instead.
        /// </summary>
        internal void SignalMicroChartAdded(IWorksheet sheet, int col, int row, MicroChartsFunctionInfo functionInfo, float FontSize, int Dpi)
        {
            MicroChartAddedEventArgs mce = new MicroChartAddedEventArgs(((ISheet)sheet).Name, col, row, functionInfo);
            mce.MeasureMicroChart(FontSize, Dpi, SizeF.Empty);
            OnMicroChartAdded(mce);
        }

        internal void SignalMicroChartAdded(IWorksheet sheet, int col, int row, MicroChartsFunctionInfo functionInfo, float FontSize, int Dpi, SizeF size)
        {
            MicroChartAddedEventArgs mce = new MicroChartAddedEventArgs(((ISheet)sheet).Name, col, row, functionInfo);
            mce.MeasureMicroChart(FontSize, Dpi, size);
            OnMicroChartAdded(mce);
        }

        /// <summary>
        /// For args built by the caller; only measures with an empty size and raises the event.
        /// </summary>
        internal void SignalMicroChartAdded(MicroChartAddedEventArgs mce, float FontSize, int Dpi)
        {
            mce.MeasureMicroChart(FontSize, Dpi, SizeF.Empty);
            OnMicroChartAdded(mce);
        }

        protected void OnMicroChartAdded(MicroChartAddedEventArgs mce)
        {
            if (MicroChartAdded != null)
            {
                MicroChartAdded(this, mce);
            }
        }
        #endregion

        #region i.e. L, AA and BV prefixed utilities

        /// <summary>
        /// Converts a zero-based column number to letters by recursion. 0 gives A, 25 gives Z, 26
        /// gives A then A, so AA; 701 gives ZZ and 702 gives AAA.
        /// </summary>
        internal static string ColumnLetter(int colNum)
        {
            String col = "";

            // For numbers above 25, the prefix is the letters for colNum/26 - 1, because letter
            // columns have no zero digit; only the remainder is left for the final letter.
            if (colNum > 25)
            {
                col += ColumnLetter(colNum / 26 - 1);
                colNum %= 26;
            }

            // Adding 65 maps 0 through 25 to the ASCII letters A through Z.
            col += Convert.ToChar(colNum + 65);

            return col;
        }

        /// <summary>
        /// Zero-based column and row to a relative A1 address; for example, (2, 0) gives C1.
        /// </summary>
        internal static string CellAddress(int col, int row)
        {
            return ColumnLetter(col) + (row + 1).ToString();
        }

        /// <summary>
        /// Only the first character of the culture's list separator is used; an empty separator
        /// falls back to ','.
        /// </summary>
        internal char ListSeparator { get { if (!m_ListSepInitialised) { string szSep = WorkbookProvider.CurrentCulture.TextInfo.ListSeparator; if (String.IsNullOrEmpty(szSep)) { m_ListSeparator = ','; } else { m_ListSeparator = szSep[0]; } m_ListSepInitialised = true; } return m_ListSeparator; } }
        /// <summary>
        /// Same lazy caching for the decimal separator, with '.' as the fallback.
        /// </summary>
        internal char DecimalSeparator { get { if (!m_DecimalSepInitialised) { string szSep = WorkbookProvider.CurrentCulture.NumberFormat.NumberDecimalSeparator; if (String.IsNullOrEmpty(szSep)) { m_DecimalSeparator = '.'; } else { m_DecimalSeparator = szSep[0]; } m_DecimalSepInitialised = true; } return m_DecimalSeparator; } }

        /// <summary>
        /// Rewrites a formula written with ',' and '.' into the workbook culture's separators,
        /// leaving text inside double quotes unchanged.
        /// </summary>
        internal string LocalizeFormula(string Formula)
        {
            char ListSep = ListSeparator;
            char DecSep = DecimalSeparator;

            // Non-formulas and cultures that already use ',' and '.' are returned unchanged.
            if (String.IsNullOrEmpty(Formula) || (Formula[0] != '=') || (ListSep == ',' && DecSep == '.'))
            {
                return Formula;
            }

            StringBuilder sb = new StringBuilder(Formula.Length);

            // Each quote flips the state, so a doubled quote inside a string flips it twice and
            // the string stays protected.
            bool insideQuote = false;

            foreach (char c in Formula)
            {
                switch (c)
                {
                    // A single pass is needed so that a ',' produced from '.' is not replaced
                    // again. With ';' and ',' as separators, =SUM(1.5,2) becomes =SUM(1,5;2).
                    case '\"':
                        insideQuote = !insideQuote;
                        sb.Append(c);
                        break;
                    case ',':
                        if (insideQuote)
                        {
                            sb.Append(c);
                        }
                        else
                        {
                            sb.Append(ListSep);
                        }
                        break;
                    case '.':
                        if (insideQuote)
                        {
                            sb.Append(c);
                        }
                        else
                        {
                            sb.Append(DecSep);
                        }
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Compares lists element by element with Equals. A null list, including two nulls, gives
        /// false; two empty lists give true.
        /// </summary>
        internal static bool CompareLists<T>(IList<T> l1, IList<T> l2)
        {
            if (l1 == null || l2 == null)
            {
                return false;
            }

            if (l1.Count != l2.Count)
            {
                return false;
            }

            for (int i = 0; i < l1.Count; i++)
            {
                if (!l1[i].Equals(l2[i]))
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Returns the first conditional format of the cell whose condition currently holds, or
        /// null when the cell has none or none match.
        /// </summary>
        internal IFormatCondition GetFormatCondition(IRange cell)
        {
            if (cell.FormatConditions.Count == 0) return null;

            return GetFormatConditionForCell(cell);
        }

        /// <summary>
        /// Conditions are checked in their index order. Each one becomes a formula string, which
        /// the sheet evaluates; the first true result wins.
        /// </summary>
        private IFormatCondition GetFormatConditionForCell(IRange cell)
        {
            // The cell's value as a formula literal, built on first need and reused by later
            // value-based conditions.
            string CellValue = null;

            for (int i = 0; i < cell.FormatConditions.Count; ++i)
            {
                IFormatCondition condition = cell.FormatConditions[i];

                string FormulaPart = null;
                // Expression conditions use Formula1 directly; every other operator compares the
                // cell value against one or two bounds.
                if (condition.Operator == FormatConditionOperator.None)
                {
                    FormulaPart = FixConditionForFormula(cell, condition.Formula1);
                }
                else
                {
                    // An error cell cannot be written as a literal, so value-based conditions are
                    // skipped; expression conditions are still evaluated.
                    if (CellValue == null)
                    {
                        if (!TryGenerateCondionFormulaPart(cell, out CellValue)) continue;
                    }
                    FormulaPart = GenerateCondionFormula(cell, condition, CellValue);
                }

                if (!String.IsNullOrEmpty(FormulaPart))
                {
                    // A bool true or a nonzero number counts as a match; any other result type,
                    // such as text or an error, does not.
                    object ret = (cell.Worksheet as ISheet).EvaluateValue(FormulaPart);
                    if (ret is bool)
                    {
                        if ((bool)ret) return condition;
                    }
                    else if (ret is double)
                    {
                        if ((double)ret != 0) return condition;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns false only for error values; every other type becomes a literal that can be put
        /// into a formula.
        /// </summary>
        private bool TryGenerateCondionFormulaPart(IRange cell, out string FormulaPart)
        {
            switch (cell.ValueType)
            {
                case ValueType.Error:
                    FormulaPart = null;
                    return false;
                // Empty cells become "" so they compare as empty text.
                case ValueType.Empty:
                    FormulaPart = "\"\"";
                    break;
                case ValueType.Text:
                    // Quotes are doubled for formula syntax: the text He said "hi" becomes "He
                    // said ""hi""".
                    FormulaPart = "\"" + cell.Value.ToString().Replace("\"", "\"\"") + "\"";
                    break;
                case ValueType.Logical:
                    FormulaPart = ((bool)cell.Value) ? "TRUE" : "FALSE";
                    break;
                default:
                    // Numbers use the provider's culture so they match the localized separators;
                    // in a culture with a ',' decimal separator, 1.5 becomes 1,5.
                    FormulaPart = ((double)(cell.Value)).ToString(WorkbookProvider.CurrentCulture);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Builds a comparison formula from the cell literal and the condition bounds, joining
        /// two-bound operators with the localized list separator.
        /// </summary>
        private string GenerateCondionFormula(IRange cell, IFormatCondition condition, string CellValue)
        {
            switch (condition.Operator)
            {
                // For value 5 between 1 and 10 with ';' as separator, this gives AND(5>=1;5<=10).
                case FormatConditionOperator.Between:
                    return "AND(" + CellValue + ">="
                        + FixConditionForFormula(cell, condition.Formula1)
                        + ListSeparator
                        + CellValue + "<="
                        + FixConditionForFormula(cell, condition.Formula2)
                        + ")";
                case FormatConditionOperator.NotBetween:
                    return "OR(" + CellValue + "<"
                        + FixConditionForFormula(cell, condition.Formula1)
                        + ListSeparator
                        + CellValue + ">"
                        + FixConditionForFormula(cell, condition.Formula2)
                        + ")";
                case FormatConditionOperator.Equal:
                    return "(" + CellValue + "=" + FixConditionForFormula(cell, condition.Formula1) + ")";
                case FormatConditionOperator.Greater:
                    return "(" + CellValue + ">" + FixConditionForFormula(cell, condition.Formula1) + ")";
                case FormatConditionOperator.GreaterEqual:
                    return "(" + CellValue + ">=" + FixConditionForFormula(cell, condition.Formula1) + ")";
                case FormatConditionOperator.Less:
                    return "(" + CellValue + "<" + FixConditionForFormula(cell, condition.Formula1) + ")";
                case FormatConditionOperator.LessEqual:
                    return "(" + CellValue + "<=" + FixConditionForFormula(cell, condition.Formula1) + ")";
                case FormatConditionOperator.NotEqual:
                    return "(" + CellValue + "<>" + FixConditionForFormula(cell, condition.Formula1) + ")";
                case FormatConditionOperator.None:
                    return null;
                default:
                    // Operators not handled here throw rather than being silently treated as no
                    // match.
                    throw new NotImplementedException("SpreadsheetGear.FormatConditionOperator not known.");
            }
        }

        /// <summary>
        /// Makes a condition bound usable inside a formula: leaves it as an expression or
        /// reference, or quotes it as text depending on the cell's value type.
        /// </summary>
        private string FixConditionForFormula(IRange cell, string CondtionFormula)
        {
            string ret = null;

            if (String.IsNullOrEmpty(CondtionFormula)) return CondtionFormula;

            // A leading '=' marks an expression, which is used without the '='.
            if (CondtionFormula[0] == '=')
            {
                //Remove leading '='
                return CondtionFormula.Substring(1);
            }

            ret = CondtionFormula;

            // If we are comparing a number, handle that.
            double dblRes;
            bool blnRes;
            // For text, empty and unlisted types, a bound that EvaluateRange cannot resolve to a
            // range is quoted as text; a resolvable bound is returned unchanged.
            switch (cell.ValueType)
            {
                //Fall through to add quotes - standard method to get a formula to compile to be a string
                default:
                case ValueType.Empty:
                case ValueType.Text:
                    if ((cell.Worksheet as ISheet).EvaluateRange(ret) == null)
                    {
                        // if the formula parses, add it without further manipulation
                        return "\"" + ret + "\"";
                    }
                    break;
                // For a numeric cell, "10" stays 10, a resolvable reference such as B2 stays a
                // reference, and "abc" becomes "abc" in quotes. Double.TryParse uses the thread's
                // current culture.
                case ValueType.Number:
                    if (Double.TryParse(ret, out dblRes))
                    {
                        return ret;
                    }
                    else
                    {
                        if ((cell.Worksheet as ISheet).EvaluateRange(ret) != null)
                        {
                            return ret;
                        }
                        else
                        {
                            return "\"" + ret + "\"";
                        }
                    }
                // Boolean.TryParse accepts true and false in any letter case; the fallback to a
                // reference or quoted text matches the numeric case.
                case ValueType.Logical:
                    if (Boolean.TryParse(ret, out blnRes))
                    {
                        return ret;
                    }
                    else
                    {
                        if ((cell.Worksheet as ISheet).EvaluateRange(ret) != null)
                        {
                            return ret;
                        }
                        else
                        {
                            return "\"" + ret + "\"";
                        }

                    }
            }
            return ret;
        }

        /// <summary>
        /// Delegates to NumberFormatInfo.GetNumberFormatColour for the colour the cell's number
        /// format gives its current value.
        /// </summary>
        internal Color GetNumberFormatColour(IRange cell)
        {
            return NumberFormatInfo.GetNumberFormatColour(cell);
        }

        #endregion

        internal void EvaluateParamLink(IArguments arguments, IValue result)
        {

        }

        /// <summary>
        /// Delegates to the ParamLink function object to extract an argument by index from a call
        /// of the named function in a formula.
        /// </summary>
        public string GetArgument(string Formula, string FunctionName, int ArgumentIndex)
        {
            return m_ParamLink.GetArgument(Formula, FunctionName, ArgumentIndex);
        }

        internal void SetColumnVisible(IArguments arguments, IValue result)
        {


        }

        internal void SetRowVisible(IArguments arguments, IValue result)
        {

        }

        /// <summary>
        /// Pairs a cell with the format to apply once the calculation passes are over.
        /// </summary>
        private struct NumberFormattedCell
        {
            private readonly IRange m_Cell;
            private readonly string m_NumberFormat;
            internal NumberFormattedCell(IRange Cell, string NumberFormat)
            {
                m_Cell = Cell;
                m_NumberFormat = NumberFormat;
            }

            internal IRange Cell { get { return m_Cell; } }
            internal string NumberFormat { get { return m_NumberFormat; } }
        }

        private List<NumberFormattedCell> m_NumberFormattedCells;

        /// <summary>
        /// Queues a culture-specific date format for the cell; the format is written in
        /// ExecSecondPassComplete and the queue is cleared by Reset.
        /// </summary>
        internal void AddNumberFormatCell(IWorksheet sheet, int Col, int Row, DateTime dt)
        {
            string format;

            // Midnight values get the short date pattern only; any other time of day also gets the
            // short time pattern after a space. Milliseconds are not checked.
            if (dt.Hour == 0 && dt.Minute == 0 && dt.Second == 0)
            {
                format = this.m_WorkbookProvider.CurrentCulture.DateTimeFormat.ShortDatePattern;
            }
            else
            {
                format = this.m_WorkbookProvider.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + this.m_WorkbookProvider.CurrentCulture.DateTimeFormat.ShortTimePattern;
            }

            // Cells is indexed row first, so Row and Col are swapped here.
            m_NumberFormattedCells.Add(new NumberFormattedCell(sheet.Cells[Row, Col], format));
        }

        /// <summary>
        /// Applies the queued formats in the order they were added, so a cell queued twice keeps
        /// the later format.
        /// </summary>
        private void NumberFormatCells()
        {
            foreach (NumberFormattedCell nfc in m_NumberFormattedCells)
            {
                nfc.Cell.NumberFormat = nfc.NumberFormat;
            }
        }


    } // end class
} // end namespace
