/*
 * XML-serialized wrapper kept as a repository object's text, holding an MD or a relational
 * connection along with credentials and a task id. RepositoryId is left out of the XML; loaders
 * set it after deserializing, and saves use it to find the object.
 */
using System.Xml.Serialization;
using OlapControls;
using MeldeTra.Repository.Data;

namespace MeldeTra.Documents.Repository
{
    public class ConnectionContainer
    {
        public Credentials Credentials;
        public MDConnection Connection;
        public RelationalConnection DataConnection;
                
        public string TaskID;

        [XmlIgnore]
        public string RepositoryId = "";
        public ConnectionContainer()
        {

        }

        public ConnectionContainer(MDConnection connection)
        {
            this.Connection = connection;
        }

        public ConnectionContainer(RelationalConnection connection)
        {
            this.DataConnection = connection;
        }
    }
}
