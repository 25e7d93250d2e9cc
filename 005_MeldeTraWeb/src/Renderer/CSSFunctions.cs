/*
 * Turns SpreadsheetGear cell formatting into inline CSS declarations appended to a StringBuilder.
 * For conditional formats, GetFormatCondition walks the cell's conditions in order and builds a
 * formula for each. The formula is either the condition's own formula or a comparison of the
 * cell's value as a literal against the condition's operands. It substitutes the cell's 1-based
 * row and column for ROW() and COLUMN(), evaluates the result on the worksheet and returns the
 * first condition that comes out true or nonzero. WriteConditionFormat then emits font, fill and
 * border CSS for that condition. The font, fill and border writers are internal, so other renderer
 * code can use them for a cell's own formatting.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Text;

using SpreadsheetGear;
using SpreadsheetGear.Drawing;

namespace MeldeTra.Web.Renderer
{
    class CSSFunctions
    {

        /// <summary>
        /// Takes the first character of the workbook set culture's list separator and falls back to
        /// a comma when it is empty. The AND/OR formulas built below use it so they parse under
        /// cultures whose separator is ';'.
        /// </summary>
        public static char GetListSeparator(IRange cell)
        {
            char ChRet = ',';
            string STemp = cell.WorkbookSet.Culture.TextInfo.ListSeparator;

            if (String.IsNullOrEmpty(STemp))
                ChRet = ',';
            else
                ChRet = STemp[0];

            return ChRet;
        }

        /// <summary>
        /// Writes nothing when no condition on the cell currently matches.
        /// </summary>
        public static void WriteConditionFormat(StringBuilder writer, IRange cell)
        {
            IFormatCondition condition = GetFormatCondition(cell);

            if (condition != null) {
                WriteConditionFormat(writer, condition);
            }
        }

        static void WriteConditionFormat(StringBuilder writer, IFormatCondition condition) 
        {
            // Passing true limits the font output to weight, colour, style and decoration, so
            // family, size and vertical alignment from the cell's own style are left alone.
            WriteFontStyleAttributes(writer, condition.Font, true);

            WriteFillStyleAttributes(writer, condition.Interior);

            WriteBordersStyleAttributes(writer, condition.Borders);
        }

        /// <summary>
        /// Emits a CSS color only when the colour is not Color.Empty.
        /// </summary>
        static void WriteNumberFormatColour(StringBuilder writer, System.Drawing.Color colour) 
        {
            if (colour != System.Drawing.Color.Empty) 
            {
                writer.Append(@"color:" + ColorTranslator.ToHtml(colour) + ";");
            }
        }
   
        /// <summary>
        /// Weight, colour and style are always written, even when undefined: an undefined value
        /// yields normal, #000000 or normal. So each call writes exactly one of each, plus exactly
        /// one text-decoration.
        /// </summary>
        internal static void WriteFontStyleAttributes(StringBuilder writer, IFont font, bool FromConditionalFormat) 
        {
            if (font.BoldDefined && font.Bold) 
            {
                writer.Append(@"font-weight:bold;");
            }
            else 
            {
                writer.Append(@"font-weight:normal;");
            }

            if (font.ColorDefined) 
            {
                string strCol = ColorTranslator.ToHtml(font.Color);

                // When ToHtml yields a colour name instead of a hex code, the colour is rebuilt
                // from its R, G and B channels. A colour made by FromArgb is unnamed, so ToHtml
                // renders it as #RRGGBB.
                if (strCol[0] != '#')
                {
                    SpreadsheetGear.Drawing.Color LocalFontColour = font.Color;

                    strCol = ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(LocalFontColour.R, font.Color.G, font.Color.B));
                }

                    writer.Append(@"color:" + strCol + ";");
            }
            else 
            {
                writer.Append(@"color:#000000;");
            }

            if (font.ItalicDefined && font.Italic) 
            {
                writer.Append(@"font-style:italic;");
            }
            else 
            {
                writer.Append(@"font-style:normal;");
            }

            // Family, size and sub/superscript are written only for ordinary cell formatting;
            // subscript takes precedence when both are set.
            if (!FromConditionalFormat)
            {
                if (font.NameDefined)
                {
                    writer.Append(@"font-family:" + font.Name + ";");
                }

                if (font.SizeDefined) {
                    writer.Append(@"font-size:" + font.Size + @"pt;");
                }

                if (font.SubscriptDefined && font.Subscript) {
                    writer.Append(@"vertical-align:sub;");
                }
                else if (font.SuperscriptDefined && font.Superscript) {
                    writer.Append(@"vertical-align:super;");
                }
            }

            // Only one text-decoration is emitted. Single or accounting underline wins and returns
            // early. Double underline styles fall through to the strikethrough check.
            if (font.UnderlineDefined) 
            {
                if (font.Underline == UnderlineStyle.Single || font.Underline == UnderlineStyle.SingleAccounting) 
                {
                    writer.Append(@"text-decoration:underline;");
                    return;
                }
            }

            if (font.StrikethroughDefined && font.Strikethrough)  
            {
                writer.Append(@"text-decoration:line-through;");
                return;
            }

            // Reached only when neither underline nor strikethrough applied.
            writer.Append(@"text-decoration:none;");
        }
        
            
        /// <summary>
        /// A background is written only when the fill colour is defined and ToHtml gives a hex
        /// code, so named colours produce no declaration. !important lets this fill override other
        /// background rules.
        /// </summary>
        internal static void WriteFillStyleAttributes(StringBuilder writer, IInterior interior) {
            if (interior.ColorDefined) {
                string Temp = ColorTranslator.ToHtml(interior.Color);
                if (Temp[0] == '#')
                    writer.Append(@"background-color:" + Temp + @" !important;");
            }
        }

        /// <summary>
        /// When all four edges match in colour, style and weight, one shorthand "border" built from
        /// the top edge is written. Otherwise each edge is written separately. An edge whose style
        /// is None writes nothing.
        /// </summary>
        internal static void WriteBordersStyleAttributes(StringBuilder writer, IBorders borders) 
        {
            if (BordersAreIdentical(borders)) 
            {
                WriteBorderStyleAttributes(writer, borders[BordersIndex.EdgeTop], @"border");
                return;
            }

            WriteBorderStyleAttributes(writer, borders[BordersIndex.EdgeTop], @"border-top");
            WriteBorderStyleAttributes(writer, borders[BordersIndex.EdgeBottom], @"border-bottom");
            WriteBorderStyleAttributes(writer, borders[BordersIndex.EdgeLeft], @"border-left");
            WriteBorderStyleAttributes(writer, borders[BordersIndex.EdgeRight], @"border-right");
        }

        static void WriteBorderStyleAttributes(StringBuilder writer, IBorder border, string CssName) 
        {
            string expression = GetBorderStyleAttributes(border);

            if (!String.IsNullOrEmpty(expression)) 
            {
                writer.Append(CssName + ":" + expression + ";");
            }
        }

        /// <summary>
        /// Returns null for LineStyle.None so the caller skips the edge. Otherwise it returns
        /// weight, style and colour, for example a Medium Dash edge gives "2px dashed " followed by
        /// its ToHtml colour.
        /// </summary>
        static string GetBorderStyleAttributes(IBorder border) 
        {
            if (border.LineStyle == LineStyle.None) 
            {
                return null;
            }

            return TranslateLineWeight(border.Weight) + @" " + TranslateLineStyle(border.LineStyle) + " " +
                ColorTranslator.ToHtml(border.Color);
        }

        static bool BordersAreIdentical(IBorders borders) 
        {
            // Compares the top edge against each of the other three; equality is transitive here,
            // so all four match.
            return (((BordersAreIdentical(borders[BordersIndex.EdgeTop], borders[BordersIndex.EdgeBottom]) && BordersAreIdentical(borders[BordersIndex.EdgeTop], borders[BordersIndex.EdgeLeft])) && BordersAreIdentical(borders[BordersIndex.EdgeTop], borders[BordersIndex.EdgeRight])));
        }

        static bool BordersAreIdentical(IBorder border1, IBorder border2) 
        {
            return ((border1.Color == border2.Color) && (border1.LineStyle == border2.LineStyle) && (border1.Weight == border2.Weight));
        }

        /// <summary>
        /// Folds SpreadsheetGear's line styles onto five CSS values. An unlisted style throws, and
        /// the exception propagates out of the border writers.
        /// </summary>
        static string TranslateLineStyle(LineStyle style) 
        {
            switch (style)
            {
                case LineStyle.Dot:
                case LineStyle.RoundedDot:
                case LineStyle.SquareDot:
                case LineStyle.SquareHatch:
                    return @"dotted";

                case LineStyle.Dash:
                case LineStyle.DashDot:
                case LineStyle.DashDotDot:
                case LineStyle.SlantDashDot:
                    return @"dashed";

                case LineStyle.Double:
                    return @"double";

                case LineStyle.Continuous:
                    return @"solid";

                case LineStyle.None:
                    return @"none";
            }

            throw new NotImplementedException("SpreadsheetGear.LineStyle not known.");
        }

        /// <summary>
        /// Any weight not listed throws NotImplementedException.
        /// </summary>
        static string TranslateLineWeight(BorderWeight weight) 
        {
            switch (weight)
            {
                case BorderWeight.Hairline:
                case BorderWeight.Thin:
                    return @"1px"; // CSS 'thin' is not always less than 2px.

                case BorderWeight.Medium:
                    return @"2px";

                case BorderWeight.Thick:
                    return @"3px";
            }

            throw new NotImplementedException("SpreadsheetGear.BorderWeight not known.");
        }

        public static IFormatCondition GetFormatCondition(IRange cell)
        {
            // Returns null at once when the cell has no conditions, without evaluating anything.
            return (cell.FormatConditions.Count == 0) ? null : GetFormatConditionForCell(cell);
        }

        /// <summary>
        /// Conditions are tried in collection order and the first match wins. CellVal is built
        /// lazily, only when a comparison condition is met, and reused for later ones. For an
        /// error-valued cell the comparison conditions are skipped, but formula conditions are
        /// still evaluated.
        /// </summary>
        static IFormatCondition GetFormatConditionForCell(IRange cell)
        {
            string CellVal = null;
            
            for (int i = 0; i < cell.FormatConditions.Count; i++)
            {
                IFormatCondition Condition = cell.FormatConditions[i];

                string Expression = null;

                if (Condition.Operator == FormatConditionOperator.Formula)
                {
                    // A Formula condition uses its own formula with any leading '=' removed.
                    Expression = FixConditionForFormula(cell, Condition.Formula1);
                }
                else
                {
                    if (CellVal == null)
                        if (!TryGenerateCondionFormulaPart(cell, out CellVal))
                            continue;
                    Expression = GenerateCondionFormula(cell, Condition, CellVal);
                }

                // The whole expression is lower-cased, quoted text included, before ROW() and
                // COLUMN() are replaced. For example, in cell C5 (zero-based Row 4, Column 2),
                // "=MOD(ROW(),2)=0" becomes "mod(5,2)=0".
                if (!String.IsNullOrEmpty(Expression))
                {
                    Expression = Expression.ToLower().Replace("row()", (cell.Row + 1).ToString());
                    Expression = Expression.ToLower().Replace("column()", ((cell.Column + 1).ToString()));
                    object CondResult = cell.Worksheet.EvaluateValue(Expression);

                    // A match is a boolean true or a nonzero number. False, zero, errors or text
                    // fall through to the next condition.
                    if ((CondResult is bool) && ((bool)CondResult))
                        return Condition;

                    if ((CondResult is double) && ((double)CondResult != 0))
                        return Condition;
                }
            }
            return null;
        }

        /// <summary>
        /// Tests the cell value to be either a string of a number
        /// </summary>
        static bool TryGenerateCondionFormulaPart(IRange cell, out string FormulaPart)
        {
            // Builds a formula literal for the cell's value. An error value returns false. Empty
            // becomes "" and Text is quoted with inner quotes doubled: He said "hi" becomes "He
            // said ""hi""". Logical becomes TRUE or FALSE.
            switch (cell.ValueType)
            {
                case SpreadsheetGear.ValueType.Error:
                    FormulaPart = null;
                    return false;

                case SpreadsheetGear.ValueType.Empty:
                    FormulaPart = "\"\"";
                    break;

                case SpreadsheetGear.ValueType.Text:
                    FormulaPart = "\"" + cell.Value.ToString().Replace("\"", "\"\"") + "\"";
                    break;

                case SpreadsheetGear.ValueType.Logical:
                    FormulaPart = ((bool)cell.Value) ? "TRUE" : "FALSE";
                    break;

                default:
                    // Formatted with the workbook set's culture, the same culture GetListSeparator
                    // reads, so 1.5 becomes "1,5" under a comma-decimal culture.
                    FormulaPart = ((double)cell.Value).ToString(cell.WorkbookSet.Culture);
                    break;
            }

            return true;
        }

        static string GenerateCondionFormula(IRange cell, IFormatCondition condition, string CellValue)
        {
            // For example, cell value 7 with Between, Formula1 "5" and Formula2 "10" and a comma
            // separator gives "AND(7>=5,7<=10)". Formula returns null here because
            // GetFormatConditionForCell handles that operator itself, and an unlisted operator
            // throws.
            switch (condition.Operator)
            {
                case FormatConditionOperator.Between:
                    return @"AND(" + CellValue + @">=" + FixConditionForFormula(cell, condition.Formula1) + GetListSeparator(cell) +
                        CellValue + @"<=" + FixConditionForFormula(cell, condition.Formula2) + @")";

                case FormatConditionOperator.NotBetween:
                    return @"OR(" + CellValue + @"<" + FixConditionForFormula(cell, condition.Formula1) + GetListSeparator(cell) +
                        CellValue + @">" + FixConditionForFormula(cell, condition.Formula2) + @")";

                case FormatConditionOperator.Equal:
                    return "(" + CellValue + @"=" + FixConditionForFormula(cell, condition.Formula1) + ")";

                case FormatConditionOperator.Greater:
                    return "(" + CellValue + @">" + FixConditionForFormula(cell, condition.Formula1) + ")";

                case FormatConditionOperator.GreaterEqual:
                    return "(" + CellValue + @">=" + FixConditionForFormula(cell, condition.Formula1) + ")";

                case FormatConditionOperator.Less:
                    return "(" + CellValue + @"<" + FixConditionForFormula(cell, condition.Formula1) + ")";

                case FormatConditionOperator.LessEqual:
                    return "(" + CellValue + @"<=" + FixConditionForFormula(cell, condition.Formula1) + ")";

                case FormatConditionOperator.NotEqual:
                    return "(" + CellValue + @"<>" + FixConditionForFormula(cell, condition.Formula1) + ")";

                case FormatConditionOperator.Formula:
                    return null;
            }

            throw new NotImplementedException("SpreadsheetGear.FormatConditionOperator not known.");
        }

        /// <summary>
        /// Tests if a condition for a cell is a formula, number or text
        /// </summary>
        static string FixConditionForFormula(IRange cell, string CondtionFormula)
        {
            // Null or empty operands are returned unchanged, and a leading '=' is stripped, so
            // "=$B$1" becomes "$B$1".
            if (string.IsNullOrEmpty(CondtionFormula))
                return CondtionFormula;

            if (CondtionFormula[0] == '=')
                return CondtionFormula.Substring(1);

            string CondValue = CondtionFormula;
            double dO;
            bool bO;

            // A numeric cell keeps an operand that parses as a double. A logical cell keeps one
            // that parses as true or false. Double.TryParse here uses the current thread culture.
            switch (cell.ValueType)
            {
                case SpreadsheetGear.ValueType.Number:
                    if (Double.TryParse(CondValue, out dO))
                        return CondValue;
                    break;

                case SpreadsheetGear.ValueType.Logical:
                    if (Boolean.TryParse(CondValue, out bO))
                        return CondValue;
                    break;
            }

            // An operand that the worksheet resolves as a range reference stays bare. Anything
            // else is treated as text and quoted, so abc becomes "abc".
            if (cell.Worksheet.EvaluateRange(CondValue) != null)
                return CondValue;

            return "\"" + CondValue + "\"";
        }
    }
}
