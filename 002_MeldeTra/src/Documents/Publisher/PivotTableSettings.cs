/*
 * A plain mutable model of one pivot table: its name, a connection name, a page-field order number
 * and the list of its cube-field settings. Every member is a public get/set pair over a private
 * field with no logic between them, so XmlSerializer can read and write each one directly.
 */
using System;
using System.Collections.Generic;

namespace MeldeTra.Documents.Publisher
{
    /// <summary>
    /// Serializable public model of PivotTableSettings.
    /// </summary>
    public class PivotTableSettings
    {
        private string _name;
        /// <summary>
        /// Name of the Pivot table.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _connectionName;
        /// <summary>
        /// ConnectionName  of the Pivot table.
        /// </summary>
        public string ConnectionName
        {
            get { return _connectionName; }
            set { _connectionName = value; }
        }

        private int _pageFieldOrder;
        /// <summary>
        /// PageFieldOrder of the pivot table.
        /// </summary>
        public int PageFieldOrder
        {
            get { return _pageFieldOrder; }
            set { _pageFieldOrder = value; }
        }

        /// <summary>
        /// The list starts empty, so a new instance returns a usable list rather than null. The
        /// setter swaps in the given reference without copying it, and can also store null.
        /// </summary>
        private List<CubeFieldSettings> _cubeFileds = new List<CubeFieldSettings>();
        /// <summary>
        /// All of the cube field settings collection of current pivot table.
        /// </summary>
        public List<CubeFieldSettings> CubeFieldSettings
        {
            get { return _cubeFileds; }
            set { _cubeFileds = value; }
        }
    }
}
