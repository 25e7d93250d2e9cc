/*
 * A measure of a cube, read from an MDSCHEMA_MEASURES row.
 */
using System;
using System.Data;
using System.Xml.Serialization;

namespace OlapControls
{
    /// <summary>
    /// XmlType names the element "Measure". The class has no Id or Exclude; MdMember wraps a
    /// measure when it has to stand in a member selection.
    /// </summary>
    [Serializable]
    [XmlType("Measure")]
    public class MdMeasure
    {
        public MdMeasure()
        {
        }

        /// <summary>
        /// Reads each measure column through MdRow; nothing is checked or derived except the
        /// caption.
        /// </summary>
        public MdMeasure(DataRow row)
        {
            CubeName = MdRow.Str(row, "CUBE_NAME");
            Name = MdRow.Str(row, "MEASURE_NAME");
            UniqueName = MdRow.Str(row, "MEASURE_UNIQUE_NAME");
            Caption = MdRow.Str(row, "MEASURE_CAPTION");
            // A blank caption falls back to the measure name, and that is what ToString returns.
            if (Caption == "") Caption = Name;
            Description = MdRow.Str(row, "DESCRIPTION");
            // Expression and DefaultFormatString keep the column text verbatim; nothing here
            // parses them.
            Expression = MdRow.Str(row, "EXPRESSION");
            DisplayFolder = MdRow.Str(row, "MEASURE_DISPLAY_FOLDER");
            MeasureGroupName = MdRow.Str(row, "MEASUREGROUP_NAME");
            DefaultFormatString = MdRow.Str(row, "DEFAULT_FORMAT_STRING");
            IsVisible = MdRow.Bool(row, "MEASURE_IS_VISIBLE", true);
        }

        public string CubeName { get; set; }
        public string Name { get; set; }
        public string UniqueName { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public string Expression { get; set; }
        public string DisplayFolder { get; set; }
        public string MeasureGroupName { get; set; }
        public string DefaultFormatString { get; set; }
        public bool IsVisible { get; set; }

        public override string ToString()
        {
            return Caption;
        }
    }
}
