/*
 * A function applied to a member (descendants, last periods, micro chart) that stands in a member
 * selection as one item and renders as an MDX set.
 */
using System;
using System.Xml.Serialization;

namespace OlapControls
{
    /// <summary>
    /// The XmlInclude list tells the XmlSerializer which concrete subclasses it may meet where an
    /// MdMemberFunction is expected. A new subclass must be added here, or serializing it fails.
    /// </summary>
    [Serializable]
    [XmlType("MemberFunction")]
    [XmlInclude(typeof(MdMemberFunctionDescendants))]
    [XmlInclude(typeof(MdMemberFunctionLastPeriods))]
    [XmlInclude(typeof(MdMemberFunctionMicroChart))]
    public abstract class MdMemberFunction : IMdObject
    {
        /// <summary>
        /// The member the function is applied to. MDX and Caption in the subclasses dereference it,
        /// so it must be set before either is read.
        /// </summary>
        private MdMember m_member;
        private int m_id;
        private bool m_exclude = false;

        protected MdMemberFunction()
        {
        }

        /// <summary>
        /// Copies the reference to the member, not the member itself, so the copy and the source
        /// share one MdMember and a change to it shows in both.
        /// </summary>
        protected MdMemberFunction(MdMemberFunction memberFunction)
        {
            m_member = memberFunction.m_member;
            m_id = memberFunction.m_id;
            m_exclude = memberFunction.m_exclude;
        }

        public MdMember Member
        {
            get { return m_member; }
            set { m_member = value; }
        }

        /// <summary>
        /// MDX and Caption are computed and not serialized; the XML keeps only Member, Id, Exclude
        /// and subclass fields such as PeriodsCount.
        /// </summary>
        [XmlIgnore]
        public abstract string MDX { get; }

        [XmlIgnore]
        public abstract string Caption { get; }

        /// <summary>The unique name of the member the function is applied to.</summary>
        [XmlIgnore]
        public string UniqueName
        {
            get { return m_member == null ? "" : m_member.UniqueName; }
            // Assignments are thrown away, so the unique name always comes from Member and is ""
            // when no member is set.
            set { }
        }

        [XmlIgnore]
        public string Name
        {
            // Name returns the computed caption, so it changes with the member and with the
            // function's parameters.
            get { return Caption; }
        }

        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public bool Exclude
        {
            get { return m_exclude; }
            set { m_exclude = value; }
        }

        public override string ToString()
        {
            return Caption;
        }
    }

    /// <summary>
    /// The last n periods up to a member of a time hierarchy: LastPeriods(n, member).
    /// </summary>
    [Serializable]
    [XmlType("MemberFunctionLastPeriods")]
    public class MdMemberFunctionLastPeriods : MdMemberFunction, IMdxFunction
    {
        /// <summary>
        /// Twelve is the default for the parameterless constructor and for deserialized objects
        /// whose XML has no PeriodsCount.
        /// </summary>
        private int m_periodsCount = 12;

        public MdMemberFunctionLastPeriods()
        {
        }

        /// <summary>
        /// Sets only the count; Member stays null until assigned.
        /// </summary>
        public MdMemberFunctionLastPeriods(int periods)
        {
            m_periodsCount = periods;
        }

        public MdMemberFunctionLastPeriods(MdMemberFunctionLastPeriods memberFunction)
            : base(memberFunction)
        {
            m_periodsCount = memberFunction.m_periodsCount;
        }

        public int PeriodsCount
        {
            get { return m_periodsCount; }
            set { m_periodsCount = value; }
        }

        public override string MDX
        {
            get
            {
                // A current member is written as its hierarchy plus .CurrentMember. With 3
                // periods, this gives LastPeriods(3,[Time].[Calendar].CurrentMember); with a fixed
                // member it gives LastPeriods(3,[Time].[Calendar].[2009]).
                string memberName = Member.IsCurrentMember ? Member.HierarchyUniqueName + ".CurrentMember" : Member.UniqueName;
                return "LastPeriods(" + m_periodsCount + "," + memberName + ")";
            }
        }

        public override string Caption
        {
            // Uses the member's ToString, which is its caption. For example, 12 periods of the
            // member captioned 2009 give "Last 12 Periods of '2009'".
            get { return "Last " + m_periodsCount + " Periods of '" + Member.ToString() + "'"; }
        }
    }
}
