namespace MeldeTra.Web.Spreadsheet
{
    /// <summary>
    /// A list of cell metadata sorted by cell coordinate.
    /// </summary>
    internal class CellMetadataList<T> : CellObjectList<T> where T : ICssClass
    {
        private int _x;

        public CellMetadataList()
        {
        }

        public int X
        {
            get { return _x; }
            set { _x = value; }
        }
    }
}
