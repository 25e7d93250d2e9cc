/*
 * Builds a LineChartC directly from loose parameters and returns it as an enhanced metafile
 * through Imager.CreateMetaFile. Each integer color is converted through PickerColor against
 * customColorPalette. Only the line and point colors also pass through PickerColor.EmptyToDefault;
 * every other color is stored exactly as the lookup returns it.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace BraneTia.Drawing
{
	/// <summary>
	/// Summary description for MetaFileTest.
	/// </summary>
public static class MetaFileTest
{
	/// <summary>
	/// Summary description for CMicroLine.
	/// </summary>
	public static System.Drawing.Image CMicroLine(
		double?[] nullableValues, 
		float fontSize, 
		int colorLine, 
		int colorPoint, 
		int colorPeriod, int periodLength,
		SparkLineRenderer.LineTypeValues lineType,
		float scaleFactor, 
		int colorOpen, 
		int colorClose, 
		int colorLow, 
		int colorHigh, 
		int colorNormalBandRange, 
		SparkLineRenderer.NormalBandTypeValues normalBandType,
		double[] lowerBoundNormalBand, 
		double[] upperBoundNormalBand, 
		double standardDeviationFactor, 
		int colorReferenceValue,
		SparkLineRenderer.ReferenceLineTypeValues referenceLineType,
		double[] referenceValues, 
		bool hasMin,
		double min, 
		bool hasMax, 
		double max,
		int colorArea, 
		SparkLineRenderer.MissingValueHandlingType missingValueHandling, 
		int[] customColorPalette, 
		int colorBackground)
	{
		LineChartC chart = new LineChartC();  
		chart.axisColor_ = PickerColor.IntToMatchingRGB(colorPeriod, customColorPalette); 
		chart.axisPeriod_ = periodLength;
		chart.AreaColor = PickerColor.IntToMatchingRGB(colorArea, customColorPalette); 
		chart.closeColor_ = PickerColor.IntToMatchingRGB(colorClose, customColorPalette); 
		chart.highColor_ = PickerColor.IntToMatchingRGB(colorHigh, customColorPalette); 
		// EmptyToDefault is applied to the line color, unlike the open, close, high, low and band
		// colors.
		chart.lineColor_ = PickerColor.EmptyToDefault(PickerColor.IntToMatchingRGB(colorLine, customColorPalette)); 
		chart.openColor_ = PickerColor.IntToMatchingRGB(colorOpen, customColorPalette); 
		chart.lowColor_ = PickerColor.IntToMatchingRGB(colorLow, customColorPalette); 
		chart.referenceValueColor_ = PickerColor.IntToMatchingRGB(colorReferenceValue, customColorPalette); 
		chart.pointColor_ = PickerColor.EmptyToDefault(PickerColor.IntToMatchingRGB(colorPoint, customColorPalette)); 
		chart.lineType_ = lineType;
		chart.MissingValueHandling = missingValueHandling;
		// Max and Min are assigned only when their flags are set. Otherwise the chart keeps
		// whatever bounds it had.
		if(hasMax)
		{
			chart.Max = max;
		}
		if(hasMin)
		{
			chart.Min = min;
		}
		chart.normalBandColor = PickerColor.IntToMatchingRGB(colorNormalBandRange, customColorPalette); 
		chart.normalBandTye_ = normalBandType;
		chart.ReferenceFontSize = fontSize;
		chart.referenceLineType_ = referenceLineType;
		chart.referenceValue_ = referenceValues;
		chart.ScaleFactor = scaleFactor;
		chart.NullableValues = nullableValues;
		chart.upperBoundNormalBandRange_ = upperBoundNormalBand;
		chart.lowerBoundNormalBandRange_ = lowerBoundNormalBand;

		// CreateMetaFile assigns ReferenceFontSize again with the same fontSize, then measures and
		// records the chart.
		return Imager.CreateMetaFile(chart, fontSize); 
	}

}


}
