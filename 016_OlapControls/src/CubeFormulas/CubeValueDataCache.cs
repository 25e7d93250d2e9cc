/*
 * Holds cube cell values keyed by MdxTupleKey, together with a flag saying whether they are
 * current. The cache starts empty and marked out of date. Nothing here changes the flag, so
 * callers must set it after loading values and clear it when the values must be reloaded.
 */
using System.Collections.Generic;

namespace CubeFormulas
{
    public class CubeValueDataCache
    {
        private Dictionary<MdxTupleKey, object> m_ValueDataCache = new Dictionary<MdxTupleKey, object>();
        public Dictionary<MdxTupleKey, object> ValueDataCache
        {
            get { return m_ValueDataCache; }
            set { m_ValueDataCache = value; }
        }

        private bool m_dataIsUpTodate = false;
        /// <summary>
        /// Set if cache entry is valid or if data must be reloaded.
        /// </summary>
        public bool DataIsUpTodate
        {
            get { return m_dataIsUpTodate; }
            set { m_dataIsUpTodate = value; }
        }
    }
}
