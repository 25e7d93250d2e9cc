// Purpose:  This renderer renders Spark Labels
namespace BraneTia
{
    /// <summary>
    /// custom renderer for Spark Labels - just gets letter spacing and formatter list
    /// </summary>
    public class SparkLabelRenderer : SparkFormattedRenderer
    {
        public SparkLabelRenderer()
            : base()
        {
            RenderChartString = false;
        }
    }
}
