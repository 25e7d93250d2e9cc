using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.IO;

using Microsoft.Office.Interop.Excel;

namespace LansaNo
{
    /// <summary>
    /// Interacts with sheet names in workbook to store/read persistent information
    /// </summary>
    public class ExcelStorage
    {
        public const string GUID_LONG_NAMES = "_7027AC9C059748c8A1CB672677814313";
        
        /// <summary>
        /// An id (quote character) we replace in the XML document because XML file contains quotes
        /// </summary>
        private const string ID_QUOTE_SHORT = "{QUOTE}";
        /// <summary>
        /// An id (quote character) we replace in the XML document because XML file contains quotes
        /// </summary>
        private const string ID_QUOTE_GUID = "{QUOTE766D8CC3F8AA40aeAD8BFEFB9E22402A}";
        
        /// <summary>
        /// Do not show defined names in output
        /// </summary>
        private const bool VISIBLE = false;
        
        #region Exported methods
        
        /// <summary>
        /// Define a long name in a workbook based on an object instance
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public static void DefineLongNameFromObject(Workbook workbook, string name, object value)
        {
            if (value == null)
            {
                throw new ArgumentException("Object is null!");
            }
            
            XmlSerializer ser = new XmlSerializer(value.GetType());
            string xml;
            using (StringWriter writer = new StringWriter())
            {
                ser.Serialize(writer, value);
                xml = writer.ToString();
            }
            
            DefineLongName(workbook, name, xml);
        }
        
        /// <summary>
        /// Read an object from the workbook and return it as an instance
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="name"></param>
        public static void GetLongNameAsObject(Workbook workbook, string name, ref object object_)
        {
            string xml = GetLongName(workbook, name);
            
            XmlSerializer ser = new XmlSerializer(object_.GetType());
            using (StringReader reader = new StringReader(xml))
            {
                object_ = ser.Deserialize(reader);
            }
        }
        
        /// <summary>
        /// Check if a long name exits in a workbook
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool LongNameExits(Workbook workbook, string name)
        {
            Names namelist = workbook.Names;
            try
            {
                foreach(Name item in namelist)
                {
                    if (item.Name == string.Concat(GUID_LONG_NAMES, "_", name,"_Count"))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// Read a long name (that has been previously stored using "DefineLongName") from a workbook
        /// </summary>
        /// <remarks>
        /// Names in Excel can have values up to 255 characters long.
        /// In order to have longer strings, we split it into numerous parts.
        /// </remarks>
        /// <param name="workbook"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetLongName(Workbook workbook, string name)
        {
            StringBuilder sb = new StringBuilder();
            Names namelist = workbook.Names;
            Name item = namelist.Item(string.Concat(GUID_LONG_NAMES, "_", name, "_Count"));

            int count;
            if (int.TryParse(((string)item.RefersTo).Substring(1), out count))
            {
                for (int n = 0; n < count; n++)
                {
                    Name item2 = namelist.Item( string.Concat(GUID_LONG_NAMES, "_", name, "_", n.ToString()) );

                    string part = RebuildStringFromStringLiterals(((string)item2.RefersTo).Substring(1, ((string)item2.RefersTo).Length-1));
                    sb.Append(part);
                }
                string result = sb.ToString();
                if (result.IndexOf(ID_QUOTE_GUID) >= 0)
                {
                    result = result.Replace(ID_QUOTE_GUID, "\"");
                }
                else
                {
                    result = result.Replace(ID_QUOTE_SHORT, "\"");
                }
                
                return result;
            }
            
            return "";
        }
        
        
        /// <summary>
        /// Store a value in the work book that is basically a name value pair
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public static void DefineLongName(Workbook workbook, string name, string value)
        {
            const int BLOCK_WIDTH = 8;

            if (value.IndexOf(ID_QUOTE_SHORT) >= 0)
            {
                value = value.Replace("\"", ID_QUOTE_GUID);
            }
            else
            {
                value = value.Replace("\"", ID_QUOTE_SHORT);
            }
            
            // Remove previously stored instances
            DeleteLongName(workbook, name);

            // Break up long value into block for storage in Excel (as defined names)
            int blocks = value.Length / (255 * BLOCK_WIDTH) + 1;

            Names namelist = workbook.Names;
            for (int n = 0; n < blocks; n++)
            {
                string part;
                if (n * 255 * BLOCK_WIDTH + 255 * BLOCK_WIDTH > value.Length)
                {
                    part = value.Substring(n * 255 * BLOCK_WIDTH);
                }
                else
                {
                    part = value.Substring(n * 255 * BLOCK_WIDTH, 255 * BLOCK_WIDTH);
                }

                namelist.Add(string.Concat(GUID_LONG_NAMES, "_", name, "_", n.ToString()),
                             string.Concat("=", BreakIntoStringLiterals(part)),
                             VISIBLE, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }

            namelist.Add(string.Concat(GUID_LONG_NAMES, "_", name, "_Count"),
                         "="+blocks.ToString(),
                         VISIBLE, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
        }

        /// <summary>
        /// Delete a long name from a workbook
        /// </summary>
        /// <param name="name"></param>
        public static void DeleteLongName(Workbook workbook, string name)
        {
            Names namelist = workbook.Names;
            string prefix = string.Concat(GUID_LONG_NAMES, "_", name, "_");
            for (int n = namelist.Count - 1; n >= 0; n--)
            {
                Name item = namelist.Item(n + 1);
                if (item.Name.StartsWith(prefix) && item.Name.Length > prefix.Length
                    && (item.Name.Substring(prefix.Length) == "Count" || item.Name.Substring(prefix.Length).All(char.IsDigit)))
                {
                    item.Delete();
                }
            }
        }
        #endregion
        
        #region Internal methods and properties
        
        /// <summary>
        /// Break a string into several blocks so it can be stored in Excel long names
        /// </summary>
        /// <param name="string_"></param>
        /// <returns></returns>
        private static string BreakIntoStringLiterals(string string_)
        {
            StringBuilder sb = new StringBuilder();
            int blocks = string_.Length / 255 + 1;
            for (int n = 0; n < blocks; n++)
            {
                if (n * 255 + 255 > string_.Length)
                {
                    sb.AppendFormat("\"{0}\"&", string_.Substring(n * 255));
                }
                else
                {
                    sb.AppendFormat("\"{0}\"&", string_.Substring(n * 255, 255));
                }
            }
            // remove final &
            sb.Length -= 1;
            
            return sb.ToString();
        }
        
        
        /// <summary>
        /// Given a string containing string-literals separated by &'s, returns a single string 
        /// </summary>
        /// <remarks>
        /// Assumes max string-literal length of 255bytes
        /// </remarks>
        /// <param name="string_"></param>
        /// <returns></returns>
        private static string RebuildStringFromStringLiterals(string string_)
        {
            StringBuilder sb = new StringBuilder();
            int blocks = string_.Length / 258 + 1;
            for (int n = 0; n < blocks; n++)
            {
                if (n * 258 + 258 > string_.Length)
                {
                    sb.Append(string_.Substring(n * 258 + 1));
                }
                else
                {
                    sb.Append(string_.Substring(n * 258 + 1, 255));
                }
            }
            if (sb[sb.Length - 1] == '"')
                sb.Length -= 1; // remove final quote
            
            return sb.ToString();
        }
        #endregion
    }
}
