/*
 * Stores one named set of database connection values: connection string, command text, an integer
 * Type and a server number format. It is marked Serializable and has a public parameterless
 * constructor with settable properties, which XmlSerializer needs to rebuild it.
 */
using System;
using System.Xml.Serialization;
using MeldeTra.Documents.Common;

namespace MeldeTra.Documents.Publisher
{
    [Serializable]
    public class ConnectionSetting : INamedObject
    {
        private string _name;		
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _connectionString;		
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        private string _commandText;		
        public string CommandText
        {
            get { return _commandText; }
            set { _commandText = value; }
        }

        private int _type;		
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _serverNumberFormat;
        public string ServerNumberFormat
        {
            get { return _serverNumberFormat; }
            set { _serverNumberFormat = value; }
        }

        /// <summary>
        /// Leaves every string null and Type at 0 until the properties are assigned.
        /// </summary>
        public ConnectionSetting()
        {}

        /// <summary>
        /// Type stays 0 and ServerNumberFormat stays null, so set them through the properties
        /// afterwards.
        /// </summary>
        public ConnectionSetting(string name, string connectionString, string commandText)
        {
            _name = name;
            _commandText = commandText;
            _connectionString = connectionString;
        }
    }
}
