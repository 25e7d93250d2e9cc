/*
 * Turns an array of numbers into a string of chart-font characters, with one character per column
 * between separator characters and a list of color formatters for selected characters. Calculate
 * copies the input and prepares the reference value, which is an average when that is requested
 * and no per-column array matches. CalculateMetrics then clamps the copy to Minimum/Maximum, fixes
 * the scale bounds and classifies the range. Each column's bottom and top positions on a 40-step
 * scale are packed into one character by CodeFromPosition, and AddFormatter chooses its color; an
 * optional reference marker character can follow it. The formatter list, builder and high/low
 * flags live on the instance and are reset at the start of every Calculate call.
 */
using System;
using System.Text;

namespace BraneTia
{
	/// <summary>
	/// Renders a series of values as a column chart string for a chart font.
	/// </summary>
	public class SparkColumnsRenderer : SparkFormattedRenderer
	{
		// ReferenceLineTypeValues is the base class's, shared with SparkLineRenderer

		private const int Resolution = 40;
		/// <summary>
		/// Base character code; it is also appended on its own as the separator before and after
		/// each column.
		/// </summary>
		private const int CodeOffset = 58000;
		/// <summary>
		/// Base for reference-marker characters; the marker's pixel position on the 0-39 scale is
		/// added to it.
		/// </summary>
		private const int CodeOffsetRef = 60501;
		private const int CodeStep = 58000;

		/// <summary>
		/// Scale bounds after clamping, reference widening and zero anchoring; span_ is max_ - min_
		/// and is the divisor for every scaled position.
		/// </summary>
		private double min_;
		private double max_;
		/// <summary>
		/// Extremes of the unclamped input, used only to find the first lowest and highest raw
		/// value for coloring.
		/// </summary>
		private double low_;
		private double high_;
		private double span_;

		#region public properties

		/// <summary>
		/// When set, working values below it are raised to it and it becomes the scale bottom;
		/// while it is null, comparisons against it are false, so nothing is clamped.
		/// </summary>
		public double? Minimum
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

		public double? Maximum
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

		/// <summary>
		/// -1 disables reference markers and keeps reference values out of the scale bounds.
		/// </summary>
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
		/// Sets the reference value(s)
		/// </summary>
		public double[] ReferenceValue
		{
			get
			{
				return referenceValue_;
			}
			// A per-column reference is used only when the array has more than one element and
			// exactly as many as the values; otherwise only element 0 is read.
			set
			{
				referenceValue_ = value;
			}
		}

		public int BarColor
		{
			get
			{
				return barColor_;

			}
			set
			{
				barColor_ = value;
			}
		}

		public int BarColorNegativeValues
		{
			get
			{
				return barColorNegativeValues_;
			}
			set
			{
				barColorNegativeValues_ = value;
			}
		}

		public int AxisColorNegativeValue
		{
			get
			{
				return axisColorNegativeValue_;
			}
			set
			{
				axisColorNegativeValue_ = value;
			}
		}

		/// <summary>
		/// Applied only to the last column, after OpenColor has had its chance.
		/// </summary>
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

		/// <summary>
		/// Colors only the first column whose raw value equals the lowest raw value, even when
		/// several columns tie.
		/// </summary>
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

		/// <summary>
		/// Columns fall into runs of this length, and odd-numbered runs take AxisColor; with period
		/// 3, columns 3-5 and 9-11 are recolored.
		/// </summary>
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

		/// <summary>
		/// With Average and no per-column array, Calculate overwrites referenceValue_[0] with the
		/// mean of the values.
		/// </summary>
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
		#endregion

		#region Private members

		private System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		/// <summary>
		/// Every color field uses -1 to mean unset; an unset color adds no formatter.
		/// </summary>
		private int axisColor_ = -1;
		private int axisColorNegativeValue_ = -1;
		private int axisPeriod_ = -1;
		private int openColor_ = -1;
		private int closeColor_ = -1;
		private int lowColor_ = -1;
		private int highColor_ = -1;
		private int barColor_ = -1;
		private int barColorNegativeValues_ = -1;
		private int referenceValueColor_ = -1;

		private double[] referenceValue_ = new double[1];
		private bool hasReferenceArray = true;

		private double? minimum = null;
		private double? maximum = null;

		private SparkColumnsRenderer.ReferenceLineTypeValues referenceLineType = SparkColumnsRenderer.ReferenceLineTypeValues.Custom;

		/// <summary>
		/// Copy taken before clamping, so color rules compare the caller's original numbers.
		/// </summary>
		private double[] rawValues_;
		/// <summary>
		/// Ensure only one column receives the low or high color per Calculate call.
		/// </summary>
		private bool lowValueColorSet = false;
		private bool highValueColorSet = false;

		#endregion

		// Constructors
		public SparkColumnsRenderer()
		{
			this.values_ = null;
			this.elementsLength = 0;
			min_ = low_ = 0;
			max_ = high_ = 0;
			span_ = 0;

			this.ChartFontName = "Micro Columns Charts 3.0";
		}

		#region Statistical values calculation


		/// <summary>
		/// Needs at least one value, since it reads values_[0]; it also clamps values_ in place.
		/// </summary>
		private void CalculateMetrics()
		{

			this.min_ = this.values_[0];
			this.max_ = this.values_[0];

			for (int i = 0; i != this.values_.GetUpperBound(0) + 1; ++i)
			{
				if (this.values_[i] < this.min_)
					this.min_ = this.values_[i];

				if (this.values_[i] > this.max_)
					this.max_ = this.values_[i];

			}

			this.low_ = this.min_;
			this.high_ = this.max_;

			// Clamp the working copy; raw extremes were saved just before in low_/high_.
			for (int i = 0; i != this.values_.GetUpperBound(0) + 1; ++i)
			{
				if (this.values_[i] < minimum)
					this.values_[i] = (double)minimum;
				if (this.values_[i] > maximum)
					this.values_[i] = (double)maximum;
			}


			// Recompute extremes from the clamped values.
			this.min_ = this.values_[0];
			this.max_ = this.values_[0];

			for (int i = 0; i != this.values_.GetUpperBound(0) + 1; ++i)
			{
				if (this.values_[i] < this.min_)
					this.min_ = this.values_[i];

				if (this.values_[i] > this.max_)
					this.max_ = this.values_[i];

			}
			if (referenceValueColor_ != -1)
			{
				if (this.hasReferenceArray)
				{
					// The per-column reference array has the same length as the values, so this
					// indexing stays in range.
					for (int i = 0; i != this.values_.GetUpperBound(0) + 1; ++i)
					{

						if (referenceValue_[i] < this.min_)
							this.min_ = referenceValue_[i];

						if (referenceValue_[i] > this.max_)
							this.max_ = referenceValue_[i];

					}
				}
				else
				{
					if (referenceValue_[0] < this.min_)
						this.min_ = referenceValue_[0];

					if (referenceValue_[0] > this.max_)
						this.max_ = referenceValue_[0];
				}
			}

			// An explicit Minimum/Maximum overrides both the data and reference extremes.
			if (minimum != null)
			{
				this.min_ = (double)minimum;
			}

			if (maximum != null)
			{
				this.max_ = (double)maximum;
			}

			// this is a special case
			if (this.max_ >= 0 && this.min_ >= 0)
			{
				// make sure we use 0 as the minimum
				if (minimum != null)
					this.min_ = (double)minimum;
				else
					this.min_ = 0;

				// Example: values 3..8 give min_ 0, max_ 8, span_ 8 and PositiveRange; all zeros
				// give span_ 0 and FlatRange.
				this.span_ = this.max_ - this.min_;

				// additionally, calculate the range type
				this.valueRangeType_ = ((this.span_ != 0) ? SparkFormattedRenderer.ValueRangeType.PositiveRange : SparkFormattedRenderer.ValueRangeType.FlatRange);
			}
			else if (this.max_ <= 0 && this.min_ <= 0)
			{
				// make sure we use 0 as the maximum
				if (maximum != null)
					this.max_ = (double)maximum;
				else
					this.max_ = 0;

				// Example: values -8..-3 give max_ 0, min_ -8 and span_ 8.
				this.span_ = this.max_ - this.min_;

				// additionally, calculate the range type
				this.valueRangeType_ = ((this.span_ != 0) ? SparkFormattedRenderer.ValueRangeType.NegativeRange : SparkFormattedRenderer.ValueRangeType.FlatRange);
			}
			else
			{
				// Example: values -2..6 give span_ 8 and PositiveAndNegativeRange.
				this.span_ = this.max_ - this.min_;

				// additionally, calculate the range type
				this.valueRangeType_ = ((this.span_ != 0) ? SparkFormattedRenderer.ValueRangeType.PositiveAndNegativeRange : SparkFormattedRenderer.ValueRangeType.FlatRange);
			}
		}

		#endregion

		/// <summary>
		/// Get the string from the code
		/// </summary>
		private string ElementFromCode(int code)
		{
			// The code is cast to char, so it must fit in 16 bits.
			return ((char)code).ToString();
		}

		/// <summary>
		/// Codes are calculated based on the bottom/top 'pixel' (line) of the column
		/// </summary>
		private string CodeFromPosition(int bottom, int top)
		{
			// Increment so the algorithm isn't zero-based.
			bottom++;
			top++;

			// Each column height gets a block of 41 codes, indexed by its bottom; bottom 0 and top
			// 10 become 1 and 11, giving CodeOffset + 41*10 + 1.
			int code = CodeOffset + ((Resolution + 1) * (top - bottom)) + bottom;

			return ((char)code).ToString();
		}

		/// <summary>
		/// The first matching rule wins: open, close, high, low, axis period, negative bar color,
		/// then bar color. If no rule matches, no formatter is added.
		/// </summary>
		private void AddFormatter(int i, int start)
		{
			if (openColor_ != -1 && (i == 0))
			{
				this.formatterList.Add(new StringFormatter(start, 1, openColor_, this.ChartFontName));
			}
			else if ((closeColor_ != -1) && (i == this.rawValues_.GetUpperBound(0)))
			{
				this.formatterList.Add(new StringFormatter(start, 1, closeColor_, this.ChartFontName));
			}
			else if (((highColor_ != -1 && !highValueColorSet) && (this.rawValues_[i] == high_)))
			{
				highValueColorSet = true;
				this.formatterList.Add(new StringFormatter(start, 1, highColor_, this.ChartFontName));
			}
			else if (((lowColor_ != -1 && !lowValueColorSet) && (this.rawValues_[i] == low_)))
			{
				lowValueColorSet = true;
				this.formatterList.Add(new StringFormatter(start, 1, lowColor_, this.ChartFontName));
			}
			else if (axisPeriod_ > 0 && axisColor_ != -1 && ((i / axisPeriod_) % 2 != 0))
			{
				if (axisColorNegativeValue_ != -1)
				{
					// && binds tighter than ||, so a value counts as negative if it is below zero,
					// or if it is zero in a NegativeRange chart.
					if ((this.valueRangeType_ == SparkFormattedRenderer.ValueRangeType.NegativeRange) && (this.rawValues_[i] == 0) || (this.rawValues_[i] < 0))
					{
						this.formatterList.Add(new StringFormatter(start, 1, axisColorNegativeValue_, this.ChartFontName));
					}
					else
					{
						this.formatterList.Add(new StringFormatter(start, 1, axisColor_, this.ChartFontName));
					}
				}
				else
				{
					this.formatterList.Add(new StringFormatter(start, 1, axisColor_, this.ChartFontName));
				}
			}
			else if (barColorNegativeValues_ != -1)
			{
				if ((this.valueRangeType_ == SparkFormattedRenderer.ValueRangeType.NegativeRange) && (this.rawValues_[i] == 0) || (this.rawValues_[i] < 0))
				{
					this.formatterList.Add(new StringFormatter(start, 1, barColorNegativeValues_, this.ChartFontName));
				}
				else
				{
					this.formatterList.Add(new StringFormatter(start, 1, barColor_, this.ChartFontName));
				}
			}
			else if (barColor_ != -1)
			{
				this.formatterList.Add(new StringFormatter(start, 1, barColor_, this.ChartFontName));
			}
		}



		/// <summary>
		/// Redraws from the values stored by the last Calculate(values) call.
		/// </summary>
		public string Calculate()
		{
			double[] values = null;
			return Calculate(values);
		}

		public string Calculate(double[] values)
		{
			this.formatterList.Clear();
			int start = 0;
			lowValueColorSet = false;
			highValueColorSet = false;

			if (values != null)
			{
				// Cloned so that clamping in CalculateMetrics leaves the caller's array unchanged.
				this.values_ = (double[])values.Clone();
			}

			rawValues_ = (double[])this.values_.Clone();

			this.stringBuilder = new System.Text.StringBuilder();
			this.hasReferenceArray = true;
			// When no per-column array applies, the Average type writes the mean into element 0
			// before the scale is computed, so the average can widen the bounds.
			if (!(referenceValue_.GetUpperBound(0) != 0 && referenceValue_.GetUpperBound(0) == this.values_.GetUpperBound(0)))
			{
				this.hasReferenceArray = false;
				if (this.ReferenceLineType == SparkColumnsRenderer.ReferenceLineTypeValues.Average)
				{
					double av = Stat.Average(this.values_);
					this.referenceValue_[0] = av;
				}
			}

			this.CalculateMetrics();

			if (!(referenceValue_.GetUpperBound(0) != 0 && referenceValue_.GetUpperBound(0) == this.values_.GetUpperBound(0)))
			{
				this.hasReferenceArray = false;
			}
			int right = 0, left = 0;
			// Leading separator; start counts appended characters so that each formatter targets
			// the character just added.
			stringBuilder.Append(this.ElementFromCode(CodeOffset));
			start++;
			for (int i = 0; i != this.values_.GetUpperBound(0) + 1; ++i)
			{
				double delta=0;
				if (this.valueRangeType_ == SparkFormattedRenderer.ValueRangeType.PositiveRange)
					delta = -1 * this.min_;
				else if (this.valueRangeType_ == SparkFormattedRenderer.ValueRangeType.NegativeRange)
					delta = -1 * this.max_;

				// Example for PositiveRange with min_ 0 and span_ 8: value 2 gives 2/8*39 = 9.75,
				// which rounds to 10.
				int pixelPos = (int)Math.Round((this.values_[i] + delta) / this.span_ * (Resolution - 1));

				switch (this.valueRangeType_)
				{
					// left and right start at 0 and are never changed here, so every flat column
					// encodes as CodeFromPosition(0,0).
					case (SparkFormattedRenderer.ValueRangeType.FlatRange):
						{
							// nothing really, all zeros, of course.
							break;
						}
					case (SparkFormattedRenderer.ValueRangeType.PositiveRange):
						{
							// simple, now
							//  .............  Top - 40
							//  ################ bottom
							//  .............  Bottom - 1
							//
							left = pixelPos;
							right = 0;
							break;
						}
					case (SparkFormattedRenderer.ValueRangeType.NegativeRange):
						{
							// simple, now
							//  ................ Top - 41
							//
							//  ...............  Bottom - 2
							//  ############### bottom
							left = Resolution-1;;
							// The column hangs from the top. With max_ 0 and span_ 8, value -2
							// gives pixelPos -10, so it runs from 29 to 39.
							right = left + pixelPos;
							break;
						}
					case (SparkFormattedRenderer.ValueRangeType.PositiveAndNegativeRange):
						{
							// Zero line on a 37-step scale, offset by 1. With min_ -2 and span_ 8
							// it is 2/8*37+1 = 10.25.
							double zero = Math.Abs(this.min_) / this.span_ * (Resolution - 3) + 1;
							pixelPos = (int)Math.Round(this.values_[i] / this.span_ * (Resolution - 3));
							// possible scenarios:
							//
							//  any column along this axis
							//      __
							//     |  |
							//     |_
							//       |
							//
							//  using the above as a 'y=0' reference
							if (this.values_[i] < 0)
							{
								//columns/bar extends down below the Y-axis
								left = (int)Math.Floor(zero);
								if (left <= 1)
									left = 1;
								if (left >= Resolution - 3)
									left = Resolution - 3;
								// Example: value -2 gives pixelPos -9, so the column runs from 1
								// up to floor(10.25) = 10.
								right = left + pixelPos;
							}
							else
							{
								// Bar extends up above the y-axis
								right = (int)Math.Ceiling(zero);
								if (right <= 1)
									right = 2;
								if (right >= Resolution - 3)
									right = Resolution - 3;
								// Example: value 6 gives round(27.75) = 28, so the column runs
								// from ceil(10.25) = 11 up to 39.
								left = right + pixelPos;
							}
							
							break;
						}
				}



				// right is passed as the bottom and left as the top.
				stringBuilder.Append(CodeFromPosition(right, left));
				this.AddFormatter(i, ++start);



				double reference = this.referenceValue_[(this.hasReferenceArray ? i : 0)];

				// Markers are drawn only when a color is set, the range is not flat, and the
				// reference lies within the final scale bounds.
				if ((referenceValueColor_ != -1) &&
					((this.valueRangeType_ != SparkFormattedRenderer.ValueRangeType.FlatRange) && (reference <= this.max_)) &&
					((reference >= this.min_)))
				{
					// Measured from min_ on the full 0-39 scale. With min_ 0, span_ 8 and
					// reference 4, 19.5 rounds to 20.
					pixelPos = (int)Math.Round((reference - this.min_) / this.span_ * (Resolution - 1));

					if (pixelPos >= 0 && pixelPos <= (Resolution + 1))
					{
						// The marker becomes its own character after the column and always takes
						// the reference color.
						stringBuilder.Append((char)(CodeOffsetRef + pixelPos));
						this.formatterList.Add(new StringFormatter(++start, 1, referenceValueColor_, this.ChartFontName));
					}
				}

				stringBuilder.Append(this.ElementFromCode(CodeOffset));
				start++;
			}

			// A fixed terminating character closes the string.
			stringBuilder.Append(this.ElementFromCode(60672));

			this.chartString_ = stringBuilder.ToString();

			// A string over the shared size limit throws instead of being truncated.
			if (this.ChartString.Length > SparkRenderer.MaxChartSize)
			{
				throw new IndexOutOfRangeException("The chart string is too long!");
			}

			return this.chartString_;
		}

	}
}
