// Stand-in for SpreadsheetGear: the enumerations the project's code uses (values named from the callers).
namespace SpreadsheetGear
{
    public enum ValueType { Empty, Number, Text, Logical, Error }
    // In Excel's own order of the error values (0 = none); 008 casts 7 for a null field and 3 for an unknown type.
    public enum ValueError { None, Null, Div0, Value, Ref, Name, Num, NA, GettingData }
    public enum ReferenceStyle { A1, R1C1 }
    public enum HAlign { General, Left, Center, Right, Fill, Justify, CenterAcrossSelection, Distributed }
    public enum VAlign { Top, Center, Bottom, Justify, Distributed }
    public enum UnderlineStyle { None, Single, Double, SingleAccounting, DoubleAccounting }
    public enum LineStyle { None, Continuous, Dash, DashDot, DashDotDot, Dot, Double, SlantDashDot, RoundedDot, SquareDot, SquareHatch }
    public enum BorderWeight { Hairline, Thin, Medium, Thick }
    public enum BordersIndex { EdgeTop, EdgeBottom, EdgeLeft, EdgeRight, InsideHorizontal, InsideVertical, DiagonalDown, DiagonalUp }
    public enum FormatConditionType { CellValue, Expression }
    public enum FormatConditionOperator { None, Between, NotBetween, Equal, NotEqual, Greater, Less, GreaterEqual, LessEqual, Formula }
    public enum FileFormat { Excel8, OpenXMLWorkbook, CSV }
    public enum NumberFormatType { None, General, Number, Currency, Percent, Fraction, Scientific, Date, Time, DateTime, Text }
    public enum Calculation { Automatic, Manual, SemiAutomatic }
}
