using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using MeldeTra.Documents.Repository;
using MeldeTra.Tools;

namespace MeldeTra.Web.Site
{
    /// <summary>
    /// BuildCube.exe &lt;task id&gt;: what a scheduled cube build runs (003 WebTaskDefinition registers it from the site's
    /// bin). It builds the cube project whose schedule has this task id as the repository service's Build Now does, from
    /// the repository and into the data folder that the site's configuration above this bin names.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string root = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            CubeProjectHelper._connectionString = Global.RepositoryConnectionString(root, new BaseConfig(root).RepositoryConnectionString);
            KeyValueConfigurationElement dataPath = ConfigurationManager.OpenMappedExeConfiguration(
                new ExeConfigurationFileMap() { ExeConfigFilename = Path.Combine(root, "web.config") }, ConfigurationUserLevel.None).AppSettings.Settings["DataPath"];
            StoreManager sm = CubeProjectHelper.GetStoreManager();
            foreach (RepositoryObject obj in new List<RepositoryObject>(sm.Objects.Values))
            {
                if (obj.Type != ObjectType.CubeProject || args.Length != 1
                    || GenericXmlSerializer.Deserialize<CubeProjectContainer>(sm.LoadContent(obj).TextContent).TaskId != args[0])
                    continue;
                try
                {
                    RespositoryServiceReturnType result = RepositoryService.Build(obj.Id, Path.Combine(root, dataPath != null ? dataPath.Value : "App_Data/Data"));
                    Console.WriteLine("Cube project '{0}': {1}", obj.Name, result);
                    return result == RespositoryServiceReturnType.OK ? 0 : 1;
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Cube project '{0}' cannot be built: {1}", obj.Name, ex.Message);
                    return 1;
                }
            }
            Console.Error.WriteLine("No cube project is scheduled with the task id '{0}'.", string.Join(" ", args));
            return 1;
        }
    }
}
