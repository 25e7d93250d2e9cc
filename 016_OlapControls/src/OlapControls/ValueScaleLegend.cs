using System;

namespace OlapControls
{
    /// <summary>
    /// Colour scale of a report whose colour area holds a measure: the value range found in the
    /// result (Min, Max, Center), the user's scale limits (…Scale, with …ScaleAuto) and the palette.
    /// </summary>
    [Serializable]
    public class ValueScaleLegend
    {
        // The order is that of the palette combo box of ValueScaleLegendDialogBox.
        public enum ePalette
        {
            OrangeBlueDiverging, RedGreenDiverging, Blue, Orange, Green, Red,
            OrangeBlueLightDiverging, RedGreenLightDiverging, BlueLight, OrangeLight, GreenLight, RedLight
        }

        public ValueScaleLegend()
        {
        }

        public ValueScaleLegend(ValueScaleLegend rhs)
        {
            Min = rhs.Min; Max = rhs.Max; Center = rhs.Center;
            MinScale = rhs.MinScale; MaxScale = rhs.MaxScale; CenterScale = rhs.CenterScale;
            MinScaleAuto = rhs.MinScaleAuto; MaxScaleAuto = rhs.MaxScaleAuto; CenterScaleAuto = rhs.CenterScaleAuto;
            Palette = rhs.Palette; Reversed = rhs.Reversed; HasSteppedColors = rhs.HasSteppedColors;
            SteppedColorsCount = rhs.SteppedColorsCount; UseFullColorRange = rhs.UseFullColorRange;
        }

        public double Min { get; set; }
        public double Max { get; set; }
        public double Center { get; set; }
        public double MinScale { get; set; }
        public double MaxScale { get; set; }
        public double CenterScale { get; set; }
        public bool MinScaleAuto { get; set; } = true;
        public bool MaxScaleAuto { get; set; } = true;
        public bool CenterScaleAuto { get; set; } = true;
        public ePalette Palette { get; set; } = ePalette.OrangeBlueDiverging;
        public bool Reversed { get; set; }
        public bool HasSteppedColors { get; set; }
        public int SteppedColorsCount { get; set; } = 5;
        public bool UseFullColorRange { get; set; }
    }
}
