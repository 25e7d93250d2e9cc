/*
 * Builds and reads compound ids whose parts are joined by an underscore, so AppendValue("row", 5)
 * gives "row_5" and GetValue("row_5", 1) gives "5". The Try methods split the id, pick a part by
 * index and parse it, turning any error, such as an index past the last part, into false.
 */
using System;

namespace MeldeTra.Documents.Common
{
    public class IDHAndling
    {
        private static string _separator = "_";
        public static string AppendValue(string s, object o)
        {
            return s + _separator + o.ToString();
        }
        public static string GetValue(string s, int index)
        {
            return GetValues(s)[index];
        }
        public bool TryGetInt(string s, int index, out int value)
        {
            try
            {
                return Int32.TryParse(GetValues(s)[index], out value);
            }
            catch
            {
                value = 0;
                return false;
            }
        }
        public bool TryGetDouble(string s, int index, out double value)
        {
            try
            {
                return double.TryParse(GetValues(s)[index], out value);
            }
            catch
            {
                value = 0.0;
                return false;
            }
        }

        /// <summary>
        /// Only acts when value currently holds an int; for anything else it returns false. On a
        /// failed parse value keeps what it had, since it is assigned only when the parse succeeds.
        /// </summary>
        public bool TryGet<T>(string s, int index,ref T value)
        {
            if (value is Int32)
            {
                int value1 = Convert.ToInt32(value);
                bool found = TryGetInt(s, index, out value1);
                if (found)
                {
                    value = (T)(object)value1;
                }
                return found;
            }
            return false;
        }

        public static string[] GetValues(string s)
        {
            return s.Split(new string[] { _separator }, StringSplitOptions.None);
        }
    }

}
