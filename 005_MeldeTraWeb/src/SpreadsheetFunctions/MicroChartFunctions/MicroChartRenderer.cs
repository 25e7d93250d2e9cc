using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.IO;


namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    /// <summary>
    /// Holds two kinds of state with different lifetimes: the pending output lists, which Reset
    /// replaces for each calculation round, and the renderer dictionary and colour cache, which
    /// Reset leaves alone and which therefore carry over from round to round.
    /// </summary>
    internal class MicroChartRenderer
    {
        /// <summary>
        /// A renderer receives a snapshot of the target cell's formatting taken at render time and
        /// returns a newly created Bitmap; the caller owns it, which is why SignalMicroChartAdded
        /// and the stream and base64 Render overloads dispose of it after use.
        /// </summary>
        private delegate Bitmap RenderHandler(CellInfo cellInfo);

        /// <summary>
        /// Keyed by the string FunctionRuntime.GetCellRef builds from sheet, column and row, so
        /// each cell holds at most one renderer and a later registration for the same cell replaces
        /// the earlier one through AddRenderer.
        /// </summary>
        private Dictionary<String, RenderHandler> m_Renderers;
        /// <summary>
        /// Every workbook, DPI and notification access goes through this runtime, so it has to be
        /// assigned via FuncRuntime before Workbook, SetupCells, the Add methods or Render are
        /// used; while it is null those members end in a NullReferenceException.
        /// </summary>
        private FunctionRuntime m_FuncRuntime;

        /// <summary>
        /// Formula-anchored outputs waiting for SetupCells; created here and again by Reset, so Add
        /// calls of this kind work even before the first Reset.
        /// </summary>
        private List<FormulaMicrochartOutput> m_FormulaOutputs;
        /// <summary>
        /// External outputs waiting for SetupCells; this list is created only by Reset, so Reset
        /// must run before the external Add overloads or either pass-complete method.
        /// </summary>
        private List<ExternalMicrochartOutput> m_ExternalOutputs;
        /// <summary>
        /// Notifications for in-cell charts whose renderers are already in m_Renderers; created
        /// only by Reset, and replayed to FuncRuntime on every SetupCells call.
        /// </summary>
        private List<MicroChartAddedEventArgs> m_InCellMicrocharts;
        /// <summary>
        /// Lazily built copy of the workbook palette converted to RGB integers; filled on first
        /// read of ExcelColours and not cleared by Reset, so it reflects the palette as it was at
        /// that first read.
        /// </summary>
        private int[] m_ExcelColours;

        #region Constructors and Overloaded Implementations.

        /// <summary>
        /// Leaves m_ExternalOutputs and m_InCellMicrocharts null; they only come into existence
        /// when Reset runs.
        /// </summary>
        internal MicroChartRenderer()
        {
            m_Renderers = new Dictionary<string, RenderHandler>();
            m_FormulaOutputs = new List<FormulaMicrochartOutput>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Resolved through FuncRuntime on each access rather than stored, so it always follows the
        /// workbook the runtime's provider currently exposes.
        /// </summary>
        internal SpreadsheetGear.IWorkbook Workbook
        {
            get
            {
                return FuncRuntime.WorkbookProvider.Workbook;
            }
        }
        internal FunctionRuntime FuncRuntime
        {
            get
            {
                return m_FuncRuntime;
            }
            set
            {
                m_FuncRuntime = value;
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Only the pending lists are replaced; m_Renderers keeps every renderer registered in
        /// earlier rounds, so a cell that is not registered again still renders its old chart.
        /// </summary>
        internal void Reset()
        {
            m_FormulaOutputs = new List<FormulaMicrochartOutput>();
            m_ExternalOutputs = new List<ExternalMicrochartOutput>();
            m_InCellMicrocharts = new List<MicroChartAddedEventArgs>();
        }

        /// <summary>
        /// Clears the formulas of formula and external target cells without registering or
        /// signalling them; the in-cell section of SetupCells is not gated by the flag, so in-cell
        /// charts are signalled on this pass as well.
        /// </summary>
        internal void FirstPassComplete()
        {
            SetupCells(false);
        }

        /// <summary>
        /// Repeats the formula clearing and now also signals the client and stores each formula and
        /// external renderer in m_Renderers under its target cell.
        /// </summary>
        internal void SecondPassComplete()
        {
            SetupCells(true);
        }

        /// <summary>
        /// Works through the three pending lists in turn: formula outputs are laid out from their
        /// anchor cell, external outputs follow their explicit points, and in-cell charts are only
        /// re-signalled. AddRenderers decides whether the first two sections notify FuncRuntime and
        /// register handlers or only clear formulas.
        /// </summary>
        private void SetupCells(bool AddRenderers)
        {
            SpreadsheetGear.IRange range, cell;
            SpreadsheetGear.IWorksheet sheet;
            int i, j;
            int rows, columns;

            #region Formula based microcharts

            // Each formula output is resolved against its own sheet, so outputs from different
            // sheets can sit in the same list.
            for (i = 0; i < m_FormulaOutputs.Count; i++)
            {
                FormulaMicrochartOutput output = m_FormulaOutputs[i];
                sheet = output.Sheet;
                
                // The address is evaluated on the output's sheet at setup time; when it does not
                // resolve, the whole output is skipped and none of its renderers are placed.
                range = sheet.EvaluateRange(output.CellReference);
                
                if (range != null)
                {
                    // Only the top-left cell of the evaluated range is used as the anchor; the
                    // rest of the range plays no part in placement.
                    cell = range.Cells[0, 0];
                    // A non-zero OutputOffset moves the anchor sideways to the series' axis: with
                    // InRows the anchor moves right by that many columns, otherwise it moves down
                    // by that many rows. For example an anchor at B5 with InRows and offset 2
                    // becomes D5.
                    if (output.OutputOffset != 0)
                    {
                        if (output.InRows)
                        {
                            cell = cell.Offset(0, output.OutputOffset);
                        }
                        else
                        {
                            cell = cell.Offset(output.OutputOffset, 0);
                        }
                    }

                    // Picks the step between successive renderers for the Offset call below, which
                    // takes the row offset first: with InRows the pair (1, 0) moves one row down
                    // per renderer, otherwise (0, 1) moves one column right. Anchor B5 with InRows
                    // and three renderers fills B5, B6 and B7.
                    if (output.InRows)
                    {
                        rows = 0;
                        columns = 1;
                    }
                    else
                    {
                        rows = 1;
                        columns = 0;
                    }

                    for (j = 0; j < output.Renderers.Count; j++)
                    {
                        RenderInfo ri = output.Renderers[j];
                        // A locked cell keeps its formula, and so does a cell whose formula is
                        // already empty; only an unlocked cell with a formula is blanked before
                        // the chart is placed over it.
                        if (cell.Formula != "" && !cell.Locked)
                        { // Only clear out the formula if we can actually insert the graph in the cell, otherwise leave formula
                            try
                            {
                                cell.Formula = "";
                            }
                            catch
                            {
                                // Ignore error, but fall through so that we register so that first formula can be calculated
                            }
                        }
                        // Notification happens before the handler is stored, and both only on the
                        // second pass, so the client hears about a cell once per round even though
                        // its formula was cleared on both passes.
                        if (AddRenderers)
                        {
                            // Notify client control of the new graph.
                            SignalMicroChartAdded(ri, cell);
                            AddRenderer(cell.Worksheet.Name, cell.Column, cell.Row, ri.RenderHandler);
                        }

                        // Advances to the next target cell whether or not anything was placed in
                        // the current one, so the renderer at index j always lands j steps from
                        // the anchor.
                        cell = cell.Offset(columns, rows);
                    }
                }
            }

            #endregion

            #region External microcharts
            // Points and renderers are paired by index, so each external output needs at least as
            // many renderers as points; the Add methods add one renderer or null per argument, and
            // the axis overload one per point.
            for (i = 0; i < this.m_ExternalOutputs.Count; i++)
            {
                ExternalMicrochartOutput emo = m_ExternalOutputs[i];
                for (j = 0; j < emo.Cells.Count; j++)
                {
                    Point p = emo.Cells[j];
                    RenderInfo ri = emo.Renderers[j];
                    // Point.X is used as the column and Point.Y as the row.
                    range = emo.Sheet.Cells[p.Y, p.X];
                    if (ri != null)
                    {
                        // Unlike the formula section there is no lock check or try/catch here, so
                        // the formula is blanked on both passes and a failure to set it propagates
                        // out of SetupCells.
                        if (range.Formula != "")
                        {
                            range.Formula = "";
                        }
                        // Notify client control of the new graph.
                        if (AddRenderers)
                        {
                            SignalMicroChartAdded(ri, range);
                            AddRenderer(range.Worksheet.Name, range.Column, range.Row, ri.RenderHandler);
                        }
                    }
                    else if (range.Formula != "")
                    {
                        range.Formula = "";
                    }
                }
            }
            #endregion

            #region Microcharts in cells
            // In-cell charts were already registered when their Add method ran; here each is
            // re-announced using the cell's current font size and the client DPI, looking the
            // sheet up by name each time.
            foreach (MicroChartAddedEventArgs ma in m_InCellMicrocharts)
            {
                range = Workbook.Worksheets[ma.SheetName].Cells[ma.Row, ma.Column];

                this.FuncRuntime.SignalMicroChartAdded(ma, (float)range.Font.Size, this.FuncRuntime.WorkbookProvider.ClientDpi);
            }
            #endregion
        }

        /// <summary>
        /// Raises the microchart
        /// </summary>
        /// <param name="ri">A RenderInfo object containing information about the microchart renderer.</param>
        /// <param name="cell">The cell into which the microchart was placed.</param>
        private void SignalMicroChartAdded(RenderInfo ri, SpreadsheetGear.IRange cell)
        {
            // Bar charts are measured before the notification: the renderer is run once with the
            // cell's present formatting, the bitmap's width and height are kept as a SizeF and the
            // bitmap is disposed, so the client receives the chart's pixel size. Every other chart
            // type is signalled without a size.
            if (ri.FunctionInfo.FunctionType == MicroChartsFunctionType.Bar)
            {
                FunctionRuntime.GetCellRef(cell.Worksheet.Name, cell.Column, cell.Row);

                // GetCellInfo takes row before column, the reverse of the order used for the
                // reference and notification calls around it.
                CellInfo cellInfo = GetCellInfo(cell.Worksheet.Name, cell.Row, cell.Column);

                Bitmap graphImage = ri.RenderHandler.Invoke(cellInfo);

                // bug 3475 pass in dimensions
                SizeF size = new SizeF(graphImage.Width, graphImage.Height);
                graphImage.Dispose();

                this.FuncRuntime.SignalMicroChartAdded(cell.Worksheet, cell.Column, cell.Row, ri.FunctionInfo, (float)cell.Font.Size, this.FuncRuntime.WorkbookProvider.ClientDpi, size);
            }
            else
            {
                this.FuncRuntime.SignalMicroChartAdded(cell.Worksheet, cell.Column, cell.Row, ri.FunctionInfo, (float)cell.Font.Size, this.FuncRuntime.WorkbookProvider.ClientDpi);
            }
        }

        /// <summary>
        /// Returns the font size handed to the chart library. Pie, axis and icon charts are scaled
        /// by the ratio of render DPI to client DPI: with a font of 10, MicrochartRenderDpi 192 and
        /// ClientDpi 96 the result is 20. Every other type, including the line type the axis
        /// methods pass, gets the size back unchanged.
        /// </summary>
        private float ConvertFontSize(BraneTia.SparkRenderer.ChartType ChartType, float fontSize)
        {
            switch (ChartType)
            {
                case BraneTia.SparkRenderer.ChartType.Pie:
                case BraneTia.SparkRenderer.ChartType.Axis:
                case BraneTia.SparkRenderer.ChartType.Icon:
                    // The above charts are scaled by the microchart render resolution.
                    return (float)(fontSize * this.FuncRuntime.WorkbookProvider.MicrochartRenderDpi / this.FuncRuntime.WorkbookProvider.ClientDpi);
                default:
                    // The other microcharts don't use font size, and shouldn't( unless some behaviour changes in the 
                    // future.) so there's no need to compensate for our reported resolution. ( ie we always pass in 
                    // the equivalent of a 96 dpi font )
                    return fontSize;
            }
        }

        /// <summary>
        /// Builds one line renderer per row of values and lays them out from OutputAddress.
        /// Reference values and both normal-band bounds are fitted to each row by
        /// GetFittingValueRanges, so a single shared row, one row per series or one value standing
        /// in for a range are all accepted.
        /// </summary>
        internal void AddSparkLine(SpreadsheetGear.IWorksheet Sheet, string OutputAddress, bool InRows, double?[][] values, long colourLine, long colourPoint, long colourPeriod, long periodLength, BraneTia.SparkLineRenderer.LineTypeValues lineType, int scaleFactor, long colourOpen, long colourClose, long colourLow, long colourHigh, long colourNormalBand, bool useStandardDeviationForNormalBandLowerBound, double[][] normalBandLowerBound, bool useStandardDeviationForNormalBandUpperBound, double[][] normalBandUpperBound, double standardDeviationFactor, long colourReference, BraneTia.SparkLineRenderer.ReferenceLineTypeValues referenceLineType, double[][] referenceValue, bool useMin, double minValue, bool useMax, double maxValue, BraneTia.SparkLineRenderer.MissingValueHandlingType missingValueHandling, long colourArea)
        {
            FormulaMicrochartOutput output = new FormulaMicrochartOutput(Sheet, OutputAddress, InRows);
            for (int i = 0; i < values.Length; i++)
            {
                // The row and its fitted arrays are locals inside the loop body, so each closure
                // captures its own copies; declared outside the loop, every renderer would draw
                // whichever row was processed last.
                double?[] val = values[i];

                double[] refval = this.GetFittingValueRanges(referenceValue, i, values.Length, val.Length);
                double[] lower = this.GetFittingValueRanges(normalBandLowerBound, i, values.Length, val.Length);
                double[] upper = this.GetFittingValueRanges(normalBandUpperBound, i, values.Length, val.Length);

                // The lower-bound flag chooses whether the normal band's lower edge is the series'
                // standard deviation or the given lower values. Colours arrive as long and are
                // narrowed to int for the library, and the RenderInfo records the point count and
                // scale factor for the client notification.
                output.Renderers.Add(new RenderInfo(delegate(CellInfo cellInfo)
                {
                    return BraneTia.Functions.Common.Rotate(BraneTia.Functions.Image.CMicroLine(val, ConvertFontSize(BraneTia.SparkRenderer.ChartType.Line, cellInfo.FontSize), (int)colourLine, (int)colourPoint, (int)colourPeriod, (int)periodLength, lineType, scaleFactor, (int)colourOpen, (int)colourClose, (int)colourLow, (int)colourHigh, (int)colourNormalBand, useStandardDeviationForNormalBandLowerBound ? BraneTia.SparkLineRenderer.NormalBandTypeValues.LowerStandardDeviationOfSeries : BraneTia.SparkLineRenderer.NormalBandTypeValues.LowerValue, lower, upper, standardDeviationFactor, (int)colourReference, referenceLineType, refval, useMin, minValue, useMax, maxValue, (int)colourArea, missingValueHandling, ExcelColours, cellInfo.BackgroundColor), cellInfo.TextOrientation);
                }, MicroChartsFunctionType.Line, val.Length, 0, (float)scaleFactor));
            }
            m_FormulaOutputs.Add(output); 
        }

        /// <summary>
        /// Builds one line renderer per argument for an explicit list of cells. Per-argument
        /// reference values and bounds take precedence over the shared arrays, with their null
        /// entries turned into 0, and a per-argument minimum or maximum forces the matching limit
        /// on. Arguments without values add a null placeholder so renderers stay aligned with
        /// Cells.
        /// </summary>
        internal void AddSparkLine(SpreadsheetGear.IWorksheet Sheet, List<Point> Cells, MicroLineArguments Arguments, long colourLine, long colourPoint, long colourPeriod, long periodLength, BraneTia.SparkLineRenderer.LineTypeValues lineType, int scaleFactor, long colourOpen, long colourClose, long colourLow, long colourHigh, long colourNormalBand, bool useStandardDeviationForNormalBandLowerBound, double[][] normalBandLowerBound, bool useStandardDeviationForNormalBandUpperBound, double[][] normalBandUpperBound, double standardDeviationFactor, long colourReference, BraneTia.SparkLineRenderer.ReferenceLineTypeValues referenceLineType, double[][] referenceValue, bool useMin, double minValue, bool useMax, double maxValue, BraneTia.SparkLineRenderer.MissingValueHandlingType missingValueHandling, long colourArea)
        {
            ExternalMicrochartOutput output = new ExternalMicrochartOutput(Sheet, Cells);
            for (int i = 0; i < Arguments.Count; i++)
            {
                MicroLineArgument Argument = Arguments[i];
                if (Argument.Values != null)
                {
                    // The values stay nullable here and go to the renderer as they are, so gaps
                    // reach missingValueHandling; the column, bar and win/lose overloads instead
                    // turn null entries into 0 before drawing.
                    double?[] nullableValues = Argument.Values;

                    double[] refval = Argument.Reference == null ? this.GetFittingValueRanges(referenceValue, i, Arguments.Count, nullableValues.Length) : ConvertNullableToNonNullable<double>(Argument.Reference);
                    double[] lower = Argument.LowerBounds == null ? this.GetFittingValueRanges(normalBandLowerBound, i, Arguments.Count, nullableValues.Length) : ConvertNullableToNonNullable<double>(Argument.LowerBounds);
                    double[] upper = Argument.UpperBounds == null ? this.GetFittingValueRanges(normalBandUpperBound, i, Arguments.Count, nullableValues.Length) : ConvertNullableToNonNullable<double>(Argument.UpperBounds);

                    bool localUseMin;
                    bool localUseMax;
                    double localMinValue;
                    double localMaxValue;

                    // An argument minimum switches the limit on even when useMin is false: Minimum
                    // of 5 with useMin false still yields localUseMin true and a limit of 5;
                    // without one the shared settings apply unchanged. The maximum below works the
                    // same way.
                    if (!Argument.Minimum.HasValue)
                    {
                        localUseMin = useMin;
                        localMinValue = minValue;
                    }
                    else
                    {
                        localUseMin = true;
                        localMinValue = Argument.Minimum.Value;
                    }

                    if (!Argument.Maximum.HasValue)
                    {
                        localUseMax = useMax;
                        localMaxValue = maxValue;
                    }
                    else
                    {
                        localUseMax = true;
                        localMaxValue = Argument.Maximum.Value;
                    }

                    output.Renderers.Add(new RenderInfo(delegate(CellInfo cellInfo)
                    {
                        return BraneTia.Functions.Common.Rotate(BraneTia.Functions.Image.CMicroLine(nullableValues, this.ConvertFontSize(BraneTia.SparkRenderer.ChartType.Line, cellInfo.FontSize), (int)colourLine, (int)colourPoint, (int)colourPeriod, (int)periodLength, lineType, scaleFactor, (int)colourOpen, (int)colourClose, (int)colourLow, (int)colourHigh, (int)colourNormalBand, useStandardDeviationForNormalBandLowerBound ? BraneTia.SparkLineRenderer.NormalBandTypeValues.LowerStandardDeviationOfSeries : BraneTia.SparkLineRenderer.NormalBandTypeValues.LowerValue, lower, upper, standardDeviationFactor, (int)colourReference, referenceLineType, refval, localUseMin, localMinValue, localUseMax, localMaxValue, (int)colourArea, missingValueHandling, this.ExcelColours, cellInfo.BackgroundColor), cellInfo.TextOrientation);
                    }, MicroChartsFunctionType.Line, nullableValues.Length, 0, (float)scaleFactor));
                }
                else
                {
                    output.Renderers.Add(null);
                }
            }
            m_ExternalOutputs.Add(output);
        }

        /// <summary>
        /// Registers the renderer for the calling cell at once, not during SecondPassComplete, and
        /// queues a notification for SetupCells. The line is drawn in the cell's own font colour,
        /// the integer line type and missing-value setting are cast to the library's enums, and the
        /// empty string is the value left in the cell.
        /// </summary>
        internal string AddSparkLine(SpreadsheetGear.IWorksheet Sheet, int Column, int Row, double?[] values, int lineType, int scaleFactor, bool UseMin, double Min, bool UseMax, double Max, int missingValueHandling)
        {
            AddRenderer(Sheet.Name, Column, Row, delegate(CellInfo cellInfo)
            {
                Bitmap bm = BraneTia.Functions.Image.MicroLine(values, ConvertFontSize(BraneTia.SparkRenderer.ChartType.Line, cellInfo.FontSize), cellInfo.FontColor, (BraneTia.SparkLineRenderer.LineTypeValues)lineType, ((float)(scaleFactor)), UseMin, Min, UseMax, Max, (BraneTia.SparkLineRenderer.MissingValueHandlingType)missingValueHandling, this.ExcelColours, cellInfo.BackgroundColor);
                return BraneTia.Functions.Common.Rotate(bm, cellInfo.TextOrientation);
            });

            m_InCellMicrocharts.Add(new MicroChartAddedEventArgs(Sheet.Name, Column, Row, new MicroChartsFunctionInfo(MicroChartsFunctionType.Line, values.Length, 0, scaleFactor)));

            return "";
        }

        /// <summary>
        /// One column renderer per row of values; unlike the sparkline overload, the reference
        /// values are not fitted per row, so every series draws against the same referenceValues
        /// array.
        /// </summary>
        internal void AddMicroColumns(SpreadsheetGear.IWorksheet Sheet, string OutputAddress, bool InRows, double[][] values, long colourBar, long colourBarNegative, long colourPeriod, long colourPeriodNegative, long periodLength, long colourOpen, long colourClose, long colourLow, long colourHigh, long colourReference, int referenceLineType, double[] referenceValues, bool useMin, double minValue, bool useMax, double maxValue)
        {
            FormulaMicrochartOutput output = new FormulaMicrochartOutput(Sheet, OutputAddress, InRows);

            for (int i = 0; i < values.Length; i++)
            {
                double[] val = values[i];
                output.Renderers.Add(new RenderInfo(delegate(CellInfo cellInfo)
                {
                    return BraneTia.Functions.Common.Rotate(BraneTia.Functions.Image.CMicroColumns(val, ConvertFontSize(BraneTia.SparkRenderer.ChartType.Columns, cellInfo.FontSize), (int)colourBar, (int)colourBarNegative, (int)colourPeriod, (int)colourPeriodNegative, (int)periodLength, (int)colourOpen, (int)colourClose, (int)colourLow, (int)colourHigh, (int)colourReference, (BraneTia.SparkLineRenderer.ReferenceLineTypeValues)referenceLineType, referenceValues, useMin, minValue, useMax, maxValue, ExcelColours, cellInfo.BackgroundColor), cellInfo.TextOrientation);
                }, MicroChartsFunctionType.Columns, val.Length, 0, 0));
            }
            m_FormulaOutputs.Add(output);            
        }

        /// <summary>
        /// Per-argument values and references have their null entries turned into 0 before drawing;
        /// an argument reference replaces the shared referenceValues, and argument minimum or
        /// maximum values force the matching limit on as in the sparkline overload.
        /// </summary>
        internal void AddMicroColumns(SpreadsheetGear.IWorksheet Sheet, List<Point> Cells, MicroColumnArguments Arguments, long colourBar, long colourBarNegative, long colourPeriod, long colourPeriodNegative, long periodLength, long colourOpen, long colourClose, long colourLow, long colourHigh, long colourReference, int referenceLineType, double[] referenceValues, bool useMin, double minValue, bool useMax, double maxValue)
        {
            ExternalMicrochartOutput output = new ExternalMicrochartOutput(Sheet, Cells);
            for (int i = 0; i < Arguments.Count; i++)
            {
                MicroColumnArgument Argument = Arguments[i];
                if (Argument.Values != null)
                {
                    double[] val = ConvertNullableToNonNullable(Argument.Values);

                    double[] refval = Argument.Reference == null ? referenceValues : ConvertNullableToNonNullable(Argument.Reference);

                    bool localUseMin;
                    bool localUseMax;
                    double localMinValue;
                    double localMaxValue;

                    if (!Argument.Minimum.HasValue)
                    {
                        localUseMin = useMin;
                        localMinValue = minValue;
                    }
                    else
                    {
                        localUseMin = true;
                        localMinValue = Argument.Minimum.Value;
                    }

                    if (!Argument.Maximum.HasValue)
                    {
                        localUseMax = useMax;
                        localMaxValue = maxValue;
                    }
                    else
                    {
                        localUseMax = true;
                        localMaxValue = Argument.Maximum.Value;
                    }

                    output.Renderers.Add(new RenderInfo(delegate(CellInfo cellInfo)
                    {
                        return BraneTia.Functions.Common.Rotate(BraneTia.Functions.Image.CMicroColumns(val, ConvertFontSize(BraneTia.SparkRenderer.ChartType.Columns, cellInfo.FontSize), (int)colourBar, (int)colourBarNegative, (int)colourPeriod, (int)colourPeriodNegative, (int)periodLength, (int)colourOpen, (int)colourClose, (int)colourLow, (int)colourHigh, (int)colourReference, (BraneTia.SparkLineRenderer.ReferenceLineTypeValues)referenceLineType, refval, localUseMin, localMinValue, localUseMax, localMaxValue, ExcelColours, cellInfo.BackgroundColor), cellInfo.TextOrientation);
                    }, MicroChartsFunctionType.Columns, val.Length, 0, 0));
                }
                else
                {
                    output.Renderers.Add(null);
                }
            }
            m_ExternalOutputs.Add(output);      
        }

        /// <summary>
        /// Null in gives null out; each inner array goes through the single-array overload, so a
        /// null inner array stays null in the result.
        /// </summary>
        internal static T[][] ConvertNullableToNonNullable<T>(T?[][] array) where T : struct
        {
            if (array == null)
            {
                return null;
            }
            T[][] nullable = new T[array.Length][];
            for (int i = 0; i < array.Length; i++)
            {
                nullable[i] = MicroChartRenderer.ConvertNullableToNonNullable<T>(array[i]);
            }
            return nullable;
        }

        /// <summary>
        /// Null entries become default(T), so {1.5, null, 3} turns into {1.5, 0, 3}; the length and
        /// the order of entries are kept.
        /// </summary>
        internal static T[] ConvertNullableToNonNullable<T>(T?[] array) where T : struct
        {
            if (array == null)
            {
                return null;
            }
            T[] nullable = new T[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                T? nullable2 = array[i];
                nullable[i] = nullable2.HasValue ? nullable2.GetValueOrDefault() : default(T);
            }
            return nullable;
        }

        /// <summary>
        /// In-cell column chart drawn in the cell's font colour; registered immediately and queued
        /// for notification like the other in-cell methods.
        /// </summary>
        internal string AddMicroColumns(SpreadsheetGear.IWorksheet Sheet, int Column, int Row, double[] values, bool UseMin, double Min, bool UseMax, double Max)
        {
            AddRenderer(Sheet.Name, Column, Row, delegate(CellInfo cellInfo)
            {
                Bitmap bm = BraneTia.Functions.Image.MicroColumns(values, ConvertFontSize(BraneTia.SparkRenderer.ChartType.Columns, cellInfo.FontSize), cellInfo.FontColor, UseMin, Min, UseMax, Max, ExcelColours, cellInfo.BackgroundColor);
                return BraneTia.Functions.Common.Rotate(bm, cellInfo.TextOrientation);
            });
            
            m_InCellMicrocharts.Add(new MicroChartAddedEventArgs(Sheet.Name, Column, Row, new MicroChartsFunctionInfo(MicroChartsFunctionType.Columns, values.Length, 0, 0)));
            
            return "";
        }

        /// <summary>
        /// One bar renderer per row. If the cell's conditional format sets a font colour it
        /// replaces the first bar colour at render time. The font size is first scaled by ClientDpi
        /// over 96, so 10 at a client DPI of 120 becomes 12.5, and ConvertFontSize then leaves it
        /// as is for bars. The min and max limits are always switched on.
        /// </summary>
        internal void AddMicroBar(SpreadsheetGear.IWorksheet Sheet, string OutputAddress, bool InRows, double[][] values, float length, int colour1, int colour2, int colour3, int colour4, int colour5, int colour6, int colour7, int colour8, int dataLabelAlignment, int colourDataLabel, string dataLabelNumberFormat, string dataLabelFontName, float dataLabelFontSize, bool IsStacked, bool showZeroBars, double min, double max)
        {
            FormulaMicrochartOutput output = new FormulaMicrochartOutput(Sheet, OutputAddress, InRows);

            for (int i = 0; i < values.Length; i++)
            {
                double[] val = values[i];
                output.Renderers.Add(new RenderInfo(delegate(CellInfo cellInfo)
                    {
                        int grn1;

                        if (cellInfo.ConditionalFontColor != -1)
                        {
                            grn1 = cellInfo.ConditionalFontColor;
                        }
                        else
                        {
                            grn1 = colour1;
                        }
                        
                        // The bar length is truncated to an integer for drawing, so 50.7 becomes
                        // 50, while the RenderInfo below records the untruncated float length.
                        return BraneTia.Functions.Common.Rotate(BraneTia.Functions.Image.CMicroBar(val, ConvertFontSize(BraneTia.SparkRenderer.ChartType.Bar, cellInfo.FontSize * this.FuncRuntime.WorkbookProvider.ClientDpi / 96f), IsStacked, (int)length, grn1, colour2, colour3, colour4, colour5, colour6, colour7, colour8, (BraneTia.SparkFormattedRenderer.DataLabelAlignmentType)dataLabelAlignment, colourDataLabel, dataLabelNumberFormat, dataLabelFontName, (double)dataLabelFontSize, showZeroBars, true, min, true, max, this.ExcelColours, cellInfo.BackgroundColor), cellInfo.TextOrientation);
                    }, MicroChartsFunctionType.Bar, 0, length, 0));
            }
            m_FormulaOutputs.Add(output);
        }

        /// <summary>
        /// External bar variant: argument values have nulls turned into 0, an argument without
        /// values adds a null placeholder, and all other settings are shared across every argument.
        /// </summary>
        internal void AddMicroBar(SpreadsheetGear.IWorksheet Sheet, List<Point> Cells, MicroBarArguments Arguments, float length, int colour1, int colour2, int colour3, int colour4, int colour5, int colour6, int colour7, int colour8, int dataLabelAlignment, int colourDataLabel, string dataLabelNumberFormat, string dataLabelFontName, float dataLabelFontSize, bool IsStacked, bool showZeroBars, double min, double max)
        {
            ExternalMicrochartOutput output = new ExternalMicrochartOutput(Sheet, Cells);
            for (int i = 0; i < Arguments.Count; i++)
            {
                MicroBarArgument Argument = Arguments[i];
                if (Argument.Values != null)
                {
                    double[] val = ConvertNullableToNonNullable(Argument.Values);

                    output.Renderers.Add(new RenderInfo(delegate(CellInfo cellInfo)
                    {
                        int grn1;

                        if (cellInfo.ConditionalFontColor != -1)
                        {
                            grn1 = cellInfo.ConditionalFontColor;
                        }
                        else
                        {
                            grn1 = colour1;
                        }
                        return BraneTia.Functions.Common.Rotate(BraneTia.Functions.Image.CMicroBar(val, ConvertFontSize(BraneTia.SparkRenderer.ChartType.Bar, cellInfo.FontSize * this.FuncRuntime.WorkbookProvider.ClientDpi / 96f), IsStacked, (int)length, grn1, colour2, colour3, colour4, colour5, colour6, colour7, colour8, (BraneTia.SparkFormattedRenderer.DataLabelAlignmentType)dataLabelAlignment, colourDataLabel, dataLabelNumberFormat, dataLabelFontName, (double)dataLabelFontSize, showZeroBars, true, min, true, max, this.ExcelColours, cellInfo.BackgroundColor), cellInfo.TextOrientation);
                    }, MicroChartsFunctionType.Bar, 0, length, 0));
                }
                else
                {
                    output.Renderers.Add(null);
                }
            }
            m_ExternalOutputs.Add(output);        
        }

        /// <summary>
        /// Single-value in-cell bar drawn in the cell's font colour; the value itself is recorded
        /// as the chart length in the notification info.
        /// </summary>
        internal string AddMicroBar(SpreadsheetGear.IWorksheet Sheet, int Column, int Row, double value)
        {
            AddRenderer(Sheet.Name, Column, Row, delegate(CellInfo cellInfo)
            {
                Bitmap bm = BraneTia.Functions.Image.MicroBar(value, ConvertFontSize(BraneTia.SparkRenderer.ChartType.Bar, cellInfo.FontSize), cellInfo.FontColor, ExcelColours, cellInfo.BackgroundColor);
                return BraneTia.Functions.Common.Rotate(bm, cellInfo.TextOrientation);
            });

            m_InCellMicrocharts.Add(new MicroChartAddedEventArgs(Sheet.Name, Column, Row, new MicroChartsFunctionInfo(MicroChartsFunctionType.Bar, 0, (float)value, 0)));

            return "";
        }

        /// <summary>
        /// Works out the axis bounds once at the cell's current font size by drawing a throwaway
        /// bitmap, disposed at once, and hands whatever bounds the library settled on back to the
        /// caller through min and max. The stored renderer starts again from the bounds as passed
        /// in, copying them on every call so repeated renders never build on each other's
        /// adjustments.
        /// </summary>
        internal string AddMicroAxis(SpreadsheetGear.IWorksheet Sheet, int Column, int Row, ref double min, ref double max, double units, double width, int tickmarkLabelStyle, bool autoRoundMinMax, bool autoUnits, int numberTickmarks, string numberFormatTickmarkLabel, string label)
        {
            // localMin and localMax receive the library's adjusted bounds for the caller; minAxis
            // and maxAxis keep the incoming values for the renderer closure.
            double localMin = min;
            double localMax = max;
            double minAxis = min;
            double maxAxis = max;

            float fontSize = (float)Sheet.Cells[Row, Column].Font.Size;
            using (BraneTia.Functions.Image.MicroAxis(fontSize , 1, ref localMin, ref localMax, units, width, (BraneTia.SparkAxisRenderer.TickmarkLabelStyleType)tickmarkLabelStyle, autoRoundMinMax, autoUnits, numberTickmarks, numberFormatTickmarkLabel, ExcelColours, -1))
            {
            }
                
            min = localMin;
            max = localMax;

            AddRenderer(Sheet.Name, Column, Row, delegate(CellInfo cellInfo)
            {
                double localMin2 = minAxis;
                double localMax2 = maxAxis;

                Bitmap bm = BraneTia.Functions.Image.MicroAxis(ConvertFontSize(BraneTia.SparkRenderer.ChartType.Line, cellInfo.FontSize), cellInfo.FontColor, ref localMin2, ref localMax2, units, width, (BraneTia.SparkAxisRenderer.TickmarkLabelStyleType)tickmarkLabelStyle, autoRoundMinMax, autoUnits, numberTickmarks, numberFormatTickmarkLabel, ExcelColours, cellInfo.BackgroundColor);
                return BraneTia.Functions.Common.Rotate(bm, cellInfo.TextOrientation);
            });

            m_InCellMicrocharts.Add(new MicroChartAddedEventArgs(Sheet.Name, Column, Row, new MicroChartsFunctionInfo(MicroChartsFunctionType.Axis, 0, (float)width, 0)));

            return "";
        }

        /// <summary>
        /// External axis variant: an empty cell list returns before min and max are touched. Bounds
        /// are calculated with the first cell's font size, and one shared handler is wrapped in its
        /// own RenderInfo for each cell, so the renderer count matches the point count as
        /// SetupCells needs.
        /// </summary>
        internal void AddMicroAxis(SpreadsheetGear.IWorksheet Sheet, List<Point> AxisCells, ref double min, ref double max, double units, double width, int tickmarkLabelStyle, bool autoRoundMinMax, bool autoUnits, int numberTickmarks, string numberFormatTickmarkLabel, string label)
        {
            if (AxisCells.Count == 0)
            {
                return;
            }

            ExternalMicrochartOutput output = new ExternalMicrochartOutput(Sheet, AxisCells);

            double localMin = min;
            double localMax = max;
            double minAxis = min;
            double maxAxis = max;

            // Only the first point's font size feeds the bound calculation, even when the axis
            // cells use different fonts.
            Point firstCell = AxisCells[0];
            float fontSize = (float)Sheet.Cells[firstCell.Y, firstCell.X].Font.Size;
            using (BraneTia.Functions.Image.MicroAxis(fontSize, 1, ref localMin, ref localMax, units, width, (BraneTia.SparkAxisRenderer.TickmarkLabelStyleType)tickmarkLabelStyle, autoRoundMinMax, autoUnits, numberTickmarks, numberFormatTickmarkLabel, ExcelColours, -1))
            {
            }
            min = localMin;
            max = localMax;

            RenderHandler rh = delegate(CellInfo cellInfo)
            {
                double localMin2 = minAxis;
                double localMax2 = maxAxis;

                Bitmap bm = BraneTia.Functions.Image.MicroAxis(ConvertFontSize(BraneTia.SparkRenderer.ChartType.Line, cellInfo.FontSize), cellInfo.FontColor, ref localMin2, ref localMax2, units, width, (BraneTia.SparkAxisRenderer.TickmarkLabelStyleType)tickmarkLabelStyle, autoRoundMinMax, autoUnits, numberTickmarks, numberFormatTickmarkLabel, ExcelColours, cellInfo.BackgroundColor);
                return BraneTia.Functions.Common.Rotate(bm, cellInfo.TextOrientation);
            };

            foreach (Point cell in AxisCells)
            {
                output.Renderers.Add(new RenderInfo(rh, MicroChartsFunctionType.Axis, 0, (float)width, 0));
            }            
            m_ExternalOutputs.Add(output);         
        }

        /// <summary>
        /// One pie renderer per row; the RenderInfo carries only the chart type, so the
        /// notification has no value count or length.
        /// </summary>
        internal void AddMicroPie(SpreadsheetGear.IWorksheet Sheet, string OutputAddress, bool InRows, double[][] values, long colour1, long colour2, long colour3, long colour4, long colour5, long colour6, long colour7, long colour8)
        {
            FormulaMicrochartOutput output = new FormulaMicrochartOutput(Sheet, OutputAddress, InRows);

            for (int i = 0; i < values.Length; i++)
            {
                double[] val = values[i];
                output.Renderers.Add(new RenderInfo(delegate(CellInfo cellInfo)
                {
                    return BraneTia.Functions.Common.Rotate(BraneTia.Functions.Image.CMicroPie(val, ConvertFontSize(BraneTia.SparkRenderer.ChartType.Pie, cellInfo.FontSize), (int)colour1, (int)colour2, (int)colour3, (int)colour4, (int)colour5, (int)colour6, (int)colour7, (int)colour8, ExcelColours, cellInfo.BackgroundColor), cellInfo.TextOrientation);
                }, MicroChartsFunctionType.Pie));
            }
            m_FormulaOutputs.Add(output);        
        }

        /// <summary>
        /// Builds icon outputs transposed: the output at index j collects the j-th value of every
        /// row and is laid out with OutputOffset j. With two rows of three values and InRows, three
        /// outputs are created, and output 1 holds row 0 value 1 and row 1 value 1, placed one
        /// column right of the anchor and one row apart.
        /// </summary>
        internal void AddMicroIcon(SpreadsheetGear.IWorksheet Sheet, string OutputAddress, bool InRows, double[][] valuesArray, string iconSet, string operatorSet, int rangeCount, double[][] borderArray1, double[][] borderArray2, double[][] borderArray3, double[][] borderArray4, int color1, int color2, int color3, int color4, int color5, double[][] rangeOrderArray, string label)
        {

            // Created a list of FormulaMicrochartOutputs since we cannot modify existing ones stored in m_FormulaOutputs.
            List<FormulaMicrochartOutput> foList = new List<FormulaMicrochartOutput>();

            for (int i = 0; i < valuesArray.Length; i++)
            {
                double[] val = valuesArray[i];

                // val == null happens when excel formula Icon(range1, range2, range3,...) is being used.
                if (val == null)
                {
                    // OPS-1022: This is how the api processes cells without value. These are considered as 0.
                    val = new double[1];
                }

                // Borders are fitted with the last-value variant, so a row standing in for a range
                // contributes its final value, while the range order uses the first-value fitting.
                double[] border1 = GetFittingLastValueRanges(borderArray1, i, valuesArray.Length, val.Length);
                double[] border2 = GetFittingLastValueRanges(borderArray2, i, valuesArray.Length, val.Length);
                double[] border3 = GetFittingLastValueRanges(borderArray3, i, valuesArray.Length, val.Length);
                double[] border4 = GetFittingLastValueRanges(borderArray4, i, valuesArray.Length, val.Length);

                double[] rangeOrder = GetFittingValueRanges(rangeOrderArray, i, valuesArray.Length, val.Length, 1);

                for (int j = 0; j < val.Length; j++)
                {
                    FormulaMicrochartOutput output;
                    // Outputs are created on demand the first time a value index is reached; a
                    // later, longer row adds new outputs for its extra indices.
                    if (j < foList.Count)
                    {
                        output = foList[j];
                    }
                    else
                    {
                        output = new FormulaMicrochartOutput(Sheet, OutputAddress, InRows, j);
                        foList.Add(output);
                    }

                    double value = val[j];
                    // GetFittingLastValueOfRange does not use j, so every value in a row is judged
                    // against the last entry of that row's border arrays: border1 {10, 20, 30}
                    // gives 30 for each icon. Missing borders count as 0 and a missing order as 1.
                    double range1 = GetFittingLastValueOfRange(border1, j, val.Length);
                    double range2 = GetFittingLastValueOfRange(border2, j, val.Length);
                    double range3 = GetFittingLastValueOfRange(border3, j, val.Length);
                    double range4 = GetFittingLastValueOfRange(border4, j, val.Length);
                    double order = GetFittingLastValueOfRange(rangeOrder, j, val.Length, 1);

                    output.Renderers.Add(new RenderInfo(delegate(CellInfo cellInfo)
                    {
                        // The colour array is rebuilt on every render so that a conditional font
                        // colour, which replaces all five colours, only affects the cell that has
                        // it.
                        int[] colours = new int[] { color1, color2, color3, color4, color5 };
                        if (cellInfo.ConditionalFontColor != -1)
                        {
                            colours[0] = colours[1] = colours[2] = colours[3] = colours[4] = cellInfo.ConditionalFontColor;
                        }

                        return BraneTia.Functions.Common.Rotate(BraneTia.Functions.Image.CMicroIcon(value, ConvertFontSize(BraneTia.SparkRenderer.ChartType.Icon, cellInfo.FontSize), iconSet, operatorSet, rangeCount, range1, range2, range3, range4, colours[0], colours[1], colours[2], colours[3], colours[4], (int)order, ExcelColours, cellInfo.BackgroundColor), cellInfo.TextOrientation);
                    }, MicroChartsFunctionType.Icon));
                }
            }
            // Outputs are added in value-index order, and their renderers are placed when
            // SetupCells runs.
            m_FormulaOutputs.AddRange(foList);
        }

        /// <summary>
        /// External icon variant: each argument may override any of the five colours and four
        /// borders, the range order and the icon set. Entries that are missing, null or beyond the
        /// array length keep the shared values, and an argument without a value adds a null
        /// placeholder.
        /// </summary>
        internal void AddMicroIcon(SpreadsheetGear.IWorksheet Sheet, List<Point> Cells, MicroIconArguments Arguments, string iconSet, string operatorSet, int rangeCount, double Border1, double Border2, double Border3, double Border4, int Colour1, int Colour2, int Colour3, int Colour4, int Colour5, int RangeOrder, string label)
        {
            ExternalMicrochartOutput output = new ExternalMicrochartOutput(Sheet, Cells);
            for (int i = 0; i < Arguments.Count; i++)
            {
                MicroIconArgument Argument = Arguments[i];
                if (Argument.Value.HasValue)
                {
                    double val = Argument.Value.Value;

                    int colour1 = Colour1;
                    int colour2 = Colour2;
                    int colour3 = Colour3;
                    int colour4 = Colour4;
                    int colour5 = Colour5;
                    double range1 = Border1;
                    double range2 = Border2;
                    double range3 = Border3;
                    double range4 = Border4;

                    if (Argument.Colours != null)
                    {
                        if (Argument.Colours.Length > 0 && Argument.Colours[0].HasValue)
                        {
                            colour1 = (int)Argument.Colours[0].Value;
                        }
                        if (Argument.Colours.Length > 1 && Argument.Colours[1].HasValue)
                        {
                            colour2 = (int)Argument.Colours[1].Value;
                        }
                        if (Argument.Colours.Length > 2 && Argument.Colours[2].HasValue)
                        {
                            colour3 = (int)Argument.Colours[2].Value;
                        }
                        if (Argument.Colours.Length > 3 && Argument.Colours[3].HasValue)
                        {
                            colour4 = (int)Argument.Colours[3].Value;
                        }
                        if (Argument.Colours.Length > 4 && Argument.Colours[4].HasValue)
                        {
                            colour5 = (int)Argument.Colours[4].Value;
                        }
                    }
                    if (Argument.Ranges != null)
                    {
                        if (Argument.Ranges.Length > 0 && Argument.Ranges[0].HasValue)
                        {
                            range1 = Argument.Ranges[0].Value;
                        }
                        if (Argument.Ranges.Length > 1 && Argument.Ranges[1].HasValue)
                        {
                            range2 = Argument.Ranges[1].Value;
                        }
                        if (Argument.Ranges.Length > 2 && Argument.Ranges[2].HasValue)
                        {
                            range3 = Argument.Ranges[2].Value;
                        }
                        if (Argument.Ranges.Length > 3 && Argument.Ranges[3].HasValue)
                        {
                            range4 = Argument.Ranges[3].Value;
                        }
                    }
                    // A per-argument Reverse value is cast to int and replaces the shared range
                    // order.
                    int order = Argument.Reverse.HasValue ? (int)Argument.Reverse.Value : RangeOrder;
                    // Per-argument shapes are joined with a vertical bar in place of the shared
                    // icon set, so {"a", "b"} becomes "a|b".
                    String shapes = Argument.Shapes != null ? String.Join("|", Argument.Shapes) : iconSet;

                    output.Renderers.Add(new RenderInfo(delegate(CellInfo cellInfo)
                    {
                        int[] colours = new int[] { colour1, colour2, colour3, colour4, colour5 };
                        if (cellInfo.ConditionalFontColor != -1)
                        {
                            colours[0] = colours[1] = colours[2] = colours[3] = colours[4] = cellInfo.ConditionalFontColor;
                        }
                        return BraneTia.Functions.Common.Rotate(BraneTia.Functions.Image.CMicroIcon(val, ConvertFontSize(BraneTia.SparkRenderer.ChartType.Icon, cellInfo.FontSize), shapes, operatorSet, rangeCount, range1, range2, range3, range4, colours[0], colours[1], colours[2], colours[3], colours[4], order, ExcelColours, cellInfo.BackgroundColor), cellInfo.TextOrientation);
                    }, MicroChartsFunctionType.Icon));
                }
                else
                {
                    output.Renderers.Add(null);
                }
            }
            m_ExternalOutputs.Add(output); 
        }

        /// <summary>
        /// Single-value in-cell pie drawn in the cell's font colour; the notification info carries
        /// only the chart type.
        /// </summary>
        internal string AddMicroPie(SpreadsheetGear.IWorksheet Sheet, int Column, int Row, double value)
        {
            AddRenderer(Sheet.Name, Column, Row, delegate(CellInfo cellInfo)
            {
                Bitmap bm = BraneTia.Functions.Image.MicroPie(value, ConvertFontSize(BraneTia.SparkRenderer.ChartType.Pie, cellInfo.FontSize), cellInfo.FontColor, ExcelColours, cellInfo.BackgroundColor);
                return BraneTia.Functions.Common.Rotate(bm, cellInfo.TextOrientation);
            });

            m_InCellMicrocharts.Add(new MicroChartAddedEventArgs(Sheet.Name, Column, Row, new MicroChartsFunctionInfo(MicroChartsFunctionType.Pie)));

            return "";
        }

        /// <summary>
        /// One win/lose renderer per row, recording the number of values for the notification.
        /// </summary>
        internal void AddMicroWinLose(SpreadsheetGear.IWorksheet Sheet, string OutputAddress, bool InRows, double[][] values, long ColourWin, long ColourLose, long ColourDraw)
        {
            FormulaMicrochartOutput output = new FormulaMicrochartOutput(Sheet, OutputAddress, InRows);

            for (int i = 0; i < values.Length; i++)
            {
                double[] val = values[i];
                output.Renderers.Add(new RenderInfo(delegate(CellInfo cellInfo)
                {
                    return BraneTia.Functions.Common.Rotate(BraneTia.Functions.Image.CMicroWinLose(val, ConvertFontSize(BraneTia.SparkRenderer.ChartType.WinLose, cellInfo.FontSize), (int)ColourWin, (int)ColourLose, (int)ColourDraw, ExcelColours, cellInfo.BackgroundColor), cellInfo.TextOrientation);
                }, MicroChartsFunctionType.WinLose, val.Length, 0, 0));
            }
            m_FormulaOutputs.Add(output);
        }

        /// <summary>
        /// External win/lose variant; null entries in an argument's values become 0, and an
        /// argument without values adds a null placeholder.
        /// </summary>
        internal void AddMicroWinLose(SpreadsheetGear.IWorksheet Sheet, List<Point> Cells, MicroWinLoseArguments Arguments, long ColourWin, long ColourLose, long ColourDraw)
        {
            ExternalMicrochartOutput output = new ExternalMicrochartOutput(Sheet, Cells);
            for (int i = 0; i < Arguments.Count; i++)
            {
                MicroWinLoseArgument Argument = Arguments[i];
                if (Argument.Values != null)
                {
                    double[] val = ConvertNullableToNonNullable(Argument.Values);

                    output.Renderers.Add(new RenderInfo(delegate(CellInfo cellInfo)
                    {
                        return BraneTia.Functions.Common.Rotate(BraneTia.Functions.Image.CMicroWinLose(val, ConvertFontSize(BraneTia.SparkRenderer.ChartType.WinLose, cellInfo.FontSize), (int)ColourWin, (int)ColourLose, (int)ColourDraw, ExcelColours, cellInfo.BackgroundColor), cellInfo.TextOrientation);
                    }, MicroChartsFunctionType.WinLose, val.Length, 0, 0));
                }
                else
                {
                    output.Renderers.Add(null);
                }
            }
            m_ExternalOutputs.Add(output); 
        }

        /// <summary>
        /// In-cell win/lose chart drawn in the cell's font colour and registered at once.
        /// </summary>
        internal string AddMicroWinLose(SpreadsheetGear.IWorksheet Sheet, int Column, int Row, double[] values)
        {
            AddRenderer(Sheet.Name, Column, Row, delegate(CellInfo cellInfo)
            {
                Bitmap bm = BraneTia.Functions.Image.MicroWinLose(values, ConvertFontSize(BraneTia.SparkRenderer.ChartType.WinLose, cellInfo.FontSize), cellInfo.FontColor, ExcelColours, cellInfo.BackgroundColor);
                return BraneTia.Functions.Common.Rotate(bm, cellInfo.TextOrientation);
            });

            m_InCellMicrocharts.Add(new MicroChartAddedEventArgs(Sheet.Name, Column, Row, new MicroChartsFunctionInfo(MicroChartsFunctionType.WinLose, values.Length, 0, 0)));

            return "";
        }

        /// <summary>
        /// One bullet graph per value, where each value is a whole series. Qualitative ranges are
        /// fitted with length 0, so the chosen row is returned whole; references, projection and
        /// range order are fitted with length 1 and then read from their first entry, defaulting to
        /// 0 and, for the range order, to 1.
        /// </summary>
        internal void AddBulletGraph(SpreadsheetGear.IWorksheet Sheet, string OutputAddress, bool InRows, double[] values, long colourPerformance, double[][] qualitativeRanges, long colour1, long colour2, long colour3, long colour4, long colour5, int bulletGraphType, float width, long colourReference, double[][] valueReference, long colourProjection, double[][] valueProjection, long colourReference2, double[][] valueReference2, double[][] rangeOrders)
        {
            FormulaMicrochartOutput output = new FormulaMicrochartOutput(Sheet, OutputAddress, InRows);

            for (int i = 0; i < values.Length; i++)
            {
                double val = values[i];

                double[] qualRange = GetFittingValueRanges(qualitativeRanges, i, values.Length, 0);

                double[] r = GetFittingValueRanges(valueReference, i, values.Length, 1);
                double[] r2 = GetFittingValueRanges(valueReference2, i, values.Length, 1);
                double[] p = GetFittingValueRanges(valueProjection, i, values.Length, 1);
                double[] orders = GetFittingValueRanges(rangeOrders, i, values.Length, 1);

                // Only the first entry of each fitted reference, projection and order array is
                // used, so {7, 8} gives a reference of 7.
                double refVal = (r != null && r.Length > 0) ? r[0] : 0;
                double refVal2 = (r2 != null && r2.Length > 0) ? r2[0] : 0;
                double projVal = (p != null && p.Length > 0) ? p[0] : 0;
                double rangeOrder = (orders != null && orders.Length > 0) ? orders[0] : 1;

                output.Renderers.Add(new RenderInfo(delegate(CellInfo cellInfo)
                {
                    // The graph is skipped when the qualitative ranges carry no information: an
                    // empty array or one whose entries are all equal, such as {5, 5, 5}, yields a
                    // 1x1 bitmap, while {0, 50, 100} is drawn.
                    bool redundant = true;
                    if (qualRange.Length > 0)
                    {
                        double val1 = qualRange[0];
                        for (int k = 0; k < qualRange.Length; k++)
                        {
                            if (qualRange[k] != val1)
                            {
                                redundant = false;
                            }
                        }
                    }

                    if (redundant)
                    {
                        return new Bitmap(1, 1);
                    }

                    // The width is truncated to an integer before being widened back to float, so
                    // 40.9 is drawn as 40.
                    Bitmap bm = BraneTia.Functions.Image.BulletGraph(val, ConvertFontSize(BraneTia.SparkRenderer.ChartType.BulletGraph, cellInfo.FontSize), (int)colourPerformance, qualRange, (int)colour1, (int)colour2, (int)colour3, (int)colour4, (int)colour5, (BraneTia.BulletGraphRenderer.BulletGraphTypeType)bulletGraphType, (float)(int)width, (int)colourReference, refVal, (int)colourProjection, projVal, (int)colourReference2, refVal2, rangeOrder, ExcelColours, cellInfo.BackgroundColor);
                    return BraneTia.Functions.Common.Rotate(bm, cellInfo.TextOrientation);
                }, MicroChartsFunctionType.Bulletgraph, 0, (int)width, 0));
            }

            m_FormulaOutputs.Add(output);
        }

        /// <summary>
        /// External bullet variant: each argument supplies its own value and ranges, with null
        /// range entries turned into 0, and may override both references, the projection and the
        /// range order; the shared scalars fill in whatever it leaves out. There is no equal-ranges
        /// check here, unlike the formula variant.
        /// </summary>
        internal void AddBulletGraph(SpreadsheetGear.IWorksheet Sheet, List<Point> Cells, MicroBulletArguments Arguments, long colourPerformance, long colour1, long colour2, long colour3, long colour4, long colour5, int bulletGraphType, float width, long colourReference, double valueReference, long colourProjection, double valueProjection, long colourReference2, double valueReference2, double rangeOrders)
        {
            ExternalMicrochartOutput output = new ExternalMicrochartOutput(Sheet, Cells);
            for (int i = 0; i < Arguments.Count; i++)
            {
                MicroBulletArgument Argument = Arguments[i];

                // An argument without a value still adds a null entry so that the renderer at
                // index i stays paired with Cells[i].
                if (!Argument.Value.HasValue)
                {
                    output.Renderers.Add(null);
                    continue;
                }

                double val = Argument.Value.Value;

                double[] qualRange = ConvertNullableToNonNullable(Argument.Ranges);

                double refVal = Argument.Reference1.HasValue ? Argument.Reference1.Value : valueReference;
                double refVal2 = Argument.Reference2.HasValue ? Argument.Reference2.Value : valueReference2;
                double projVal = Argument.Projection.HasValue ? Argument.Projection.Value : valueProjection;
                double rangeOrder = Argument.Reverse.HasValue ? Argument.Reverse.Value : rangeOrders;

                output.Renderers.Add(new RenderInfo(delegate(CellInfo cellInfo)
                {
                    Bitmap bm = BraneTia.Functions.Image.BulletGraph(val, ConvertFontSize(BraneTia.SparkRenderer.ChartType.BulletGraph, cellInfo.FontSize), (int)colourPerformance, qualRange, (int)colour1, (int)colour2, (int)colour3, (int)colour4, (int)colour5, (BraneTia.BulletGraphRenderer.BulletGraphTypeType)bulletGraphType, (float)(int)width, (int)colourReference, refVal, (int)colourProjection, projVal, (int)colourReference2, refVal2, rangeOrder, ExcelColours, cellInfo.BackgroundColor);
                    return BraneTia.Functions.Common.Rotate(bm, cellInfo.TextOrientation);
                }, MicroChartsFunctionType.Bulletgraph, 0, (int)width, 0));
            }
            m_ExternalOutputs.Add(output);    
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Removing first lets a cell be registered again without Dictionary.Add throwing on a
        /// duplicate key; Remove does nothing when the key is absent.
        /// </summary>
        private void AddRenderer(string OutputSheet, int OutputColumn, int OutputRow, RenderHandler rh)
        {
            string reference = FunctionRuntime.GetCellRef(OutputSheet, OutputColumn, OutputRow);

            m_Renderers.Remove(reference);
            m_Renderers.Add(reference, rh);
        }

        /// <summary>
        /// Returns a new bitmap that the caller must dispose, or null when nothing is registered
        /// for the cell. Formatting is read at this moment, so changes to the cell's font, colours
        /// or orientation after registration show up in the image.
        /// </summary>
        internal Bitmap Render(string sheet, int column, int row)
        {
            RenderHandler rh;
            string cell_ref = FunctionRuntime.GetCellRef(sheet, column, row);

            if (m_Renderers.TryGetValue(cell_ref, out rh))
            {
                CellInfo cellInfo = GetCellInfo(sheet, row, column);
                Bitmap bm = rh(cellInfo);
                return bm;
            }
            return null;
        }


        /// <summary>
        /// Writes nothing when no renderer is registered for the cell; the bitmap is disposed once
        /// saved.
        /// </summary>
        internal void Render(string sheet, int column, int row, Stream stream, System.Drawing.Imaging.ImageFormat format)
        {
            using (Bitmap image = Render(sheet, column, row))
            {
                if (image == null)
                {
                    return;
                }
                // Bug 4455 - Seeing that PNG oddness where the first time an image was rendered, it had an error in the PNG
                // it seems that there is some sort of PNG issue with image streams, so that if we have a PNG, and the stream
                //is already active we use a memory stream and then copy it to the actual out stream.
                if (format == System.Drawing.Imaging.ImageFormat.Png && !stream.CanSeek)
                {
                    using (MemoryStream MemStream = new MemoryStream())
                    {
                        image.Save(MemStream, format);
                        MemStream.WriteTo(stream);
                    }
                }
                else
                {
                    image.Save(stream, format);
                }
            }
        }

        /// <summary>
        /// Returns the encoded image as a base64 string in the requested format, or null when no
        /// renderer is registered for the cell.
        /// </summary>
        internal string Render(string sheet, int column, int row, System.Drawing.Imaging.ImageFormat format)
        {
            using (Bitmap bm = Render(sheet, column, row))
            {
                if (bm == null)
                {
                    return null;
                }
                using (MemoryStream ms = new MemoryStream())
                {
                    bm.Save(ms, format);
               
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        /// <summary>
        /// Builds the formatting snapshot that renderers draw with, taking conditional formatting
        /// into account. Any exception while reading the cell is swallowed: fields set before the
        /// failure keep their values and the rest stay at the struct defaults of 0.
        /// </summary>
        private CellInfo GetCellInfo(string sheet, int row, int column)
        {
            CellInfo cellInfo = new CellInfo();

            try
            {
                SpreadsheetGear.IRange r = this.Workbook.Worksheets[sheet].Cells[row, column];
                // The format condition comes from FuncRuntime; when it is null, plain cell
                // formatting is used.
                SpreadsheetGear.IFormatCondition fc = this.FuncRuntime.GetFormatCondition(r);
            
                cellInfo.FontSize = (float)r.Font.Size;
                cellInfo.TextOrientation = r.Orientation;
                // -1 means no conditional font colour; the bar and icon renderers test for this
                // value before overriding their colours.
                cellInfo.ConditionalFontColor = -1;

                if (fc == null)
                {
                    cellInfo.BackgroundColor = BraneTia.Functions.ColorHelper.ToRGB(r.Interior.Color);
                    cellInfo.FontColor = BraneTia.Functions.ColorHelper.ToRGB(r.Font.Color);
                }
                else
                {
                    // Each colour prefers the conditional format's value when that format defines
                    // one and otherwise falls back to the cell's own colour.
                    cellInfo.BackgroundColor = BraneTia.Functions.ColorHelper.ToRGB(fc.Interior.ColorDefined ? fc.Interior.Color : r.Interior.Color);
                    cellInfo.FontColor = BraneTia.Functions.ColorHelper.ToRGB(fc.Font.ColorDefined ? fc.Font.Color : r.Font.Color);

                    // Only a colour the conditional format defines itself is reported as
                    // conditional; a font colour inherited from the cell leaves the field at -1.
                    if (fc.Font.ColorDefined)
                    {
                        cellInfo.ConditionalFontColor = BraneTia.Functions.ColorHelper.ToRGB(fc.Font.Color);
                    }
                }               

                return cellInfo;
            }
            catch
            {
                return cellInfo;
            }
        }

        /// <summary>
        /// Passed to every chart call so the library can resolve palette colours; built from
        /// Workbook.Colors on first use and reused afterwards.
        /// </summary>
        private int[] ExcelColours
        {
            get
            {                 
                if (m_ExcelColours == null)
                {
                    List<int> colors = new List<int>();
                    for (int i = 0; i < Workbook.Colors.Count; i++)
                    {
                        colors.Add(BraneTia.Functions.ColorHelper.ToRGB(Workbook.Colors[i]));
                    }

                    m_ExcelColours = colors.ToArray();                    
                }
                return m_ExcelColours;                
            }
        }

        private void SetChartAttributes(BraneTia.Drawing.Chart chart)
        {
        }

        /// <summary>
        /// Turns values into cumulative boundaries with a leading zero: {2, 3, 5} becomes {0, 2, 5,
        /// 10}, one entry longer than the input.
        /// </summary>
        private double[] GetValueRangesFromValues(double[] values)
        {
            double[] ranges = new double[values.Length + 1];
            double localtot;
            ranges[0] = localtot = 0;
            for (int i = 0; i < values.Length; i++)
            {
                localtot += values[i];
                ranges[i + 1] = localtot;
            }

            return ranges;
        }

        /// <summary>
        /// Returns the last value in a valueRanges array.
        /// </summary>
        private double GetFittingLastValueOfRange(double[] values, int i, int length)
        {
            // The i and length parameters are not read. A null array yields 0, otherwise the final
            // element is returned, so an empty array throws IndexOutOfRangeException.
            if (values == null)
            {
                // OPS-1022: This is how the api processes cells without value. These are considered as 0.
                return 0;
            }
            else
            {
                return values[values.Length - 1];
            }
        }

        /// <summary>
        /// Returns the last value in a valueRanges array.
        /// </summary>
        private double GetFittingLastValueOfRange(double[] values, int i, int length, double defaultValue)
        {
            // Same as the three-argument overload except that a null array yields defaultValue
            // instead of 0.
            if (values == null)
            {
                return defaultValue;
            }
            else
            {
                return values[values.Length - 1];
            }
        }

        /// <summary>
        /// Picks the array for series i out of rows series. With rows 3, an input of one row or of
        /// fewer than three rows gives row 0 to every series, exactly three rows give row i, and
        /// four or more give null. The chosen row is returned as is when its length equals length
        /// or length is 0; otherwise a new one-element array holding its first value is returned.
        /// </summary>
        private double[] GetFittingValueRanges(double[][] valuesArray, int i, int rows, int length)
        {
            double[] ret = null;
            if (valuesArray != null)
            {
                if (valuesArray.Length == 1 || valuesArray.Length < rows)
                {
                    if (valuesArray[0].Length == length || length == 0)
                    {
                        ret = valuesArray[0];
                    }
                    else
                    {
                        // Supports a single value given in place of a range.
                        ret = new double[] { valuesArray[0][0] };
                    }
                }
                else if (valuesArray.Length == rows)
                {
                    if (valuesArray[i].Length == length || length == 0)
                    {
                        ret = valuesArray[i];
                    }
                    else
                    {
                        // Supports a single value given in place of a range.
                        ret = new double[] { valuesArray[i][0] };
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Fits like GetFittingValueRanges with two differences: a mismatched row is reduced to its
        /// last value rather than its first, and when rows is 1 any input uses row 0. So rows 1
        /// with three input rows gives row 0 here but null in GetFittingValueRanges, and row {10,
        /// 20, 30} with length 5 becomes {30}.
        /// </summary>
        private double[] GetFittingLastValueRanges(double[][] valuesArray, int i, int rows, int length)
        {
            double[] returnValue = null;
            if (valuesArray != null)
            {
                if (valuesArray.Length != rows)
                {
                    // Reached only when the counts differ; returning here keeps the per-series
                    // branch below from running for a shared row.
                    if (valuesArray.Length == 1 || valuesArray.Length < rows || rows == 1)
                    {
                        if (valuesArray[0].Length == length || length == 0)
                        {
                            returnValue = valuesArray[0];
                        }
                        else
                        // Supports a single value given in place of a range.
                        {
                            returnValue = new double[] { valuesArray[0][valuesArray[0].Length - 1] };
                        }
                        return returnValue;
                    }
                }

                if (valuesArray.Length == rows)
                {
                    if (valuesArray[i].Length == length || length == 0)
                    {
                        returnValue = valuesArray[i];
                    }
                    else
                    // Supports a single value given in place of a range.
                    {
                        returnValue = new double[] { valuesArray[i][valuesArray[i].Length - 1] };
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Fits in the same way as the four-argument overload, returning null in the same cases.
        /// </summary>
        private double[] GetFittingValueRanges(double[][] valuesArray, int i, int rows, int length, double defaultValue)
        {
            double[] ret = null;
            if (valuesArray != null)
            {
                if (valuesArray.Length == 1 || valuesArray.Length < rows)
                {
                    if (valuesArray[0].Length == length || length == 0)
                    {
                        ret = valuesArray[0];
                    }
                    else
                    {
                        // Supports a single value given in place of a range.
                        ret = new double[] { valuesArray[0][0] };
                    }
                }
                else if (valuesArray.Length == rows)
                {
                    if (valuesArray[i].Length == length || length == 0)
                    {
                        ret = valuesArray[i];
                    }
                    else
                    {
                        // Supports a single value given in place of a range.
                        ret = new double[] { valuesArray[i][0] };
                    }
                }
            }

            return ret;
        }

        #endregion

        /// <summary>
        /// Builds a new palette array on every call rather than reading the cached ExcelColours.
        /// </summary>
        internal int[] GetWorkbookColorsInt()
        {
            int[] colors = new int[this.Workbook.Colors.Count];

            for (int i = 0; i < this.Workbook.Colors.Count; i++)
            {
                colors[i] = BraneTia.Functions.ColorHelper.ToRGB(this.Workbook.Colors[i]);
            }

            return colors;
        }

        /// <summary>
        /// Same palette as GetWorkbookColorsInt, with the RGB integers widened to long.
        /// </summary>
        internal long[] GetWorkbookColorsLong()
        {
            long[] colors = new long[this.Workbook.Colors.Count];

            for (int i = 0; i < this.Workbook.Colors.Count; i++)
            {
                colors[i] = BraneTia.Functions.ColorHelper.ToRGB(this.Workbook.Colors[i]);
            }

            return colors;
        }

        /// <summary>
        /// Each entry is read as a colour index through GetColorFromColorIndex with no default,
        /// then converted to RGB; the result has one entry per argument in the same order.
        /// </summary>
        internal long[] ConvertColors(params long[] Colors)
        {
            long[] colors = new long[Colors.Length];

            for (int i = 0; i < Colors.Length; i++)
            {
                colors[i] = BraneTia.Functions.ColorHelper.ToRGB(GetColorFromColorIndex(Colors[i]));
            }

            return colors;
        }

        internal Color GetColorFromColorIndex(long colorIndex)
        {
            return GetColorFromColorIndex(colorIndex, -1);
        }

        /// <summary>
        /// Colour indexes are 1-based into the workbook palette, so 3 gives Colors[2]. An index
        /// outside the palette below 100 falls back to defaultColorIndex, or to Color.Empty when
        /// that is -1; the fallback is resolved with no further default. From 100 up, 100 is
        /// subtracted and the rest is read as an OLE colour, so 355 gives FromOle(255), pure red.
        /// </summary>
        internal Color GetColorFromColorIndex(long colorIndex, long defaultColorIndex)
        {
            int index = ((int)colorIndex) - 1;

            if (index >= 0 && index < Workbook.Colors.Count)
            {
                return Workbook.Colors[index];
            }
            
            if (colorIndex < 100)
            {
                return defaultColorIndex == -1 ? Color.Empty : GetColorFromColorIndex(defaultColorIndex, -1);
            }

            colorIndex -= 100;
            return ColorTranslator.FromOle((int)colorIndex);
        }

        /// <summary>
        /// Pairs a renderer with the descriptive info the client is notified with; for bar charts
        /// SignalMicroChartAdded also runs the renderer to measure it.
        /// </summary>
        private class RenderInfo
        {
            private RenderHandler m_RenderHandler;
            private MicroChartsFunctionInfo m_FunctionInfo;

            /// <summary>
            /// valueCount, length and scaleFactor are only copied into the function info for the
            /// notification; the drawing itself uses the values captured in the handler's closure.
            /// </summary>
            public RenderInfo(RenderHandler renderHandler, MicroChartsFunctionType functionType, int valueCount, float length, float scaleFactor)
            {
                m_RenderHandler = renderHandler;
                m_FunctionInfo = new MicroChartsFunctionInfo(functionType, valueCount, length, scaleFactor);
            }

            public RenderInfo(RenderHandler renderHandler, MicroChartsFunctionType functionType)
            {
                m_RenderHandler = renderHandler;
                m_FunctionInfo = new MicroChartsFunctionInfo(functionType);
            }

            public RenderHandler RenderHandler
            {
                get
                {
                    return m_RenderHandler; 
                }
                set
                { 
                    m_RenderHandler = value; 
                }
            }

            public MicroChartsFunctionInfo FunctionInfo
            {
                get
                {
                    return m_FunctionInfo;
                }
                set
                {
                    m_FunctionInfo = value;
                }
            }
        }

        /// <summary>
        /// Describes one series set laid out from an address. Although this is a struct with
        /// readonly fields, Renderers is a shared list reference, so adding to a copy taken from a
        /// list indexer, as AddMicroIcon does, changes the same list the stored copy sees.
        /// </summary>
        private struct FormulaMicrochartOutput
        {
            private readonly SpreadsheetGear.IWorksheet m_Sheet;
            private readonly string m_CellReference;
            private readonly bool m_InRows;
            /// <summary>
            /// How far the anchor is moved across the layout direction before placement, used to
            /// put each icon value index in its own column or row.
            /// </summary>
            private readonly int m_OutputOffset;

            private readonly List<RenderInfo> m_Renderers;

            internal FormulaMicrochartOutput(SpreadsheetGear.IWorksheet Sheet, string CellReference, bool InRows)
                : this(Sheet, CellReference, InRows, 0)
            {
            }

            /// <summary>
            /// The renderer list starts empty; the Add methods fill it after construction.
            /// </summary>
            internal FormulaMicrochartOutput(SpreadsheetGear.IWorksheet Sheet, string CellReference, bool InRows, int OutputOffset)
            {
                this.m_Sheet = Sheet;
                this.m_CellReference = CellReference;
                this.m_InRows = InRows;
                this.m_OutputOffset = OutputOffset;

                this.m_Renderers = new List<RenderInfo>();
            }

            internal SpreadsheetGear.IWorksheet Sheet
            {
                get
                {
                    return m_Sheet;
                }
            }

            internal string CellReference
            {
                get
                {
                    return m_CellReference;
                }
            }

            internal bool InRows
            {
                get
                {
                    return m_InRows;
                }
            }

            internal int OutputOffset
            {
                get
                {
                    return m_OutputOffset;
                }
            }      

            internal List<RenderInfo> Renderers
            {
                get
                {
                    return m_Renderers;
                }
            }
        }

        /// <summary>
        /// Pairs an explicit list of cells, with X as the column and Y as the row, with renderers
        /// by index; a null renderer marks a cell to clear. The Cells list is the caller's own list
        /// reference, so changes the caller makes to it later show up at setup time.
        /// </summary>
        private struct ExternalMicrochartOutput
        {
            private readonly SpreadsheetGear.IWorksheet m_Sheet;
            private readonly List<Point> m_Cells;
            private readonly List<RenderInfo> m_Renderers;

            internal ExternalMicrochartOutput(SpreadsheetGear.IWorksheet Sheet, List<Point> Cells)
            {
                this.m_Sheet = Sheet;
                this.m_Cells = Cells;

                this.m_Renderers = new List<RenderInfo>();
            }

            internal SpreadsheetGear.IWorksheet Sheet
            {
                get
                {
                    return m_Sheet;
                }
            }

            internal List<Point> Cells
            {
                get
                {
                    return m_Cells;
                }
            }

            internal List<RenderInfo> Renderers
            {
                get
                {
                    return m_Renderers;
                }
            }
        }

        /// <summary>
        /// Formatting snapshot passed to renderers. Colours are RGB integers from
        /// ColorHelper.ToRGB, TextOrientation is the cell's orientation passed to Rotate, and
        /// ConditionalFontColor is -1 unless a conditional format sets the font colour.
        /// </summary>
        private struct CellInfo
        {
            public float FontSize;
            public int BackgroundColor;
            public int FontColor;
            public int TextOrientation;
            public int ConditionalFontColor;
        }
    }
}
