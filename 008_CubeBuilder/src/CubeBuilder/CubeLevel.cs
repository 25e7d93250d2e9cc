/*
 * Holds the settings of one cube level: its level type, how members are sorted (by name, key or a
 * named property), the hide-member and root-member rules, key and name uniqueness flags, a custom
 * rollup expression and operator field, a skip-level column, and its list of CubeProperty objects.
 * Name, field name, error, warning and visibility live in fields inherited from CubeObject. The
 * copy constructor duplicates all of these and clones each property. The name-based constructors
 * fill in name and field and default the sort option to SortByName.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace CubeBuilder
{
    //this represents a cube level
    public class CubeLevel : CubeObject
    {
        public enum eHideMemberIf { BLANK_NAME, PARENT_NAME, ONLY_CHILD_AND_BLANK_NAME, ONLY_CHILD_AND_PARENT_NAME };    
        public enum eLevelType { Regular
            ,YEAR
            ,QUARTER
            ,MONTH
            ,WEEK
            ,DAY
            ,DAYOFWEEK
            ,HOUR
            ,MINUTE
            ,SECONDE
        };

        public enum eRootMemberIf {ROOT_IF_PARENT_IS_BLANK, ROOT_IF_PARENT_IS_MISSING, ROOT_IF_PARENT_IS_SELF, ROOT_IF_PARENT_IS_BLANK_OR_SELF_OR_MISSING };
        public enum eSortByOption { SortByName, SortByKey, SortByProperty };
        /// <summary>
        /// With the parameterless constructor these enum fields take their first member (Regular,
        /// SortByName, BLANK_NAME), because no constructor other than the copy one assigns the
        /// last.
        /// </summary>
        private eLevelType m_LevelType;
        private eSortByOption m_sortByOption;
        private eHideMemberIf m_hideMemberIf;

        private bool m_memberKeysAreUnique;
        private bool m_memberKeysAreFullyUnique;
        private bool m_memberNamesAreUnique;

        //cube properties of this level
        private List<CubeProperty> m_properties = new List<CubeProperty>();
        /// <summary>
        /// The string fields start empty rather than null, so a level built by any constructor has
        /// non-null values for them.
        /// </summary>
        private string m_sortPropertyName = "";

        /// <summary>
        /// Unlike the other enum fields, the root-member rule defaults to the last, combined option
        /// rather than the first member.
        /// </summary>
        private eRootMemberIf m_rootMemberIf = eRootMemberIf.ROOT_IF_PARENT_IS_BLANK_OR_SELF_OR_MISSING;

        private string m_customRollupExpression = "";
        private string m_customRollupOperatorField = "";

        private string m_SkipLevelColumn = "";

        public CubeLevel()
        {
           
        }
        /// <summary>
        /// Each CubeProperty is cloned through its own copy constructor, so editing the copy's
        /// properties leaves right's untouched. A null right, a null entry, or a null Properties
        /// list on right throws here.
        /// </summary>
        public CubeLevel(CubeLevel right)
        {
            m_name = right.m_name;
            m_fieldName = right.m_fieldName;
            m_errorString = right.m_errorString;
            m_warningString = right.m_warningString;
            m_errorNr = right.m_errorNr;
            m_visible = right.m_visible;
            m_LevelType = right.m_LevelType;
            m_sortByOption = right.m_sortByOption;

            foreach (CubeProperty prop in right.m_properties)
            {
                m_properties.Add(new CubeProperty(prop));
            }
            m_sortPropertyName = right.m_sortPropertyName;
            m_rootMemberIf = right.m_rootMemberIf;
            m_hideMemberIf = right.m_hideMemberIf;
            m_memberKeysAreUnique = right.m_memberKeysAreUnique;
            m_memberKeysAreFullyUnique = right.m_memberKeysAreFullyUnique;
            m_memberNamesAreUnique = right.m_memberNamesAreUnique;

            m_customRollupExpression = right.m_customRollupExpression;
            m_customRollupOperatorField = right.m_customRollupOperatorField;

            m_SkipLevelColumn = right.m_SkipLevelColumn;
        }
        /// <summary>
        /// Only name, field, level type and sort option are set; every other setting keeps its
        /// field initializer.
        /// </summary>
        public CubeLevel(string name, string fieldName, eLevelType levelType)
        {
            m_name = name;
            m_fieldName = fieldName;
            m_LevelType = levelType;
            m_sortByOption = eSortByOption.SortByName;
        }
        public CubeLevel(string name, string fieldName)
        {
            m_name = name;
            m_fieldName = fieldName;
            m_LevelType = eLevelType.Regular;
            m_sortByOption = eSortByOption.SortByName;
        }

        public string SkipLevelColumn
        {
            get { return m_SkipLevelColumn; }
            set { m_SkipLevelColumn = value; }
        }

        public string CustomRollupOperatorField
        {
            get { return m_customRollupOperatorField; }
            set { m_customRollupOperatorField = value; }
        }

        public string CustomRollupExpression
        {
            get { return m_customRollupExpression; }
            set { m_customRollupExpression = value; }
        }

        public eHideMemberIf HideMemberIf
        {
            get { return m_hideMemberIf; }
            set { m_hideMemberIf = value; }
        }
       
        public bool MemberKeysAreFullyUnique
        {
            get { return m_memberKeysAreFullyUnique; }
            set { m_memberKeysAreFullyUnique = value; }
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
        public eRootMemberIf RootMemberIf
        {
            get { return m_rootMemberIf; }
            set { m_rootMemberIf = value; }
        }
        public string SortPropertyName
        {
            get { return m_sortPropertyName; }
            set { m_sortPropertyName = value; }
        }
        /// <summary>
        /// The getter hands out the live list, so callers add properties to it directly. The setter
        /// replaces the reference instead of copying it.
        /// </summary>
        public List<CubeProperty> Properties
        {
            get { return m_properties; }
            set { m_properties = value; }
        }
        public eSortByOption SortByOption
        {
            get { return m_sortByOption; }
            set { m_sortByOption = value; }
        }
        public eLevelType LevelType
        {
            get { return m_LevelType; }
            set { m_LevelType = value; }
        }

    }
}
