/*
 * Wraps an ordered array of member unique names so that a tuple can serve as a dictionary or hash
 * key, and renders it as comma-joined MDX text. Equality compares the names position by position,
 * and the hash comes from that joined text, so keys that are equal also hash alike.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CubeFormulas
{
    public class MdxTupleKey
    {
        public string[] m_uniqueNames;
        public MdxTupleKey(string[] uniqueNames)
        {
            m_uniqueNames = uniqueNames;
        }

        /// <summary>
        /// Appends each name with a trailing comma and then cuts off the last comma, so
        /// {"[A].[x]","[B].[y]"} gives "[A].[x],[B].[y]". A null or empty array gives an empty
        /// string.
        /// </summary>
        public string Tuple
        {
            get 
            {
                if (m_uniqueNames == null || m_uniqueNames.Length == 0)
                {
                    return "";
                }

                string str = "";
                foreach (string uname in m_uniqueNames)
                {
                    str += uname + ",";
                }
                str = str.Substring(0, str.Length - 1);

                return str;
            }
        }

        /// <summary>
        /// Keeps, in tuple order, only the names that begin with an opening bracket followed by the
        /// formula engine's MdxGUID and "_CalculatedMember".
        /// </summary>
        public string[] CalculatedMembersInTuple
        {
            get
            {
                ArrayList list = new ArrayList();

                foreach (string uname in m_uniqueNames)
                {
                    if (uname.StartsWith("[" + AsFormulaEngine.MdxGUID + "_CalculatedMember"))
                    {
                        list.Add(uname);
                    }
                }

                string[] calcMembers = new string[list.Count];

                list.CopyTo(calcMembers);

                return calcMembers;
            }
        }

        public override bool Equals(object obj)
        {
            MdxTupleKey obj2 = obj as MdxTupleKey;

            if (obj2 == null)
            {
                return false;
            }

            // Order matters, so the same names in a different order are not equal.
            if (m_uniqueNames.Length != obj2.m_uniqueNames.Length)
            {
                return false;
            }

            for (int i = 0; i < m_uniqueNames.Length; i++)
            {
                if (m_uniqueNames[i] != obj2.m_uniqueNames[i])
                {
                    return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            return this.Tuple.GetHashCode();
        }
    }
}
