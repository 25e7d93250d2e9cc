/*
 * A member of a hierarchy (or a measure as a member of [Measures]), as the member trees, the member
 * browser and the cube formulas hold it. Stored inside report settings, so it is XML-serializable.
 */
using System;
using System.Xml.Serialization;
using Microsoft.AnalysisServices.AdomdClient;

namespace OlapControls
{
    /// <summary>
    /// XmlType names the element "Member". Every public get/set property is serialized; HasChildren
    /// is excluded because it is computed from ChildCount.
    /// </summary>
    [Serializable]
    [XmlType("Member")]
    public class MdMember : IMdObject
    {
        /// <summary>
        /// The string fields start as "" rather than null. SetUniqueName and CreateFromMember
        /// compare the dimension and hierarchy names with "" to decide whether to fill them.
        /// </summary>
        private string m_cubeName = "";
        private string m_uniqueName = "";
        private string m_name = "";
        private string m_caption = "";
        private string m_dimensionUniqueName = "";
        private string m_hierarchyUniqueName = "";
        private string m_levelName = "";
        private int m_levelNumber = 0;
        private string m_parentUniqueName = "";
        private long m_childCount = 0;
        private string m_memberKey = "";
        private string m_calendarLevelName = "";
        private bool m_isCurrentMember = false;
        /// <summary>
        /// m_id has no initializer, so it is 0 until set.
        /// </summary>
        private int m_id;
        private bool m_exclude = false;

        public MdMember()
        {
        }

        /// <summary>
        /// Copies every field one by one. All of them are strings or value types, so the copy
        /// shares no changeable state with the source.
        /// </summary>
        public MdMember(MdMember member)
        {
            m_cubeName = member.m_cubeName;
            m_uniqueName = member.m_uniqueName;
            m_name = member.m_name;
            m_caption = member.m_caption;
            m_dimensionUniqueName = member.m_dimensionUniqueName;
            m_hierarchyUniqueName = member.m_hierarchyUniqueName;
            m_levelName = member.m_levelName;
            m_levelNumber = member.m_levelNumber;
            m_parentUniqueName = member.m_parentUniqueName;
            m_childCount = member.m_childCount;
            m_memberKey = member.m_memberKey;
            m_calendarLevelName = member.m_calendarLevelName;
            m_isCurrentMember = member.m_isCurrentMember;
            m_id = member.m_id;
            m_exclude = member.m_exclude;
        }

        /// <summary>A measure as a member of the measures dimension.</summary>
        public MdMember(MdMeasure measure)
            : this(measure.CubeName, measure.UniqueName, "[Measures]", measure.Caption, "", measure.Name)
        {
        }

        /// <summary>A member known only by its unique name.</summary>
        public MdMember(string cubeName, string uniqueName)
        {
            m_cubeName = cubeName;
            // SetUniqueName takes the name from the last part and, because dimension and hierarchy
            // are still "", sets both to the first part. For example, [Time].[Calendar].[2009]
            // gives Name 2009 and both set to [Time].
            SetUniqueName(uniqueName);
            // The caption copies the name just derived by SetUniqueName.
            m_caption = m_name;
        }

        /// <summary>A member found by name: the level unique name (the last argument) gives its hierarchy.</summary>
        public MdMember(string cubeName, string uniqueName, string calendarLevelName, string caption, string levelUniqueName)
        {
            m_cubeName = cubeName;
            // SetUniqueName first sets dimension and hierarchy to the first part of the member's
            // unique name. The level branch below replaces them when a level unique name is given.
            SetUniqueName(uniqueName);
            m_calendarLevelName = calendarLevelName;
            m_caption = caption;
            // LevelName holds the whole level unique name, not only its last part.
            m_levelName = levelUniqueName;
            if (!string.IsNullOrEmpty(levelUniqueName))
            {
                // For the level [Time].[Calendar].[Year], the split gives 3 parts. Hierarchy
                // becomes the first two, [Time].[Calendar], and dimension the first one, [Time]. A
                // one-part level such as [Measures] keeps the hierarchy from SetUniqueName.
                string[] parts = MdxName.Split(levelUniqueName);
                if (parts.Length > 1)
                    m_hierarchyUniqueName = MdxName.Join(parts, parts.Length - 1);
                m_dimensionUniqueName = MdxName.Join(parts, 1);
            }
        }

        /// <summary>The current member of a hierarchy.</summary>
        public MdMember(string cubeName, string dimensionUniqueName, string hierarchyUniqueName, string caption, bool isCurrentMember)
        {
            m_cubeName = cubeName;
            m_dimensionUniqueName = dimensionUniqueName;
            m_hierarchyUniqueName = hierarchyUniqueName;
            m_caption = caption;
            // Name is set to the caption. The unique name is built here and is not parsed, so
            // SetUniqueName is not involved.
            m_name = caption;
            m_isCurrentMember = isCurrentMember;
            // With the flag, the unique name becomes, for example,
            // [Time].[Calendar].CurrentMember; without it, the unique name is the hierarchy unique
            // name itself.
            m_uniqueName = isCurrentMember ? hierarchyUniqueName + ".CurrentMember" : hierarchyUniqueName;
        }

        public MdMember(string cubeName, string uniqueName, string hierarchyUniqueName, string caption, string levelName, string name)
        {
            m_cubeName = cubeName;
            m_uniqueName = uniqueName;
            m_hierarchyUniqueName = hierarchyUniqueName;
            // The dimension is set to the hierarchy unique name. The MdMeasure constructor passes
            // [Measures], so a measure member gets [Measures] for both, an empty level name and
            // the measure's own name.
            m_dimensionUniqueName = hierarchyUniqueName;
            m_caption = caption;
            m_levelName = levelName;
            m_name = name;
        }

        public MdMember(string cubeName, string dimensionUniqueName, string hierarchyUniqueName, string levelName, int levelNumber,
            string uniqueName, string name, string parentUniqueName, long childCount, string memberKey, bool isCurrentMember, string caption)
        {
            // Takes every field as given; nothing is derived or checked.
            m_cubeName = cubeName;
            m_dimensionUniqueName = dimensionUniqueName;
            m_hierarchyUniqueName = hierarchyUniqueName;
            m_levelName = levelName;
            m_levelNumber = levelNumber;
            m_uniqueName = uniqueName;
            m_name = name;
            m_parentUniqueName = parentUniqueName;
            m_childCount = childCount;
            m_memberKey = memberKey;
            m_isCurrentMember = isCurrentMember;
            m_caption = caption;
        }

        /// <summary>
        /// Takes a member of a cell set axis; the member properties CUBE_NAME, DIMENSION_UNIQUE_NAME,
        /// HIERARCHY_UNIQUE_NAME, PARENT_UNIQUE_NAME and MEMBER_KEY are used where the query asked for them.
        /// </summary>
        public static MdMember CreateFromMember(Member member)
        {
            MdMember result = new MdMember();
            result.m_uniqueName = member.UniqueName;
            result.m_name = member.Name;
            result.m_caption = member.Caption;
            result.m_levelName = member.LevelName;
            // LevelDepth of the ADOMD member is stored as the level number.
            result.m_levelNumber = member.LevelDepth;
            result.m_childCount = member.ChildCount;
            // These member properties are present only if the query asked for them; Property
            // returns "" for any that are missing.
            result.m_cubeName = Property(member, "CUBE_NAME");
            result.m_memberKey = Property(member, "MEMBER_KEY");
            result.m_parentUniqueName = Property(member, "PARENT_UNIQUE_NAME");
            result.m_hierarchyUniqueName = Property(member, "HIERARCHY_UNIQUE_NAME");
            result.m_dimensionUniqueName = Property(member, "DIMENSION_UNIQUE_NAME");
            // A null LevelName is treated as "", which splits into no parts and leaves both
            // fallbacks below unused.
            string[] parts = MdxName.Split(member.LevelName ?? "");
            // The hierarchy is derived only when the query gave none. For example, the level
            // [Product].[Category].[Category] gives [Product].[Category]. A one-part level gives
            // no hierarchy here.
            if (result.m_hierarchyUniqueName == "" && parts.Length > 1)
                result.m_hierarchyUniqueName = MdxName.Join(parts, parts.Length - 1);
            // The dimension falls back to the first part of the level name, so a one-part level
            // still fills it.
            if (result.m_dimensionUniqueName == "" && parts.Length > 0)
                result.m_dimensionUniqueName = MdxName.Join(parts, 1);
            return result;
        }

        /// <summary>
        /// A missing property and a property with a null value both give "". Values are formatted
        /// with the invariant culture, so a numeric key such as 1234.5 keeps its '.' on any thread
        /// culture.
        /// </summary>
        private static string Property(Member member, string name)
        {
            MemberProperty property = member.MemberProperties.Find(name);
            return property == null || property.Value == null ? "" : Convert.ToString(property.Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>Sets the unique name; the name is its last part.</summary>
        public void SetUniqueName(string uniqueName)
        {
            // A null unique name is stored as "", which splits into no parts and leaves the name
            // unchanged.
            m_uniqueName = uniqueName ?? "";
            string[] parts = MdxName.Split(m_uniqueName);
            if (parts.Length > 0)
            {
                string last = parts[parts.Length - 1];
                // A bracketed last part loses its brackets and has doubled ] undone: [A]]B] gives
                // A]B. A part such as &[2009] does not start with [ and is kept as it is.
                m_name = last.StartsWith("[") && last.EndsWith("]") ? last.Substring(1, last.Length - 2).Replace("]]", "]") : last;
                // Only empty values are filled, so names set earlier win. Calling this again with
                // another unique name updates Name but not the dimension or hierarchy. Both get
                // only the first part, for example [Time], never a two-part hierarchy name.
                if (m_dimensionUniqueName == "") m_dimensionUniqueName = parts[0];
                if (m_hierarchyUniqueName == "") m_hierarchyUniqueName = parts[0];
            }
        }

        public string CubeName { get { return m_cubeName; } set { m_cubeName = value; } }
        public string UniqueName { get { return m_uniqueName; } set { m_uniqueName = value; } }
        public string Name { get { return m_name; } set { m_name = value; } }
        public string Caption { get { return m_caption; } set { m_caption = value; } }
        public string DimensionUniqueName { get { return m_dimensionUniqueName; } set { m_dimensionUniqueName = value; } }
        public string HierarchyUniqueName { get { return m_hierarchyUniqueName; } set { m_hierarchyUniqueName = value; } }
        /// <summary>The unique name of the member's level.</summary>
        public string LevelName { get { return m_levelName; } set { m_levelName = value; } }
        public int LevelNumber { get { return m_levelNumber; } set { m_levelNumber = value; } }
        public string ParentUniqueName { get { return m_parentUniqueName; } set { m_parentUniqueName = value; } }
        public long ChildCount { get { return m_childCount; } set { m_childCount = value; } }
        public string MemberKey { get { return m_memberKey; } set { m_memberKey = value; } }
        public string CalendarLevelName { get { return m_calendarLevelName; } set { m_calendarLevelName = value; } }
        public bool IsCurrentMember { get { return m_isCurrentMember; } set { m_isCurrentMember = value; } }
        public int Id { get { return m_id; } set { m_id = value; } }
        public bool Exclude { get { return m_exclude; } set { m_exclude = value; } }

        /// <summary>
        /// Computed from ChildCount, which is itself serialized, so XmlIgnore keeps the read-only
        /// value out of the XML.
        /// </summary>
        [XmlIgnore]
        public bool HasChildren
        {
            get { return m_childCount > 0; }
        }

        public override string ToString()
        {
            return m_caption;
        }
    }

    /// <summary>
    /// Splits and joins MDX unique names such as [Time].[Calendar].[2009] into their bracketed parts.
    /// </summary>
    internal static class MdxName
    {
        /// <summary>
        /// Cuts a unique name at each dot outside brackets and keeps the brackets on every part.
        /// [Time].[Calendar].[2009] gives [Time], [Calendar] and [2009]. An empty string gives no
        /// parts.
        /// </summary>
        public static string[] Split(string uniqueName)
        {
            System.Collections.Generic.List<string> parts = new System.Collections.Generic.List<string>();
            int i = 0;
            while (i < uniqueName.Length)
            {
                int start = i;
                // A part that starts with [ runs to its matching ], so dots inside brackets, as in
                // [Sales.Net], stay in one part.
                if (uniqueName[i] == '[')
                {
                    i++;
                    while (i < uniqueName.Length)
                    {
                        if (uniqueName[i] == ']')
                        {
                            // A doubled ]] inside brackets is an escaped bracket, so scanning goes
                            // on past both characters.
                            if (i + 1 < uniqueName.Length && uniqueName[i + 1] == ']') { i += 2; continue; }
                            break;
                        }
                        i++;
                    }
                    // Steps over the closing ]. If the bracket was never closed, i ends one past
                    // the end, and the Math.Min below limits the substring to the string's end.
                    i++;
                }
                else
                {
                    while (i < uniqueName.Length && uniqueName[i] != '.') i++;
                }
                // Text after a closing bracket that is not a dot becomes a part of its own on the
                // next pass: [A]x.[B] gives [A], x and [B].
                parts.Add(uniqueName.Substring(start, Math.Min(i, uniqueName.Length) - start));
                // Skips the dot between parts. A trailing dot, as in [A]., adds no empty last
                // part.
                if (i < uniqueName.Length && uniqueName[i] == '.') i++;
            }
            return parts.ToArray();
        }

        /// <summary>
        /// Joins the first count parts with dots. A count above the length is cut down to the
        /// length, and a count of 0 gives "".
        /// </summary>
        public static string Join(string[] parts, int count)
        {
            return string.Join(".", parts, 0, Math.Min(count, parts.Length));
        }
    }
}
