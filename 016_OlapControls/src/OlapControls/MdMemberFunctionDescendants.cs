using System;
using System.Xml.Serialization;
using Microsoft.AnalysisServices.AdomdClient;

namespace OlapControls
{
	[XmlType("MemberFunctionDescendants")]
	[Serializable]
	public class MdMemberFunctionDescendants : MdMemberFunction ,IMdxFunction
	{
		#region member

		MdLevel					m_level=null;
		eDescFlags				m_descFlags=eDescFlags.SELF;
		eDescendantsType		m_descendantsType=eDescendantsType.AllDescendants;
		#endregion member

		#region constructor
			
		public MdMemberFunctionDescendants()
		:base()
		{
			
		}

		public MdMemberFunctionDescendants(MdLevel level, eDescFlags descFlags, eDescendantsType descendantsType)
		:base()
		{
			this.m_level=level;
			this.m_descFlags=descFlags;
			this.m_descendantsType=descendantsType;
		}

		public MdMemberFunctionDescendants(MdMemberFunctionDescendants memberFunction)
		:base(memberFunction)
		{
			this.m_level=memberFunction.m_level;
			this.m_descFlags=memberFunction.m_descFlags;
			this.m_descendantsType=memberFunction.m_descendantsType;
		}

		#endregion constructor
		#region public properties
		
		public MdLevel Level
		{
			get{return m_level;}
			set{m_level=value;}
		}

		/// <summary>
		/// Gets or sets the type of descendants of the descendatnType filter
		/// </summary>
		public eDescendantsType DescendantsType
		{
			get{return m_descendantsType;}
			set{m_descendantsType=value;}
		}

		/// <summary>
		/// Gets or sets the type of descendants for the flag filter.
		/// This affects when the descendantsType is Level only.
		/// </summary>
		public eDescFlags DescFlags
		{
			get{return m_descFlags;}
			set{m_descFlags=value;}
		}

		/// <summary>
		/// Gets the MDX query string for the function
		/// </summary>
		public override string MDX
		{
			get 
			{
				string memberName=null;
				if (Member.IsCurrentMember)
					memberName = String.Format("{0}.CurrentMember",Member.HierarchyUniqueName);
				else
					memberName = Member.UniqueName;
				
				if (m_descendantsType==eDescendantsType.Level)
					return "Descendants(" + memberName  + "," + m_level.UniqueName +  "," + m_descFlags.ToString() + ")";
				else if (m_descendantsType==eDescendantsType.Leaves)
					return "Descendants(" + memberName  + ",,LEAVES)";
				else
					return "Descendants(" + memberName + ")";
			}
		}


		/// <summary>
		/// Gets the caption for the function
		/// </summary>
		public override string Caption
		{
			get 
			{
				if (m_descendantsType == eDescendantsType.AllDescendants)
					return "All Descendants of '" + Member.ToString() + "'";
				else if (m_descendantsType == eDescendantsType.Leaves)
					return "Leave Descendants of '" + Member.ToString() + "'" ;
				else
					return "Descendants of '" + Member.ToString() + "' on " + m_level.Caption;
			}
		}

		#endregion public properties


		#region enums

		public enum eDescFlags
		{
			SELF=0,
			AFTER=1,
			BEFORE=2,
			BEFORE_AND_AFTER=3,
			SELF_AND_AFTER=4,
			SELF_AND_BEFORE=5,
			SELF_BEFORE_AFTER=6,
			LEAVES=7
		}

		public enum eDescendantsType
		{
			AllDescendants=0, //No DescendantsType is given
			Level=1, // Descendant type is LEVEL
			Leaves=2 // Descendant type is Leaves
		}

		#endregion enums




	}
}
