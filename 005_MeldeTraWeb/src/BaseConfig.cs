/*
 * Reads and writes settings in the appSettings section of a configuration file kept in an App_Data
 * folder. It stores two connection strings and four service accounts as plain key/value pairs. The
 * accounts can be reached three ways: through AccountType with Get/SetAccountString, through the
 * string properties, and through Credentials properties that parse and format the stored text. All
 * three ways share the same keys, because each AccountType member name equals the key that a
 * string property uses. Changes stay in memory until Save writes the file; only the Credentials
 * setters and SetAccount call Save themselves.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;

namespace MeldeTra.Web
{
    #region BaseConfig
    public class BaseConfig
    {
        /// <summary>
        /// Configuration opened in the constructor; every property and method reads or edits this
        /// one object.
        /// </summary>
        System.Configuration.Configuration _cfg;

        #region Privates
        public string RepositoryConnectionString
        {
            get
            {
                // A missing key yields an empty string rather than null, so callers never need a
                // null check on these getters.
                var value = _cfg.AppSettings.Settings["RepositoryDb"];
                if (value != null) return value.Value; else return string.Empty;
            }
            set
            {
                // Remove before Add so the key ends up holding only the new value; unlike the
                // account setters, an empty value is still stored here.
                _cfg.AppSettings.Settings.Remove("RepositoryDb");
                _cfg.AppSettings.Settings.Add("RepositoryDb", value);
            }
        }
        /// <summary>
        /// Same read/replace pattern as RepositoryConnectionString, under the UserDb key.
        /// </summary>
        public string UserDbConnectionString
        {
            get
            {
                var value = _cfg.AppSettings.Settings["UserDb"];
                if (value != null) return value.Value; else return string.Empty;
            }
            set
            {
                _cfg.AppSettings.Settings.Remove("UserDb");
                _cfg.AppSettings.Settings.Add("UserDb", value);
            }
        }
        #endregion

        #region Accounts
        /// <summary>
        /// Member names become appSettings keys through ToString, so renaming a member changes
        /// which key is read and written.
        /// </summary>
        public enum AccountType
        {
            Scheduler,
            AnalysisServices,
            SQLServer,
            Repository
        }
        /// <summary>
        /// A null or empty value deletes the key, after which GetAccountString returns an empty
        /// string and GetAccount returns null. This method does not save.
        /// </summary>
        public void SetAccountString(AccountType type, string value)
        {
            _cfg.AppSettings.Settings.Remove(type.ToString());
            if (!string.IsNullOrEmpty(value))
            {
                _cfg.AppSettings.Settings.Add(type.ToString(), value);
            }
        }
        public string GetAccountString(AccountType type)
        {
            var value = _cfg.AppSettings.Settings[type.ToString()];
            if (value != null) return value.Value; else return string.Empty;
        }
        /// <summary>
        /// Returns null when no account is stored; otherwise the stored text is parsed by
        /// Credentials.FromString.
        /// </summary>
        public Credentials GetAccount(AccountType type)
        {
            var v = GetAccountString(type);
            if (!string.IsNullOrEmpty(v))
            {
                return Credentials.FromString(v);
            }
            return null;
        }
        /// <summary>
        /// A null cred clears the key; either way the change is written to disk at once.
        /// </summary>
        public void SetAccount(AccountType type, Credentials cred)
        {
            if (cred != null)
            {
                var v = cred.ToString();
                SetAccountString(type, v);
            }
            else
            {
                SetAccountString(type, string.Empty);
            }
            Save();
        }
        #endregion

        #region String helpers
        /// <summary>
        /// Shares storage with AccountType.Scheduler; the setter removes the key for empty input
        /// and does not save.
        /// </summary>
        public string SchedulerAccount
        {
            get
            {
                var value = _cfg.AppSettings.Settings["Scheduler"];
                if (value != null) return value.Value; else return string.Empty;
            }
            set
            {
                _cfg.AppSettings.Settings.Remove("Scheduler");
                if (!string.IsNullOrEmpty(value))
                    _cfg.AppSettings.Settings.Add("Scheduler", value);
            }
        }
        /// <summary>
        /// Backed by the same key as AccountType.SQLServer, so it sees what SetAccountString stores
        /// for that type.
        /// </summary>
        public string SqlServerAccount
        {
            get
            {
                var value = _cfg.AppSettings.Settings["SQLServer"];
                if (value != null) return value.Value; else return string.Empty;
            }
            set
            {
                _cfg.AppSettings.Settings.Remove("SQLServer");
                if (!string.IsNullOrEmpty(value))
                    _cfg.AppSettings.Settings.Add("SQLServer", value);
            }
        }
        public string ASAccount
        {
            get
            {
                var value = _cfg.AppSettings.Settings["AnalysisServices"];
                if (value != null) return value.Value; else return string.Empty;
            }
            set
            {
                _cfg.AppSettings.Settings.Remove("AnalysisServices");
                if (!string.IsNullOrEmpty(value))
                    _cfg.AppSettings.Settings.Add("AnalysisServices", value);
            }
        }
        public string RepositoryAccount
        {
            get
            {
                var value = _cfg.AppSettings.Settings["Repository"];
                if (value != null) return value.Value; else return string.Empty;
            }
            set
            {
                _cfg.AppSettings.Settings.Remove("Repository");
                if (!string.IsNullOrEmpty(value))
                    _cfg.AppSettings.Settings.Add("Repository", value);
            }
        }
        #endregion

        #region Public props
        /// <summary>
        /// Parses SqlServerAccount on every read; the setter stores the ToString text, or clears
        /// the key for null, and then saves.
        /// </summary>
        public Credentials SqlServer
        {
            get
            {
                if (!string.IsNullOrEmpty(SqlServerAccount))
                {
                    return Credentials.FromString(SqlServerAccount);
                }
                return null;
            }
            set
            {
                if (value != null)
                {
                    var v = value.ToString();
                    SqlServerAccount = v;
                }
                else
                {
                    this.SqlServerAccount = string.Empty;
                }
                Save();
            }
        }
        /// <summary>
        /// Backed by the AnalysisServices key through ASAccount; same parse-on-read and
        /// save-on-write behaviour as SqlServer.
        /// </summary>
        public Credentials AS
        {
            get
            {
                if (!string.IsNullOrEmpty(ASAccount))
                {
                    return Credentials.FromString(ASAccount);
                }
                return null;
            }
            set
            {
                if (value != null)
                {
                    var v = value.ToString();
                    ASAccount = v;
                }
                else
                {
                    this.ASAccount = string.Empty;
                }
                Save();
            }
        }
        public Credentials Scheduler
        {
            get
            {
                if (!string.IsNullOrEmpty(SchedulerAccount))
                {
                    return Credentials.FromString(SchedulerAccount);
                }
                return null;
            }
            set
            {
                if (value != null)
                {
                    var v = value.ToString();
                    SchedulerAccount = v;
                }
                else
                {
                    SchedulerAccount = string.Empty;
                }
                Save();
            }
        }
        public Credentials Repository
        {
            get
            {
                if (!string.IsNullOrEmpty(RepositoryAccount))
                {
                    return Credentials.FromString(RepositoryAccount);
                }
                return null;
            }
            set
            {
                if (value != null)
                {
                    var v = value.ToString();
                    RepositoryAccount = v;
                }
                else
                {
                    RepositoryAccount = string.Empty;
                }
                Save();
            }
        }
        #endregion

        /// <summary>
        /// With a null path, the folder of the executing assembly is the base; when that folder is
        /// named bin (in any case), its parent is used instead, so App_Data is looked for beside
        /// bin.
        /// </summary>
        public BaseConfig(string path)
        {
            if (path == null)
            {
                                
                path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);                            
                if (path.ToLower().EndsWith(Path.DirectorySeparatorChar + "bin"))
                {
                    // Cuts the separator plus "bin", four characters, leaving the parent folder's
                    // path.
                    path = path.Substring(0, path.Length - 4);
                }
            }
            // OpenExeConfiguration takes an executable path and works on that path with .config
            // appended, here App_Data/base.exe.config.
            _cfg = System.Configuration.ConfigurationManager.OpenExeConfiguration(Path.Combine(path, "App_Data", "base.exe"));
        }
        /// <summary>
        /// Writes all pending changes, including those made through setters that do not save by
        /// themselves.
        /// </summary>
        public void Save()
        {
            this._cfg.Save();
        }
    }
    #endregion
}
