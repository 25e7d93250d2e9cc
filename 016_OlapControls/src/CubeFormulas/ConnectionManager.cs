/*
 * Keeps MDConnection objects by key for a web request, optionally copying local cube files to a
 * temporary path that is recorded in the session. Add marks each connection valid. For local cubes
 * it then checks that the file can be read and, under a static lock, either reuses the connection
 * already registered in GlobalConnections for the lowercased connection string or registers its
 * own. CheckConnections test-opens closed connections to collect error messages. The remaining
 * methods look up, close or revalidate the stored connections.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data.OleDb;
using System.IO;
using OlapControls;

namespace CubeFormulas
{
    public class ConnectionManager
    {
        public bool CopyLocalCubeFiles
        {
            get { return _copyLocalCubeFiles; }
            set { _copyLocalCubeFiles = value; }
        }
        private bool _copyLocalCubeFiles = false;

        // _connections is a dictionary with strings as keys and 
        // MDConnection objects as values.
        public Dictionary<string, MDConnection> _connections = new Dictionary<string, MDConnection>();

        /// <summary>
        /// Static, so one lock covers every ConnectionManager and guards the check-then-add on
        /// GlobalConnections; without it two adds of the same string could race and Dictionary.Add
        /// would throw on the duplicate.
        /// </summary>
        private static object _lock = new object();
        
        /// <summary>
        /// The target is Application["tmpPath"] joined directly to a new GUID plus ".cub", so
        /// tmpPath must already end with a separator. The path is added to the session list before
        /// copying, so it is recorded even if File.Copy fails; SetDataPath runs only after a
        /// successful copy.
        /// </summary>
        private void CopyLocalCubeFile(MDConnection connection)
        {
            string s = Guid.NewGuid().ToString() + ".cub";
            s = HttpContext.Current.Application["tmpPath"].ToString() + s;

            if (HttpContext.Current.Session["localcubePaths"] == null)
            {
                HttpContext.Current.Session["localcubePaths"] = new List<string>();
            }

            ((List<string>)HttpContext.Current.Session["localcubePaths"]).Add(s);

            File.Copy(connection.GetDataPath(), s);

            connection.SetDataPath(s);
        }

        /// <summary>
        /// Non-local connections are stored without any check. A key already present makes
        /// _connections.Add throw, and the connection's flags have been changed by then.
        /// </summary>
        public void Add(string key, MDConnection connection)
        {
            connection.ConnectionIsValid = true;

            if (connection.IsLocalCube)
            {
                if (_copyLocalCubeFiles)
                {
                    // copy local cube here
                    // change the connection's path to add the one in the session folder
                    try
                    {
                        CopyLocalCubeFile(connection);
                    }
                    catch
                    { }
                }

                connection.ConnectionIsValid = CheckCubeAccess(connection);

                if (connection.ConnectionIsValid)
                {
                    lock (_lock)
                    {
                        // The key is lowercased, so connection strings that differ only in letter
                        // case map to the same global entry.
                        if (GlobalConnections.instance.Connections.ContainsKey(connection.Connection.ConnectionString.ToLower()))
                        {
                            connection.SetConnection(GlobalConnections.instance.Connections[connection.Connection.ConnectionString.ToLower()]);
                            _connections.Add(key, connection);
                        }
                        else
                        {
                            GlobalConnections.instance.Connections.Add(connection.Connection.ConnectionString.ToLower(), connection.Connection);
                            _connections.Add(key, connection);
                        }
                    }
                }
                else
                {
                    _connections.Add(key, connection);
                }
            }
            else
            {
                _connections.Add(key, connection);
            }
        }

        /// <summary>
        /// Only connections not in the Open state are tested; open ones are skipped and left open.
        /// Each tested connection is closed in finally, so it ends closed whether Connect succeeded
        /// or not. A failure for a connection named Sales yields "Error connecting Sales." followed
        /// directly by the exception message. An empty list means no failures.
        /// </summary>
        public List<string> CheckConnections()
        {
            List<string> errors = new List<string>();

            foreach (MDConnection connection in _connections.Values)
            {
                if (connection.Connection.State != System.Data.ConnectionState.Open)
                {
                    try
                    {
                        int t = connection.Connection.ConnectionTimeout;
                        connection.Connect();
                    }
                    catch (Exception ex)
                    {
                        string s = "Error connecting " + connection.Name + "." + ex.Message;
                        errors.Add(s);
                    }
                    finally
                    {
                        if (connection.Connection.State == System.Data.ConnectionState.Open)
                        {
                            connection.Connection.Close();
                        }
                    }
                }
            }

            return errors;
        }

        /// <summary>
        /// Returns true only if File.OpenRead succeeds on connection.Path; any exception gives
        /// false. The stream is closed in finally on both outcomes.
        /// </summary>
        private bool CheckCubeAccess(MDConnection connection)
        {
            FileStream fs = null;

            try
            {
                fs = File.OpenRead(connection.Path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the key is absent.
        /// </summary>
        public MDConnection Get(string key)
        {
            if (_connections.ContainsKey(key))
            {
                return _connections[key];
            }
            else
                return null;
        }

        public bool ContainsKey(string key)
        {
            if (_connections.ContainsKey(key))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Closes every stored connection, local cube or not.
        /// </summary>
        public void CloseLocalConnections()
        {
            foreach (MDConnection connection in _connections.Values)
            {
                connection.Connection.Close();
            }
        }

        public void CloseNonLocalCubeConnections()
        {
            foreach (MDConnection connection in _connections.Values)
            {
                if (!connection.IsLocalCube)
                {
                    connection.Connection.Close();
                }
            }
        }

         
        /// <summary>
        /// Only connections flagged invalid are touched: local cubes get their file re-read, while
        /// other connections are set valid without any test.
        /// </summary>
        public void ResetConnections()
        {
            foreach (MDConnection connection in _connections.Values)
            {
                if (!connection.ConnectionIsValid)
                {
                    if (connection.IsLocalCube)
                    {
                        connection.ConnectionIsValid = CheckCubeAccess(connection);
                    }
                    else
                    {
                        connection.ConnectionIsValid = true;
                    }
                }
            }
        }
    }
}
