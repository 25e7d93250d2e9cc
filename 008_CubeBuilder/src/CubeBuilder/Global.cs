/*
 * Per-user persistence of the designer's recent-file list, saved connections and settings. The
 * static constructor calls Load the first time Global is touched, so the three static fields are
 * filled before any use. Load and Save both go through UserData, the single object that
 * XmlSerializer reads from and writes to GlobalFile under the user's application-data folder. Load
 * swaps in new list and settings objects, so references taken before a reload keep pointing at the
 * old ones, and changes reach the file only when Save is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace CubeBuilder
{
    //the user's defaults for new cube projects
    public class CubeBuilderSettings
    {
        /// <summary>
        /// Null until set; nothing in this class gives it a default.
        /// </summary>
        public CubeDateTimeInfo DateTimeInfo;
        public string DefaultCultureName = "";
        public int DefaultQueryTimeout = 30;
    }

    //the user's saved data source connections
    public class ConnectionList
    {
        List<ConnectionInfo> m_connections = new List<ConnectionInfo>();

        public List<ConnectionInfo> Connections
        {
            get { return m_connections; }
            set { m_connections = value; }
        }
        public void Add(ConnectionInfo connectionInfo)
        {
            m_connections.Add(connectionInfo);
        }
    }

    //application-wide state of the cube designer, kept per user in GlobalFile
    public static class Global
    {
        //the stored form of the per-user file
        public class UserData
        {
            public List<string> MRUList = new List<string>();
            public ConnectionList Connections = new ConnectionList();
            public CubeBuilderSettings Settings = new CubeBuilderSettings();
        }

        public static string AppName = "MeldeTra Dimensions";
        public static List<string> MRUList;
        public static ConnectionList Connections;
        public static CubeBuilderSettings Settings;

        static Global()
        {
            Load();
        }

        public static string GlobalFile
        {
            get
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MeldeTra Systems");
                return Path.Combine(Path.Combine(folder, "Cubes"), "CubeBuilder.xml");
            }
        }

        //reads the per-user file; a missing or unreadable file gives the defaults
        public static void Load()
        {
            UserData data = null;
            // Only XML and I/O failures are caught and fall back to defaults; other exceptions,
            // such as denied access, reach the caller.
            try
            {
                if (File.Exists(GlobalFile))
                {
                    using (FileStream fs = File.OpenRead(GlobalFile))
                    {
                        data = (UserData)new XmlSerializer(typeof(UserData)).Deserialize(fs);
                    }
                }
            }
            catch (InvalidOperationException) { }
            catch (IOException) { }
            if (data == null)
                data = new UserData();
            // A member that deserializes as null is replaced by a fresh default.
            MRUList = data.MRUList ?? new List<string>();
            Connections = data.Connections ?? new ConnectionList();
            Settings = data.Settings ?? new CubeBuilderSettings();
        }

        public static void Save()
        {
            UserData data = new UserData();
            data.MRUList = MRUList;
            data.Connections = Connections;
            data.Settings = Settings;
            // Creates any missing folders first; File.Create then replaces an existing file.
            Directory.CreateDirectory(Path.GetDirectoryName(GlobalFile));
            using (FileStream fs = File.Create(GlobalFile))
            {
                new XmlSerializer(typeof(UserData)).Serialize(fs, data);
            }
        }
    }
}
