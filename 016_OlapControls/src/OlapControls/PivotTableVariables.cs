/*
 * Holds substitution data for MDX text: a list of variable members paired by index with a list of
 * substitute members, plus a dictionary of named values. SubstVariables rewrites a query in two
 * steps. First it replaces each variable member's unique name with its partner's unique name. Then
 * it replaces each "<key>" placeholder with its dictionary value. The lookup methods find a
 * variable by linear search on UniqueName and reuse that index in the substitute list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OlapControls
{
    public class PivotTableVariables
    {
        /// <summary>
        /// Index i here pairs with index i in m_variableSubstMembersList, so both lists must keep
        /// the same length and order.
        /// </summary>
        private List<MdMember> m_variableMembersList = new List<MdMember>();
        private List<MdMember> m_variableSubstMembersList = new List<MdMember>();
        private SerializableDictionary<string, string> m_excelNameList = new SerializableDictionary<string, string>();

        public PivotTableVariables()
        {
            
        }

        /// <summary>
        /// Liste der Excel-Namen mit ihren Werten
        /// </summary>
        public SerializableDictionary<string, string> ExcelNameList
        {
            get { return m_excelNameList; }
            set { m_excelNameList = value; }
        }

        public List<MdMember> VariableMembersList
        {
            get { return m_variableMembersList; }
            set { m_variableMembersList = value; }
        }

        public List<MdMember> VariableSubstMembersList
        {
            get { return m_variableSubstMembersList; }
            set { m_variableSubstMembersList = value; }
        }

        /// <summary>
        /// Inserts a new key or overwrites an existing one, so a name is never stored twice.
        /// </summary>
        public void AddExcelName(string excelName, string value)
        {
            if (!m_excelNameList.ContainsKey(excelName))
                 m_excelNameList.Add(excelName, value);            
            else
                m_excelNameList[excelName] = value;
        }

        /// <summary>
        /// A new variable appends both members, which keeps the indices aligned. For an existing
        /// variable the stored variable member stays, and only the substitute at the first matching
        /// index is replaced.
        /// </summary>
        public void AddVariableMember(MdMember varMember, MdMember substMember)
        {
            bool found = false;
            int counter = 0;

            //Exists
            foreach (MdMember item in m_variableMembersList)
            {
                if (item.UniqueName == varMember.UniqueName)
                {
                    found = true;
                    break;
                } 
                counter++;
            }

            if (!found)
            {
                m_variableMembersList.Add(varMember);
                m_variableSubstMembersList.Add(substMember);
            }
            else
                m_variableSubstMembersList[counter] =substMember;
        }

        public bool FindVariableMember(string uniqueName)
        {
            bool found = false;
            int counter = 0;
            //Exists
            foreach (MdMember item in m_variableMembersList)
            {
                if (item.UniqueName == uniqueName)
                {
                    found = true;
                    break;
                }
                counter++;
            }
            return found;
        }

        /// <summary>
        /// Sets UniqueName on the stored substitute object itself instead of replacing it; an
        /// unknown uniqueName is ignored.
        /// </summary>
        public void SetSubstVariableMemberUniqueName(string uniqueName, string uniqueNameSubstMember)
        {
            bool found = false;
            int counter = 0;
            //Exists
            foreach (MdMember item in m_variableMembersList)
            {
                if (item.UniqueName == uniqueName)
                {
                    found = true;
                    break;
                }
                counter++;
            }
            if (found)
                m_variableSubstMembersList[counter].UniqueName = uniqueNameSubstMember;
        }

        public string GetSubstVariableMemberUniqueName(string uniqueName)
        {
            bool found = false;
            int counter = 0;
            //Exists
            foreach (MdMember item in m_variableMembersList)
            {
                if (item.UniqueName == uniqueName)
                {
                    found = true;
                    break;
                }
                counter++;
            }
            if (found)
                return m_variableSubstMembersList[counter].UniqueName;
            else
                return "";
        }


        /// <summary>
        /// Replacements run in list order, so a name inserted by an early pair can be replaced
        /// again by a later one. Example: with ExcelNameList["Region"] = "[Geo].[North]", "WHERE
        /// &lt;Region&gt;" becomes "WHERE [Geo].[North]".
        /// </summary>
        public string SubstVariables(string mdx)
        {
            int counter = 0;
            foreach (MdMember item in VariableMembersList)
            {
                // Needs the substitute list to be at least as long as the variable list; if it is
                // shorter, the List indexer throws ArgumentOutOfRangeException.
                MdMember m = VariableSubstMembersList[counter];    
                mdx = mdx.Replace(item.UniqueName, m.UniqueName);
                counter++;
            }

             counter = 0;
             foreach (String key in ExcelNameList.Keys)
             {
                 mdx = mdx.Replace("<" + key + ">", ExcelNameList[key]);
                 counter++;
             }
             return mdx;
        }

        public void ClearVariableMembers()
        {   
            VariableMembersList.Clear();
            VariableSubstMembersList.Clear();
        }

        public void ClearExcelNameList()
        {
            ExcelNameList.Clear();
        }
    }
}
