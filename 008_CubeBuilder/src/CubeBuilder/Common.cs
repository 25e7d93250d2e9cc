/*
 * Holds settings for cube dimensions and calculated members as plain mutable records. Both types
 * derive from CubeObject, and their constructors fill its m_name field (and m_fieldName for
 * dimensions). Nothing here checks values or links objects together. The list properties return
 * and replace the live lists, so callers that add levels or hierarchies change the dimension
 * itself.
 */
using System.Collections.Generic;

namespace CubeBuilder
{
    public class CubeDimension : CubeObject
    {
        /// <summary>
        /// The Bin value is the only type that changes behaviour here: it makes Name2 add an "@"
        /// prefix.
        /// </summary>
        public enum eDimensionType
        {
            Regular,
            Time,
            ParentChild,
            Calculation,
            Bin
        }

        public enum eMembersWithData
        {
            NON_LEAF_MEMBERS_HIDDEN,
            NON_LEAF_MEMBERS_VISIBLE
        }
        private eDimensionType m_dimensionType;
        /// <summary>
        /// Defaults to true with an "All" member name, so both constructors produce a dimension
        /// that has an All member.
        /// </summary>
        private bool m_hasAllMember = true;
        private string m_allMemberName = "All";
        private bool m_hasDefaultMember;
        private string m_defaultMember = "";
        private List<CubeLevel> m_levels = new List<CubeLevel>();
        private List<CubeHierarchy> m_hierachies = new List<CubeHierarchy>();
        private bool m_memberKeysAreUnique;
        private bool m_memberNamesAreUnique;
        private bool m_allowSsiblingsWithSameName;
        private eMembersWithData m_membersWithData;

        /// <summary>
        /// Uses only the field initializers. Dimension type is therefore Regular (the first enum
        /// value), MembersWithData is NON_LEAF_MEMBERS_HIDDEN, and the uniqueness flags are false.
        /// </summary>
        public CubeDimension(){}

        public CubeDimension(string name, string fieldName, eDimensionType dimensionType)
        {
            m_name = name;
            m_fieldName = fieldName;
            m_dimensionType = dimensionType;
            // Repeats the field initializer values, so the All member settings match whichever
            // constructor is used.
            m_hasAllMember = true;
            m_allMemberName = "All";
        }
        public string Name2
        {
            get { return (DimensionType == eDimensionType.Bin ? "@" + m_name : m_name); }
        }

        public string DefaultMember
        {
            get { return m_defaultMember; }
            set { m_defaultMember = value; }
        }
        public bool HasDefaultMember
        {
            get { return m_hasDefaultMember; }
            set { m_hasDefaultMember = value; }
        }
        public eMembersWithData MembersWithData
        {
            get { return m_membersWithData; }
            set { m_membersWithData = value; }
        }
        public bool AllowSiblingsWithSameName
        {
            get { return m_allowSsiblingsWithSameName; }
            set { m_allowSsiblingsWithSameName = value; }
        }
        public bool MemberNamesAreUnique
        {
            get { return m_memberNamesAreUnique; }
            set { m_memberNamesAreUnique = value; }
        }
        public bool MemberKeysAreUnique
        {
            get { return m_memberKeysAreUnique; }
            set { m_memberKeysAreUnique = value; }
        }
        /// <summary>
        /// The getter returns the same list instance each time, so edits through it persist. The
        /// setter swaps in the caller's list without copying it.
        /// </summary>
        public List<CubeHierarchy> Hierachies
        {
            get { return m_hierachies; }
            set { m_hierachies = value; }
        }
        public List<CubeLevel> Levels
        {
            get { return m_levels; }
            set { m_levels = value; }
        }
        public string AllMemberName
        {
            get { return m_allMemberName; }
            set { m_allMemberName = value; }
        }
        public bool HasAllMember
        {
            get { return m_hasAllMember; }
            set { m_hasAllMember = value; }
        }
        /// <summary>
        /// The new modifier hides a DimensionType member of CubeObject. Code that holds the object
        /// as a CubeObject reaches the base member, not this field.
        /// </summary>
        public new eDimensionType DimensionType
        {
            get { return m_dimensionType; }
            set { m_dimensionType = value; }
        }
    }

        

    public class CubeCalculatedMember : CubeObject
    {
        string m_definition;
        string m_parentMember;
        string m_parentHierachy;
        int m_solveOrder;
        string m_formatString;
        /// <summary>
        /// Color expressions start as empty strings. Definition, parent names and format string
        /// stay null, and solve order stays 0, under the parameterless constructor.
        /// </summary>
        string m_foreColorExpression = "";
        string m_backColorExpression = "";

        public CubeCalculatedMember() { }

        public CubeCalculatedMember( string name, string definition, string parentMember, string parentHierachy, int solveOrder, string formatString)
        {
            m_name = name;
            m_definition = definition;
            m_parentMember = parentMember;
            m_parentHierachy = parentHierachy;
            m_solveOrder = solveOrder;
            m_formatString = formatString;
        }
        public string ForeColorExpression
        {
            get { return m_foreColorExpression; }
            set { m_foreColorExpression = value; }
        }
        public string BackColorExpression
        {
            get { return m_backColorExpression; }
            set { m_backColorExpression = value; }
        }
        public string ParentHierachy
        {
            get { return m_parentHierachy; }
            set { m_parentHierachy = value; }
        }
        public string FormatString
        {
            get { return m_formatString; }
            set { m_formatString = value; }
        }
        public int SolveOrder
        {
            get { return m_solveOrder; }
            set { m_solveOrder = value; }
        }
        public string ParentMember
        {
            get { return m_parentMember; }
            set { m_parentMember = value; }
        }
        /// <summary>
        /// Exposes m_definition, which holds the constructor's definition argument under a
        /// different name.
        /// </summary>
        public string Expression
        {
            get { return m_definition; }
            set { m_definition = value; }
        }
    }

}
