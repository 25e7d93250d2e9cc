/*
 * A hierarchy of a cube dimension, read from an MDSCHEMA_HIERARCHIES row or given field by field.
 * Stored inside the member browser settings of a report, so it is XML-serializable.
 */
using System;
using System.Data;
using System.Xml.Serialization;

namespace OlapControls
{
    /// <summary>
    /// XmlType names the element "Hierarchy"; all public get/set properties, including the enums,
    /// are written, and the bin flag is not.
    /// </summary>
    [Serializable]
    [XmlType("Hierarchy")]
    public class MdHierarchy
    {
        /// <summary>Where the hierarchy comes from (HIERARCHY_ORIGIN, STRUCTURE); 005 names the same values otherwise.</summary>
        public enum eHierarchyOrigin
        {
            /// <summary>
            /// Several names share a value: AttributeHierarchy is 2, AttributeKeyHierarchy and
            /// PrimaryKeyOfDimensionHierarchy are 6, and ParentChildHierarchy is 8. The row
            /// constructor only assigns UserDefined, SystemEnabled, Key or ParentChild.
            /// </summary>
            UserDefined = 1,
            SystemEnabled = 2,
            AttributeHierarchy = SystemEnabled,
            Key = 6,
            AttributeKeyHierarchy = Key,
            PrimaryKeyOfDimensionHierarchy = Key,
            ParentChild = 8,
            ParentChildHierarchy = ParentChild
        }

        public enum eHierarchyStructure
        {
            /// <summary>
            /// Filled by a plain cast from STRUCTURE; ParentChild (2) also decides Origin in the
            /// row constructor.
            /// </summary>
            Balanced = 0,
            Ragged = 1,
            ParentChild = 2
        }

        public enum eInstanceSelection
        {
            /// <summary>
            /// Filled by a plain cast from INSTANCE_SELECTION; a number above 5 is kept as an
            /// unnamed value.
            /// </summary>
            None = 0,
            DropDown = 1,
            List = 2,
            FilteredList = 3,
            MultipleSelect = 4,
            UseAttributeNameAndValue = 5
        }

        /// <summary>
        /// The private field with get/set methods keeps the bin flag out of the XML, so it is false
        /// again after deserialization.
        /// </summary>
        private bool m_isBinDimension = false;

        public MdHierarchy()
        {
        }

        /// <summary>
        /// Copies each argument as given, without the blank-caption fallback or the origin decoding
        /// of the row constructor, so an empty caption stays empty.
        /// </summary>
        public MdHierarchy(string cubeName, string dimensionUniqueName, string uniqueName, string name, string caption,
            string defaultMember, string allMember, string description, string displayFolder, int cardinality, int ordinal,
            bool isVirtual, bool isVisible, MdDimension.eDimensionType type, eHierarchyStructure structure,
            eHierarchyOrigin origin, eInstanceSelection instanceSelection, int groupingBehavior)
        {
            CubeName = cubeName;
            DimensionUniqueName = dimensionUniqueName;
            UniqueName = uniqueName;
            Name = name;
            Caption = caption;
            DefaultMember = defaultMember;
            AllMember = allMember;
            Description = description;
            DisplayFolder = displayFolder;
            Cardinality = cardinality;
            Ordinal = ordinal;
            IsVirtual = isVirtual;
            IsVisible = isVisible;
            Type = type;
            Structure = structure;
            Origin = origin;
            InstanceSelection = instanceSelection;
            GroupingBehavior = groupingBehavior;
        }

        public MdHierarchy(DataRow row)
        {
            CubeName = MdRow.Str(row, "CUBE_NAME");
            DimensionUniqueName = MdRow.Str(row, "DIMENSION_UNIQUE_NAME");
            UniqueName = MdRow.Str(row, "HIERARCHY_UNIQUE_NAME");
            Name = MdRow.Str(row, "HIERARCHY_NAME");
            Caption = MdRow.Str(row, "HIERARCHY_CAPTION");
            // A blank caption falls back to the name, so ToString shows the name instead of an
            // empty string.
            if (Caption == "") Caption = Name;
            DefaultMember = MdRow.Str(row, "DEFAULT_MEMBER");
            AllMember = MdRow.Str(row, "ALL_MEMBER");
            Description = MdRow.Str(row, "DESCRIPTION");
            DisplayFolder = MdRow.Str(row, "HIERARCHY_DISPLAY_FOLDER");
            Cardinality = MdRow.Int(row, "HIERARCHY_CARDINALITY");
            Ordinal = MdRow.Int(row, "HIERARCHY_ORDINAL");
            // IsVirtual and the visibility flag are read with different third arguments, false and
            // true.
            IsVirtual = MdRow.Bool(row, "IS_VIRTUAL", false);
            IsVisible = MdRow.Bool(row, "HIERARCHY_IS_VISIBLE", true);
            Type = (MdDimension.eDimensionType)MdRow.Int(row, "DIMENSION_TYPE");
            Structure = (eHierarchyStructure)MdRow.Int(row, "STRUCTURE");
            // The raw HIERARCHY_ORIGIN is tested as bits after the structure check. Structure
            // ParentChild always gives ParentChild, whatever the origin. Otherwise any value with
            // bit 4 set gives Key (6 = 2|4 → Key). Exactly 2 gives SystemEnabled. Everything else,
            // for example 1, 3 or 0, gives UserDefined.
            int origin = MdRow.Int(row, "HIERARCHY_ORIGIN");
            if (Structure == eHierarchyStructure.ParentChild)
                Origin = eHierarchyOrigin.ParentChild;
            else if ((origin & 4) != 0)
                Origin = eHierarchyOrigin.Key;
            else if (origin == 2)
                Origin = eHierarchyOrigin.SystemEnabled;
            else
                Origin = eHierarchyOrigin.UserDefined;
            InstanceSelection = (eInstanceSelection)MdRow.Int(row, "INSTANCE_SELECTION");
            GroupingBehavior = MdRow.Int(row, "GROUPING_BEHAVIOR");
        }

        public string CubeName { get; set; }
        public string DimensionUniqueName { get; set; }
        public string UniqueName { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string DefaultMember { get; set; }
        public string AllMember { get; set; }
        public string Description { get; set; }
        public string DisplayFolder { get; set; }
        public int Cardinality { get; set; }
        public int Ordinal { get; set; }
        public bool IsVirtual { get; set; }
        public bool IsVisible { get; set; }
        public MdDimension.eDimensionType Type { get; set; }
        public eHierarchyStructure Structure { get; set; }
        /// <summary>
        /// The initializer gives 1 (UserDefined) to hierarchies made by the parameterless
        /// constructor or by deserialization. The default 0 would not be a named eHierarchyOrigin
        /// value.
        /// </summary>
        public eHierarchyOrigin Origin { get; set; } = eHierarchyOrigin.UserDefined;
        public eInstanceSelection InstanceSelection { get; set; }
        public int GroupingBehavior { get; set; }

        /// <summary>
        /// The bin flag is changed only here; neither constructor sets it.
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
