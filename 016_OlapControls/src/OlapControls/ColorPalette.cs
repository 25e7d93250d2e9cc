/*
 * Holds the shared color tables of the controls: a 57-slot indexed palette that pickers read and
 * write, and four 11-entry color ramps used to shade legend values. A value becomes a color in
 * three stages. GetColorFromValue scales it into 0..1 between the legend's Min and Max.
 * GetColorFromRelativeValue0To1 re-centers that position on where zero lies, optionally snapping
 * it to bands, giving -1..1. GetColorFromRelativeValue then picks a ramp and part of it from the
 * legend's Palette and interpolates between neighboring entries. All state lives in the single
 * Instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OlapControls
{
	public class ColorPalette
	{
		public event EventHandler<ColorPickerEventArgs> ColorChanged;

		/// <summary>
		/// The only instance, since the constructor is private; palette changes made through it are
		/// seen by every caller.
		/// </summary>
		public static readonly ColorPalette Instance = new ColorPalette();

		#region Fields & Properties

		/// <summary>
		/// Slots 0..56; Fill assigns only 1..56, so slot 0 keeps the default Color value while the
		/// getters still accept 0 as a valid index.
		/// </summary>
		private Color[] _palette = new Color[57];

		private ColorPalette()
		{
			Fill();
		}


		/// <summary>
		/// Each ramp holds 11 colors read by index 0..10 in GetColorFromRelativeValue; index 5 is
		/// the middle entry where both sides meet, and 0 and 10 are the extremes.
		/// </summary>
		private Color[] _paletteRampDarkRedGreen = new Color[11];
		private Color[] _paletteRampDarkBlueOrange = new Color[11];
		private Color[] _paletteRampLightRedGreen = new Color[11];
		private Color[] _paletteRampLightBlueOrange = new Color[11];
		//Creates the color for the value of the range
		public Color GetColorFromValue(ValueScaleLegend valueScaleLegend, double valueIn)
		{
			// Example: Min -50, Max 150 and value 50 give (50+50)/200 = 0.5; values outside the
			// legend are clamped to 0 or 1, so their color stays at the end of the scale.
			double valueRange = valueScaleLegend.Max - valueScaleLegend.Min;
			double relVal = ((double)valueIn - valueScaleLegend.Min) / valueRange;

			if(relVal < 0 || relVal > 1)
			{
				relVal = relVal < 0 ? 0 : 1;
			}

			return GetColorFromRelativeValue0To1(valueScaleLegend, relVal);
		}
		public Color GetColorFromRelativeValue0To1(ValueScaleLegend valueScaleLegend, double valueIn)
		{
			return GetColorFromRelativeValue0To1(valueScaleLegend, valueIn, 255);
		}
		public Color GetColorFromRelativeValue0To1(ValueScaleLegend valueScaleLegend, double valueIn, int aplha)
		{
			double relMin;
			double upperRange = 0;
			// relMin is where zero sits on the 0..1 scale: 1 when the whole range is negative, 0
			// when it is non-negative, otherwise -Min/(Max-Min), e.g. Min -50, Max 150 gives 0.25.
			if(valueScaleLegend.Min < 0 && valueScaleLegend.Max < 0)
			{
				upperRange = 1;
				relMin = 1;
			}
			else if(valueScaleLegend.Min >= 0 && valueScaleLegend.Max >= 0)
			{
				upperRange = 1;
				relMin = 0;
			}
			else
			{
				relMin = (-valueScaleLegend.Min) / (valueScaleLegend.Max - valueScaleLegend.Min);
				// upperRange is 1 plus the shorter side's share of the range; with Min -50 and Max
				// 150 the negative side is shorter, so it is 1 + 50/200 = 1.25.
				if(valueScaleLegend.Max > -valueScaleLegend.Min)
				{
					upperRange = 1 + (-valueScaleLegend.Min) / (valueScaleLegend.Max - valueScaleLegend.Min);
				}
				else
				{
					upperRange = 1 + (valueScaleLegend.Max) / (valueScaleLegend.Max - valueScaleLegend.Min);
				}
			}
			// Despite its name this is the width of one band: relValue*upperRange/stepCount equals
			// relValue*SteppedColorsCount, so the band index below does not depend on upperRange.
			double stepCount = upperRange / valueScaleLegend.SteppedColorsCount;

			double relValue = valueIn;

			if(valueScaleLegend.HasSteppedColors)
			{
				// Snaps to the band the value falls in plus half a step. With upperRange 1 and 5
				// bands (step 0.2), 0.5 lands in band 2 and becomes 0.4+0.1 = 0.5; exactly 1 would
				// land in band 5 and give 1.1, so it is pulled back to 1.0-0.1 = 0.9 in the last
				// band instead.
				if(relValue == 1)
				{
					relValue = ((int)(relValue * upperRange / stepCount) * stepCount / (upperRange)) - (stepCount / 2);
				}
				else
				{
					relValue = ((int)(relValue * upperRange / stepCount) * stepCount / (upperRange)) + (stepCount / 2);
				}
			}

			double relativeValue;

			// Full range stretches each side of zero separately: [0, relMin) maps to [-1, 0) and
			// [relMin, 1] to [0, 1], so both ends reach the ramp extremes. With relMin 1 an input
			// of 1 gives 0/0, which GetColorFromRelativeValue turns into 1.
			if(valueScaleLegend.UseFullColorRange)
			{
				if(relValue < relMin)
				{
					relativeValue = relValue / relMin - 1;
				}
				else
				{
					relativeValue = (relValue - relMin) / (1 - relMin);
				}
			}
			else
			{
				// Otherwise both sides share one scale set by the longer side, so only that side
				// reaches ±1; with relMin 0.25 the divisor is 0.75, and 0 maps to -0.33 while 1
				// maps to 1.
				double max = (relMin > 0.5) ? relMin : 1 - relMin;
				relativeValue = (relValue - relMin) / (max);
			}
			return GetColorFromRelativeValue(valueScaleLegend, relativeValue, aplha);
		}
		public Color GetColorFromRelativeValue(ValueScaleLegend valueScaleLegend, double valueIn)
		{
			return GetColorFromRelativeValue(valueScaleLegend, valueIn, 255);
		}
		/// <summary>
		/// Maps a signed value in -1..1 to a color: the legend's Palette picks one of the four
		/// ramps and which part of it to use, then the value is interpolated between two
		/// neighboring ramp entries.
		/// </summary>
		public Color GetColorFromRelativeValue(ValueScaleLegend valueScaleLegend, double valueIn, int alpha)
		{
			// NaN is treated as the top of the scale.
			if(Double.IsNaN(valueIn)) valueIn = 1;
			eColorRamp colorRamp = eColorRamp.eColorRampDarkBlueOrange;
			ePaletteRange paletteRange = ePaletteRange.Both;
			
			// A palette not listed below keeps the dark blue-orange ramp over its whole length.
			if(valueScaleLegend.Palette == ValueScaleLegend.ePalette.Blue)
			{
				colorRamp = eColorRamp.eColorRampDarkBlueOrange;
				paletteRange = ePaletteRange.LowerReversed;
			}
			else if(valueScaleLegend.Palette == ValueScaleLegend.ePalette.BlueLight)
			{
				colorRamp = eColorRamp.eColorRampLightBlueOrange;
				paletteRange = ePaletteRange.LowerReversed;
			}
			else if(valueScaleLegend.Palette == ValueScaleLegend.ePalette.Green)
			{
				colorRamp = eColorRamp.eColorRampDarkRedGreen;
				paletteRange = ePaletteRange.Upper;
			}
			else if(valueScaleLegend.Palette == ValueScaleLegend.ePalette.GreenLight)
			{
				colorRamp = eColorRamp.eColorRampLightRedGreen;
				paletteRange = ePaletteRange.Upper;
			}
			else if(valueScaleLegend.Palette == ValueScaleLegend.ePalette.Orange)
			{
				colorRamp = eColorRamp.eColorRampDarkBlueOrange;
				paletteRange = ePaletteRange.Upper;
			}
			else if(valueScaleLegend.Palette == ValueScaleLegend.ePalette.OrangeBlueDiverging)
			{
				colorRamp = eColorRamp.eColorRampDarkBlueOrange;
				paletteRange = ePaletteRange.BothReversed;
			}
			else if(valueScaleLegend.Palette == ValueScaleLegend.ePalette.OrangeBlueLightDiverging)
			{
				colorRamp = eColorRamp.eColorRampLightBlueOrange;
				paletteRange = ePaletteRange.BothReversed;
			}
			else if(valueScaleLegend.Palette == ValueScaleLegend.ePalette.OrangeLight)
			{
				colorRamp = eColorRamp.eColorRampLightBlueOrange;
				paletteRange = ePaletteRange.Upper;
			}
			else if(valueScaleLegend.Palette == ValueScaleLegend.ePalette.Red)
			{
				colorRamp = eColorRamp.eColorRampDarkRedGreen;
				paletteRange = ePaletteRange.LowerReversed;
			}
			else if(valueScaleLegend.Palette == ValueScaleLegend.ePalette.RedGreenDiverging)
			{
				colorRamp = eColorRamp.eColorRampDarkRedGreen;
				paletteRange = ePaletteRange.Both;
			}
			else if(valueScaleLegend.Palette == ValueScaleLegend.ePalette.RedGreenLightDiverging)
			{
				colorRamp = eColorRamp.eColorRampLightRedGreen;
				paletteRange = ePaletteRange.Both;
			}
			else if(valueScaleLegend.Palette == ValueScaleLegend.ePalette.RedLight)
			{
				colorRamp = eColorRamp.eColorRampLightRedGreen;
				paletteRange = ePaletteRange.LowerReversed;
			}
			
			Color retVal;
			Color[] colorArray = null;
			if(colorRamp == eColorRamp.eColorRampDarkBlueOrange)
				colorArray = _paletteRampDarkBlueOrange;
			else if(colorRamp == eColorRamp.eColorRampDarkRedGreen)
				colorArray = _paletteRampDarkRedGreen;
			else if(colorRamp == eColorRamp.eColorRampLightBlueOrange)
				colorArray = _paletteRampLightBlueOrange;
			else if(colorRamp == eColorRamp.eColorRampLightRedGreen)
				colorArray = _paletteRampLightRedGreen;
			

			// Reversed mirrors the value around zero before it is placed on the ramp.
			if(valueScaleLegend.Reversed) {
				valueIn *= -1;
			}
			double d = 0;
			// d is a position from 0 to 2 along the ramp, 0.2 per entry: Both maps -1..1 to 0..2,
			// BothReversed to 2..0, Upper to 1..2 (entries 5..10 only), and LowerReversed to 1..0
			// (entries 5 down to 0).
			if(paletteRange == ePaletteRange.BothReversed)
			{
				d = 2-(valueIn + 1);
			}
			else if(paletteRange == ePaletteRange.Both)
			{
				d = (valueIn + 1);
			}
			else if(paletteRange == ePaletteRange.Upper)
			{
				d = (valueIn + 1)/2 + 1;
			}
			else if(paletteRange == ePaletteRange.LowerReversed)
			{
				d = (valueIn + 1)/2;
				d = 2-(d + 1);
			}
			// value is the lower entry and fac the fraction toward the next. Example: d 1.3 gives
			// value 6, value2 7 and fac 0.5; on the dark red-green ramp red becomes 192 +
			// 0.5*(176-192) = 184.
			int value = (int)(d * 10 / 2);
			int value2 = (int)(d * 10 / 2) + 1;

			double fac = (d - ((double)value / 5)) * 5;

			int r, g, b;
			// At d 2, value is 10 and fac is 0; this branch avoids reading entry 11, which the
			// 11-entry arrays do not have.
			if(value == 10)
			{
				r = (int)(colorArray[value].R + fac);
				g = (int)(colorArray[value].G + fac);
				b = (int)(colorArray[value].B + fac);
			}
			else
			{
				r = (int)(colorArray[value].R + fac * (colorArray[value2].R - colorArray[value].R));
				g = (int)(colorArray[value].G + fac * (colorArray[value2].G - colorArray[value].G));
				b = (int)(colorArray[value].B + fac * (colorArray[value2].B - colorArray[value].B));
			}

			retVal = Color.FromArgb(alpha, r, g, b);
			return retVal;
		}
		/// <summary>
		/// Index -1 first falls back to defaultIndex; anything still outside 0..56 yields black
		/// here, white in the one-argument overload and the given color in the third.
		/// </summary>
		public Color GetColorAtIndex(int index, int defaultIndex)
		{
			if(index == -1) index = defaultIndex;
			if(index < 0 || index > 56) return Color.Black;
			return _palette[index];
		}
		public Color GetColorAtIndex(int index)
		{
			if(index < 0 || index > 56) return Color.White;
			return _palette[index];
		}
		public Color GetColorAtIndex(int index, Color defaultColor)
		{
			if(index < 0 || index > 56) return defaultColor;
			return _palette[index];
		}


		/// <summary>
		/// Writes the shared palette without a bounds check, so an index outside 0..56 throws
		/// IndexOutOfRangeException.
		/// </summary>
		public void SetColorAtIndex(int index, Color color)
		{
			_palette[index] = color;
		}

		/// <summary>
		/// The four pairs repeat the colors Fill puts in slots 47, 13, 54 and 39;
		/// ResetUserDefaultColor holds the same values, so all three must change together.
		/// </summary>
		public ColorWithIndex[] GetUserDefaultColors()
		{
			ColorWithIndex[] res=new ColorWithIndex[4];
			res[0]=new ColorWithIndex(Color.FromArgb(255, 243, 228, 0),47);
			res[1]=new ColorWithIndex(Color.FromArgb(255, 255, 248, 147),13);
			res[2]=new ColorWithIndex(Color.FromArgb(255, 255, 253, 198),54);
			res[3]=new ColorWithIndex(Color.FromArgb(255, 255, 255, 230),39);
			return res;
		}

		/// <summary>
		/// Restores one of those four slots in both the shared palette and the given picker; any
		/// other index is ignored.
		/// </summary>
		public void ResetUserDefaultColor(ColorPickerUICtl colorPickerUICtl,int index)
		{
			if(index == 13)
			{
				SetColorAtIndex(13, Color.FromArgb(255, 255, 248, 147));
				colorPickerUICtl.SetColor(13, Color.FromArgb(255, 255, 248, 147));
			}
			if(index == 39)
			{
				SetColorAtIndex(39, Color.FromArgb(255, 255, 255, 230));
				colorPickerUICtl.SetColor(39, Color.FromArgb(255, 255, 255, 230));
			}
			if(index == 47)
			{
				SetColorAtIndex(47, Color.FromArgb(255, 243, 228, 0));
				colorPickerUICtl.SetColor(47, Color.FromArgb(255, 243, 228, 0));
			}
			if(index == 54)
			{
				SetColorAtIndex(54, Color.FromArgb(255, 255, 253, 198));
				colorPickerUICtl.SetColor(54, Color.FromArgb(255, 255, 253, 198));
			}
		}

		private enum ePaletteRange
		{
			Lower,
			Upper,
			LowerReversed,
			UpperReversed,
			Both,
			BothReversed
		}

		public class ColorWithIndex
		{
			public ColorWithIndex(Color color,int index)
			{
			    this.Color=color;
			    this.Index=index;
			}

			private Color Color;
			private int   Index;
		}

		public enum eColorRamp
		{
			eColorRampDarkRedGreen,
			eColorRampDarkBlueOrange,
			eColorRampLightRedGreen,
			eColorRampLightBlueOrange,
		}

		/// <summary>
		/// Called once from the constructor. The three-argument FromArgb calls give the same opaque
		/// colors as the four-argument ones with alpha 255.
		/// </summary>
		private void Fill()
		{
			int pic = 0;
			_paletteRampDarkRedGreen[pic++] = Color.FromArgb(255, 176, 24, 24);
			_paletteRampDarkRedGreen[pic++] = Color.FromArgb(255, 207, 78, 70);
			_paletteRampDarkRedGreen[pic++] = Color.FromArgb(255, 235, 122, 118);
			_paletteRampDarkRedGreen[pic++] = Color.FromArgb(255, 242, 156, 155);
			_paletteRampDarkRedGreen[pic++] = Color.FromArgb(255, 226, 181, 180);
			_paletteRampDarkRedGreen[pic++] = Color.FromArgb(255, 205, 205, 205);
			_paletteRampDarkRedGreen[pic++] = Color.FromArgb(255, 192, 207, 173);
			_paletteRampDarkRedGreen[pic++] = Color.FromArgb(255, 176, 209, 141);
			_paletteRampDarkRedGreen[pic++] = Color.FromArgb(255, 146, 189, 106);
			_paletteRampDarkRedGreen[pic++] = Color.FromArgb(255, 102, 149, 72);
			_paletteRampDarkRedGreen[pic++] = Color.FromArgb(255, 60, 110, 40);

			pic = 0;
			_paletteRampDarkBlueOrange[pic++] = Color.FromArgb(23, 87, 157);
			_paletteRampDarkBlueOrange[pic++] = Color.FromArgb(86, 123, 187);
			_paletteRampDarkBlueOrange[pic++] = Color.FromArgb(134, 162, 217);
			_paletteRampDarkBlueOrange[pic++] = Color.FromArgb(168, 186, 227);
			_paletteRampDarkBlueOrange[pic++] = Color.FromArgb(187, 196, 216);
			_paletteRampDarkBlueOrange[pic++] = Color.FromArgb(205, 205, 205);
			_paletteRampDarkBlueOrange[pic++] = Color.FromArgb(229, 196, 169);
			_paletteRampDarkBlueOrange[pic++] = Color.FromArgb(247, 187, 133);
			_paletteRampDarkBlueOrange[pic++] = Color.FromArgb(246, 169, 98);
			_paletteRampDarkBlueOrange[pic++] = Color.FromArgb(227, 143, 65);
			_paletteRampDarkBlueOrange[pic++] = Color.FromArgb(208, 118, 28);

			pic = 0;
			_paletteRampLightRedGreen[pic++] = Color.FromArgb(255, 224, 224);
			_paletteRampLightRedGreen[pic++] = Color.FromArgb(255, 231, 231);
			_paletteRampLightRedGreen[pic++] = Color.FromArgb(255, 238, 238);
			_paletteRampLightRedGreen[pic++] = Color.FromArgb(255, 245, 245);
			_paletteRampLightRedGreen[pic++] = Color.FromArgb(255, 250, 250);
			_paletteRampLightRedGreen[pic++] = Color.FromArgb(255, 255, 255);
			_paletteRampLightRedGreen[pic++] = Color.FromArgb(255, 250, 255, 242);
			_paletteRampLightRedGreen[pic++] = Color.FromArgb(255, 245, 255, 229);
			_paletteRampLightRedGreen[pic++] = Color.FromArgb(255, 238, 252, 217);
			_paletteRampLightRedGreen[pic++] = Color.FromArgb(255, 231, 247, 208);
			_paletteRampLightRedGreen[pic++] = Color.FromArgb(255, 224, 242, 199);

			pic = 0;
			_paletteRampLightBlueOrange[pic++] = Color.FromArgb(225, 235, 250);
			_paletteRampLightBlueOrange[pic++] = Color.FromArgb(232, 241, 252);
			_paletteRampLightBlueOrange[pic++] = Color.FromArgb(239, 246, 254);
			_paletteRampLightBlueOrange[pic++] = Color.FromArgb(245, 250, 255);
			_paletteRampLightBlueOrange[pic++] = Color.FromArgb(250, 253, 255);
			_paletteRampLightBlueOrange[pic++] = Color.FromArgb(255, 255, 255);
			_paletteRampLightBlueOrange[pic++] = Color.FromArgb(255, 255, 251, 246);
			_paletteRampLightBlueOrange[pic++] = Color.FromArgb(255, 255, 248, 237);
			_paletteRampLightBlueOrange[pic++] = Color.FromArgb(255, 255, 243, 225);
			_paletteRampLightBlueOrange[pic++] = Color.FromArgb(255, 255, 238, 212);
			_paletteRampLightBlueOrange[pic++] = Color.FromArgb(255, 255, 232, 199);

			_palette[1] = Color.FromArgb(255, 73, 71, 75);
			_palette[2] = Color.FromArgb(255, 221, 221, 221);
			_palette[3] = Color.FromArgb(255, 208, 118, 28);
			_palette[4] = Color.FromArgb(255, 252, 189, 189);
			_palette[5] = Color.FromArgb(255, 242, 249, 255);
			_palette[6] = Color.FromArgb(255, 248, 143, 143);
			_palette[7] = Color.FromArgb(255, 176, 24, 24);
			_palette[8] = Color.FromArgb(255, 255, 224, 224);
			_palette[9] = Color.FromArgb(255, 23, 87, 157);
			_palette[10] = Color.FromArgb(255, 198, 216, 245);
			_palette[11] = Color.FromArgb(255, 248, 248, 248);
			_palette[12] = Color.FromArgb(255, 157, 182, 232);
			_palette[13] = Color.FromArgb(255, 255, 248, 147);
			_palette[14] = Color.FromArgb(255, 225, 235, 250);
			_palette[15] = Color.FromArgb(255, 187, 187, 187);
			_palette[16] = Color.FromArgb(255, 125, 125, 125);
			_palette[17] = Color.FromArgb(255, 23, 87, 157);
			_palette[18] = Color.FromArgb(255, 208, 118, 28);
			_palette[19] = Color.FromArgb(255, 60, 110, 40);
			_palette[20] = Color.FromArgb(255, 175, 38, 38);
			_palette[21] = Color.FromArgb(255, 73, 71, 75);
			_palette[22] = Color.FromArgb(255, 126, 118, 9);
			_palette[23] = Color.FromArgb(255, 119, 31, 30);
			_palette[24] = Color.FromArgb(255, 94, 50, 157);
			_palette[25] = Color.FromArgb(255, 24, 104, 207);
			_palette[26] = Color.FromArgb(255, 255, 127, 0);
			_palette[27] = Color.FromArgb(255, 60, 150, 26);
			_palette[28] = Color.FromArgb(255, 219, 0, 0);
			_palette[29] = Color.FromArgb(255, 82, 80, 84);
			_palette[30] = Color.FromArgb(255, 149, 138, 0);
			_palette[31] = Color.FromArgb(255, 146, 33, 32);
			_palette[32] = Color.FromArgb(255, 111, 56, 191);
			_palette[33] = Color.FromArgb(255, 255, 242, 242);
			_palette[34] = Color.FromArgb(255, 224, 242, 199);
			_palette[35] = Color.FromArgb(255, 196, 229, 149);
			_palette[36] = Color.FromArgb(255, 168, 210, 124);
			_palette[37] = Color.FromArgb(255, 242, 255, 222);
			_palette[38] = Color.FromArgb(255, 60, 110, 40);
			_palette[39] = Color.FromArgb(255, 255, 255, 230);
			_palette[40] = Color.FromArgb(255, 140, 191, 100);
			_palette[41] = Color.FromArgb(255, 255, 246, 232);
			_palette[42] = Color.FromArgb(255, 255, 232, 199);
			_palette[43] = Color.FromArgb(255, 255, 182, 115);
			_palette[44] = Color.FromArgb(255, 238, 93, 93);
			_palette[45] = Color.FromArgb(255, 255, 157, 67);
			_palette[46] = Color.FromArgb(255, 112, 149, 219);
			_palette[47] = Color.FromArgb(255, 243, 228, 0);
			_palette[48] = Color.FromArgb(255, 155, 155, 155);
			_palette[49] = Color.FromArgb(255, 238, 238, 238);
			_palette[50] = Color.FromArgb(255, 255, 207, 161);
			_palette[51] = Color.FromArgb(255, 215, 215, 210);
			_palette[52] = Color.FromArgb(255, 185, 180, 180);
			_palette[53] = Color.FromArgb(255, 127, 133, 133);
			_palette[54] = Color.FromArgb(255, 255, 253, 198);
			_palette[55] = Color.FromArgb(255, 255, 255, 255);
			_palette[56] = Color.FromArgb(255, 0, 0, 0);
		}

		#endregion
	}
}
