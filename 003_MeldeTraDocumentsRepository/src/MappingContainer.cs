/*
 * XML-serialized wrapper for a cube file's mapping, credentials and task id. Loaders set
 * RepositoryId after deserializing, because it is not stored in the XML.
 */
using System.Xml.Serialization;
using OlapControls;

namespace MeldeTra.Documents.Repository
{
    public class MappingContainer
    {
        public Credentials Credentials;
        public MappingInfo Mapping;
        public string TaskID;

        [XmlIgnore]
        public string RepositoryId = "";
        public MappingContainer()
        {

        }

        public MappingContainer(MappingInfo mapping)
        {
            this.Mapping = mapping;
        }

    }
}
