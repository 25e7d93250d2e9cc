/*
 * A dimension of a cube, read from an MDSCHEMA_DIMENSIONS row.
 */
using System;
using System.Data;
using System.Xml.Serialization;

namespace OlapControls
{
    /// <summary>
    /// XmlType names the element "Dimension"; every public get/set property is serialized, and the
    /// bin flag is not.
    /// </summary>
    [Serializable]
    [XmlType("Dimension")]
    public class MdDimension
    {
        /// <summary>
        /// The dimension types of the schema rowsets (DIMENSION_TYPE); some callers name the same value twice.
        /// </summary>
        public enum eDimensionType
        {
            /// <summary>
            /// Measures shares the value 2 with Measure, and Standard shares 3 with Regular, so
            /// comparing against either name of a pair matches the same dimensions.
            /// </summary>
            Unknown = 0,
            Time = 1,
            Measure = 2,
            Measures = Measure,
            Regular = 3,
            Standard = Regular
        }

        /// <summary>
        /// The bin flag sits in a private field with get/set methods rather than a property, so the
        /// XmlSerializer does not write it, and a deserialized dimension starts with false.
        /// </summary>
        private bool m_isBinDimension = false;

        public MdDimension()
        {
        }

        public MdDimension(DataRow row)
        {
            CubeName = MdRow.Str(row, "CUBE_NAME");
            Name = MdRow.Str(row, "DIMENSION_NAME");
            UniqueName = MdRow.Str(row, "DIMENSION_UNIQUE_NAME");
            Caption = MdRow.Str(row, "DIMENSION_CAPTION");
            if (Caption == "") Caption = Name;
            Description = MdRow.Str(row, "DESCRIPTION");
            // DIMENSION_TYPE is cast without a range check; a number outside 0–3 stays in the enum
            // as an unnamed value and does not throw.
            DimensionType = (eDimensionType)MdRow.Int(row, "DIMENSION_TYPE");
            Cardinality = MdRow.Int(row, "DIMENSION_CARDINALITY");
            DefaultHierarchy = MdRow.Str(row, "DEFAULT_HIERARCHY");
            IsVisible = MdRow.Bool(row, "DIMENSION_IS_VISIBLE", true);
        }

        public string CubeName { get; set; }
        public string Name { get; set; }
        public string UniqueName { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public string DefaultHierarchy { get; set; }
        public eDimensionType DimensionType { get; set; }
        public int Cardinality { get; set; }
        public bool IsVisible { get; set; }

        /// <summary>
        /// Only these two methods read or change the bin flag; nothing in the constructors sets it.
        /// </summary>
        public void setIsBinDimension(bool isBinDimension)
        {
            m_isBinDimension = isBinDimension;
        }

        public bool getIsBinDimension()
        {
            return m_isBinDimension;
        }

        public override string ToString()
        {
            return Caption;
        }
    }
}
