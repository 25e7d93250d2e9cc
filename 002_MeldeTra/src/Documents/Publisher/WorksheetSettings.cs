/*
 * Holds one worksheet's captured layout as a plain mutable container: a name, row heights and
 * column widths as float lists, and separate lists of shape, form-control and pivot-table
 * settings. Nothing here computes or validates anything; callers fill and read the lists directly.
 */
using System;
using System.Collections.Generic;
using MeldeTra.Documents;
using System.Xml.Serialization;
using SpreadsheetGear;
using MeldeTra.Tools;
using MeldeTra.Documents.Common;

namespace MeldeTra.Documents.Publisher
{
    [Serializable]
    public class WorksheetSettings
    {
        /// <summary>
        /// Every list starts empty rather than null, so a new instance can be appended to at once,
        /// though the public setters can still replace a list with null.
        /// </summary>
        List<float> _rowHeights = new List<float>();
        List<float> _columnWidths = new List<float>();
        List<ShapeSettings> _shapeSettings = new List<ShapeSettings>();
        List<FormControl> _formControlSettings = new List<FormControl>();
        List<PivotTableSettings> _pivotTableSettings = new List<PivotTableSettings>();

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public List<float> RowHeights
        {
            get { return _rowHeights; }
            set { _rowHeights = value; }
        }

        public List<float> ColumnWidths
        {
            get { return _columnWidths; }
            set { _columnWidths = value; }
        }

        public List<ShapeSettings> ShapeSettings
        {
            get { return _shapeSettings; }
            set { _shapeSettings = value; }
        }

        public List<FormControl> FormControlSettings
        {
            get { return _formControlSettings; }
            set { _formControlSettings = value; }
        }

        public List<PivotTableSettings> PivotTableSettings
        {
            get { return _pivotTableSettings; }
            set { _pivotTableSettings = value; }
        }
    }
}
