/*
 * XML-serialized cube project entry that also carries credentials and its rebuild schedule.
 * RepositoryId is not stored in the XML; loaders set it, and saving relies on it to find the
 * object.
 */
using System.Xml.Serialization;
using CubeBuilder;

namespace MeldeTra.Documents.Repository
{
    public class CubeProjectContainer
    {
        public Credentials Credentials;
        public CubeProject CubeProject;
        public string TaskId;
        public WebTaskDefinition TaskDefinition;

        [XmlIgnore]
        public string RepositoryId = "";
        public CubeProjectContainer()
        {

        }

        public CubeProjectContainer(CubeProject cubeProject)
        {
            this.CubeProject = cubeProject;
        }

    }
}
