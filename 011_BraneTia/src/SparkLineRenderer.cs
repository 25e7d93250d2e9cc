/*
 * Turns a series of optional numbers into a string of characters of a line chart font, plus colour
 * formatter ranges over those characters. Calculate(nullable[]) drives it: it converts the input
 * according to the missing-value handling, sets min_, max_ and span_ in CalculateMetrics, fills
 * the gaps in values_, optionally resamples by ScaleFactor, then walks each pair of neighbouring
 * values and appends axis tick, band, area, reference, line and point glyphs. The position helpers
 * read min_ and span_, so CalculateMetrics must run before any of them. State persists between
 * calls: the resolved scale factor, replaced band arrays and a copy of the last input.
 */
using System;
using System.Text;

namespace BraneTia
{
	/// <summary>
	/// Each step of the chart is one line glyph whose code holds the start and end height of the
	/// pair. Band, area, reference and point glyphs of the same step are appended beside it, and a
	/// SingleWidth character follows.
	/// </summary>
	public class SparkLineRenderer : SparkFormattedRenderer
	{
		// the numbers are those of the formula parameters; the other names are the aliases that the
		// image charts, dialogs and functions use (ReferenceLineTypeValues is the base class's)
		public enum LineTypeValues	{Points = 0, None = 0, Point = 0, Lines = 1, Solid = 1, Line = 1, PointsAndLines = 2, Area = 2, LineDots = 2}
		/// <summary>
		/// With StandardDeviation, Calculate reads the first entries of the band arrays as factors
		/// and replaces the arrays with average minus or plus factor times deviation. Custom uses
		/// the arrays as given bounds.
		/// </summary>
		public enum NormalBandTypeValues {StandardDeviation = 0, Stats = 0, LowerStandardDeviationOfSeries = 0, Custom = 1, Values = 1, LowerValue = 1, None = 2}
		/// <summary>
		/// Zero turns gaps into 0 before the range is computed. Interpolated fills inner gaps on a
		/// straight line between the present neighbours. NotPlotted keeps gaps at min_ in values_
		/// and leaves them out of lines and points.
		/// </summary>
		public enum MissingValueHandlingType {NotPlotted = 0, DoNotPlot = 0, IgnoreValue = 0, Empty = 0, Interpolated = 1, InterpretValues = 1, InterpolateValue = 1, Interpolate = 1, Zero = 2, UseZeros = 2, ZeroValue = 2}
		/// <summary>
		/// Per-value flag set by CalculatePeriodArray. First appends the first axis tick glyph,
		/// Second appends the second, and Both appends the two in that order.
		/// </summary>
		public enum PeriodUnitType {None, First, Second, Both}

		/// <summary>
		/// min_ and max_ bound the plotted range after it is widened by Minimum, Maximum, band and
		/// reference. low_ and high_ hold the smallest and largest data value before widening and
		/// pick out the low and high points. span_ is max_ - min_.
		/// </summary>
		private double min_, max_, low_, high_,span_;
		private LineTypeValues lineType_;

		public SparkLineRenderer() : base()
		{
			values_ = null;
			//below fields are initialized to 0 here because we don't want them to be initialized to
			//random default values which will be used only if min and max are not determined explicitly
			min_ = low_  = 0;
			max_ = high_ = 0;
			span_ = 0;
			lineType_ = LineTypeValues.Lines;
			// Heights run from 1 to elementsLength. The line, area and band codes reserve
			// elementsLength + 1 codes per start height.
			elementsLength = 40;
			// Every formatter added by Calculate carries this font name with its colour.
			ChartFontName = "Micro Line Charts 3.0";
		}

		System.Nullable<double>[] nullableValues_;
		/// <summary>
		/// Input series where a null entry is a missing value. PopulateValuesFromString fills it,
		/// and Calculate overwrites it with a copy of whatever it was given.
		/// </summary>
		public System.Nullable<double>[] NullableValues
		{
			get
			{
				return nullableValues_;
			}
			set
			{
				nullableValues_ = value;
			}
		}

		/// <summary>
		/// Makes two passes: the first counts the output length, the second copies. With
		/// setNullValuesZero the length is kept and nulls become 0, so {1,null,3} gives {1,0,3}.
		/// Otherwise nulls are dropped, so the same input gives {1,3}. The method returns true in
		/// every case.
		/// </summary>
		private bool NullableDoubleArrayToDoubleArray(System.Nullable<double>[] nullableValues, out double[] values, bool setNullValuesZero)
		{
			int count = 0;
			int count2 = 0;
			if (setNullValuesZero)
			{
				count = nullableValues.Length;
			}
			else
			{
				for (int i = 0; i < nullableValues.Length; i++)
				{
					if (nullableValues[i].HasValue)
					{
						count++;
					}
				}
			}
			values = new double[count];

			for (int i = 0; i < nullableValues.Length; i++)
			{
				if (nullableValues[i].HasValue)
				{
					values[count2++] = nullableValues[i].Value;
				}
				else
				{
					if (setNullValuesZero)
					{
						values[count2++] = 0;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Resamples the array in place by scaleFactor_. In automatic mode (-1) it first picks a
		/// factor from the average height jump between neighbours divided by 6. An average jump of
		/// 18 positions gives 3, which expands each gap into 3 steps. An average jump of 2 gives
		/// 1/3, then -(int)3 = -3, which averages groups of 3. The chosen factor is stored in
		/// scaleFactor_, so every later call reuses it and the resampled arrays stay aligned.
		/// </summary>
		private void ScaleValues(ref double[] unscaledValues, bool interpolate)
		{
			double valueInterval, avgDistance;
			int i;

			if (scaleFactor_ == -1)
			{
				avgDistance = 0;
				// Stops at the last index so that i + 1 is valid. PositionFromValue needs min_ and
				// span_ from an earlier CalculateMetrics.
				for (i = 0; i < unscaledValues.GetUpperBound(0); i++)
				{
					avgDistance += Math.Abs(PositionFromValue(unscaledValues[i + 1]) -
						PositionFromValue(unscaledValues[i]));
				}
				avgDistance /= unscaledValues.GetUpperBound(0);
				valueInterval = avgDistance / 6;
				if (valueInterval > 1)
				{
					scaleFactor_ = (int)valueInterval;
				}
				else if ((1 / valueInterval) >= 2)
				{
					scaleFactor_ = -(int)(1 / valueInterval);
				}
				else
				{
					scaleFactor_ = 1;
				}
			}

			// Factors from -1 to 1 leave the array as it is. The automatic branch above never
			// leaves -1 behind.
			if (scaleFactor_ >= -1 && scaleFactor_ <= 1)
			{
				return;
			}
			else if (scaleFactor_ < 0)
			{
				// A group size larger than the last index cannot form even one full group.
				if (-scaleFactor_ > unscaledValues.GetUpperBound(0))
				{
					throw new IndexOutOfRangeException("The sample size is too low to scale down the values!");
				}
				else
				{
					// One entry per group plus a last entry for the rest. For 10 values and groups
					// of 3: 10/3 + 1 = 4 entries, averaging 0-2, 3-5, 6-8, and the last holds only
					// index 9 (indexCount 9 - 9 + 1 = 1). For 9 values: i = 3 gives indexCount 8 -
					// 9 + 1 = 0.
					int sampledLength = (unscaledValues.GetUpperBound(0) + 1) / (-scaleFactor_) + 1;
					double[] scaledValues = new double[sampledLength];
					double annual;
					int k, indexCount;

					for (i = 0; i < sampledLength; i++)
					{
						annual = 0;

						if (i == sampledLength - 1 && (-scaleFactor_) * (i + 1) > unscaledValues.GetUpperBound(0) + 1)
						{
							indexCount = (unscaledValues.GetUpperBound(0) - (-scaleFactor_) * i) + 1;
						}
						else
						{
							indexCount = -scaleFactor_;
						}
						// An empty last group repeats the final input value. For 9 values in
						// groups of 3 that is unscaled[3*3 - 1] = unscaled[8].
						if (indexCount == 0)
						{
							scaledValues[i] = unscaledValues[i * (-scaleFactor_) - 1];									
						}
						else
						{
							for (k = 0; k < indexCount; k++)
							{
								annual += unscaledValues[i * (-scaleFactor_) + k];
							}
							annual /= indexCount;
							scaledValues[i] = annual;
						}
					}

					unscaledValues = scaledValues;
				}
			}
			else if (scaleFactor_ > 1)
			{
				// (n-1)*g + 1 entries, with the original values at multiples of g. For values
				// {0,6} and g = 3 this gives 4 entries: 0, 2, 4, 6.
				int expandedLength = unscaledValues.GetUpperBound(0) * (scaleFactor_ - 1) +
					unscaledValues.GetUpperBound(0) + 1;
				double[] scaledValues = new double[expandedLength];
				for (i = 0; i < expandedLength; i++)
				{
					if (i % scaleFactor_ == 0)
					{
						scaledValues[i] = unscaledValues[i / scaleFactor_];
					}
					else
					{
						int unscaledIndex = i / scaleFactor_;
						// Without interpolation, the left value is repeated and the line becomes a
						// step.
						if (interpolate)
						{
							int j = i % scaleFactor_;
							double annual = (unscaledValues[unscaledIndex + 1] -
								unscaledValues[unscaledIndex]) / scaleFactor_;
							scaledValues[i] = unscaledValues[unscaledIndex] +
								annual * j;
						}
						else
						{
							scaledValues[i] = unscaledValues[unscaledIndex];
						}
					}
				}
				// Calculate draws point glyphs only at every g-th index, that is, at the original
				// values.
				countOfElementsPerSamplingPoint = scaleFactor_;
				unscaledValues = scaledValues;
			}
		}

		/// <summary>
		/// Same resampling as ScaleValues, but nulls are kept and the first and last present
		/// indices are recomputed in the new index space. A group that contains any null becomes
		/// null. An expanded gap is interpolated only when both of its ends are present.
		/// </summary>
		private void ScaleNullableValues(ref System.Nullable<double>[] unscaledValues, bool interpolate, ref int firstNotMissingVale, ref int lastNotMissingValue)
		{
			double valueInterval, avgDistance;
			int i;

			if (scaleFactor_ == -1)
			{
				avgDistance = 0;
				for (i = 0; i < unscaledValues.GetUpperBound(0); i++)
				{
					// Calculate calls ScaleValues on values_ first, and that call replaces -1.
					// From Calculate, this branch is therefore not reached.
					avgDistance += Math.Abs(PositionFromValue(unscaledValues[i + 1].Value) - 
						PositionFromValue(unscaledValues[i].Value));
				}
				avgDistance /= unscaledValues.GetUpperBound(0);
				valueInterval = avgDistance / 6;
				if (valueInterval > 1)
				{
					scaleFactor_ = (int)valueInterval;
				}
				else if ((1 / valueInterval) >= 2)
				{
					scaleFactor_ = -(int)(1 / valueInterval);
				}
				else
				{
					scaleFactor_ = 1;
				}
			}

			if (scaleFactor_ >= -1 && scaleFactor_ <= 1)
			{
				return;
			}
			else if (scaleFactor_ < 0)
			{
				// The old indices refer to positions before resampling, so they are recounted
				// below.
				firstNotMissingVale = -1;
				lastNotMissingValue = -1;
				if (-scaleFactor_ > unscaledValues.GetUpperBound(0))
				{
					throw new IndexOutOfRangeException("The sample size is too low to scale down the values!");
				}
				else
				{
					int sampledLength = (unscaledValues.GetUpperBound(0) + 1) / (-scaleFactor_) + 1;
					System.Nullable<double>[] scaledValues = new System.Nullable<double>[sampledLength];
					double annual;
					int k, indexCount;

					for (i = 0; i < sampledLength; i++)
					{
						annual = 0;
						if (i == sampledLength - 1 && (-scaleFactor_) * (i + 1) > unscaledValues.GetUpperBound(0) + 1)
						{
							indexCount = (unscaledValues.GetUpperBound(0) - (-scaleFactor_) * i) + 1;
						}
						else
						{
							indexCount = -scaleFactor_;
						}
						if (indexCount == 0)
						{
							scaledValues[i] = unscaledValues[i * (-scaleFactor_) - 1];
							// A repeated final value counts as the last present entry but never as
							// the first.
							lastNotMissingValue = i;
						}
						else
						{
							// A single missing member makes the whole averaged group missing.
							bool hasNull = false;
							for (k = 0; k < indexCount; k++)
							{
								if (!unscaledValues[i * (-scaleFactor_) + k].HasValue)
								{
									hasNull = true;
									break;
								}
								annual += unscaledValues[i * (-scaleFactor_) + k].Value;
							}
							if (hasNull)
							{
								scaledValues[i] = default(System.Nullable<double>);
							}
							else
							{
								annual /= indexCount;
								scaledValues[i] = annual;
								lastNotMissingValue = i;
								if (firstNotMissingVale == -1)
								{
									firstNotMissingVale = i;
								}
							}
						}
					}
					unscaledValues = scaledValues;
				}
			}
			else if (scaleFactor_ > 1)
			{
				firstNotMissingVale = -1;
				lastNotMissingValue = -1;
				int expandedLength = unscaledValues.GetUpperBound(0) * (scaleFactor_ - 1) +
					unscaledValues.GetUpperBound(0) + 1;
				System.Nullable<double>[] scaledValues = new System.Nullable<double>[expandedLength];
				for (i = 0; i < expandedLength; i++)
				{
					if (i % scaleFactor_ == 0)
					{
						scaledValues[i] = unscaledValues[i / scaleFactor_];
					}
					else
					{
						int j, unscaledIndex = i / scaleFactor_;
						if (interpolate)
						{
							j = i % scaleFactor_;
							if (unscaledValues[unscaledIndex].HasValue && unscaledValues[unscaledIndex + 1].HasValue)
							{
								double annual = (unscaledValues[unscaledIndex + 1].Value - unscaledValues[unscaledIndex].Value) / scaleFactor_;
								scaledValues[i] = unscaledValues[unscaledIndex] +
									annual * j;
							}
							else if (unscaledValues[unscaledIndex + 1].HasValue)
							{
								scaledValues[i] = unscaledValues[i / scaleFactor_];

							}
							else
							{
								scaledValues[i] = default(System.Nullable<double>);
							}
						}
						else
						{
							scaledValues[i] = unscaledValues[unscaledIndex];
						}
					}
					// first and last present indices are tracked as expanded indices, so they
					// match values_ after ScaleValues.
					if (scaledValues[i].HasValue)
					{
						lastNotMissingValue = i;
						if (firstNotMissingVale == -1)
						{
							firstNotMissingVale = i;
						}
					}
				}
				countOfElementsPerSamplingPoint = scaleFactor_;
				unscaledValues = scaledValues;
			}
		}

		/// <summary>
		/// Clamps the values, reference and band arrays in place to Minimum and Maximum. A
		/// comparison with an unset (null) limit is false, so an unset limit clamps nothing. It
		/// then takes the min and max of values into low_ and high_, widens the range and sets
		/// span_ and the range type. It reads values[0], so the array must not be empty; Calculate
		/// substitutes {0} for an empty one.
		/// </summary>
		private void CalculateMetrics(double[] values)
		{
			int i;
			
			for(i = 0; i < values.GetUpperBound(0) + 1; i++)
			{
				if(values[i] < Minimum)
				{
					values[i] = (double)Minimum;
				}
				if(values[i] > Maximum)
				{
					values[i] = (double)Maximum;
				}
			}
			for (i = 0; i < referenceValue_.Length; i++)
			{
				if (referenceValue_[i] < Minimum)
				{
					referenceValue_[i] = (double)Minimum;
				}
				if (referenceValue_[i] > Maximum)
				{
					referenceValue_[i] = (double)Maximum;
				}
			}
			for(i = 0; i < lowerBoundNormalBandRange_.Length; i++)
			{
				if(lowerBoundNormalBandRange_[i] < Minimum)
				{
					lowerBoundNormalBandRange_[i] = (double)Minimum;
				}
				if(lowerBoundNormalBandRange_[i] > Maximum)
				{
					lowerBoundNormalBandRange_[i] = (double)Maximum;
				}
			}
			for(i = 0; i < upperBoundNormalBandRange_.Length; i++)
			{
				if(upperBoundNormalBandRange_[i] < Minimum)
				{
					upperBoundNormalBandRange_[i] = (double)Minimum;
				}
				if(upperBoundNormalBandRange_[i] > Maximum)
				{
					upperBoundNormalBandRange_[i] = (double)Maximum;
				}
			}
			min_ = values[0];
			max_ = values[0];
			for(i = 0; i < values.GetUpperBound(0) + 1; i++)
			{
				if(values[i] < min_)
				{
					min_ = values[i];
				}
				if(values[i] > max_)
				{
					max_ = values[i];
				}
			}
			low_ = min_;
			high_ = max_;

			// Values are already clamped to Minimum, so when Minimum is set, min_ ends up exactly
			// equal to it. Maximum works the same way for max_.
			if(Minimum != null)
			{
				if(minimum < min_)
				{
					min_ = (double)minimum;
				}
			}
			if(Maximum != null)
			{
				if(maximum > max_)
				{
					max_ = (double)maximum;
				}				
			}

			// The band widens the range only when it is drawn. Per-point arrays are scanned in
			// full; otherwise only the first entries count.
			if(normalBandRangeColor_ != -1)
			{
				if(hasBoundArray)
				{
					for(i = 0; i < lowerBoundNormalBandRange_.GetUpperBound(0) + 1; i++)
					{
						if(lowerBoundNormalBandRange_[i] < min_)
						{
							min_ = lowerBoundNormalBandRange_[i];
						}
						if(lowerBoundNormalBandRange_[i] > max_)
						{
							max_ = lowerBoundNormalBandRange_[i];
						}
					}
					for(i = 0; i < upperBoundNormalBandRange_.GetUpperBound(0) + 1; i++)
					{
						if(upperBoundNormalBandRange_[i] < min_)
						{
							min_ = upperBoundNormalBandRange_[i];
						}
						if(upperBoundNormalBandRange_[i] > max_)
						{
							max_ = upperBoundNormalBandRange_[i];
						}
					}
				}
				else
				{
					if(lowerBoundNormalBandRange_[0] < min_)
					{
						min_ = lowerBoundNormalBandRange_[0];
					}
					if(lowerBoundNormalBandRange_[0] > max_)
					{
						max_ = lowerBoundNormalBandRange_[0];
					}
					if(upperBoundNormalBandRange_[0] < min_)
					{
						min_ = upperBoundNormalBandRange_[0];
					}
					if(upperBoundNormalBandRange_[0] > max_)
					{
						max_ = upperBoundNormalBandRange_[0];
					}
				}
			}

			if(referenceValueColor_ != -1)
			{
				if(hasReferenceArray)
				{
					for(i = 0; i < referenceValue_.GetUpperBound(0) + 1; i++)
					{
						if(referenceValue_[i] < min_)
						{
							min_ = referenceValue_[i];
						}
						if(referenceValue_[i] > max_)
						{
							max_ = referenceValue_[i];
						}
					}
				}
				else
				{
					if(referenceValue_[0] < min_)
					{
						min_ = referenceValue_[0];
					}
					if(referenceValue_[0] > max_)
					{
						max_ = referenceValue_[0];
					}
				}
			}

			// A span of 0 gives FlatRange whatever the sign. The element methods then use height 1
			// instead of dividing by span_. For example, values all 5 with nothing else drawn give
			// FlatRange.
			if((max_ >= 0) && (min_ >= 0))
			{
				span_ = max_ - min_;
				valueRangeType_ = (span_ == 0) ? ValueRangeType.FlatRange : ValueRangeType.PositiveRange;
			}
			else if((max_ <= 0) && (min_ <= 0))
			{
				span_ = max_ - min_;
				valueRangeType_ = (span_ == 0) ? ValueRangeType.FlatRange : ValueRangeType.NegativeRange;
			}
			else
			{
				span_ = max_ - min_;
				valueRangeType_ = (span_ == 0) ? ValueRangeType.FlatRange : ValueRangeType.BipolarRange;
			}
		}

		/// <summary>
		/// Builds values_ at full input length from the present values and fills the gaps. The fill
		/// value is 0 for Zero and otherwise min_ from the CalculateMetrics call just before. The
		/// out indices give the first and last present input positions, or -1 when every entry is
		/// missing.
		/// </summary>
		public void CalculateMissingValues(System.Nullable<double>[] nullableValues, out int firstNotMissingValue, out int lastNotMissingValue)
		{
			values_ = new double[nullableValues.Length];
			double rule = min_;
			System.Nullable<double> first = default(System.Nullable<double>);
			System.Nullable<double> second = default(System.Nullable<double>);

			if (MissingValueHandling == MissingValueHandlingType.Zero)
			{
				rule = 0;
			}
			else
			{
				rule = min_;
			}

			firstNotMissingValue = -1;
			lastNotMissingValue = -1;

			for (int i = 0; i < nullableValues.Length; i++)
			{
				if (nullableValues[i].HasValue)
				{
					values_[i] = nullableValues[i].Value;
					first = values_[i];
					if (firstNotMissingValue == -1)
					{
						firstNotMissingValue = i;
					}
					lastNotMissingValue = i;
				}
				else
				{
					if (MissingValueHandling == MissingValueHandlingType.Zero || MissingValueHandling == MissingValueHandlingType.NotPlotted)
					{
						values_[i] = rule;
					}
					else if (MissingValueHandling == MissingValueHandlingType.Interpolated)
					{
						// A missing last entry, and gaps before the first present value, take the
						// fill value.
						if (i == nullableValues.Length - 1)
						{
							values_[i] = rule;
						}
						else
						{
							if (first.HasValue)
							{
								int count = 0;
								second = default(System.Nullable<double>);
								// count ends as the distance from i to the next present entry.
								for (int j = i + 1; j < nullableValues.Length; j++)
								{
									count++;
									if (nullableValues[j].HasValue)
									{
										second = nullableValues[j];
										break;
									}
								}
								if (second.HasValue)
								{
									// The gap lies between first at i - 1 and second at i + count,
									// which is count + 1 steps. For {2,null,null,8}: count 2,
									// delta 6/3 = 2, so the gap becomes 4 and 6.
									double delta = (second.Value - first.Value) / (count + 1);
									for (int j = 1, index = i; index < i + count; index++, j++)
									{
										values_[index] = first.Value + (delta * j);
									}
									// Jumps past the filled gap; the loop's i++ then lands on the
									// present value.
									i += count - 1;
									first = second;
								}
								else
								{
									// With no later present value, the rest of the series takes
									// the fill value.
									for (int index = i; index < i + count; index++)
									{
										values_[index] = rule;
									}
									i += count - 1;
								}
							}
							else
							{
								values_[i] = rule;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// -1 means the element is not coloured. The drawing blocks in Calculate test for it.
		/// </summary>
		private int lineColor_ = -1;
		private int pointColor_ = -1;
		private int axisColor_ = -1;
		private int axisPeriod_ = -1;
		private int openColor_ = -1;
		private int closeColor_ = -1;
		private int lowColor_ = -1;
		private int highColor_ = -1;
		private int normalBandRangeColor_ = -1;
		private int areaColor_ = -1;

		/// <summary>
		/// Length-1 arrays give one band for every point. Only arrays as long as values_ are read
		/// per point. Under StandardDeviation the first entries are factors.
		/// </summary>
		private double[] lowerBoundNormalBandRange_ = new double[1];
		private double[] upperBoundNormalBandRange_ = new double[1];
		/// <summary>
		/// Keep the caller's factor arrays while the band arrays hold the derived bounds. The
		/// reference test in Calculate tells new caller arrays apart from bounds derived on an
		/// earlier run.
		/// </summary>
		private double[] lowerBoundDeviationFactors_ = null;
		private double[] upperBoundDeviationFactors_ = null;
		private double[] lowerBoundFromDeviation_ = null;
		private double[] upperBoundFromDeviation_ = null;
		/// <summary>
		/// The single band glyph from the last CalculateNormalBandRange call; it is reused until
		/// that method sets it again.
		/// </summary>
		private string normalBandRangeString_ = "";
		
		private string axisString_ = "";

		/// <summary>
		/// Expansion factor of the last resampling. Only indices that are multiples of it get point
		/// glyphs.
		/// </summary>
		private int countOfElementsPerSamplingPoint = 1;
		private string[] comboundElement = new string[10];
		
		private int referenceValueColor_ = -1;
		/// <summary>
		/// One reference level, or one per point when its length matches values_.
		/// </summary>
		private double[] referenceValue_ = new double[1];

		/// <summary>
		/// 1 means no resampling, -1 automatic, above 1 expand, below -1 average groups. Calculate
		/// treats 0 as 1.
		/// </summary>
		private int scaleFactor_ = 1;

		/// <summary>
		/// Both flags are reset by Calculate on each run from the array lengths.
		/// </summary>
		private Boolean hasBoundArray = true;
		private Boolean hasReferenceArray = true;

		/// <summary>
		/// The chart string starts with SingleWidth followed by HalfWidth, and every step ends with
		/// SingleWidth.
		/// </summary>
		public string SingleWidth = ((char)57344).ToString();
		public string HalfWidth = ((char)57385).ToString();

		NormalBandTypeValues normalBandType = NormalBandTypeValues.Custom; 
		public NormalBandTypeValues NormalBandType
		{
			get
			{
				return normalBandType;
			}
			set
			{
				normalBandType = value;
			}
		}

		ReferenceLineTypeValues referenceLineType = ReferenceLineTypeValues.Custom; 
		public ReferenceLineTypeValues ReferenceLineType
		{
			get
			{
				return referenceLineType;
			}
			set
			{
				referenceLineType = value;
			}
		}

		MissingValueHandlingType missingValueHandling_ = MissingValueHandlingType.Zero;
		public MissingValueHandlingType MissingValueHandling
		{
			get
			{
				return missingValueHandling_;
			}
			set
			{
				missingValueHandling_ = value;
			}
		}

		/// <summary>
		/// Null means no lower limit: no clamping, and the range comes from the data.
		/// </summary>
		System.Nullable<double> minimum = default(System.Nullable<double>);
		public System.Nullable<double> Minimum
		{
			get
			{
				return minimum;
			}
			set
			{
				minimum = value;
			}
		}

		System.Nullable<double> maximum = default(System.Nullable<double>);
		public System.Nullable<double> Maximum
		{
			get
			{
				return maximum;
			}
			set
			{
				maximum = value;
			}
		}

		public int ReferenceValueColor
		{
			get
			{
				return referenceValueColor_;
			}
			set
			{
				referenceValueColor_ = value;
			}
		}

		/// <summary>
		/// In Average mode, Calculate writes the average into entry 0 of this same array.
		/// </summary>
		public double[] ReferenceValue
		{
			get
			{
				return referenceValue_;
			}
			set
			{
				referenceValue_ = value;
			}
		}

		/// <summary>
		/// After an automatic (-1) run, this returns the factor that was chosen.
		/// </summary>
		public int ScaleFactor
		{
			get
			{
				return scaleFactor_;
			}
			set
			{
				scaleFactor_ = value;
			}
		}

		public int LineColor
		{
			get
			{
				return lineColor_;
			}
			set
			{
				lineColor_ = value;
			}
		}

		public int PointColor
		{
			get
			{
				return pointColor_;
			}
			set
			{
				pointColor_ = value;
			}
		}

		public int NormalBandRangeColor
		{
			get
			{
				return normalBandRangeColor_;
			}
			set
			{
				normalBandRangeColor_ = value;
			}
		}

		public int AreaColor
		{
			get
			{
				return areaColor_;
			}
			set
			{
				areaColor_ = value;
			}
		}
		
		public double[] LowerBoundNormalBandRange
		{
			get
			{
				return lowerBoundNormalBandRange_;
			}
			set
			{
				lowerBoundNormalBandRange_ = value;
			}
		}

		public double[] UpperBoundNormalBandRange
		{
			get
			{
				return upperBoundNormalBandRange_;
			}
			set
			{
				upperBoundNormalBandRange_ = value;
			}
		}	
	
		public int LowColor
		{
			get
			{
				return lowColor_;
			}
			set
			{
				lowColor_ = value;
			}
		}

		public int HighColor
		{
			get
			{
				return highColor_;
			}
			set
			{
				highColor_ = value;
			}
		}

		public int CloseColor
		{
			get
			{
				return closeColor_;
			}
			set
			{
				closeColor_ = value;
			}
		}

		public int OpenColor
		{
			get
			{
				return openColor_;
			}
			set
			{
				openColor_ = value;
			}
		}

		public int AxisColor
		{
			get
			{
				return axisColor_;
			}
			set
			{
				axisColor_ = value;
			}
		}

		public int AxisPeriod
		{
			get
			{
				return axisPeriod_;
			}
			set
			{
				axisPeriod_ = value;
			}
		}

		public LineTypeValues LineType
		{
			get
			{
				return lineType_;
			}
			set
			{
				lineType_ = value;
			}
		}

		/// <summary>
		/// Unlike the base version, empty entries and entries that are not numbers become missing
		/// (null) rather than 0, so "1,,x,4" gives {1,null,null,4}. Parsing follows the current
		/// culture. An empty list clears the values and returns false.
		/// </summary>
		public override bool PopulateValuesFromString(string valueList, char separator)
		{
			string[] tempStrings = valueList.Split(separator);
			if (valueList.Length == 0)
			{
				nullableValues_ = null;
				return false;
			}
			nullableValues_ = new System.Nullable<double>[tempStrings.Length];
			for (int j = 0; j < tempStrings.Length; j++)
			{
				if (tempStrings[j] == "")
				{
					nullableValues_[j] = default(System.Nullable<double>);
				}
				else
				{
					double value;
					if (Double.TryParse(tempStrings[j], out value))
					{
						nullableValues_[j] = value;
					}
					else
					{
						nullableValues_[j] = default(System.Nullable<double>);
					}
				}
			}
			return true;
		}

		public string Calculate()
		{
			if (nullableValues_ != null)
			{
				return Calculate(nullableValues_);
			}
			return "";
		}

		/// <summary>
		/// Maps a value to a height from 1 to elementsLength through min_ and span_.
		/// </summary>
		private int PositionFromValue(double value)
		{
			return PositionFromRelativeValue((value - min_) / span_);
		}
		
		private string PointElementFromValue(double value)
		{
			// A flat range has no span to divide by, so every point sits at height 1.
			if (valueRangeType_ == ValueRangeType.FlatRange)
                return ((char)PointCodeFromPosition(1)).ToString();
            else
                return ((char)PointCodeFromPosition(PositionFromRelativeValue((value - min_) / span_))).ToString();
		}

		private string LineElementFromValuePair(double value1, double value2)
		{
			int pos1, pos2;

            if (valueRangeType_ == ValueRangeType.FlatRange)
            {
                return ((char)LineCodeFromPositionPair(1, 1)).ToString();
            }
            else
            {
                pos1 = PositionFromRelativeValue((value1 - min_) / span_);
                pos2 = PositionFromRelativeValue((value2 - min_) / span_);
            }

			return ((char)LineCodeFromPositionPair(pos1, pos2)).ToString();
		}

		/// <summary>
		/// For a start height p1 and end height p2 the code is the base plus (p1 - 1) * 41 + p2
		/// when elementsLength is 40. For heights 3 and 5: 2 * 41 + 5 = 87 above the base.
		/// </summary>
		private int LineCodeFromPositionPair(int pos1, int pos2)
		{		
			int i = ((pos1 - 1) * (elementsLength + 1)) + pos2;
            return 0xE000 + i;
		}

		private int PointCodeFromPosition(int pos)
		{
			return 0xED00 + pos;
		}

		private string SingleValueElementFromValue(double value)
		{
			if (valueRangeType_ == ValueRangeType.FlatRange)
				return ((char)SingleValueCodeFromPosition(1)).ToString();
			else
				return ((char)SingleValueCodeFromPosition(PositionFromRelativeValue((value - min_) / span_))).ToString();
		}

		private int SingleValueCodeFromPosition(int pos)
		{
            return 0xECB0 + pos;
		}
		
		/// <summary>
		/// Always returns true. Without a band colour or with a zero span, the previous band glyph
		/// is left as it was. Reversed bounds are swapped in the stored arrays, then clamped to the
		/// plotted range. Example: range 0 to 39 with bounds 9.75 and 29.25 gives heights 11 and
		/// 30, so bottom 10 and top 30.
		/// </summary>
		private bool CalculateNormalBandRange(int pos)
		{
			int bottom, top;

			if(normalBandRangeColor_ == -1 || !(span_ > 0))
			{
				//we don't want to draw normal band
				//either because of lack of coloring information or because of zero range
				return true;
			}

			if(lowerBoundNormalBandRange_[pos] >= upperBoundNormalBandRange_[pos])
			{
				//switch upper and lower bounds if they are in reverse order
				double i = lowerBoundNormalBandRange_[pos];
				lowerBoundNormalBandRange_[pos] = upperBoundNormalBandRange_[pos];
				upperBoundNormalBandRange_[pos] = i;
			}
			if(lowerBoundNormalBandRange_[pos] < min_)
				lowerBoundNormalBandRange_[pos] = min_;
			if(upperBoundNormalBandRange_[pos] > max_)
				upperBoundNormalBandRange_[pos] = max_;
			
			bottom = PositionFromRelativeValue((lowerBoundNormalBandRange_[pos] - min_)/span_) - 1;
			top = PositionFromRelativeValue((upperBoundNormalBandRange_[pos] - min_)/span_);
			// Keeps the band off the bottom and top edge heights.
			if(bottom == 0)
			{
				bottom += 1;
			}
			if(top == elementsLength)
				top -= 1;
			normalBandRangeString_ = NormalBandCodeFromPosition(bottom, top);
			return true;
		}

		/// <summary>
		/// Both heights move up by one. An empty or inverted band collapses to 1,1. The code is the
		/// base plus (elementsLength + 1) times the height difference plus bottom. For bottom 10
		/// and top 30 that is 0xE668 + 41 * 20 + 11.
		/// </summary>
		private string NormalBandCodeFromPosition(int bottom, int top)
		{
			bottom++;
			top++;
			if(!(top > 0 && bottom > 0 && bottom < top))
			{
				bottom = top = 1;
			}
			int code = 0xE668 + ((elementsLength + 1) * (top - bottom)) + (bottom);
			return ((char)code).ToString();
		}

		/// <summary>
		/// The axis glyph is a band spanning heights 1 to elementsLength - 1.
		/// </summary>
		private void CalculateAxis()
		{
			axisString_ = NormalBandCodeFromPosition(1, elementsLength - 1);
		}
	

		/// <summary>
		/// Same base as the band codes, plus the height pulled off both edges. This is the code a
		/// band of no height at that position would get.
		/// </summary>
		private int ReferenceLineCodeFromPosition (int pos)
		{
			int code;
			if(pos == elementsLength)
			{
				pos = pos - 1;
				code = 0xE668;
				return code + pos;
			}
			else
			{
				if(pos == 0)
				{
					pos = 1;
				}
				code = 0xE668;
				return code + pos;
			}
		}

		/// <summary>
		/// Marks tick flags every axisPeriod_ values, scaled by the expansion factor, and marks
		/// only every second period. Example with period 4 and no scaling: indices 0-2 become Both,
		/// 3 becomes Second and 7 becomes First; 8-10 are Both again and 11 is Second. With the
		/// default period -1, the first pass returns at once and every flag stays None. For
		/// averaging factors the period is divided by the group size, and if the result is under 1
		/// nothing is marked.
		/// </summary>
		private void CalculatePeriodArray(out PeriodUnitType[] periods)
		{
			int scaleFactor = this.scaleFactor_;
			int periodCount = this.axisPeriod_;
			bool majorPeriodFirst = true;
			periods = new PeriodUnitType[values_.Length];

			if(scaleFactor < -1)
			{
				scaleFactor = 1;
				periodCount = periodCount / -scaleFactor_;
				if(periodCount < 1)
				{
					return;
				}
			}

			// With an expansion factor, the marks widen to cover the expanded steps of a boundary
			// value. repeatbox is half the factor, rounded up.
			int minorDataStart = (periodCount * (scaleFactor)) - scaleFactor;
			int repeatbox = (int)Math.Ceiling(scaleFactor / 2.0);
			
			for(int j = 0; j < values_.Length; j++)
			{
				if(j % (periodCount * (scaleFactor)) == 0)
				{
					if(!majorPeriodFirst)
						majorPeriodFirst = true;
					else
					{
						majorPeriodFirst = false;
						for(int k = j; k < j + minorDataStart && k < values_.Length; k++)
						{
							periods[k] = PeriodUnitType.Both;
						}
						if(minorDataStart < 0)
							return;
						for(int k = j + minorDataStart; k < values_.Length && k >= 0 && k < j + minorDataStart + repeatbox; k++)
						{
							if(k == j + minorDataStart + repeatbox - 1 && scaleFactor % 2 != 0)
								periods[k] = PeriodUnitType.Second;
							else
								periods[k] = PeriodUnitType.Both;
						}
						for(int k = j - 1; k >= 0 && k > j - 1 - repeatbox; k--)
						{
							if(k == j - 1 - repeatbox + 1 && scaleFactor % 2 != 0)
								periods[k] = PeriodUnitType.First;
							else
								periods[k] = PeriodUnitType.Both;
						}
					}
				}
			}
		}

		/// <summary>
		/// The result depends on the object's settings and on state left by earlier runs. Each run
		/// rebuilds formatterList and chartString_.
		/// </summary>
		public string Calculate(System.Nullable<double>[] nullableValues)
		{
			StringBuilder chartString = new StringBuilder("");
            int firstX, i, secondX;
            bool normalBandRangeWasPresent, firstPoint;
			bool lowTag = false, highTag = false, openTag = false, isLast = true;
			bool normalGraph = false;
			int firstNotMissingElement = 0, lastNotMissingElement = 0;
			double[] values1 = null;
			double[] values2 = null;
			PeriodUnitType[] periods;

			formatterList.Clear();
			if (scaleFactor_ == 0)
			{
				scaleFactor_ = 1;
			}
			periods = new PeriodUnitType[0];
			
			// A null argument falls back to a copy of the stored input.
			if (nullableValues == null && nullableValues_ != null)
			{
				nullableValues = (System.Nullable<double>[])nullableValues_.Clone();
			}
			if (nullableValues != null)
			{
				// Under Zero the range includes the zeros. Otherwise only present values count,
				// and an all-missing input becomes {0}.
				if (MissingValueHandling == MissingValueHandlingType.Zero)
				{
					NullableDoubleArrayToDoubleArray(nullableValues, out values1, true);
				}
				else
				{
					NullableDoubleArrayToDoubleArray(nullableValues, out values1, false);
				}
				if (values1.Length <= 0)
				{
					values1 = new double[1];
					values1[0] = 0;
				}
				// This first range provides min_, which CalculateMissingValues uses as the fill
				// value.
				CalculateMetrics(values1);
				CalculateMissingValues(nullableValues, out firstNotMissingElement, out lastNotMissingElement);
			}
			else
			{
				return "";
			}

			// The band counts as per point only when both arrays are longer than one entry and
			// match values_ in length.
			if (lowerBoundNormalBandRange_.GetUpperBound(0) == 0 ||
				lowerBoundNormalBandRange_.GetUpperBound(0) != values_.GetUpperBound(0) || 
				upperBoundNormalBandRange_.GetUpperBound(0) != values_.GetUpperBound(0))
			{
				hasBoundArray = false;
				if (NormalBandType == NormalBandTypeValues.StandardDeviation)
				{
					if (values2 == null)
					{
						NullableDoubleArrayToDoubleArray(nullableValues, out values2, false);
					}
					// Average and deviation come from the present values only. With mean 10,
					// deviation 2 and factors 1 and 1.5, the band becomes 8 to 13.
					double average = Stat.Average(values2);
					double standardDeviation = Stat.StandardDeviation(values2);
					if (lowerBoundNormalBandRange_ != lowerBoundFromDeviation_)
					{
						lowerBoundDeviationFactors_ = lowerBoundNormalBandRange_;
					}
					if (upperBoundNormalBandRange_ != upperBoundFromDeviation_)
					{
						upperBoundDeviationFactors_ = upperBoundNormalBandRange_;
					}
					lowerBoundFromDeviation_ = new double[] { average - (lowerBoundDeviationFactors_[0] * standardDeviation) };
					upperBoundFromDeviation_ = new double[] { average + (upperBoundDeviationFactors_[0] * standardDeviation) };
					lowerBoundNormalBandRange_ = lowerBoundFromDeviation_;
					upperBoundNormalBandRange_ = upperBoundFromDeviation_;
				}
			}
			if (referenceValue_.GetUpperBound(0) == 0 ||
				referenceValue_.GetUpperBound(0) != values_.GetUpperBound(0))
			{
				hasReferenceArray = false;
				// The average overwrites entry 0 of the caller's reference array.
				if (ReferenceLineType == ReferenceLineTypeValues.Average)
				{
					if (values2 == null)
					{
						NullableDoubleArrayToDoubleArray(nullableValues, out values2, false);
					}
					double average = Stat.Average(values2);
					referenceValue_[0] = average;
				}
			}
			// The range is recomputed so that derived band and reference levels widen it.
			if (MissingValueHandling == MissingValueHandlingType.Zero)
			{
				CalculateMetrics(this.values_);
			}
			else
			{
				CalculateMetrics(values1);
			}
			CalculateAxis();
			if (nullableValues != null)
			{
				nullableValues_ = (System.Nullable<double>[])nullableValues.Clone();
			}
			// values_ is resampled first, which fixes an automatic factor. The reference, nullable
			// and band arrays then use the same factor, so all indices stay aligned.
			ScaleValues(ref values_, true);
			if (hasReferenceArray)
			{
				ScaleValues(ref referenceValue_, true);
			}
			ScaleNullableValues(ref nullableValues, true, ref firstNotMissingElement, ref lastNotMissingElement);

			// Averaging can change the extremes, so low_ and high_ are taken again from the
			// resampled values. The equality tests for the low and high points rely on this.
			CalculateMetrics(values_);
			if (hasBoundArray)
			{
				ScaleValues(ref lowerBoundNormalBandRange_, true);
				ScaleValues(ref upperBoundNormalBandRange_, true);
			}
			else
			{
				// A single band is computed once and the same glyph is reused at every step.
				CalculateNormalBandRange(0);
			}

			chartString.Append(SingleWidth);
			chartString.Append(HalfWidth);

			// Called after resampling, so the flags line up with values_.
			CalculatePeriodArray(out periods);
            // Step i draws the pair i and i + 1. The last value is handled after the loop, with i
            // equal to the upper bound.
            for (i = 0; i < values_.GetUpperBound(0); i++)
			{
				// After an expansion by 3, only i = 0, 3, 6, ... are original values and can carry
				// point glyphs.
				Boolean isSamplingPoint = i % countOfElementsPerSamplingPoint == 0;
				double referenceValue = referenceValue_[hasReferenceArray ? i : 0];
				
				// Axis ticks are left out whenever an area is drawn.
				if (areaColor_ == -1 && axisColor_ != -1)
				{					
					int start, length;
					if(periods[i] == PeriodUnitType.First || periods[i] == PeriodUnitType.Both)
					{ 
						// Formatter positions are 1-based. If the string holds 5 characters and
						// one is appended, start is 6 and length is 1.
						start = chartString.Length + 1;
						chartString.Append(((char)0xECA9).ToString());
						length = (chartString.Length - start) + 1;
						formatterList.Add(new StringFormatter(start, length, axisColor_, ChartFontName));
					}
					if(periods[i] == PeriodUnitType.Second || periods[i] == PeriodUnitType.Both)
					{
						start = chartString.Length + 1;
						chartString.Append(((char)0xECAA).ToString());
						length = (chartString.Length - start) + 1;
						formatterList.Add(new StringFormatter(start, length, axisColor_, ChartFontName));						
					}
				}

				if (normalBandRangeColor_ != -1 && valueRangeType_ != ValueRangeType.FlatRange)
				{
					normalBandRangeWasPresent = true;
					if (hasBoundArray)
					{
						normalBandRangeWasPresent = CalculateNormalBandRange(i);
					}
					if (normalBandRangeWasPresent)
					{
						int start = chartString.Length + 1;
						chartString.Append(normalBandRangeString_.ToString());
						int length = (chartString.Length - start) + 1;
						formatterList.Add(new StringFormatter(start, length, normalBandRangeColor_, ChartFontName));
					}
				}

				string lineElement = LineElementFromValuePair(values_[i], values_[i + 1]);

				// Under NotPlotted the area needs both ends present. Under Interpolated it stays
				// between the first and last present value. Under Zero it is always drawn.
				if (areaColor_ != -1)
				{
					if((nullableValues[i].HasValue && nullableValues[i + 1].HasValue && MissingValueHandling == MissingValueHandlingType.NotPlotted) ||
						MissingValueHandling == MissingValueHandlingType.Zero ||
						(MissingValueHandling == MissingValueHandlingType.Interpolated && 
						i < lastNotMissingElement && i >= firstNotMissingElement))
					{
						// The area glyph has the same pair index as the line glyph, moved from the
						// line base to the area base.
						int areaCode = lineElement.ToCharArray()[0];
						int j = 0xEFE0;
						areaCode -= 0xE000;
						areaCode += j;
						int start = chartString.Length + 1;
						chartString.Append(((char)areaCode).ToString());
						int length = (chartString.Length - start) + 1;
						formatterList.Add(new StringFormatter(start, length, areaColor_, ChartFontName));
					}
				}

				// isLast is true at step 0 or when value i - 1 is missing. normalGraph is true
				// when both neighbours are missing, and then NotPlotted does not draw a point for
				// a line chart.
				firstPoint = false;
				isLast = true;
				if (i > 0)
				{
					isLast = !nullableValues[i - 1].HasValue;
				}
				if (i < values_.Length - 1)
				{
					normalGraph = (isLast && !nullableValues[i + 1].HasValue);
				}
				else
				{
					normalGraph = isLast;
				}

				// A per-point reference is drawn as a line segment between its levels at i and i +
				// 1. It is drawn only while the current level lies in the range.
				if (referenceValueColor_ != -1 && valueRangeType_ != ValueRangeType.FlatRange && referenceValue <= max_ && referenceValue >= min_)
				{
					if(hasReferenceArray)
					{
						if (i + 1 < referenceValue_.Length)
						{
							int start = chartString.Length + 1;
							string temp1 = LineElementFromValuePair(referenceValue_[i],referenceValue_[i + 1]) ;
							chartString.Append(temp1);
							int length = (chartString.Length - start) + 1;
							formatterList.Add(new StringFormatter(start, length, referenceValueColor_, ChartFontName));
						}
					}
				}

				// The line is skipped at missing values under NotPlotted, and before the first
				// present value under Interpolated.
				if((nullableValues[i].HasValue || MissingValueHandling != MissingValueHandlingType.NotPlotted) &&
                    !(!nullableValues[i].HasValue && i < firstNotMissingElement && MissingValueHandling == MissingValueHandlingType.Interpolated))
                {
					if (isLast && !nullableValues[i + 1].HasValue && 
						(MissingValueHandling == MissingValueHandlingType.NotPlotted || 
						(lastNotMissingElement == (i + 1) && MissingValueHandling == MissingValueHandlingType.Interpolated)))
					{
						firstPoint = true;
					}
					// Under Interpolated no line runs past the last present value. firstPoint
					// suppresses the glyph, but a formatter is still added.
					if ((MissingValueHandling != MissingValueHandlingType.NotPlotted || 
						isLast || nullableValues[i + 1].HasValue) && 
						!(MissingValueHandling == MissingValueHandlingType.Interpolated && i >= lastNotMissingElement))
					{
						if(lineColor_ != -1 && (lineType_ == LineTypeValues.Lines || lineType_ == LineTypeValues.PointsAndLines))
						{
							firstX = chartString.Length + 1;
							if(!firstPoint)
							{
								chartString.Append(lineElement);
							}
							secondX = chartString.Length - firstX + 1;
							formatterList.Add(new StringFormatter(firstX, secondX, lineColor_, ChartFontName));
						}
						else if(lineType_ == LineTypeValues.Lines || lineType_ == LineTypeValues.PointsAndLines)
						{
							if(!firstPoint)
							{
								chartString.Append(lineElement);
							}
						}
					}
				}
				// A single reference level appends one horizontal glyph at its height on every
				// step.
				if (referenceValueColor_ != -1 && valueRangeType_ != ValueRangeType.FlatRange && referenceValue <= max_ && referenceValue >= min_)
				{
					if (!hasReferenceArray)
					{
						firstX = chartString.Length + 1;
						int code = ReferenceLineCodeFromPosition(PositionFromRelativeValue((referenceValue - min_) / span_));
						chartString.Append(((char)code).ToString());
						secondX = chartString.Length - firstX + 1;
						formatterList.Add(new StringFormatter(firstX, secondX, referenceValueColor_, ChartFontName));
					}
				}
				if (MissingValueHandling == MissingValueHandlingType.Zero ||
					(MissingValueHandling == MissingValueHandlingType.Interpolated && nullableValues[i].HasValue) ||
					(MissingValueHandling == MissingValueHandlingType.NotPlotted &&
					((!normalGraph && nullableValues[i].HasValue) ||
					(nullableValues[i].HasValue && (lineType_ == LineTypeValues.Points || lineType_ == LineTypeValues.PointsAndLines) && areaColor_ == -1))))
				{
					if (isSamplingPoint)
					{
						// Precedence is open, then low, then high, then point colour, then close,
						// then an uncoloured point. Open, low and high are each marked once, so
						// only the first value equal to low_ is coloured as low.
						if (!openTag && (i == 0 || i == firstNotMissingElement) && openColor_ != -1)
						{
							openTag = true;
							firstX = chartString.Length + 1;
							chartString.Append(PointElementFromValue(values_[i]));
							secondX = chartString.Length - firstX + 1;
							formatterList.Add(new StringFormatter(firstX, secondX, openColor_, ChartFontName));
						}
						else if (!lowTag && values_[i] == low_ && lowColor_ != -1)
						{
							lowTag = true;
							firstX = chartString.Length + 1;
							chartString.Append(PointElementFromValue(values_[i]));
							secondX = chartString.Length - firstX + 1;
							formatterList.Add(new StringFormatter(firstX, secondX, lowColor_, ChartFontName));
						}
						else if (!highTag && values_[i] == high_ && highColor_ != -1)
						{
							highTag = true;
							firstX = chartString.Length + 1;
							chartString.Append(PointElementFromValue(values_[i]));
							secondX = chartString.Length - firstX + 1;
							formatterList.Add(new StringFormatter(firstX, secondX, highColor_, ChartFontName));
						}
						else if (pointColor_ != -1 && (lineType_ == LineTypeValues.Points || lineType_ == LineTypeValues.PointsAndLines))
						{
							firstX = chartString.Length + 1;
							chartString.Append(PointElementFromValue(values_[i]));
							secondX = chartString.Length - firstX + 1;
							formatterList.Add(new StringFormatter(firstX, secondX, pointColor_, ChartFontName));
						}
						else if (MissingValueHandling != MissingValueHandlingType.Zero && i == lastNotMissingElement && closeColor_ != -1)
						{
							firstX = chartString.Length + 1;
							chartString.Append(PointElementFromValue(values_[i]));
							secondX = chartString.Length - firstX + 1;
							formatterList.Add(new StringFormatter(firstX, secondX, closeColor_, ChartFontName));
						}
						else if (lineType_ == LineTypeValues.Points || lineType_ == LineTypeValues.PointsAndLines)
						{
							chartString.Append(PointElementFromValue(values_[i]));
						}
					}
				}
				chartString.Append(SingleWidth);
			}

			// On exit i equals the upper bound. For a single value the loop never ran and i is 0.
			isLast = true;
            if (i > 0)
			{
				isLast = !nullableValues[i - 1].HasValue;
			}
            if (MissingValueHandling == MissingValueHandlingType.Zero ||
                (MissingValueHandling == MissingValueHandlingType.Interpolated && nullableValues[i].HasValue) ||
                (MissingValueHandling == MissingValueHandlingType.NotPlotted &&
                ((!isLast && nullableValues[i].HasValue) ||
                (nullableValues[i].HasValue && lineType_ == LineTypeValues.Points && areaColor_ == -1))))
            {
                i = values_.GetUpperBound(0);
                // Here the close colour wins over low and high, the reverse of the order inside
                // the loop.
                if (closeColor_ != -1)
                {
                    firstX = chartString.Length + 1;
                    chartString.Append(PointElementFromValue(values_[i]));
                    secondX = chartString.Length - firstX + 1;
                    formatterList.Add(new StringFormatter(firstX, secondX, closeColor_, ChartFontName));
                }
                else if (!lowTag && values_[i] == low_ && lowColor_ != -1)
                {
                    lowTag = true;
                    firstX = chartString.Length + 1;
                    chartString.Append(PointElementFromValue(values_[i]));
                    secondX = chartString.Length - firstX + 1;
                    formatterList.Add(new StringFormatter(firstX, secondX, lowColor_, ChartFontName));
                }
                else if (!highTag && values_[i] == high_ && highColor_ != -1)
                {
                    highTag = true;
                    firstX = chartString.Length + 1;
                    chartString.Append(PointElementFromValue(values_[i]));
                    secondX = chartString.Length - firstX + 1;
                    formatterList.Add(new StringFormatter(firstX, secondX, highColor_, ChartFontName));
                }
                else if (pointColor_ != -1 && (lineType_ == LineTypeValues.Points || lineType_ == LineTypeValues.PointsAndLines))
                {
                    firstX = chartString.Length + 1;
                    chartString.Append(PointElementFromValue(values_[i]));
                    secondX = chartString.Length - firstX + 1;
                    formatterList.Add(new StringFormatter(firstX, secondX, pointColor_, ChartFontName));
                }
                else if (lineType_ == LineTypeValues.Points || lineType_ == LineTypeValues.PointsAndLines)
                {
                    chartString.Append(PointElementFromValue(values_[i]));
                }
                // When nothing was coloured, a single formatter with colour -1 still covers the
                // whole string with the chart font name.
                if (formatterList.Count == 0)
                {
                    formatterList.Add(new StringFormatter(1, chartString.Length, -1, ChartFontName));
                }
			}
			
			// Ends the string with a fixed closing character and stores it in chartString_.
			chartString.Append(((char)0xEFD9).ToString());
			chartString_ = chartString.ToString();
			
			if(ChartString.Length > SparkRenderer.MaxChartSize)
			{
				throw new System.IndexOutOfRangeException("The chart string is too long!");
			}
			return chartString_;
		}

		/// <summary>
		/// Every entry is present, so the missing-value handling changes nothing but the fill rules
		/// for the range.
		/// </summary>
		public string Calculate(double[] values)
		{
			System.Nullable<double>[] tempValues = new System.Nullable<double>[values.Length];
			for (int i = 0; i < values.Length; i++)
			{
				tempValues[i] = values[i];
			}
			return Calculate(tempValues);
		}
	}
}
