using System;

namespace MeldeTra.Documents.Spreadsheet
{
    #region ICellCoordinate
    /// <summary>
    /// interface that defines the coordinate of a cell
    /// </summary>
    internal interface ICellCoordinate : IComparable
    {
        int Column { get; set; }
        int Row { get; set; }
    }
    #endregion
}
