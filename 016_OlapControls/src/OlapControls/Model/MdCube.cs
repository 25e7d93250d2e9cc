/*
 * A cube of the OLAP database, read from an MDSCHEMA_CUBES row.
 */
using System;
using System.Data;
using System.Xml.Serialization;

namespace OlapControls
{
    /// <summary>
    /// XmlType sets the element name "Cube" for the XmlSerializer, which writes the public
    /// read/write properties: Name, Caption, Description and UniqueName.
    /// </summary>
    [Serializable]
    [XmlType("Cube")]
    public class MdCube
    {
        /// <summary>
        /// The parameterless constructor lets the XmlSerializer create the object before it fills
        /// the properties.
        /// </summary>
        public MdCube()
        {
        }

        public MdCube(DataRow row)
        {
            Name = MdRow.Str(row, "CUBE_NAME");
            Caption = MdRow.Str(row, "CUBE_CAPTION");
            // A blank caption falls back to the name, so ToString, which returns Caption, still
            // gives readable text for list items.
            if (Caption == "") Caption = Name;
            Description = MdRow.Str(row, "DESCRIPTION");
        }

        public string Name { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// UniqueName is only another way to reach Name, so setting either one changes both.
        /// </summary>
        public string UniqueName
        {
            get { return Name; }
            set { Name = value; }
        }

        public override string ToString()
        {
            return Caption;
        }
    }
}
