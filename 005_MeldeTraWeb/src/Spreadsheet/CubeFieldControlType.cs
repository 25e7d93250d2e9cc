namespace MeldeTra.Web.Spreadsheet
{
    /// <summary>
    /// Values of CubeFieldSettings.ControlType (an int): how a cube-field cell is shown.
    /// A member combo box is the drop-down filter (shown with the filter icon).
    /// </summary>
    public static class CubeFieldControlType
    {
        public const int MemberComboBox = 1;
        public const int Combo = 1;
        public const int PivotTable = 2;
    }
}
