/*
 * Holds a connection string, a temporary connection string and a path, all set by the constructor;
 * the public fields stay writable afterwards.
 */
namespace OlapControls
{
    public class TmpCubeFileDefinition
    {
        public string Path;
        public string ConnectionString;
        public string TmpConnectionString;
        public TmpCubeFileDefinition(string connectionString, string tmpConnectionString, string path)
        {
            ConnectionString = connectionString;
            TmpConnectionString = tmpConnectionString;
            Path = path;
        }
    }
}
