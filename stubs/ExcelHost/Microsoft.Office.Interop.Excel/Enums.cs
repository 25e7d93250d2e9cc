// Stand-in for the Excel object model (Microsoft.Office.Interop.Excel): the enums the callers use, with Excel's values.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlReferenceStyle { xlA1 = 1, xlR1C1 = -4150 }
    public enum XlColorIndex { xlColorIndexAutomatic = -4105, xlColorIndexNone = -4142 }
    public enum XlAxisType { xlCategory = 1, xlSeriesAxis = 3, xlValue = 2 }
    public enum XlAxisGroup { xlPrimary = 1, xlSecondary = 2 }
    public enum XlAxisCrosses { xlAxisCrossesAutomatic = -4105, xlAxisCrossesCustom = -4114, xlAxisCrossesMaximum = 2, xlAxisCrossesMinimum = 4 }
    public enum XlPivotFieldOrientation { xlHidden = 0, xlRowField = 1, xlColumnField = 2, xlPageField = 3, xlDataField = 4 }
    public enum XlCalculation { xlCalculationAutomatic = -4105, xlCalculationManual = -4135, xlCalculationSemiautomatic = 2 }
    public enum XlSheetType { xlChart = -4109, xlDialogSheet = -4116, xlExcel4IntlMacroSheet = 4, xlExcel4MacroSheet = 3, xlWorksheet = -4167 }
    public enum XlSheetVisibility { xlSheetHidden = 0, xlSheetVeryHidden = 2, xlSheetVisible = -1 }
    public enum XlLineStyle { xlContinuous = 1, xlDash = -4115, xlDashDot = 4, xlDashDotDot = 5, xlDot = -4118, xlDouble = -4119, xlSlantDashDot = 13, xlLineStyleNone = -4142 }
    public enum XlBorderWeight { xlHairline = 1, xlMedium = -4138, xlThick = 4, xlThin = 2 }
    public enum XlBordersIndex { xlInsideHorizontal = 12, xlInsideVertical = 11, xlDiagonalDown = 5, xlDiagonalUp = 6, xlEdgeBottom = 9, xlEdgeLeft = 7, xlEdgeRight = 10, xlEdgeTop = 8 }
    public enum XlTickLabelOrientation { xlTickLabelOrientationAutomatic = -4105, xlTickLabelOrientationDownward = -4170, xlTickLabelOrientationHorizontal = -4128, xlTickLabelOrientationUpward = -4171, xlTickLabelOrientationVertical = -4166 }
    public enum XlTickLabelPosition { xlTickLabelPositionHigh = -4127, xlTickLabelPositionLow = -4134, xlTickLabelPositionNextToAxis = 4, xlTickLabelPositionNone = -4142 }
    public enum XlTickMark { xlTickMarkCross = 4, xlTickMarkInside = 2, xlTickMarkNone = -4142, xlTickMarkOutside = 3 }
    public enum XlPivotTableSourceType { xlConsolidation = 3, xlDatabase = 1, xlExternal = 2, xlPivotTable = -4148, xlScenario = 4 }
    public enum XlMarkerStyle { xlMarkerStyleAutomatic = -4105, xlMarkerStyleCircle = 8, xlMarkerStyleDash = -4115, xlMarkerStyleDiamond = 2, xlMarkerStyleDot = -4118, xlMarkerStyleNone = -4142, xlMarkerStyleSquare = 1, xlMarkerStyleTriangle = 3 }
    /// <summary>
    /// Excel's XlFormatConditionType also has kinds such as colour scales, data bars, icon sets and
    /// top ten, which this enum does not list, so their numbers have no name here.
    /// </summary>
    public enum XlFormatConditionType { xlCellValue = 1, xlExpression = 2 }
    public enum XlFormatConditionOperator { xlBetween = 1, xlEqual = 3, xlGreater = 5, xlGreaterEqual = 7, xlLess = 6, xlLessEqual = 8, xlNotBetween = 2, xlNotEqual = 4 }
    public enum XlCutCopyMode { xlCopy = 1, xlCut = 2 }
    public enum XlVAlign { xlVAlignBottom = -4107, xlVAlignCenter = -4108, xlVAlignDistributed = -4117, xlVAlignJustify = -4130, xlVAlignTop = -4160 }
    public enum XlHAlign { xlHAlignCenter = -4108, xlHAlignGeneral = 1, xlHAlignLeft = -4131, xlHAlignRight = -4152, xlHAlignFill = 5, xlHAlignJustify = -4130 }
    public enum XlSizeRepresents { xlSizeIsArea = 1, xlSizeIsWidth = 2 }
    public enum XlScaleType { xlScaleLinear = -4132, xlScaleLogarithmic = -4133 }
    public enum XlPasteType { xlPasteAll = -4104, xlPasteFormats = -4122, xlPasteValues = -4163, xlPasteFormulas = -4123 }
    public enum XlPasteSpecialOperation { xlPasteSpecialOperationAdd = 2, xlPasteSpecialOperationNone = -4142 }
    public enum XlConnectionType { xlConnectionTypeOLEDB = 1, xlConnectionTypeODBC = 2, xlConnectionTypeXMLMAP = 3, xlConnectionTypeTEXT = 4, xlConnectionTypeWEB = 5 }
    /// <summary>
    /// Only these fifteen chart types are listed. Excel's XlChartType has many more, such as the
    /// 3-D, surface, stock and radar types, whose numbers have no name in this enum.
    /// </summary>
    public enum XlChartType
    {
        xlColumnClustered = 51, xlColumnStacked = 52, xlColumnStacked100 = 53, xlBarClustered = 57, xlBarStacked = 58,
        xlBarStacked100 = 59, xlLine = 4, xlLineMarkers = 65, xlLineStacked = 63, xlPie = 5, xlXYScatter = -4169,
        xlXYScatterLines = 74, xlBubble = 15, xlArea = 1, xlAreaStacked = 76
    }
    public enum XlApplicationInternational { xlDecimalSeparator = 3, xlThousandsSeparator = 4, xlListSeparator = 5, xlColumnSeparator = 14, xlRowSeparator = 15 }
    public enum XlFormControl { xlButtonControl = 0, xlCheckBox = 1, xlDropDown = 2, xlEditBox = 3, xlGroupBox = 4, xlLabel = 5, xlListBox = 6, xlOptionButton = 7, xlScrollBar = 8, xlSpinner = 9 }
    public enum XlUnderlineStyle { xlUnderlineStyleNone = -4142, xlUnderlineStyleSingle = 2, xlUnderlineStyleDouble = -4119 }
    public enum XlPattern { xlPatternAutomatic = -4105, xlPatternNone = -4142, xlPatternSolid = 1 }
    public enum XlWindowState { xlMaximized = -4137, xlMinimized = -4140, xlNormal = -4143 }
}
