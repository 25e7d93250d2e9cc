/*
 * Provides a generic list of named items that can be looked up by name, ignoring case. Both the
 * string indexer and ContainsName scan the list from the start and compare names with the
 * invariant culture, so the first match wins when names repeat.
 */
using System;
using System.Collections.Generic;


namespace MeldeTra.Documents.Common
{
    #region Named Objects List
    public class NamedObjectsList<T> : System.Collections.Generic.List<T>
        where T : INamedObject
    {
        /// <summary>
        /// Linear search, so lookups grow with list length; a list holding "Sheet1" returns it for
        /// "SHEET1".
        /// </summary>
        public T this[string Name]
        {
            get
            {
                foreach (T obj in this)
                {
                    if (String.Equals(obj.Name, Name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return obj;
                    }
                }

                // A missing name throws instead of returning default, so callers that may miss
                // should check ContainsName first.
                throw new Exception("Element not in List.");
            }
        }

        public bool ContainsName(string name)
        {
            foreach (T obj in this)
            {
                if (String.Equals(obj.Name, name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
    #endregion
}
