/*
 * The first part declares event-data classes that record which custom function fired and at which
 * sheet cell, with extra data for query-table calls, links and hidden ranges. The second part
 * declares spreadsheet functions built on MicroChartFunctionBase. Each formula Evaluate reads
 * positional arguments through TryGet helpers that fall back to defaults, derives bounds where
 * needed, and registers a chart with m_renderer. It then writes a marker or custom text into the
 * cell and, when RaiseEvents is set, signals the function runtime. The chart classes also have
 * internal Evaluate overloads that take a cell list, string settings and prebuilt argument
 * objects; these call matching renderer overloads and write no cell result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using EldaRex;
using CubeFormulas;
using static BraneTia.SparkLineRenderer;
using static BraneTia.SparkFormattedRenderer;
using SpreadsheetGear;
using SpreadsheetGear.CustomFunctions;

namespace MeldeTra.Web.SpreadsheetFunctions
{
    #region Event args

    /// <summary>
    /// 自定义函数触发参数类
    /// </summary>
    internal class FunctionFiredEventArgs : EventArgs
    {
        /// <summary>
        /// All four values are set once in the constructor and exposed read-only. Together they
        /// locate the function call: its name, sheet, column and row.
        /// </summary>
        private readonly string m_FunctionName;
        private readonly string m_SheetName;
        private readonly int m_Column;
        private readonly int m_Row;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="FunctionName">函数名</param>
        /// <param name="sheetname">所在工作表名</param>
        /// <param name="Column">所在列号</param>
        /// <param name="Row">所在行号</param>
        internal FunctionFiredEventArgs(string FunctionName, string sheetname, int Column, int Row)
        {
            m_FunctionName = FunctionName;
            m_SheetName = sheetname;
            m_Column = Column;
            m_Row = Row;
        }

        /// <summary>
        /// 函数名
        /// </summary>
        internal string FunctionName
        {
            get
            {
                return m_FunctionName;
            }
        }

        /// <summary>
        /// 所在工作表名
        /// </summary>
        internal string SheetName
        {
            get
            {
                return m_SheetName;
            }
        }

        /// <summary>
        /// 所在列
        /// </summary>
        internal int Column
        {
            get
            {
                return m_Column;
            }
        }

        /// <summary>
        /// 所在行
        /// </summary>
        internal int Row
        {
            get
            {
                return m_Row;
            }
        }
    }

    /// <summary>
    /// 自定义函数Param触发参数
    /// </summary>
    internal class ParamLinkEventArgs : FunctionFiredEventArgs
    {
        /// <summary>
        /// Unlike the base class data, the link can be replaced through the public setter after
        /// construction.
        /// </summary>
        private SpreadsheetFunctions.MicroChartFunctions.Link _link;
        /// <summary>
        /// Param参数对象
        /// </summary>
        public SpreadsheetFunctions.MicroChartFunctions.Link Link
        {
            get { return _link; }
            set { _link = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="FunctionName">函数名</param>
        /// <param name="sheetname">所在工作表名</param>
        /// <param name="Column">所在列号</param>
        /// <param name="Row">所在行号</param>
        /// <param name="link">Link连接</param>
        internal ParamLinkEventArgs(string FunctionName, string sheetname, int Column, int Row, SpreadsheetFunctions.MicroChartFunctions.Link link)
            : base(FunctionName, sheetname, Column, Row)
        {
            _link = link;
        }
    }

    /// <summary>
    /// SQLCUBE查询触发参数类
    /// </summary>
    internal class QueryTableFunctionFiredEventArgs : FunctionFiredEventArgs
    {
        /// <summary>
        /// The SQL text and query table names are fixed at construction. The parameter name, value
        /// and return value have setters, so code that handles the event can change them.
        /// </summary>
        private readonly string m_Sql;
        private readonly string m_QueryTableSheetName;
        private readonly string m_QueryTableName;
        private string m_ParamName;
        private object m_Value;
        private object m_ReturnValue;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="FunctionName">函数名</param>
        /// <param name="sheetname">所在工作表名</param>
        /// <param name="Column">所在列号</param>
        /// <param name="Row">所在行号</param>
        /// <param name="QueryTableSheetName">QueryTable名所在的工作表名</param>
        /// <param name="QueryTableName">QueryTable名</param>
        /// <param name="Sql">SQL语句</param>
        /// <param name="ParmanName">参数名</param>
        /// <param name="Value">值</param>
        /// <param name="returnValue">返回值</param>
        internal QueryTableFunctionFiredEventArgs(string FunctionName, string sheetname, int Column, int Row, string QueryTableSheetName, string QueryTableName, string Sql, string ParmanName, object Value, object returnValue)
            : base(FunctionName, sheetname, Column, Row)
        {
            m_QueryTableName = QueryTableName;
            m_QueryTableSheetName = QueryTableSheetName;
            m_Sql = Sql;
            m_ParamName = ParmanName;
            m_Value = Value;
            m_ReturnValue = returnValue;
        }

        /// <summary>
        /// SQL语句
        /// </summary>
        internal string Sql
        {
            get
            {
                return m_Sql;
            }
        }

        /// <summary>
        /// QueryTable名所在的工作表名
        /// </summary>
        internal string QueryTableSheetName
        {
            get
            {
                return m_QueryTableSheetName;
            }
        }

        /// <summary>
        /// QueryTable名
        /// </summary>
        internal string QueryTableName
        {
            get
            {
                return m_QueryTableName;
            }
        }

        /// <summary>
        /// 参数名
        /// </summary>
        internal string ParamName
        {
            get
            {
                return m_ParamName;
            }
            set
            {
                m_ParamName = value;
            }
        }

        internal object Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }

        internal object ReturnValue
        {
            get
            {
                return m_ReturnValue;
            }
            set
            {
                m_ReturnValue = value;
            }
        }
    }

    /// <summary>
    /// Carries a worksheet, an index on it and a hidden flag, all fixed at construction.
    /// </summary>
    internal class RangeHiddenEventArgs : EventArgs
    {
        private readonly IWorksheet m_WorkSheet;
        private readonly int m_Index;
        private readonly bool m_Hidden;

        internal RangeHiddenEventArgs(IWorksheet WorkSheet, int Index, bool Hidden)
        {
            m_WorkSheet = WorkSheet;
            m_Index = Index;
            m_Hidden = Hidden;
        }

        internal IWorksheet WorkSheet
        {
            get
            {
                return m_WorkSheet;
            }
        }

        internal int Index
        {
            get
            {
                return m_Index;
            }
        }

        internal bool Hidden
        {
            get
            {
                return m_Hidden;
            }
        }
    }
    #endregion Event args
}

namespace MeldeTra.Web.SpreadsheetFunctions.MicroChartFunctions
{
    #region CustomFunctions

    #region CMicroLine
    internal class CMicroLine : MicroChartFunctionBase
    {
        /// <summary>
        /// Formula layout: 0 data, 1 orientation, 2 text taken from the formula, 3 to 16 colors,
        /// line type, size and band settings, 17 reference values, 18 and 19 bounds, 20 to 22
        /// missing-value settings and text, 23 chartRange. Absent arguments take the defaults given
        /// in each call.
        /// </summary>
        public override void Evaluate(IArguments arguments, IValue result)
        {
            #region 参数获取
            // Argument 2 is taken from the formula text rather than from its evaluated value, and
            // it reaches the renderer in the slot marked sql.
            string values = GetArgument(arguments.CurrentFormula, arguments.CurrentFunctionName, 2);
            int c;
            // Argument 1 equal to 1, which is also the default when it is absent, makes dots true.
            // Any other value makes it false. The flag goes to the data reader and to the renderer
            // as the horizontal/vertical switch.
            TryGetArgumentInt(arguments, 1, 1, out c);
            bool dots = c == 1;
            int c_lineC;
            // Color arguments default to -1 when they are absent.
            TryGetArgumentColorInt(arguments, 3, -1, out c_lineC);
            int c_lineS;
            TryGetArgumentColorInt(arguments, 4, -1, out c_lineS);
            int c_negs;
            TryGetArgumentColorInt(arguments, 5, -1, out c_negs);
            int c_max;
            TryGetArgumentInt(arguments, 6, -1, out c_max);
            
            int lineType;
            TryGetArgumentInt(arguments, 7, 1, out lineType);
            int size;
            TryGetArgumentInt(arguments, 8, 1, out size);
            int c_Hve;
            TryGetArgumentColorInt(arguments, 9, -1, out c_Hve);
            int c_Hre;
            TryGetArgumentColorInt(arguments, 10, -1, out c_Hre);
            int c_Lve;
            TryGetArgumentColorInt(arguments, 11, -1, out c_Lve);
            int c_Lre;
            TryGetArgumentColorInt(arguments, 12, -1, out c_Lre);
            int c_Hn;
            // The return value records whether argument 13 was supplied. Only then are the band
            // ranges at 14 and 15 read. Otherwise both band arrays stay null and HFull and LFull
            // stay false.
            bool normalb = TryGetArgumentColorInt(arguments, 13, -1, out c_Hn);
            int c_marker;
            // Argument 16 being supplied likewise enables reading reference values from argument
            // 17.
            bool normalbM = TryGetArgumentColorInt(arguments, 16, -1, out c_marker);
            double dHFull;
            // normalH and normalL record whether bounds were given explicitly at 18 and 19. The
            // chartRange step below only fills a bound whose flag is still false.
            bool normalH = TryGetArgumentDouble(arguments, 18, -1, out dHFull);
            double dLFull;
            bool normalL = TryGetArgumentDouble(arguments, 19, -1, out dLFull);

            int _mvh;
            TryGetArgumentColorInt(arguments, 20, -1, out _mvh);
            int _c_mvh;
            TryGetArgumentInt(arguments, 21, 1, out _c_mvh);
            string _txtmvh;
            TryGetArgumentString(arguments, 22, "", out _txtmvh);
            int chartRange = 0;
            // chartRange 1 asks for bounds taken from the data. The default 0 leaves them as
            // supplied.
            TryGetArgumentInt(arguments, 23, 0, out chartRange);
           
            double[][] normalBH = null;
            double[][] normalBL = null;
            bool HFull = false;
            bool LFull = false;
            if (normalb)
            {
                TryGetArgumentNormalBandArray(arguments, 14, out HFull, out normalBH);
                TryGetArgumentNormalBandArray(arguments, 15, out LFull, out normalBL);
            }
            double[][] references = null;
            bool isAvg = false;
            if (normalbM)
            {
                // Argument 17 is read as an array of reference values. If it is instead the text
                // @AVG, in any letter case because of ToUpper, isAvg is set.
                references = GetValuesInArrays(arguments, 17, true, false);
                string temp;
                if (arguments[17].IsText
                      && TryGetArgumentString(arguments, 17, "", out temp)
                      && temp.ToUpper() == "@AVG")
                {
                    isAvg = true;
                }
            }
            // AllReferenceLine is kept unless argument 16 was supplied and argument 17 was @AVG,
            // which selects the average line.
            ReferenceLineTypeValues refLineType = ReferenceLineTypeValues.AllReferenceLine;
            if (normalbM)
            {
                if (isAvg)
                {
                    refLineType = ReferenceLineTypeValues.AveRefenceLine;
                }
            }
            #region 读取参数值
            // The data in argument 0 is read as nullable doubles, so the scan below can skip
            // entries without a value.
            Nullable<double>[][] readingd//判断输入数据：横向、纵向
               = GetNullableValuesInArrays(arguments, 0, dots, true);

            #region 自动计算Max和Min的值
            double dHAuto = double.MaxValue;
            double dLAuto = double.MinValue;
            // Only entries with HasValue take part. If none exist, the starting extremes
            // double.MaxValue and double.MinValue are what get assigned. A bound is replaced only
            // when it was not supplied at 18 or 19, and its flag is then set so the renderer uses
            // it.
            if (chartRange == 1)
            {
                for (int i = 0; i < readingd.Length; i++)
                {
                    for (int j = 0; j < readingd[i].Length; j++)
                    {
                        if (readingd[i][j].HasValue)
                        {
                            if (dHAuto > readingd[i][j].Value)
                            {
                                dHAuto = readingd[i][j].Value;
                            }

                            if (dLAuto < readingd[i][j].Value)
                            {
                                dLAuto = readingd[i][j].Value;
                            }
                        }
                    }
                }
                if (!normalH)
                {
                    dHFull = dHAuto;
                    normalH = true;
                }
                if (!normalL)
                {
                    dLFull = dLAuto;
                    normalL = true;
                }
            } 
            #endregion

            #endregion

            #endregion

            #region 添加微线现实
            // Every setting goes to the renderer in one call. The integer from argument 21 is cast
            // directly to MissingValueHandlingType, and _mvh, read as a color, goes with it.
            m_renderer.AddSparkLine(
                arguments.CurrentWorksheet,
                values,//sql
                dots,//horizontal/vertical
                readingd,//value
                c_lineC,//色
                c_lineS,//色
                c_negs,//色
                c_max,//色
                (LineTypeValues)lineType,
                size,
                c_Hve,//max virtual
                c_Hre,//max real
                c_Lve,//min virtural
                c_Lre,//min real
                c_Hn,//normalband color
                HFull,
                normalBH,//value
                LFull,
                normalBL,//value
                0d,
                c_marker,//references color
                refLineType,
                references,//value
                normalH,
                dHFull,
                normalL,
                dLFull,
                (MissingValueHandlingType)_c_mvh,
                _mvh);
            // After the chart is registered, the argument error state is cleared. The cell then
            // gets argument 22 as its text, or the marker {CMicroLine} when that argument is empty
            // or absent.
            arguments.ClearError();
            if (_txtmvh != "")
            {
                result.Text = _txtmvh;
            }
            else
            {
                result.Text = "{CMicroLine}";
            } 
            #endregion

            // When RaiseEvents is set, the runtime is told about the call only after the result
            // has been written.
            if (RaiseEvents)
            {
                Renderer.FuncRuntime.SignalFunctionCalled(this, arguments);
            }
        }

        /// <summary>
        /// Applies line-chart settings to a list of cells whose data is already in Arguments.
        /// FormulaParamters holds only settings as strings, each at its formula index minus 3:
        /// formula argument 3 is index 0 here and 23 is index 20. There is no slot for data,
        /// orientation or sql text.
        /// </summary>
        internal void Evaluate(IWorksheet sheet, List<Point> Cells, List<string> FormulaParamters, MicroLineArguments Arguments)
        {
            #region 区域格式参数
            int c_lineC;
            TryGetArgumentColorInt(FormulaParamters, 0, -1, out c_lineC);
            int c_lineS;
            TryGetArgumentColorInt(FormulaParamters, 1, -1, out c_lineS);
            int c_negs;
            TryGetArgumentColorInt(FormulaParamters, 2, -1, out c_negs);
            int c_max;
            TryGetArgumentColorInt(FormulaParamters, 3, -1, out c_max);
            int lineType;
            TryGetArgumentInt(FormulaParamters, 4, 1, out lineType);
            int size;
            TryGetArgumentInt(FormulaParamters, 5, 1, out size);
            int c_Hve;
            TryGetArgumentColorInt(FormulaParamters, 6, -1, out c_Hve);
            int c_Hre;
            TryGetArgumentColorInt(FormulaParamters, 7, -1, out c_Hre);
            int c_Lve;
            TryGetArgumentColorInt(FormulaParamters, 8, -1, out c_Lve);
            int c_Lre;
            TryGetArgumentColorInt(FormulaParamters, 9, -1, out c_Lre);
            int c_Hn;
            TryGetArgumentColorInt(FormulaParamters, 10, -1, out c_Hn);
            int c_marker;
            // As in the formula overload, the return values show whether the marker color and the
            // two bounds were supplied.
            bool normalbM = TryGetArgumentColorInt(FormulaParamters, 13, -1, out c_marker);
            double dHFull;
            bool normalH = TryGetArgumentDouble(FormulaParamters, 15, -1, out dHFull);
            double dLFull;
            bool normalL = TryGetArgumentDouble(FormulaParamters, 16, -1, out dLFull);

            int _mvh;
            TryGetArgumentColorInt(FormulaParamters, 17, -1, out _mvh);
            int _c_mvh;
            TryGetArgumentInt(FormulaParamters, 18, 1, out _c_mvh);
            string _txtmvh;
            TryGetArgumentString(FormulaParamters, 19, "", out _txtmvh);
            int chartRange = 0;
            TryGetArgumentInt(FormulaParamters, 20, 0, out chartRange);

            double[][] normalBH = null;
            double[][] normalBL = null;
            bool HFull;
            bool LFull;
            // The band ranges are read whether or not the band color at index 10 was supplied,
            // unlike the formula overload.
            TryGetArgumentNormalBand(FormulaParamters, 11, out HFull, out normalBH);
            TryGetArgumentNormalBand(FormulaParamters, 12, out LFull, out normalBL);

            double[][] references = null;
            bool isAvg = false;
            ReferenceLineTypeValues refLineType = ReferenceLineTypeValues.AllReferenceLine;
            if (normalbM)
            {
                if (isAvg)
                {
                    refLineType = ReferenceLineTypeValues.AveRefenceLine;
                }
            }
            #endregion
            #region 自动计算Max和Min的值
            // With chartRange 1, both bounds are always taken from the data, even when indexes 15
            // and 16 supplied them. Null Values arrays and null entries are skipped.
            if (chartRange == 1)
            {
                double Max = double.MaxValue;
                double Min = double.MinValue;

                for (int i = 0; i < Arguments.Count; i++)
                {
                    Nullable<double>[] sd = Arguments[i].Values;
                    if (sd != null)
                    {
                        for (int j = 0; j < sd.Length; j++)
                        {
                            Nullable<double> item = sd[j];
                            if (item.HasValue)
                            {
                                if (Max > item.Value)
                                {
                                    Max = item.Value;
                                }

                                if (Min < item.Value)
                                {
                                    Min = item.Value;
                                }
                            }
                        }

                    }
                }
                dLFull = Min;
                normalL = true;
                dHFull = Max;
                normalH = true;
            } 
            #endregion

            // This renderer overload takes the cell list and argument object in place of the sheet
            // text, orientation and value arrays.
            m_renderer.AddSparkLine(
                sheet,
                Cells,
                Arguments,
                c_lineC,//色
                c_lineS,//色
                c_negs,//色
                c_max,//色
                (LineTypeValues)lineType,
                size,
                c_Hve,//max virtual
                c_Hre,//max real
                c_Lve,//min virtural
                c_Lre,//min real
                c_Hn,//normalband color
                HFull,
                normalBH,//value
                LFull,
                normalBL,//value
                0d,
                c_marker,//references color
                refLineType,
                references,//value
                normalH,
                dHFull,
                normalL,
                dLFull,
                (MissingValueHandlingType)_c_mvh,
                _mvh);
        }

        /// <summary>
        /// Invariant volatility tells SpreadsheetGear the result depends only on the arguments.
        /// </summary>
        internal CMicroLine()
            : base("CMicroLine", Volatility.Invariant, SpreadsheetGear.CustomFunctions.ValueType.Number)
        {
        }
    }
    #endregion

    #region CMicroWinLose
    internal class CMicroWinLose : MicroChartFunctionBase
    {
        /// <summary>
        /// Reads data at 0, orientation at 1 and the win, lose and zero colors at 3 to 5, then
        /// registers a win/lose chart. Argument 6 defaults to null rather than empty text, so any
        /// supplied value, even empty text, replaces the {CMicroWinLose} marker.
        /// </summary>
        public override void Evaluate(IArguments arguments, IValue result)
        {
            string values = GetArgument(arguments.CurrentFormula, arguments.CurrentFunctionName, 2);
            int c;
            TryGetArgumentInt(arguments, 1, 1, out c);
            bool dots = c == 1;

            int winC;
            TryGetArgumentColorInt(arguments, 3, -1, out winC);
            
            int loseC;
            TryGetArgumentColorInt(arguments, 4, -1, out loseC);
            
            int zeroC;
            TryGetArgumentColorInt(arguments, 5, -1, out zeroC);
            
            string _txtwl;
            TryGetArgumentString(arguments, 6, null, out _txtwl);
            // Unlike CMicroLine, the data is read as plain doubles without nulls.
            double[][] readingd
                = GetValuesInArrays(arguments, 0, dots, true);
            m_renderer.AddMicroWinLose(
                arguments.CurrentWorksheet,
                values,//sql
                dots,//horizontal/vertical
                readingd,
                winC,
                loseC,
                zeroC);
            if (_txtwl == null)
            {
                result.Text = "{CMicroWinLose}";
            }
            else
            {
                result.Text = _txtwl;
            }

            if (RaiseEvents)
            {
                Renderer.FuncRuntime.SignalFunctionCalled(this, arguments);
            }
        }

        /// <summary>
        /// The colors sit at indexes 0 to 2, which are the formula's 3 to 5 shifted by three. No
        /// cell text is produced.
        /// </summary>
        internal void Evaluate(IWorksheet sheet, List<Point> Cells, List<string> FormulaParamters, MicroWinLoseArguments Arguments)
        {
            int winC;
            TryGetArgumentColorInt(FormulaParamters, 0, -1, out winC);

            int loseC;
            TryGetArgumentColorInt(FormulaParamters, 1, -1, out loseC);

            int zeroC;
            TryGetArgumentColorInt(FormulaParamters, 2, -1, out zeroC);

            m_renderer.AddMicroWinLose(
                sheet,
                Cells,
                Arguments,
                winC,
                loseC,
                zeroC);
        }

        internal CMicroWinLose()
            : base("CMicroWinLose", Volatility.Invariant, SpreadsheetGear.CustomFunctions.ValueType.Number)
        {
        }
    } 
    #endregion

    #region CMicroBar
    internal class CMicroBar : MicroChartFunctionBase
    {
        /// <summary>
        /// Reads up to 26 arguments, works out the value range, optionally draws an axis whose text
        /// becomes the cell result, and then registers the bar chart with that range. Argument 4 is
        /// the height, default 10.
        /// </summary>
        public override void Evaluate(IArguments arguments, IValue result)
        {
            string values = GetArgument(arguments.CurrentFormula, arguments.CurrentFunctionName, 2);
            int c;
            TryGetArgumentInt(arguments, 1, 1, out c);
            bool dots = c == 1;

            int c_h;
            TryGetArgumentInt(arguments, 3, -1, out c_h);
            // c_h, and c_h1 later, become flags only when the argument is exactly 1. The default
            // -1 and every other value give false.
            bool HH = c_h == 1;
            int posC;
            long h;
            TryGetArgumentLong(arguments, 4, 10, out h);
            TryGetArgumentColorInt(arguments, 5, 17, out posC);

            int negC;
            TryGetArgumentColorInt(arguments, 6, 18, out negC);

            int hveC;
            TryGetArgumentColorInt(arguments, 7, 19, out hveC);

            int hreC;
            TryGetArgumentColorInt(arguments, 8, 20, out hreC);

            int lveC;
            TryGetArgumentColorInt(arguments, 9, 21, out lveC);

            int lreC;
            TryGetArgumentColorInt(arguments, 10, 22, out lreC);

            int rightC;
            TryGetArgumentColorInt(arguments, 11, 23, out rightC);

            int downC;
            TryGetArgumentColorInt(arguments, 12, 24, out downC);

            int original;
            TryGetArgumentInt(arguments, 13, 1, out original);

            int lineC;
            TryGetArgumentColorInt(arguments, 14, 1, out lineC);

            string format;
            TryGetArgumentString(arguments, 15, "0.00", out format);

            string fontFamily;
            TryGetArgumentString(arguments, 16, "Arial", out fontFamily);

            float fontSize;
            TryGetArgumentFloat(arguments, 17, 10, out fontSize);

            int c_h1;
            TryGetArgumentInt(arguments, 18, -1, out c_h1);
            bool hh1 = c_h1 == 1;

            int mistake;
            TryGetArgumentInt(arguments, 19, 0, out mistake);

            int mistakeC;

            double Min, Max, Unit;
            // Each call returns whether that value was supplied. Only missing bounds are filled
            // from the data below, and a missing unit reaches the axis as !norUnit.
            bool norMin = TryGetArgumentDouble(arguments, 20, 0, out Min);
            bool norMax = TryGetArgumentDouble(arguments, 21, 0, out Max);
            bool norUnit = TryGetArgumentDouble(arguments, 22, 0, out Unit);
            TryGetArgumentInt(arguments, 23, 0, out mistakeC);

            string mistakeF;
            TryGetArgumentString(arguments, 24, "0.0", out mistakeF);

            string value;
            TryGetArgumentString(arguments, 25, "", out value);

            double[][] readingd
                = GetValuesInArrays(arguments, 0, dots, false);

            double lowest = 0;
            double highest = 0;
            // Bounds come from running sums per row, so they fit stacked bars. Example: the row
            // [3, -2, 4] gives positive sums 3 then 7 and a negative sum of -2, so Min is -2 and
            // Max is 7. Because both start at 0, the range always includes 0.
            if (!norMin || !norMax)
            {
                for (int i = 0; i < readingd.Length; i++)
                {
                    double positive = 0;
                    double negtive = 0;
                    for (int j = 0; j < readingd[i].Length; j++)
                    {
                        // Zero falls into the negative branch, where it adds nothing.
                        if (readingd[i][j] > 0)
                        {
                            positive += readingd[i][j];
                        }
                        else
                        {
                            negtive += readingd[i][j];
                        }
                        if (positive > highest)
                        {
                            highest = positive;
                        }

                        if (negtive < lowest)
                        {
                            lowest = negtive;
                        }

                    }
                }

                if (!norMin)
                {
                    Min = lowest;
                }

                if (!norMax)
                {
                    Max = highest;
                }
            }

            // Equal bounds, for example all-zero data with no explicit bounds, are widened to 0
            // and 1 so the range has non-zero width.
            if (Min == Max)
            {
                Min = 0.000;
                Max = 1.000;
            }

            // A nonzero argument 19 requests an axis. AddMicroAxis gets the cell position and
            // returns the cell's text. Min and Max go by ref, so the values it leaves in them are
            // the ones AddMicroBar receives, which is why the axis call comes first.
            if (mistake != 0)
            {
                result.Text = m_renderer.AddMicroAxis(
                    arguments.CurrentWorksheet,
                    arguments.CurrentColumn,
                    arguments.CurrentRow,
                    ref Min,
                    ref Max,
                    Unit,
                    h,
                    mistake,
                    true,
                    !norUnit,
                    mistakeC,
                    mistakeF,
                    value);
            }
            else
            {
                // Without an axis, argument 25 is the text, or the {CMicroBar} marker when it is
                // empty or absent.
                if (value != "")
                {
                    result.Text = value;
                }
                else
                {
                    result.Text = "{CMicroBar}";
                }
            }

            m_renderer.AddMicroBar(
                arguments.CurrentWorksheet,
                values,//sql
                dots,//horizontal/vertical
                readingd,
                h,//height
                posC,
                negC,
                hveC,
                hreC,
                lveC,
                lreC,
                rightC,
                downC,
                original,
                lineC,
                format,
                fontFamily,
                fontSize,
                HH,
                hh1,
                Min,
                Max);

            if (RaiseEvents)
            {
                Renderer.FuncRuntime.SignalFunctionCalled(this, arguments);
            }
        }

        /// <summary>
        /// Reads the same settings as the formula overload, in the same order, from
        /// FormulaParamters. index starts at 0 for the formula's argument 3 and is incremented
        /// after each read, so inserting a setting shifts every later one.
        /// </summary>
        internal void Evaluate(IWorksheet sheet,
            List<Point> AxisCells,
            List<Point> Cells,
            List<string> FormulaParamters,
            MicroBarArguments Arguments)
        {
            int index = 0;
            int c_h;
            TryGetArgumentInt(FormulaParamters, index, -1, out c_h);
            bool HH = c_h == 1;
            index++;
            long h;
            TryGetArgumentLong(FormulaParamters, index, 10, out h);
            index++;
            int posC;
            TryGetArgumentColorInt(FormulaParamters, index, 17, out posC);
            index++;
            int negC;
            TryGetArgumentColorInt(FormulaParamters, index, 18, out negC);
            index++;
            int hveC;
            TryGetArgumentColorInt(FormulaParamters, index, 19, out hveC);
            index++;
            int hreC;
            TryGetArgumentColorInt(FormulaParamters, index, 20, out hreC);
            index++;
            int lveC;
            TryGetArgumentColorInt(FormulaParamters, index, 21, out lveC);
            index++;
            int lreC;
            TryGetArgumentColorInt(FormulaParamters, index, 22, out lreC);
            index++;
            int rightC;
            TryGetArgumentColorInt(FormulaParamters, index, 23, out rightC);
            index++;
            int downC;
            TryGetArgumentColorInt(FormulaParamters, index, 24, out downC);
            index++;
            int original;
            TryGetArgumentInt(FormulaParamters, index, 1, out original);
            index++;
            int lineC;
            TryGetArgumentColorInt(FormulaParamters, index, 1, out lineC);
            index++;

            string format;
            TryGetArgumentString(FormulaParamters, index, "0.00", out format);
            index++;

            string fontFamily;
            TryGetArgumentString(FormulaParamters, index, "Arial", out fontFamily);
            index++;

            float fontSize;
            TryGetArgumentFloat(FormulaParamters, index, 10, out fontSize);
            index++;

            int c_h1;
            TryGetArgumentInt(FormulaParamters, index, -1, out c_h1);
            bool hh1 = c_h1 == 1;
            index++;

            int mistake;
            TryGetArgumentInt(FormulaParamters, index, 0, out mistake);
            index++;

            double Min, Max, Unit;
            bool norMin;
            // Minimum, maximum and unit set on Arguments take priority over the string settings
            // and count as supplied. index still advances, so later settings stay aligned.
            if (Arguments.Minimum.HasValue)
            {
                norMin = true;
                Min = Arguments.Minimum.Value;
            }
            else
            {
                norMin = TryGetArgumentDouble(FormulaParamters, index, 0, out Min);
            }
            index++;

            bool norMax;
            if (Arguments.Maximum.HasValue)
            {
                norMax = true;
                Max = Arguments.Maximum.Value;
            }
            else
            {
                norMax = TryGetArgumentDouble(FormulaParamters, index, 0, out Max);
            }
            index++;

            bool norUnit;
            if (Arguments.Unit.HasValue)
            {
                norUnit = true;
                Unit = Arguments.Unit.Value;
            }
            else
            {
                norUnit = TryGetArgumentDouble(FormulaParamters, index, 0, out Unit);
            }
            index++;

            int mistakeC;
            TryGetArgumentInt(FormulaParamters, index, 0, out mistakeC);
            index++;

            string mistakeF;
            TryGetArgumentString(FormulaParamters, index, "0.0", out mistakeF);
            index++;

            string mistakeV;
            TryGetArgumentString(FormulaParamters, index, "", out mistakeV);

            double lowest = 0;
            double highest = 0;
            if (!norMin || !norMax)
            {
                for (int i = 0; i < Arguments.Count; i++)
                {
                    double dPos = 0;
                    double dNeg = 0;
                    // A null entry fails the lifted > 0 comparison, lands in the negative branch
                    // and adds 0 through GetValueOrDefault.
                    for (int j = 0; j < Arguments[i].Values.Length; j++)
                    {
                        if (Arguments[i].Values[j] > 0)
                        {
                            dPos += Arguments[i].Values[j].Value;
                        }
                        else
                        {
                            dNeg += Arguments[i].Values[j].GetValueOrDefault();
                        }
                        if (dPos > highest)
                        {
                            highest = dPos;
                        }

                        if (dNeg < lowest)
                        {
                            lowest = dNeg;
                        }
                    }
                }
                if (!norMin)
                {
                    Min = lowest;
                }

                if (!norMax)
                {
                    Max = highest;
                }
            }

            // Same widening as the formula overload: equal bounds become 0 and 1.
            if (Min == Max)
            {
                Min = 0.000;
                Max = 1.000;
            }

            // The axis is drawn over AxisCells and its returned text is not used. Min and Max
            // again go by ref before the bars are added.
            if (mistake != 0)
            {
                m_renderer.AddMicroAxis(
                    sheet,
                    AxisCells,
                    ref Min,
                    ref Max,
                    Unit,
                    h,
                    mistake,
                    true,
                    !norUnit,
                    mistakeC,
                    mistakeF,
                    mistakeV);
            }

            m_renderer.AddMicroBar(
                sheet,
                Cells,
                Arguments,
                h,//height
                posC,
                negC,
                hveC,
                hreC,
                lveC,
                lreC,
                rightC,
                downC,
                original,
                lineC,
                format,
                fontFamily,
                fontSize,
                HH,
                hh1,
                Min,
                Max);
        }

        internal CMicroBar()
            : base("CMicroBar", Volatility.Invariant, SpreadsheetGear.CustomFunctions.ValueType.Number)
        {
        }
    }
    #endregion

    #region RowVisible
    internal class RowVisible : MicroChartFunctionBase
    {
        /// <summary>
        /// All the work, including setting the cell result, is delegated to the runtime's
        /// SetRowVisible.
        /// </summary>
        public override void Evaluate(IArguments arguments, IValue result)
        {
            Renderer.FuncRuntime.SetRowVisible(arguments, result);

            if (RaiseEvents)
            {
                Renderer.FuncRuntime.SignalFunctionCalled(this, arguments);
            }
        }

        internal RowVisible()
            : base("RowVisible", Volatility.Invariant, SpreadsheetGear.CustomFunctions.ValueType.Text)
        {
        }
    }
    #endregion

    #region MDX
    internal class MDX : MicroChartFunctionBase
    {
        /// <summary>
        /// Argument 0 is taken from the formula text as a cell reference and resolved on the
        /// workbook sheet with the current sheet's name. The cube member tag at that cell is then
        /// looked up, and the path it outputs becomes the text result.
        /// </summary>
        public override void Evaluate(IArguments arguments, IValue result)
        {
            string path = string.Empty;
            CubeMemberTag tag = null;
            try
            {
                string cellref = GetArgument(arguments.CurrentFormula, "MDX", 0);
                IRange range
                    = Renderer.FuncRuntime.WorkbookProvider.Websheet.Book.Sheets[arguments.CurrentWorksheet.Name].GetRange(cellref);
                if (range != null)
                {
                    tag = Renderer.FuncRuntime.WorkbookProvider.Websheet.Book.GetCubeMemberTag(
                        range.Row,
                        range.Column,
                        range.Worksheet.Name,
                        out path);
                }
            }
            catch
            {
            }

            // Any failure in the lookup above leaves tag null, so the cell shows #N/A instead of
            // the exception propagating.
            if (tag != null)
            {
                result.Text = path;
            }
            else
            {
                result.Error = ValueError.NA;
            }

            if (RaiseEvents)
            {
                Renderer.FuncRuntime.SignalFunctionCalled(this, arguments);
            }
        }

        internal MDX()
            : base("MDX", Volatility.Context, SpreadsheetGear.CustomFunctions.ValueType.Number)
        {
        }
    }
    #endregion

    #region MeldeTraInfo
    internal class MeldeTraInfo : MicroChartFunctionBase
    {
        /// <summary>
        /// Argument 0, lower-cased, selects which information to return. With no arguments, it
        /// defaults to license.
        /// </summary>
        public override void Evaluate(IArguments arguments, IValue result)
        {
            try
            {
                string infoFlag = "license";
                if (arguments.Count > 0)
                {
                    infoFlag = arguments[0].Text.ToLower();
                }

                switch (infoFlag)
                {
                    case "session":
                        // Outside an HTTP request, nothing is written for session or user.
                        if (System.Web.HttpContext.Current != null)
                        {
                            result.Text = System.Web.HttpContext.Current.Session.SessionID;
                        }

                        break;
                    case "user":
                        if (System.Web.HttpContext.Current != null)
                        {
                            result.Text = System.Web.HttpContext.Current.User.Identity.Name;

                        }

                        break;
                    case "license":
                        result.Text = EldaRex.ConnectionManager.Instance.ShowInfo();
                        break;
                    case "concurrentusers":
                        result.Text = EldaRex.ConnectionManager.Instance.ConcurrentUsers().ToString();
                        break;
                    // An unrecognized key returns the literal text #Args rather than an error
                    // value.
                    default:
                        result.Text = "#Args";
                        break;
                }
            }
            catch
            {
                // Any exception from reading the argument or querying the sources becomes #N/A.
                result.Error = ValueError.NA;
            }

            if (RaiseEvents)
            {
                Renderer.FuncRuntime.SignalFunctionCalled(this, arguments);
            }
        }

        /// <summary>
        /// Volatile makes SpreadsheetGear recalculate the function on every calculation, so
        /// session, user and user counts are read fresh each time.
        /// </summary>
        internal MeldeTraInfo()
            : base("MeldeTraInfo", Volatility.Volatile, SpreadsheetGear.CustomFunctions.ValueType.Number)
        {
        }
    }
    #endregion

    #region MicroWinLose
    internal class MicroWinLose : MicroChartFunctionBase
    {
        public override void Evaluate(IArguments arguments, IValue result)
        {
            // Data is read as horizontal arrays, and only the first array, readings[0], is charted
            // at the formula's own cell. The text the renderer returns becomes the cell result.
            double[][] readings = GetValuesInArrays(arguments, 0, true, true);
            string text = m_renderer.AddMicroWinLose(
                arguments.CurrentWorksheet,
                arguments.CurrentColumn,
                arguments.CurrentRow,
                readings[0]);

            result.Text = text;
            if (RaiseEvents)
            {
                Renderer.FuncRuntime.SignalFunctionCalled(this, arguments);
            }
        }

        internal MicroWinLose()
            : base("MicroWinLose", Volatility.Invariant, SpreadsheetGear.CustomFunctions.ValueType.Number)
        {
        }
    }
    #endregion MicroWinLose

    #endregion CustomFunctions
}
