/*
 * Tracks the product licence and the active user connections for the application through one
 * shared instance. Init reads the licence for a host name and fills in the expiry date, licence
 * type, machine check and maximum user count; IsValid then combines those with the live connection
 * count. AddConnection and RemoveConnection keep a per-user-and-host session counter under one
 * lock, and ConcurrentUsers, Sessions and ShowInfo read it. Init has to run before the validity
 * properties mean anything, since the fields start at -1, false and the default date.
 */
using System;
using System.Collections.Generic;
using Licensing;
using System.Web;
using System.Data.SqlClient;

namespace EldaRex
{
    public class ConnectionManager
    {
        private Object _lockObject = new Object();
        /// <summary>
        /// Key is the lower-cased user followed by the host; value is the number of open sessions
        /// for that key. Every access is guarded by _lockObject.
        /// </summary>
        private Dictionary<String, int> _connections = new Dictionary<String, int>();
        private string _hostname = string.Empty;
        public string Hostname
        {
            get { return _hostname; }
        }

        /// <summary>
        /// Stays -1 until Init runs, which makes IsConcurrentUserCountValid false even with no
        /// connections, since -1 &gt;= 0 fails.
        /// </summary>
        private int _concurrentUserCount = -1;
        private bool _hostnameValid = false;
        public int ConcurrentUserCount
        {
            get { return _concurrentUserCount; }
            set { _concurrentUserCount = value; }
        }

        private DateTime _expirationDate;

        public DateTime ExpirationDate
        {
            get { return _expirationDate; }
            set { _expirationDate = value; }
        }

        private LicenceType _license;

        public LicenceType License
        {
            get { return _license; }
            set { _license = value; }
        }
        /// <summary>
        /// Single shared instance; the constructor is private, so all callers go through this
        /// field.
        /// </summary>
        public static ConnectionManager Instance = new ConnectionManager();

        private ConnectionManager()
        {
        }
        
        public void Init(string hostname)
        {
            // verify license
            License lic = new License(LicenseProductType.MeldeTra);
            _hostname = hostname;
            lic.HostName = hostname;
            _license = lic.verifyLicense2();
            _expirationDate = lic.ExpireDate;
            _hostnameValid = lic.IsMachineValid;
            // A licence that reports zero or fewer concurrent users is treated as allowing 10000.
            if (lic.ConcurrentUsers > 0)
            {
                _concurrentUserCount = lic.ConcurrentUsers;
            }
            else
            {
                _concurrentUserCount = 10000;
            }
        }

        public bool IsLicenseValid
        {
            get
            {
                // Only these three licence types count as valid; any other value returned by
                // verifyLicense2 makes IsValid false.
                bool valid = (this._license == LicenceType.Concurrent_User || this._license == LicenceType.Trial || this._license == LicenceType.Test);
                return valid;
            }
        }

        public bool IsValid
        {
            get
            {
                return this.IsLicenseValid && this.IsMachineValid && this.IsExpirationDateValid && this.IsConcurrentUserCountValid;
            }
        }

        public bool IsMachineValid
        {
            get 
            {
                return this._hostnameValid;
            }
        }

        public bool IsExpirationDateValid
        {
            get 
            {
                // A Concurrent_User licence passes regardless of the date. Other types need the
                // expiry to be later than now, down to fractions of a day, so the default date
                // before Init fails.
                return ((this._expirationDate.Subtract(System.DateTime.Now).TotalDays > 0) || this._license == LicenceType.Concurrent_User);
            }
        }

        public bool IsConcurrentUserCountValid
        {
            get 
            { 
                // Compares the maximum with the number of distinct user-and-host keys, not with
                // the session total. With a maximum of 5, five keys are still valid and a sixth
                // makes this false.
                return (this._concurrentUserCount >= this.ConcurrentUsers());
            }
        }

        public void AddConnection(string user, string host)
        {
            lock (_lockObject)
            {
                // Lower-casing makes "Bob"+"PC1" and "bob"+"pc1" the same entry, so repeated
                // logins from one user and host raise the session count rather than the user
                // count.
                string s = user + host;
                s = s.ToLower();
                if (_connections.ContainsKey(s))
                {
                    _connections[s]++;
                }
                else
                {
                    _connections.Add(s, 1);
                }
            }
        }

        public void RemoveConnection(string user, string host)
        {
            lock (_lockObject)
            {
                string s = user + host;
                s = s.ToLower();
                if (_connections.ContainsKey(s))
                {
                    // An unknown key is ignored. A key at one session is removed, so it no longer
                    // counts as a concurrent user.
                    if (_connections[s] <= 1)
                    {
                        _connections.Remove(s);
                    }
                    else
                    {
                        _connections[s]--;
                    }
                }
            }
        }

        public int ConcurrentUsers()
        {
            int count = 0;
            lock(_lockObject)
            {
                // Counts distinct keys, independent of how many sessions each one has.
                foreach (KeyValuePair<String, int> entry in _connections)
                {
                    count++;
                }
            }
            return count;
        }

        public int Sessions()
        {
            int count = 0;
            lock (_lockObject)
            {
                foreach (KeyValuePair<String, int> entry in _connections)
                {
                    // Sums the per-key session counts; two sessions for one key and one for
                    // another give 3 here but 2 from ConcurrentUsers.
                    count += entry.Value;
                }
            }
            return count;
        }

        public String ShowInfo()
        {
            String txt = "";
            txt = txt + "Hostname: " + _hostname + "\n";
            txt = txt + "Max Users: " + _concurrentUserCount + "\n";
            // ConcurrentUsers and Sessions each take the lock on their own, so these totals and
            // the entries listed below can come from different moments if connections change in
            // between.
            txt = txt + "Concurrent Users: " + this.ConcurrentUsers() + "\n";
            txt = txt + "Sessions: " + this.Sessions() + "\n";
            lock (_lockObject)
            {
                foreach (KeyValuePair<String, int> entry in _connections)
                {
                    txt = txt + entry.Key + " " + entry.Value + "\n";
                }
            }
            return txt;
        }
    }
}
