/*
 * A key performance indicator of a cube (MDSCHEMA_KPIS), selectable in the member browser.
 */
using System;
using System.Data;
using System.Xml.Serialization;

namespace OlapControls
{
    /// <summary>
    /// XmlType names the element "Kpi". Besides the KPI columns, the class carries the Id and
    /// Exclude values that IMdObject items have in a member selection.
    /// </summary>
    [Serializable]
    [XmlType("Kpi")]
    public class MdKpi : IMdObject
    {
        public MdKpi()
        {
        }

        public MdKpi(DataRow row)
        {
            CubeName = MdRow.Str(row, "CUBE_NAME");
            Name = MdRow.Str(row, "KPI_NAME");
            Caption = MdRow.Str(row, "KPI_CAPTION");
            // A blank caption falls back to the KPI name, which ToString then shows.
            if (Caption == "") Caption = Name;
            // Value, Goal, Status and Trend keep the column text exactly as MdRow.Str returns it;
            // nothing here parses or checks it.
            Value = MdRow.Str(row, "KPI_VALUE");
            Goal = MdRow.Str(row, "KPI_GOAL");
            Status = MdRow.Str(row, "KPI_STATUS");
            Trend = MdRow.Str(row, "KPI_TREND");
        }

        public string CubeName { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string Value { get; set; }
        public string Goal { get; set; }
        public string Status { get; set; }
        public string Trend { get; set; }
        /// <summary>
        /// The row constructor sets neither Id nor Exclude, so they stay 0 and false until a caller
        /// assigns them.
        /// </summary>
        public int Id { get; set; }
        public bool Exclude { get; set; }

        /// <summary>
        /// UniqueName only forwards to Name, so assigning it renames the KPI.
        /// </summary>
        public string UniqueName
        {
            get { return Name; }
            set { Name = value; }
        }

        public override string ToString()
        {
            return Caption;
        }
    }
}
