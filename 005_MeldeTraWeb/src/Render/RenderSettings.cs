/*
 * Process-wide settings holding row and column counts, both defaulting to 30. The private
 * constructor leaves the static Instance as the only object.
 */
namespace MeldeTra.Web.Render
{
    public class RenderSettings
    {

        private RenderSettings()
        {
        }

        public static RenderSettings Instance = new RenderSettings();

        private int _rows = 30;

        public int Rows
        {
            get { return _rows; }
            set { _rows = value; }
        }

        private int _columns = 30;

        public int Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }

    }

}
