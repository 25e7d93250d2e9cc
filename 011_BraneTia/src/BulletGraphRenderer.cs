/*
 * Turns a performance value, a list of qualitative range boundaries and optional projection and
 * reference values into a string of private-use characters for a bar-chart font, plus a list of
 * per-character color formatters. Calculate first restores the color order (SetRangeOrder) and
 * normalizes boundaries and min/max (CalculateMetrics). It then walks the scaled width in windows
 * of at most MaxSegmentWidth units. In each window it emits one character per visible segment
 * through CalculateSegment and CalculateOverflowMarker, then a step character that moves to the
 * next window. Colors, boundaries, window offset and the formatter list are fields shared by these
 * calls, so they depend on Calculate's order of steps.
 */
using System;
using System.Text;
using System.Globalization;

namespace BraneTia
{
	public class BulletGraphRenderer:
		SparkFormattedRenderer
	{
		/// <summary>
		/// Base codes: a segment's character is its base plus its width in units inside the current
		/// window, so each kind of element has its own run of glyphs.
		/// </summary>
		private const int Code_Qualitativerange=58000; //0xE290
		private const int Code_Performancebar=58400; //0xE420
		private const int Code_Step=58800; //0xE5B0
		private const int Code_Referenceline=59200; //0xE740
		private const int Code_Dot=59600; //0xE8D0
		private const int Code_LastDot=59600; //0xE8D0
		private const int Code_SecondlastDot=59600; //0xE8D0
		private const int Code_OverfowMarker=59600; //0xE8D0

		/// <summary>
		/// Starts with no data label, so Calculate emits only chart characters unless
		/// DataLabelAlignment is changed.
		/// </summary>
		public BulletGraphRenderer()
		{
			ChartFontName="Micro Bar Charts 3.0";
			DataLabelAlignment=DataLabelAlignmentType.NoDataLabel;			
		}

		/// <summary>
		/// Builds the chart string, caches it in chartString_ and refills formatterList with
		/// 1-based character positions tracked in start. Throws IndexOutOfRangeException when
		/// QualitativeRanges is null, holds one value, or holds more than
		/// SparkRenderer.MaxChartSize values.
		/// </summary>
		public string Calculate(double value)
		{
			int start=0;
			bool flag=false;
			bool overflow=true;
			int currentStepPosition=0;
			double remainder=0;
			// Usable width in font units; with the default Width of 15 this is (int)(15*0.825*14)
			// = (int)173.25 = 173.
			scaledWidth_=(int)(width_*0.825*14);
			//Lets start by setting the QRs so they are in the correct order if
			//RangeOrder!=1
			SetRangeOrder();
			performanceValue_=value; 
			// Local copies let the clamping below change what is drawn without changing the stored
			// ProjectionValue and PerformanceValue.
			double projectionValue=projectionValue_;
			double performanceValue=performanceValue_;
			// Each array records which of the three overflow marker characters were emitted. They
			// are created outside the window loop so a marker that falls in a later window is
			// still drawn exactly once. Set 2 serves the projection bar and set 1 the performance
			// bar.
			bool[] overflowMarkerSet1=new bool[3];
			bool[] overflowMarkerSet2=new bool[3];
			SegmentType segment=new SegmentType();
			StringBuilder stringBuilder=new StringBuilder();

			//There needs to be at least two numbers.  One for the min value,
			//and one for the max value.  All of the others are limits to the
			//qualitative ranges.
			if(QualitativeRanges==null||QualitativeRanges.GetUpperBound(0)==0||QualitativeRanges.GetUpperBound(0) + 1>SparkRenderer.MaxChartSize)
				throw new IndexOutOfRangeException();

			// One slot per gap between consecutive boundaries.
			qualitativeRangesScaled_=new double[qualitativeRanges_.GetUpperBound(0)];

			// Replaces qualitativeRanges_ with a copy of the input and sets min_, max_ and sum_,
			// which every later step reads.
			CalculateMetrics();

			//If the performanceValue is greater that the maxValue then we don't want to 
			//render the bar as overflow. instead we want to render it as the maximum value
			//in the qualitative ranges.
			if(value>max_)
			{
				performanceValue=max_;
				// flag asks for the performance-bar overflow marker after the bars are drawn.
				if(this.qualitativeRanges_.GetLength(0)>1)
					flag=true;
			}
			
			//Very simple formatting.  We only support displaying one data label.
			formatterList.Clear();
			ScaleValues();
			if(DataLabelAlignment==DataLabelAlignmentType.AlignLeft)
			{
				if(ShowZeroBars || (sum_>0))
				{
					// Positions are 1-based: with an empty builder and the label "100 ", start is
					// 1 and length is 4-1+1 = 4.
					start=stringBuilder.Length+1;
					if (NumberFormatInfo!=null)
						stringBuilder.Append(String.Format(NumberFormatInfo,"{0:"+DataLabelFormatString+"}",sum_)+ " ");
					else
						stringBuilder.Append(String.Format("{0:"+DataLabelFormatString+"}",sum_)+ " ");
					int length=stringBuilder.Length-start+1;
					int color=(DataLabelColor!=-1) ? DataLabelColor:1;
					formatterList.Add(new StringFormatter(
						start,
						length,
						color,
						DataLabelFontName,
						DataLabelFontSize,
						true));
				}
			}
			currentSegmentOffset=0;
			totalSegmentWidth=scaledWidth_;
			// From here start holds the position of the last emitted character, and each emitter
			// pre-increments it before adding a formatter.
			start=stringBuilder.Length;
			// When the total or the width is zero, one character one unit past
			// Code_Qualitativerange is emitted in colors[0].
			if(ShowZeroBars && (sum_==0||Width==0))
			{
				stringBuilder.Append('\uE291'.ToString());
				formatterList.Add(new StringFormatter(++start,1,colors[0],ChartFontName));
			}

			// Each pass renders the window starting at currentSegmentOffset. Segments wider than
			// the window are drawn clipped, and later passes redraw them relative to the new
			// offset.
			do
			{
				SegmentType[] qrSegments= new SegmentType[qualitativeRanges_.GetLength(0)];
				// Ranges are emitted from the highest boundary down to index 1, so qrSegments[0]
				// stays default. BarChart cycles through eight colors and the other types through
				// five.
				for(int i=qualitativeRanges_.GetUpperBound(0);i!=0;i--)
				{
					if(bulletGraphType_==BulletGraphTypeType.BarChart)
						segment.color_=colors[(i-1)%8];
					else
						segment.color_=colors[(i-1)%5];
					segment.codeOffset_=Code_Qualitativerange;
					segment.value_=qualitativeRanges_[i];
					CalculateSegment(ref segment,ref stringBuilder,
						ref formatterList,ref start,ref currentStepPosition,ref remainder);
					// Keeps segmentWidth_ of each range so CalculateOverflowMarker can pick the
					// range color under a marker.
					qrSegments[i]=segment;		
				}
				if(performanceColor_!=-1 &&
					(bulletGraphType_==BulletGraphTypeType.PerformanceBar))
				{
					// We can support two values.
					if(projectionColor_!=-1)
					{
						// With a projection color the projection bar is drawn first, followed by
						// the performance bar. It gets its own overflow markers only when the
						// projection exceeded max_.
						overflow=false;
						if (projectionValue>max_ )
						{
							overflow=true;
							projectionValue=max_;
						}
						segment.value_=projectionValue;
						segment.color_=projectionColor_;
						segment.offset_=0;
						segment.codeOffset_=Code_Performancebar;
						CalculateSegment(ref segment,ref stringBuilder,
							ref formatterList,ref start,ref currentStepPosition,ref remainder);
						if(bulletGraphType_==BulletGraphTypeType.PerformanceBar && overflow)
							CalculateOverflowMarker(qrSegments,ref stringBuilder,ref overflowMarkerSet2,ref start);
					}
					segment.value_=performanceValue;
					segment.color_=performanceColor_;
					segment.offset_=0;
					segment.codeOffset_=Code_Performancebar;
					CalculateSegment(ref segment,ref stringBuilder,
						ref formatterList,ref start,ref currentStepPosition,ref remainder);
				}
				if(projectionColor_!=-1 &&(bulletGraphType_==BulletGraphTypeType.PerformanceDot))
				{
					if(projectionValue>max_)
					{
						projectionValue=max_;
					}
					segment.value_=projectionValue;
					segment.color_=projectionColor_;
					segment.offset_=0;
					segment.codeOffset_=Code_Dot;
					// Dots are emitted as a run of characters around the value; see the dot case
					// in CalculateSegment.
					segment.length_=1;
					CalculateSegment(ref segment,ref stringBuilder,
						ref formatterList,ref start,ref currentStepPosition,ref remainder);
				}
				if(performanceColor_!=-1 && (bulletGraphType_==BulletGraphTypeType.PerformanceDot))
				{
					if(performanceValue>max_)
					{
						performanceValue=max_;
					}
					segment.value_=performanceValue;
					segment.color_=performanceColor_;
					segment.offset_=0;
					segment.codeOffset_=Code_Dot;
					segment.length_=1;
					CalculateSegment(ref segment,ref stringBuilder,
						ref formatterList,ref start,ref currentStepPosition,ref remainder);
				}

				if(bulletGraphType_==BulletGraphTypeType.PerformanceBar && flag)
					CalculateOverflowMarker(qrSegments,ref stringBuilder,ref overflowMarkerSet1,ref start);

				// Reference lines are emitted only in the window whose range contains them, since
				// CalculateSegment skips negative or over-wide relative widths for them.
				if(referenceValueColor_!=-1)
				{
					segment.value_=referenceValue_;
					segment.color_=referenceValueColor_;
					segment.offset_=0;
					segment.codeOffset_=Code_Referenceline;
					segment.length_=0;
					CalculateSegment(ref segment,ref stringBuilder,
						ref formatterList,ref start,ref currentStepPosition,ref remainder);
				}

				if(referenceValue2Color_!=-1)
				{
					segment.value_=referenceValue2_;
					segment.color_=referenceValue2Color_;
					segment.offset_=0;
					segment.codeOffset_=Code_Referenceline;
					segment.length_=0;
					CalculateSegment(ref segment,ref stringBuilder,
						ref formatterList,ref start,ref currentStepPosition,ref remainder);
				}

				// Example: scaled width 346 with window 200. Pass one appends Code_Step+200 and
				// moves to offset 200. Pass two fails 200+200<346 and appends Code_Step+146+2,
				// then ends the loop. A width of 173 ends after the first pass with Code_Step+175.
				if(currentSegmentOffset+maxSegmentWidth_<totalSegmentWidth)
				{
					currentStepPosition=Code_Step+maxSegmentWidth_;
					stringBuilder.Append(((char)currentStepPosition).ToString());
					start++;
					currentSegmentOffset+=maxSegmentWidth_;
				}
				else
				{
					currentStepPosition=Code_Step+(int)totalSegmentWidth-currentSegmentOffset+2;
					stringBuilder.Append(((char)currentStepPosition).ToString());
					currentSegmentOffset+=2;
					start++;
					break;
				}
			}while(currentSegmentOffset<totalSegmentWidth);

			// Marks the end of the chart characters, before any right-aligned label.
			stringBuilder.Append('\uE000');

			if(DataLabelAlignment==DataLabelAlignmentType.AlignRight)
			{
				if( ShowZeroBars || (sum_>0)  )
				{
					start=stringBuilder.Length+1;
					if(NumberFormatInfo!=null)
						stringBuilder.Append(String.Format(NumberFormatInfo,"{0:"+DataLabelFormatString+"}",sum_)+ " ");
					else
						stringBuilder.Append(String.Format("{0:"+DataLabelFormatString+"}",sum_)+ " ");
					int length=stringBuilder.Length-start+1;
					int color=(DataLabelColor!=-1) ? DataLabelColor:1;
					formatterList.Add(new StringFormatter(
						start,
						length,
						color,
						DataLabelFontName,
						DataLabelFontSize,
						true));
				}
			}							
			// Bar charts are closed with a different final character than the other types.
			if(bulletGraphType_==BulletGraphTypeType.BarChart)
			{
				stringBuilder.Append('\uE004'.ToString());
			}
			else
			{
				stringBuilder.Append('\uE003'.ToString());
			}
			chartString_=stringBuilder.ToString();
			return chartString_;
		}

		/// <summary>
		/// Aliases share values, so Bullet50 and Vertical behave exactly like PerformanceBar,
		/// Horizontal like PerformanceDot, and StandardGauge like BarChart.
		/// </summary>
		public enum BulletGraphTypeType
		{
			PerformanceBar=0, Bullet50=0, Vertical=0,
			PerformanceDot=1, Horizontal=1,
			BarChart=2, StandardGauge=2
		}

		/// <summary>
		/// One drawable element. segmentWidth_ is its absolute width before the window offset is
		/// subtracted, and codeOffset_ is the base code its width is added to.
		/// </summary>
		private struct SegmentType
		{
			public double value_;
			public int offset_;
			public int color_;
			public int codeOffset_;
			public int segmentWidth_;
			public int length_;
		}
		
		/// <summary>
		/// Holds a whole number because Calculate truncates it before storing.
		/// </summary>
		private double scaledWidth_;

		public int MaxSegmentWidth
		{
			get { return maxSegmentWidth_; }
			set { maxSegmentWidth_=value; }
		}

		public int RangeOrder
		{
			get	{	return rangeOrder_;	}
			// Zero is stored as 1. Any other value than 1 makes SetRangeOrder reverse the range
			// colors.
			set	{	
				if(value==0)
					rangeOrder_=1;
				else
				{
					rangeOrder_=value;
				}
			}
		}

		public double[] QualitativeRanges
		{
			get { return qualitativeRanges_; }
			// Both fields get the same array; CalculateMetrics later gives qualitativeRanges_ its
			// own copy, so clamping never writes into the caller's array.
			set { qualitativeRangesInput_=value; qualitativeRanges_=value; }
		}

		public double ReferenceValue
		{
			get { return referenceValue_; }
			set { referenceValue_=value; }
		}

		public int ReferenceValueColor
		{
			get { return referenceValueColor_; }
			set { referenceValueColor_=value; }
		}

		public double ReferenceValue2
		{
			get { return referenceValue2_; }
			set { referenceValue2_=value; }
		}

		public int ReferenceValue2Color
		{
			get { return referenceValue2Color_; }
			set { referenceValue2Color_=value; }
		}

		public double ProjectionValue
		{
			get { return projectionValue_; }
			set { projectionValue_=value; }
		}

		public int ProjectionColor
		{
			get { return projectionColor_; }
			set { projectionColor_=value; }
		}

		public double PerformanceValue
		{
			get { return performanceValue_; }
			set { performanceValue_=value; }
		}

		public int PerformanceColor
		{
			get { return performanceColor_; }
			set { performanceColor_=value; }
		}

		public BulletGraphTypeType BulletGraphType
		{
			get { return bulletGraphType_; }
			set { bulletGraphType_=value; }
		}

		public int [] Colors
		{
			get	{	return colors;	}
			// Clearing the snapshot makes the next SetRangeOrder take its original color order
			// from these new colors.
			set	{	colors=value; colorsInput_=null;	}
		}

		public double Width
		{
			get	{	return width_;		}
			set	{	width_=value;	}
		}

		public double WidthCell
		{
			get	{	return widthCell;	}
			set	{	widthCell=value;	}
		}

		public double Min
		{
			get { return min_; }
			// An explicit bound turns off automatic min/max; CalculateMetrics turns it back on
			// when min and max are equal.
			set { min_=value; autoMinMax_=false; }
		}

		public double Max
		{
			get { return max_; }
			set { max_=value; autoMinMax_=false; }
		}

		public bool Stacked100Percent
		{
			get { return stacked100Percent_; }
			set { stacked100Percent_=value; }
		}

		private double width_=15;
		/// <summary>
		/// A color of -1 means the element is not drawn.
		/// </summary>
		private int performanceColor_=-1;
		private int projectionColor_=-1;
		private int referenceValueColor_=-1;
		private int referenceValue2Color_=-1;
		private int[] colors=new int[8];
		private int[] colorsInput_;
		private double totalSegmentWidth;
		private int currentSegmentOffset;

		private double widthCell;

		public double widthRelative_=1;
		private double[] qualitativeRanges_;
		private double[] qualitativeRangesInput_;
		private bool autoMinMax_;
		private double[] qualitativeRangesScaled_;
		private double min_;
		private double max_;
		private double sum_;
		private double low_;
		private double high_;
		private double performanceValue_;
		private double projectionValue_;
		private double referenceValue_;
		private double referenceValue2_;

		private bool stacked100Percent_;
		private BulletGraphTypeType bulletGraphType_;
		private int maxSegmentWidth_=200;
		private int rangeOrder_=1;

		/// <summary>
		/// Rebuilds colors from a snapshot taken the first time, so repeated calls never compound
		/// the reversal. When rangeOrder_ is not 1, the colors of the ranges are reversed for
		/// arrays of two to six boundary values, with two values leaving colors[0] as it was.
		/// Example: four boundaries turn colors A,B,C into C,B,A.
		/// </summary>
		private void SetRangeOrder()
		{
			if(colorsInput_==null)
				colorsInput_=(int[])Colors.Clone();
			int[] originalOrder =colorsInput_;
			colors=(int[])colorsInput_.Clone();
			if(rangeOrder_!=1)
			{
				if(qualitativeRanges_.GetUpperBound(0)==1)//only 2 ranges
					Colors[0]=originalOrder[0];
				else if(qualitativeRanges_.GetUpperBound(0)==2)//only 3 ranges
				{
					Colors[0]=originalOrder[1];
					Colors[1]=originalOrder[0];
				}
				else if(qualitativeRanges_.GetUpperBound(0)==3)//only 4 ranges
				{
					Colors[0]=originalOrder[2];
					Colors[1]=originalOrder[1];
					Colors[2]=originalOrder[0];
				}
				else if(qualitativeRanges_.GetUpperBound(0)==4)//only 5 ranges
				{
					Colors[0]=originalOrder[3];
					Colors[1]=originalOrder[2];
					Colors[2]=originalOrder[1];
					Colors[3]=originalOrder[0];
				}
				else if(qualitativeRanges_.GetUpperBound(0)==5)//only 6 ranges
				{
					Colors[0]=originalOrder[4];
					Colors[1]=originalOrder[3];
					Colors[2]=originalOrder[2];
					Colors[3]=originalOrder[1];
					Colors[4]=originalOrder[0];
				}
			}
		}

		private void CalculateMetrics()
		{
			qualitativeRanges_=new double[qualitativeRangesInput_.Length];
			for(int i=0;i!=qualitativeRanges_.GetUpperBound(0)+1;i++)
				qualitativeRanges_[i]=qualitativeRangesInput_[i];

			// Defaults of min_=max_=0 send the first call here, taking the bounds from the
			// smallest and largest boundary. Example: {0,50,80,100} gives min 0 and max 100.
			if(min_==max_ || autoMinMax_ || Stacked100Percent)
			{
				autoMinMax_=true;
				min_=qualitativeRanges_[0];
				max_=qualitativeRanges_[0];
				sum_=0;
				for(int i=0;i!=qualitativeRanges_.GetUpperBound(0)+1;i++)
					qualitativeRanges_[i]=(double)qualitativeRanges_[i];

				for(int i=0;i!=qualitativeRanges_.GetUpperBound(0)+1;i++)
				{
					if(qualitativeRanges_[i]<min_)
						min_=qualitativeRanges_[i];
					if(qualitativeRanges_[i]>max_)
						max_=qualitativeRanges_[i];
				}
			}
			else 
			{
				// With explicit bounds, boundaries above max_ are clamped to it; values below min_
				// are left as they are.
				for(int i=0;i<qualitativeRanges_.Length;i++)
				{
					if(qualitativeRanges_[i] > max_)
					{
						qualitativeRanges_[i]=max_;
					}
				}
			}
			low_=min_;
			high_=max_;
			// The last boundary becomes the value shown in the data label.
			sum_=qualitativeRanges_[qualitativeRanges_.GetUpperBound(0)];
		}

		/// <summary>
		/// Stores each gap as a fraction of the span; {0,50,80,100} over 0..100 gives 0.5, 0.3 and
		/// 0.2.
		/// </summary>
		private void ScaleValues()
		{
			for(int i=1;i!=qualitativeRanges_.GetUpperBound(0)+1;i++)
			{
				qualitativeRangesScaled_[i-1]=(qualitativeRanges_[i]-qualitativeRanges_[i-1])/(max_-min_);
			}
		}

		/// <summary>
		/// Emits at most a small group of characters for one segment in the current window and
		/// returns true when it handled the segment. It returns false when the value lies outside
		/// min_..max_ or the relative width cannot be drawn.
		/// </summary>
		private bool CalculateSegment(ref SegmentType segment,ref StringBuilder stringBuilder,
			ref ColorFormatters formatterList,
			ref int start,ref int currentStepPosition,ref double remainder)
		{
			int newSegmentWidth;
			int localSegmentWidth;
			int segmentWidthLess1Char;
			int segmentWidthPlus3Char;
			int i;

			if(segment.value_>=min_ && segment.value_<=max_)
			{
				// Example: value 50 on 0..100 with scaled width 173 gives Math.Round(86.5) = 86,
				// since Math.Round rounds halves to even.
				newSegmentWidth=(int)Math.Round((segment.value_-min_)/(max_-min_)*scaledWidth_);
				segment.segmentWidth_=newSegmentWidth;
				newSegmentWidth-=currentSegmentOffset;

				//			Lets make a special dispensation for the dot.  Since we are rendering multiple
				//			chars for that particular element.
				if(segment.codeOffset_==Code_Dot && 
					newSegmentWidth<maxSegmentWidth_+3 && newSegmentWidth>-4)
				{
					segmentWidthLess1Char=newSegmentWidth-4;
					segmentWidthPlus3Char=newSegmentWidth+3;
					for(i=segmentWidthLess1Char;i<=segmentWidthPlus3Char && i<maxSegmentWidth_ 
						&& i+currentSegmentOffset<scaledWidth_;i++)
					{
						if(i>0 && i<maxSegmentWidth_)
						{
							start++;
							localSegmentWidth=60000+i;
							stringBuilder.Append(((char)localSegmentWidth).ToString());
							formatterList.Add(new StringFormatter(start,1,segment.color_,ChartFontName));
						}
						else if(i==maxSegmentWidth_-1)
						{
							start++;
							localSegmentWidth=Code_Dot+i;
							stringBuilder.Append(((char)localSegmentWidth).ToString());
							formatterList.Add(new StringFormatter(start,1,segment.color_,ChartFontName));
						}
					}
					return true;
				}
				else if(segment.codeOffset_==Code_Dot)
					return true;
				if(newSegmentWidth<=maxSegmentWidth_ || segment.codeOffset_==Code_Performancebar || segment.codeOffset_==Code_Qualitativerange)
				{
					// Bars and ranges that run past the window are clipped to its size; a
					// performance bar gets one extra unit.
					if(newSegmentWidth>maxSegmentWidth_ && newSegmentWidth<=scaledWidth_)
					{
						newSegmentWidth=maxSegmentWidth_;
						if(segment.codeOffset_==Code_Performancebar)
							newSegmentWidth+=1;
					}
					if(newSegmentWidth>=0 && newSegmentWidth<=scaledWidth_)
					{
						if(segment.offset_==0)
						{
							if(newSegmentWidth>0 || segment.codeOffset_==Code_Dot || segment.codeOffset_==Code_Referenceline)
							{
								start++;
								if(segment.codeOffset_==Code_Qualitativerange)
								{
									// A range that fills the window is pushed five units further.
									if(newSegmentWidth==maxSegmentWidth_)
										newSegmentWidth+=5;
								}
								if(segment.codeOffset_==Code_Referenceline)
									newSegmentWidth++;
								// Character code is base plus relative width; a width of 0 emits
								// nothing except for reference lines, which are shifted one unit.
								i=segment.codeOffset_+newSegmentWidth;
								stringBuilder.Append(((char)i).ToString());
								formatterList.Add(new StringFormatter(start,1,segment.color_,ChartFontName));
							}
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Places up to three end markers near the right end of the chart and marks each in
		/// overflowMarkerSet once emitted.
		/// </summary>
		private void CalculateOverflowMarker(
			BulletGraphRenderer.SegmentType[] qrSegments,
			ref StringBuilder stringBuilder,ref bool[] overflowMarkerSet,ref int start)
		{
			for(int i=2;i>=0;i--)
			{
				if(!overflowMarkerSet[i])
				{
					// Slots sit 1, 5 and 9 units before the end; with a total width of 173 they
					// fall at 172, 168 and 164.
					double scaledOverfowMarkerLocation=totalSegmentWidth-(i*4+1);
					int color=qrSegments[qrSegments.GetUpperBound(0)].color_;
					// Starts from the last range's color and walks toward index 1, keeping the
					// color of each range whose width still reaches the marker.
					for(int j=qrSegments.GetUpperBound(0);j>0;j--)
					{
						if(scaledOverfowMarkerLocation>qrSegments[j].segmentWidth_)
							break;
						color=qrSegments[j].color_;
					}
					// A marker beyond the current window is left unset, so a later pass of
					// Calculate's loop draws it.
					if(scaledOverfowMarkerLocation<=(currentSegmentOffset+maxSegmentWidth_))
					{
						// the issue with this char is that it can get replaced if the change in color
						// and the stepsize occur at the same place.
						int endChar=59600 + ((int)scaledOverfowMarkerLocation-currentSegmentOffset);
						stringBuilder.Append(((char)(endChar)).ToString());
					
						start=start+1;
						formatterList.Add(new StringFormatter(start,1,
							color,ChartFontName));
						overflowMarkerSet[i]=true;
					}
				}
			}
		}
	}
}
