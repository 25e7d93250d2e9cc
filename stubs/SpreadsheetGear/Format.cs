// Stand-in for SpreadsheetGear's cell formatting objects (IFont, IInterior, IBorders, IFormatConditions, ICharacters,
// IHyperlinks), read and written through EPPlus styles.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.ConditionalFormatting;
using OfficeOpenXml.ConditionalFormatting.Contracts;
using OfficeOpenXml.Style;
using OfficeOpenXml.Style.Dxf;

namespace SpreadsheetGear
{
    internal static class ColorConvert
    {
        /// <summary>An EPPlus colour (ARGB text or palette index) as a colour of the workbook, or null when none is set.</summary>
        internal static Drawing.Color? Read(ExcelColor color, IWorkbook book)
        {
            if (color == null) return null;
            if (!string.IsNullOrEmpty(color.Rgb))
            {
                int argb;
                if (int.TryParse(color.Rgb, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb))
                    return Drawing.Color.FromArgb(argb | unchecked((int)0xFF000000));
            }
            if (color.Indexed > 0 && color.Indexed - 8 >= 0 && color.Indexed - 8 < book.Colors.Count) return book.Colors[color.Indexed - 8];
            return null;
        }
    }

    internal class RangeFont : IFont
    {
        private readonly IRange m_range;
        private readonly ExcelRichText m_run;
        internal RangeFont(IRange range) { m_range = range; }
        internal RangeFont(IRange range, ExcelRichText run) { m_range = range; m_run = run; }

        private ExcelFont Style { get { return m_range.Engine.Style.Font; } }
        private IEnumerable<IFont> Cells { get { return m_range.CellList.Take(10000).Select(c => (IFont)new RangeFont(c)); } }
        /// <summary>
        /// Compares at most the first 10,000 cells, so a larger range whose cells differ only past
        /// that point reports the property as defined, unlike SpreadsheetGear, which weighs every
        /// cell of the range; for a rich-text run it always gives true.
        /// </summary>
        private bool Same<T>(Func<IFont, T> get) { return m_run != null || Cells.Select(get).Distinct().Count() <= 1; }
        private ExcelFont FirstStyle { get { return m_range.Sheet.Ws.Cells[m_range.Row + 1, m_range.Column + 1].Style.Font; } }

        public string Name
        {
            get { return m_run != null && !string.IsNullOrEmpty(m_run.FontName) ? m_run.FontName : FirstStyle.Name; }
            set { if (m_run != null) m_run.FontName = value; else Style.Name = value; }
        }
        public double Size
        {
            get { return m_run != null && m_run.Size > 0 ? m_run.Size : FirstStyle.Size; }
            set { if (m_run != null) m_run.Size = (float)value; else Style.Size = (float)value; }
        }
        public bool Bold { get { return m_run != null ? m_run.Bold : FirstStyle.Bold; } set { if (m_run != null) m_run.Bold = value; else Style.Bold = value; } }
        public bool Italic { get { return m_run != null ? m_run.Italic : FirstStyle.Italic; } set { if (m_run != null) m_run.Italic = value; else Style.Italic = value; } }
        public bool Strikethrough { get { return m_run != null ? m_run.Strike : FirstStyle.Strike; } set { if (m_run != null) m_run.Strike = value; else Style.Strike = value; } }
        public bool Subscript
        {
            get { return m_run != null ? m_run.VerticalAlign == ExcelVerticalAlignmentFont.Subscript : FirstStyle.VerticalAlign == ExcelVerticalAlignmentFont.Subscript; }
            set { if (m_run != null) m_run.VerticalAlign = value ? ExcelVerticalAlignmentFont.Subscript : ExcelVerticalAlignmentFont.None; else Style.VerticalAlign = value ? ExcelVerticalAlignmentFont.Subscript : ExcelVerticalAlignmentFont.None; }
        }
        public bool Superscript
        {
            get { return m_run != null ? m_run.VerticalAlign == ExcelVerticalAlignmentFont.Superscript : FirstStyle.VerticalAlign == ExcelVerticalAlignmentFont.Superscript; }
            set { if (m_run != null) m_run.VerticalAlign = value ? ExcelVerticalAlignmentFont.Superscript : ExcelVerticalAlignmentFont.None; else Style.VerticalAlign = value ? ExcelVerticalAlignmentFont.Superscript : ExcelVerticalAlignmentFont.None; }
        }
        public UnderlineStyle Underline
        {
            get
            {
                if (m_run != null) return m_run.UnderLine ? UnderlineStyle.Single : UnderlineStyle.None;
                var f = FirstStyle;
                if (!f.UnderLine) return UnderlineStyle.None;
                switch (f.UnderLineType)
                {
                    case ExcelUnderLineType.Double: return UnderlineStyle.Double;
                    case ExcelUnderLineType.SingleAccounting: return UnderlineStyle.SingleAccounting;
                    case ExcelUnderLineType.DoubleAccounting: return UnderlineStyle.DoubleAccounting;
                    default: return UnderlineStyle.Single;
                }
            }
            set
            {
                if (m_run != null) { m_run.UnderLine = value != UnderlineStyle.None; return; }
                if (value == UnderlineStyle.None) { Style.UnderLine = false; return; }
                Style.UnderLineType = value == UnderlineStyle.Double ? ExcelUnderLineType.Double
                    : value == UnderlineStyle.SingleAccounting ? ExcelUnderLineType.SingleAccounting
                    : value == UnderlineStyle.DoubleAccounting ? ExcelUnderLineType.DoubleAccounting : ExcelUnderLineType.Single;
            }
        }
        public Drawing.Color Color
        {
            get
            {
                if (m_run != null && m_run.Color != System.Drawing.Color.Empty) return m_run.Color;
                return ColorConvert.Read(FirstStyle.Color, m_range.Sheet.Workbook) ?? Drawing.Color.FromArgb(0, 0, 0);
            }
            set { if (m_run != null) m_run.Color = (System.Drawing.Color)value; else Style.Color.SetColor((System.Drawing.Color)value); }
        }

        public bool NameDefined { get { return Same(f => f.Name); } }
        public bool SizeDefined { get { return Same(f => f.Size); } }
        public bool BoldDefined { get { return Same(f => f.Bold); } }
        public bool ItalicDefined { get { return Same(f => f.Italic); } }
        public bool ColorDefined { get { return Same(f => f.Color.ToArgb()); } }
        public bool UnderlineDefined { get { return Same(f => f.Underline); } }
        public bool StrikethroughDefined { get { return Same(f => f.Strikethrough); } }
        public bool SubscriptDefined { get { return Same(f => f.Subscript); } }
        public bool SuperscriptDefined { get { return Same(f => f.Superscript); } }
    }

    internal class RangeInterior : IInterior
    {
        private readonly IRange m_range;
        internal RangeInterior(IRange range) { m_range = range; }
        private ExcelFill First { get { return m_range.Sheet.Ws.Cells[m_range.Row + 1, m_range.Column + 1].Style.Fill; } }

        /// <summary>The fill colour; white where the cell has no fill.</summary>
        public Drawing.Color Color
        {
            get
            {
                var fill = First;
                if (fill.PatternType == ExcelFillStyle.None) return Drawing.Color.FromArgb(255, 255, 255);
                return ColorConvert.Read(fill.BackgroundColor, m_range.Sheet.Workbook) ?? Drawing.Color.FromArgb(255, 255, 255);
            }
            set
            {
                var fill = m_range.Engine.Style.Fill;
                fill.PatternType = ExcelFillStyle.Solid;
                fill.BackgroundColor.SetColor((System.Drawing.Color)value);
            }
        }
        /// <summary>
        /// Only the first 10,000 cells are compared, so differences further into a large range go
        /// unseen, where SpreadsheetGear considers the whole range.
        /// </summary>
        public bool ColorDefined { get { return m_range.CellList.Take(10000).Select(c => c.Interior.Color.ToArgb()).Distinct().Count() <= 1; } }
        public Pattern Pattern
        {
            get { return First.PatternType == ExcelFillStyle.None ? Pattern.None : Pattern.Solid; }
            set { m_range.Engine.Style.Fill.PatternType = value == Pattern.None ? ExcelFillStyle.None : ExcelFillStyle.Solid; }
        }
    }

    /// <summary>
    /// This stub has only two patterns, where SpreadsheetGear's Pattern has many more; any fill
    /// other than none is read back as Solid, and setting a pattern writes only none or solid.
    /// </summary>
    public enum Pattern { None, Solid }

    internal class RangeBorders : IBorders
    {
        private readonly IRange m_range;
        internal RangeBorders(IRange range) { m_range = range; }
        public IBorder this[BordersIndex index] { get { return new RangeBorder(m_range, index); } }

        public LineStyle LineStyle { set { foreach (BordersIndex i in new[] { BordersIndex.EdgeTop, BordersIndex.EdgeBottom, BordersIndex.EdgeLeft, BordersIndex.EdgeRight, BordersIndex.InsideHorizontal, BordersIndex.InsideVertical }) this[i].LineStyle = value; } }
        public Drawing.Color Color { set { foreach (BordersIndex i in new[] { BordersIndex.EdgeTop, BordersIndex.EdgeBottom, BordersIndex.EdgeLeft, BordersIndex.EdgeRight, BordersIndex.InsideHorizontal, BordersIndex.InsideVertical }) this[i].Color = value; } }
    }

    internal class RangeBorder : IBorder
    {
        private readonly IRange m_range;
        private readonly BordersIndex m_index;
        internal RangeBorder(IRange range, BordersIndex index) { m_range = range; m_index = index; }

        /// <summary>The EPPlus border items this edge means, per cell.</summary>
        private IEnumerable<ExcelBorderItem> Items(bool forRead)
        {
            var ws = m_range.Sheet.Ws;
            int r1 = m_range.Row + 1, c1 = m_range.Column + 1, r2 = r1 + m_range.RowCount - 1, c2 = c1 + m_range.ColumnCount - 1;
            if (forRead) { r2 = r1; c2 = c1; }
            switch (m_index)
            {
                case BordersIndex.EdgeTop: yield return ws.Cells[r1, c1, r1, c2].Style.Border.Top; break;
                case BordersIndex.EdgeBottom: yield return ws.Cells[r2, c1, r2, c2].Style.Border.Bottom; break;
                case BordersIndex.EdgeLeft: yield return ws.Cells[r1, c1, r2, c1].Style.Border.Left; break;
                case BordersIndex.EdgeRight: yield return ws.Cells[r1, c2, r2, c2].Style.Border.Right; break;
                case BordersIndex.InsideHorizontal: if (r2 > r1) yield return ws.Cells[r1, c1, r2 - 1, c2].Style.Border.Bottom; else if (forRead) yield return ws.Cells[r1, c1].Style.Border.Bottom; break;
                case BordersIndex.InsideVertical: if (c2 > c1) yield return ws.Cells[r1, c1, r2, c2 - 1].Style.Border.Right; else if (forRead) yield return ws.Cells[r1, c1].Style.Border.Right; break;
                default: yield return ws.Cells[r1, c1, r2, c2].Style.Border.Diagonal; break;
            }
        }

        public LineStyle LineStyle
        {
            get
            {
                switch (Items(true).First().Style)
                {
                    case ExcelBorderStyle.None: return LineStyle.None;
                    case ExcelBorderStyle.Dashed: case ExcelBorderStyle.MediumDashed: return LineStyle.Dash;
                    case ExcelBorderStyle.DashDot: case ExcelBorderStyle.MediumDashDot: return LineStyle.DashDot;
                    case ExcelBorderStyle.DashDotDot: case ExcelBorderStyle.MediumDashDotDot: return LineStyle.DashDotDot;
                    case ExcelBorderStyle.Dotted: case ExcelBorderStyle.Hair: return LineStyle.Dot;
                    case ExcelBorderStyle.Double: return LineStyle.Double;
                    default: return LineStyle.Continuous;
                }
            }
            set { foreach (var item in Items(false)) item.Style = ToEngine(value, Weight); }
        }

        public BorderWeight Weight
        {
            get
            {
                switch (Items(true).First().Style)
                {
                    case ExcelBorderStyle.Hair: return BorderWeight.Hairline;
                    case ExcelBorderStyle.Medium: case ExcelBorderStyle.MediumDashed: case ExcelBorderStyle.MediumDashDot: case ExcelBorderStyle.MediumDashDotDot: return BorderWeight.Medium;
                    case ExcelBorderStyle.Thick: return BorderWeight.Thick;
                    default: return BorderWeight.Thin;
                }
            }
            set { var line = LineStyle; foreach (var item in Items(false)) item.Style = ToEngine(line == LineStyle.None ? LineStyle.Continuous : line, value); }
        }

        public Drawing.Color Color
        {
            get { return ColorConvert.Read(Items(true).First().Color, m_range.Sheet.Workbook) ?? Drawing.Color.FromArgb(0, 0, 0); }
            set { foreach (var item in Items(false)) { if (item.Style == ExcelBorderStyle.None) item.Style = ExcelBorderStyle.Thin; item.Color.SetColor((System.Drawing.Color)value); } }
        }

        private static ExcelBorderStyle ToEngine(LineStyle style, BorderWeight weight)
        {
            bool medium = weight == BorderWeight.Medium || weight == BorderWeight.Thick;
            switch (style)
            {
                case LineStyle.None: return ExcelBorderStyle.None;
                case LineStyle.Dash: return medium ? ExcelBorderStyle.MediumDashed : ExcelBorderStyle.Dashed;
                case LineStyle.DashDot: case LineStyle.SlantDashDot: return medium ? ExcelBorderStyle.MediumDashDot : ExcelBorderStyle.DashDot;
                case LineStyle.DashDotDot: return medium ? ExcelBorderStyle.MediumDashDotDot : ExcelBorderStyle.DashDotDot;
                case LineStyle.Dot: case LineStyle.RoundedDot: case LineStyle.SquareDot: return ExcelBorderStyle.Dotted;
                case LineStyle.Double: return ExcelBorderStyle.Double;
                default: return weight == BorderWeight.Thick ? ExcelBorderStyle.Thick : medium ? ExcelBorderStyle.Medium : weight == BorderWeight.Hairline ? ExcelBorderStyle.Hair : ExcelBorderStyle.Thin;
            }
        }
    }

    // ---- conditional formats ----

    public interface IFont
    {
        string Name { get; set; }
        double Size { get; set; }
        bool Bold { get; set; }
        bool Italic { get; set; }
        bool Strikethrough { get; set; }
        bool Subscript { get; set; }
        bool Superscript { get; set; }
        UnderlineStyle Underline { get; set; }
        Drawing.Color Color { get; set; }
        bool NameDefined { get; }
        bool SizeDefined { get; }
        bool BoldDefined { get; }
        bool ItalicDefined { get; }
        bool ColorDefined { get; }
        bool UnderlineDefined { get; }
        bool StrikethroughDefined { get; }
        bool SubscriptDefined { get; }
        bool SuperscriptDefined { get; }
    }

    public interface IInterior
    {
        Drawing.Color Color { get; set; }
        bool ColorDefined { get; }
        Pattern Pattern { get; set; }
    }

    public interface IBorders
    {
        IBorder this[BordersIndex index] { get; }
        LineStyle LineStyle { set; }
        Drawing.Color Color { set; }
    }

    public interface IBorder
    {
        LineStyle LineStyle { get; set; }
        BorderWeight Weight { get; set; }
        Drawing.Color Color { get; set; }
    }

    public class IFormatConditions
    {
        private readonly IRange m_range;
        internal IFormatConditions(IRange range) { m_range = range; }

        private List<IExcelConditionalFormattingRule> Rules
        {
            get
            {
                int r = m_range.Row + 1, c = m_range.Column + 1;
                return m_range.Sheet.Ws.ConditionalFormatting.Where(rule => rule.Address.Address.Split(' ', ',')
                    .Any(a => a.Length > 0 && Covers(new ExcelAddressBase(a), r, c))).ToList();
            }
        }
        private static bool Covers(ExcelAddressBase a, int r, int c) { return r >= a.Start.Row && r <= a.End.Row && c >= a.Start.Column && c <= a.End.Column; }

        public int Count { get { return Rules.Count; } }
        public IFormatCondition this[int index] { get { return new IFormatCondition(m_range, Rules[index]); } }

        public IFormatCondition Add(FormatConditionType type, FormatConditionOperator op, string formula1, string formula2)
        {
            var cf = m_range.Sheet.Ws.ConditionalFormatting;
            var address = new ExcelAddress(m_range.GetAddress(true, true, ReferenceStyle.A1, false, null));
            string f1 = (formula1 ?? "").TrimStart('='), f2 = (formula2 ?? "").TrimStart('=');
            IExcelConditionalFormattingRule rule;
            if (type == FormatConditionType.Expression) { var e = cf.AddExpression(address); e.Formula = f1; rule = e; }
            else
            {
                switch (op)
                {
                    case FormatConditionOperator.Between: { var b = cf.AddBetween(address); b.Formula = f1; b.Formula2 = f2; rule = b; break; }
                    case FormatConditionOperator.NotBetween: { var b = cf.AddNotBetween(address); b.Formula = f1; b.Formula2 = f2; rule = b; break; }
                    case FormatConditionOperator.NotEqual: { var b = cf.AddNotEqual(address); b.Formula = f1; rule = b; break; }
                    case FormatConditionOperator.Greater: { var b = cf.AddGreaterThan(address); b.Formula = f1; rule = b; break; }
                    case FormatConditionOperator.GreaterEqual: { var b = cf.AddGreaterThanOrEqual(address); b.Formula = f1; rule = b; break; }
                    case FormatConditionOperator.Less: { var b = cf.AddLessThan(address); b.Formula = f1; rule = b; break; }
                    case FormatConditionOperator.LessEqual: { var b = cf.AddLessThanOrEqual(address); b.Formula = f1; rule = b; break; }
                    default: { var b = cf.AddEqual(address); b.Formula = f1; rule = b; break; }
                }
            }
            return new IFormatCondition(m_range, rule);
        }

        public void Delete() { foreach (var rule in Rules) m_range.Sheet.Ws.ConditionalFormatting.Remove(rule); }
    }

    public class IFormatCondition
    {
        private readonly IRange m_range;
        private readonly IExcelConditionalFormattingRule m_rule;
        internal IFormatCondition(IRange range, IExcelConditionalFormattingRule rule) { m_range = range; m_rule = rule; }

        public FormatConditionType Type { get { return m_rule.Type == eExcelConditionalFormattingRuleType.Expression ? FormatConditionType.Expression : FormatConditionType.CellValue; } }

        public FormatConditionOperator Operator
        {
            get
            {
                switch (m_rule.Type)
                {
                    case eExcelConditionalFormattingRuleType.Between: return FormatConditionOperator.Between;
                    case eExcelConditionalFormattingRuleType.NotBetween: return FormatConditionOperator.NotBetween;
                    case eExcelConditionalFormattingRuleType.Equal: return FormatConditionOperator.Equal;
                    case eExcelConditionalFormattingRuleType.NotEqual: return FormatConditionOperator.NotEqual;
                    case eExcelConditionalFormattingRuleType.GreaterThan: return FormatConditionOperator.Greater;
                    case eExcelConditionalFormattingRuleType.GreaterThanOrEqual: return FormatConditionOperator.GreaterEqual;
                    case eExcelConditionalFormattingRuleType.LessThan: return FormatConditionOperator.Less;
                    case eExcelConditionalFormattingRuleType.LessThanOrEqual: return FormatConditionOperator.LessEqual;
                    case eExcelConditionalFormattingRuleType.Expression: return FormatConditionOperator.Formula;
                    default: return FormatConditionOperator.None;
                }
            }
        }

        public string Formula1
        {
            get { var f = m_rule as IExcelConditionalFormattingWithFormula; return f == null ? "" : "=" + f.Formula; }
        }
        public string Formula2
        {
            get { var f = m_rule as IExcelConditionalFormattingWithFormula2; return f == null ? "" : "=" + f.Formula2; }
        }

        public IFont Font { get { return new ConditionFont(m_rule.Style); } }
        public IInterior Interior { get { return new ConditionInterior(m_rule.Style); } }
        public IBorders Borders { get { return new ConditionBorders(m_rule.Style); } }
        public void Delete() { m_range.Sheet.Ws.ConditionalFormatting.Remove(m_rule); }
    }

    /// <summary>The font a conditional format applies.</summary>
    internal class ConditionFont : IFont
    {
        private readonly ExcelDxfStyleConditionalFormatting m_style;
        internal ConditionFont(ExcelDxfStyleConditionalFormatting style) { m_style = style; }
        public bool Bold { get { return m_style.Font.Bold == true; } set { m_style.Font.Bold = value; } }
        public bool Italic { get { return m_style.Font.Italic == true; } set { m_style.Font.Italic = value; } }
        public bool Strikethrough { get { return m_style.Font.Strike == true; } set { m_style.Font.Strike = value; } }
        public UnderlineStyle Underline
        {
            get { return m_style.Font.Underline == null || m_style.Font.Underline == ExcelUnderLineType.None ? UnderlineStyle.None : UnderlineStyle.Single; }
            set { m_style.Font.Underline = value == UnderlineStyle.None ? ExcelUnderLineType.None : ExcelUnderLineType.Single; }
        }
        public Drawing.Color Color { get { return m_style.Font.Color.Color ?? System.Drawing.Color.Black; } set { m_style.Font.Color.Color = (System.Drawing.Color)value; } }
        public bool BoldDefined { get { return m_style.Font.Bold != null; } }
        public bool ItalicDefined { get { return m_style.Font.Italic != null; } }
        public bool StrikethroughDefined { get { return m_style.Font.Strike != null; } }
        public bool UnderlineDefined { get { return m_style.Font.Underline != null; } }
        public bool ColorDefined { get { return m_style.Font.Color.Color != null; } }
        public string Name { get { return null; } set { } }
        public double Size { get { return 0; } set { } }
        public bool Subscript { get { return false; } set { } }
        public bool Superscript { get { return false; } set { } }
        public bool NameDefined { get { return false; } }
        public bool SizeDefined { get { return false; } }
        public bool SubscriptDefined { get { return false; } }
        public bool SuperscriptDefined { get { return false; } }
    }

    /// <summary>The fill a conditional format applies.</summary>
    internal class ConditionInterior : IInterior
    {
        private readonly ExcelDxfStyleConditionalFormatting m_style;
        internal ConditionInterior(ExcelDxfStyleConditionalFormatting style) { m_style = style; }
        public Drawing.Color Color
        {
            get { return m_style.Fill.BackgroundColor.Color ?? System.Drawing.Color.White; }
            set { m_style.Fill.PatternType = ExcelFillStyle.Solid; m_style.Fill.BackgroundColor.Color = (System.Drawing.Color)value; }
        }
        public bool ColorDefined { get { return m_style.Fill.BackgroundColor.Color != null; } }
        public Pattern Pattern { get { return m_style.Fill.PatternType == null || m_style.Fill.PatternType == ExcelFillStyle.None ? Pattern.None : Pattern.Solid; } set { m_style.Fill.PatternType = value == Pattern.None ? ExcelFillStyle.None : ExcelFillStyle.Solid; } }
    }

    /// <summary>The borders a conditional format applies.</summary>
    internal class ConditionBorders : IBorders
    {
        private readonly ExcelDxfStyleConditionalFormatting m_style;
        internal ConditionBorders(ExcelDxfStyleConditionalFormatting style) { m_style = style; }
        public IBorder this[BordersIndex index]
        {
            get
            {
                var b = m_style.Border;
                return new ConditionBorder(index == BordersIndex.EdgeTop ? b.Top : index == BordersIndex.EdgeBottom ? b.Bottom : index == BordersIndex.EdgeLeft ? b.Left : b.Right);
            }
        }
        public LineStyle LineStyle { set { foreach (BordersIndex i in new[] { BordersIndex.EdgeTop, BordersIndex.EdgeBottom, BordersIndex.EdgeLeft, BordersIndex.EdgeRight }) this[i].LineStyle = value; } }
        public Drawing.Color Color { set { foreach (BordersIndex i in new[] { BordersIndex.EdgeTop, BordersIndex.EdgeBottom, BordersIndex.EdgeLeft, BordersIndex.EdgeRight }) this[i].Color = value; } }
    }

    internal class ConditionBorder : IBorder
    {
        private readonly ExcelDxfBorderItem m_item;
        internal ConditionBorder(ExcelDxfBorderItem item) { m_item = item; }
        public LineStyle LineStyle
        {
            get { return m_item.Style == null || m_item.Style == ExcelBorderStyle.None ? LineStyle.None : m_item.Style == ExcelBorderStyle.Double ? LineStyle.Double : LineStyle.Continuous; }
            set { m_item.Style = value == LineStyle.None ? ExcelBorderStyle.None : value == LineStyle.Double ? ExcelBorderStyle.Double : ExcelBorderStyle.Thin; }
        }
        public BorderWeight Weight { get { return m_item.Style == ExcelBorderStyle.Medium ? BorderWeight.Medium : m_item.Style == ExcelBorderStyle.Thick ? BorderWeight.Thick : BorderWeight.Thin; } set { m_item.Style = value == BorderWeight.Medium ? ExcelBorderStyle.Medium : value == BorderWeight.Thick ? ExcelBorderStyle.Thick : ExcelBorderStyle.Thin; } }
        public Drawing.Color Color { get { return m_item.Color.Color ?? System.Drawing.Color.Black; } set { m_item.Color.Color = (System.Drawing.Color)value; } }
    }

    // ---- rich text and hyperlinks ----

    /// <summary>Part of a cell's text, with the font of its rich-text run.</summary>
    public class ICharacters
    {
        private readonly IRange m_range;
        private readonly int m_start, m_length;
        internal ICharacters(IRange range, int start, int length) { m_range = range; m_start = start; m_length = length; }

        public string Text
        {
            get
            {
                string t = m_range.Text;
                if (m_start >= t.Length) return "";
                return t.Substring(m_start, Math.Min(m_length, t.Length - m_start));
            }
        }
        public int Count { get { return Text.Length; } }

        public IFont Font
        {
            get
            {
                var cell = m_range.Sheet.Ws.Cells[m_range.Row + 1, m_range.Column + 1];
                if (!cell.IsRichText) return new RangeFont(m_range);
                int pos = 0;
                foreach (var run in cell.RichText)
                {
                    if (m_start < pos + run.Text.Length) return new RangeFont(m_range, run);
                    pos += run.Text.Length;
                }
                return new RangeFont(m_range);
            }
        }
    }

    public class IHyperlinks
    {
        private readonly IRange m_range;
        internal IHyperlinks(IRange range) { m_range = range; }
        /// <summary>
        /// Only hyperlinks in the first 10,000 cells of the range are counted and indexed, where
        /// SpreadsheetGear covers every cell of the range.
        /// </summary>
        private List<ExcelRange> Linked { get { return m_range.CellList.Take(10000).Select(c => m_range.Sheet.Ws.Cells[c.Row + 1, c.Column + 1]).Where(c => c.Hyperlink != null).ToList(); } }
        public int Count { get { return Linked.Count; } }
        public IHyperlink this[int index] { get { return new IHyperlink(Linked[index].Hyperlink); } }
        /// <summary>
        /// The screen tip is ignored here, and when an address is given the sub-address and display
        /// text are dropped as well, unlike SpreadsheetGear, whose hyperlink keeps them.
        /// </summary>
        public IHyperlink Add(IRange anchor, string address, string subAddress, string screenTip, string textToDisplay)
        {
            var cell = anchor.Sheet.Ws.Cells[anchor.Row + 1, anchor.Column + 1];
            if (string.IsNullOrEmpty(address)) cell.Hyperlink = new ExcelHyperLink(subAddress, textToDisplay ?? subAddress);
            else cell.Hyperlink = new Uri(address, UriKind.RelativeOrAbsolute);
            return new IHyperlink(cell.Hyperlink);
        }
    }

    public class IHyperlink
    {
        private readonly Uri m_uri;
        internal IHyperlink(Uri uri) { m_uri = uri; }
        public string Address
        {
            get
            {
                var link = m_uri as ExcelHyperLink;
                if (link != null && !string.IsNullOrEmpty(link.ReferenceAddress)) return "";
                return m_uri.IsAbsoluteUri ? m_uri.AbsoluteUri : m_uri.OriginalString;
            }
        }
        public string SubAddress { get { var link = m_uri as ExcelHyperLink; return link == null ? "" : link.ReferenceAddress ?? ""; } }
    }
}
