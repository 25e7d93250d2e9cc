/*
 * Paints a horizontal colour-gradient legend for a legend object's Min to Max range and marks
 * where zero falls. OnPaintClient passes the client area to DrawValueScaleLegend, which keeps a
 * 4-pixel strip free at the bottom, fills the gradient column by column, then draws the zero tick.
 */
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win.Misc;

namespace OlapControls
{
  public class ValueScaleLegendPanel : UltraPanel
  {
    private ValueScaleLegend m_ValueScaleLegend = new ValueScaleLegend();
    private ColorPalette.eColorRamp m_colorRamp = ColorPalette.eColorRamp.eColorRampDarkBlueOrange;
    private double m_centerPosition = 0;
    private double m_min = 0;
    private double m_max = 0;

    public double Min
    {
      get { return m_min; }
      set { m_min = value; }
    }
    public double Max
    {
      get { return m_max; }
      set { m_max = value; }
    }
    public double CenterPosition
    {
      get { return m_centerPosition; }
      set { m_centerPosition = value; }
    }
    public ValueScaleLegend ValueScaleLegend
    {
      get { return m_ValueScaleLegend; }
      set { m_ValueScaleLegend = value; }
    }

    public ValueScaleLegendPanel()
    {
    }

    protected override void OnPaintClient(PaintEventArgs e)
    {
      DrawValueScaleLegend(e.Graphics, m_ValueScaleLegend, ClientRectangle);
    }

    public static void DrawValueScaleLegend(Graphics graphics, ValueScaleLegend valueScaleLegend, Rectangle bounds)
    {
      double pos = 0;
      Rectangle myBounds = new Rectangle(bounds.Left, bounds.Top, bounds.Width, bounds.Height - 4);
      // This is the fraction of the width where zero lies: Min=-10 and Max=30 give 10/40 = 0.25,
      // and a zero span gives 0 so there is no division by zero.
      pos = (valueScaleLegend.Max - valueScaleLegend.Min) == 0 ? 0 : -valueScaleLegend.Min / (valueScaleLegend.Max - valueScaleLegend.Min);
      // A range entirely above zero gives a negative fraction, which is clamped to 0 so that no
      // tick is drawn.
      if (pos < 0)
        pos = 0;
      DrawValueScaleLegendPanel(graphics, valueScaleLegend, myBounds);
      if (pos != 0) // Do not display center-line if Min = 0
      {
        // With width 200 and pos 0.25 the tick is at x=50 and covers the last 8 pixels, so it
        // crosses the free strip.
        graphics.DrawLine(Pens.Black, new Point((int)(bounds.Width * pos), bounds.Height - 8), new Point((int)(bounds.Width * pos), bounds.Height));
      }
    }

    public static void DrawValueScaleLegendPanel(Graphics graphics, ValueScaleLegend valueScaleLegend, Rectangle bounds)
    {
      double min = valueScaleLegend.Min;
      double max = valueScaleLegend.Max;

      // An empty or inverted range draws no gradient.
      if (valueScaleLegend.Min >= valueScaleLegend.Max)
      {
        return;
      }

      for (int i = 0; i < bounds.Width; i++)
      {
        // The value runs from 0 up to just below 1.
        double relativeValue = (double)i / (double)bounds.Width; // value based on relative position of pixel;
        Color color = ColorPalette.Instance.GetColorFromRelativeValue0To1(valueScaleLegend, relativeValue, 255);
        using (Brush brush = new SolidBrush(color))
        {
          graphics.FillRectangle(brush, new RectangleF(bounds.Left + i, bounds.Top, 1.0f, bounds.Height));
        }
      }
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.ResumeLayout(false);
    }
  }
}
