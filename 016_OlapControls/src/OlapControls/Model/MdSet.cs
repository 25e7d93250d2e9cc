/*
 * A named set of a cube, read from an MDSCHEMA_SETS row.
 */
using System;
using System.Data;
using System.Xml.Serialization;

namespace OlapControls
{
    [Serializable]
    [XmlType("Set")]
    public class MdSet
    {
        public MdSet()
        {
        }

        public MdSet(DataRow row)
        {
            CubeName = MdRow.Str(row, "CUBE_NAME");
            Name = MdRow.Str(row, "SET_NAME");
            UniqueName = Name.StartsWith("[") ? Name : "[" + Name.Replace("]", "]]") + "]";
            Caption = MdRow.Str(row, "SET_CAPTION");
            if (Caption == "") Caption = Name;
            Description = MdRow.Str(row, "DESCRIPTION");
            Expression = MdRow.Str(row, "EXPRESSION");
            DisplayFolder = MdRow.Str(row, "SET_DISPLAY_FOLDER");
        }

        public string CubeName { get; set; }
        public string Name { get; set; }
        public string UniqueName { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public string Expression { get; set; }
        public string DisplayFolder { get; set; }

        public override string ToString()
        {
            return Caption;
        }
    }
}
