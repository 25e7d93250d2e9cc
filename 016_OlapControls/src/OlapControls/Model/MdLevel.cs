/*
 * A level of a hierarchy, read from an MDSCHEMA_LEVELS row; selectable in the member browser.
 */
using System;
using System.Data;
using System.Xml.Serialization;

namespace OlapControls
{
    /// <summary>
    /// XmlType names the element "Level". The row values and the IMdObject selection values Id and
    /// Exclude are all public get/set properties and are serialized together.
    /// </summary>
    [Serializable]
    [XmlType("Level")]
    public class MdLevel : IMdObject
    {
        public MdLevel()
        {
        }

        /// <summary>
        /// Fills every schema column except Id and Exclude, which stay 0 and false.
        /// </summary>
        public MdLevel(DataRow row)
        {
            CubeName = MdRow.Str(row, "CUBE_NAME");
            DimensionUniqueName = MdRow.Str(row, "DIMENSION_UNIQUE_NAME");
            HierarchyUniqueName = MdRow.Str(row, "HIERARCHY_UNIQUE_NAME");
            Name = MdRow.Str(row, "LEVEL_NAME");
            UniqueName = MdRow.Str(row, "LEVEL_UNIQUE_NAME");
            Caption = MdRow.Str(row, "LEVEL_CAPTION");
            // A blank caption falls back to the level name, which ToString then shows.
            if (Caption == "") Caption = Name;
            // LEVEL_NUMBER is kept as read, with no check against the hierarchy's depth.
            Number = MdRow.Int(row, "LEVEL_NUMBER");
            Cardinality = MdRow.Int(row, "LEVEL_CARDINALITY");
            // LEVEL_TYPE is kept as a raw int, not an enum, so any value the row holds survives
            // serialization unchanged.
            LevelType = MdRow.Int(row, "LEVEL_TYPE");
            Description = MdRow.Str(row, "DESCRIPTION");
            IsVisible = MdRow.Bool(row, "LEVEL_IS_VISIBLE", true);
        }

        public string CubeName { get; set; }
        public string DimensionUniqueName { get; set; }
        public string HierarchyUniqueName { get; set; }
        public string Name { get; set; }
        public string UniqueName { get; set; }
        public string Caption { get; set; }
        public int Number { get; set; }
        public int Cardinality { get; set; }
        public int LevelType { get; set; }
        public string Description { get; set; }
        public bool IsVisible { get; set; }
        /// <summary>
        /// Id and Exclude are set by callers only; the row constructor leaves them at 0 and false.
        /// </summary>
        public int Id { get; set; }
        public bool Exclude { get; set; }

        public override string ToString()
        {
            return Caption;
        }
    }
}
