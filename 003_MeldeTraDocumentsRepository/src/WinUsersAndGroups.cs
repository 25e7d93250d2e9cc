/*
 * Lists Windows users, groups and group membership through WMI queries scoped to the domain or
 * host taken from the constructing principal's name. Every value placed into a WQL string is
 * escaped first. The membership methods query Win32_GroupUser association rows and extract the
 * account name from each referenced object path with a regular expression. IsUserInGroup is built
 * on GetGroupsOfUser.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Management;
using System.Text.RegularExpressions;

namespace MeldeTra.Documents.Repository
{
    public class WinUsersAndGroups : IUsersAndGroups
    {
        private IPrincipal _user;
        private string _domainOrHost;
        /// <summary>
        /// The greedy pattern captures everything from the last Name=" up to the last quote. For
        /// example, a path ending in Win32_Group.Domain="HOST",Name="Users" yields Users.
        /// </summary>
        private static string PATTERNNAME = ".*Name=\"(?'name'.*)\".*";
        private static string PATTERNDOMAIN = ".*Domain=\"(?'domain'.*)\",.*";

        public WinUsersAndGroups(IPrincipal user)
        {
            // The text before the first backslash of the identity name, as in HOST for HOST\bob; a
            // name without a backslash is used whole.
            this._domainOrHost = user.Identity.Name.Split('\\')[0];
            this._user = user;
        }

        private static string EscapeWql(string value)
        {
            if (value == null)
            {
                return value;
            }
            // Backslashes are doubled and both quote kinds are backslash-escaped, so O'Brien
            // becomes O\'Brien; null is returned unchanged.
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"");
        }

        public List<String> GetUsers()
        {
            // Only accounts whose Domain equals the constructor's domain or host are returned, as
            // bare names without a prefix.
            SelectQuery q = new SelectQuery("Win32_UserAccount", "Domain='" + EscapeWql(this._domainOrHost) + "'");
            List<string> ret = new List<string>();
            try
            {
                using (ManagementObjectSearcher sch = new ManagementObjectSearcher(q))
                using (ManagementObjectCollection res = sch.Get())
                foreach (ManagementObject mo in res)
                {
                    ret.Add(mo["Name"].ToString());                                        
                }

            }
            catch (Exception err)
            {
                throw err;
            }
            return ret;
        }
        
        public List<String> GetGroups()
        {

            SelectQuery q = new SelectQuery("Win32_Group", "Domain='" + EscapeWql(this._domainOrHost) + "'");
            List<string> ret = new List<string>();
            try
            {
                using (ManagementObjectSearcher sch = new ManagementObjectSearcher(q))
                using (ManagementObjectCollection res = sch.Get())
                foreach (ManagementObject mo in res)
                {
                    ret.Add(mo["Name"].ToString());
                }

            }
            catch (Exception err)
            {
                throw err;
            }
            return ret;

        }
        
        public List<String> GetGroupsOfUser(string user)
        {
            List<string> lstret = new List<string>();

            // Only the part after the first backslash is kept; the domain in the query always
            // comes from the constructor, not from this argument.
            if (user.Contains("\\"))
            {
                user = user.Split('\\')[1];
            }
            
            // Example: host HOST and user bob give PartComponent =
            // "Win32_UserAccount.Domain='HOST',Name='bob'".
            string wql = "SELECT * FROM Win32_GroupUser WHERE PartComponent = \"Win32_UserAccount.Domain='"
                + EscapeWql(this._domainOrHost) + "',Name='" + EscapeWql(user) + "'\"";
            SelectQuery qu = new SelectQuery(wql);
            using (ManagementObjectSearcher srch = new ManagementObjectSearcher(qu))
            using (ManagementObjectCollection res = srch.Get())
            foreach (ManagementObject mobj in res)
            {
                string myGroup = mobj.GetPropertyValue("GroupComponent") as string;
                // Regex.Replace swaps the whole matched path for the captured name; a path the
                // pattern does not match would be added unchanged.
                string n = Regex.Replace(myGroup, PATTERNNAME, "${name}");

                lstret.Add(n);
            }

            return lstret;

        }
        
        public List<String> GetUsersOfGroup(string group)
        {
            List<string> lstret = new List<string>();
            // Same association query as GetGroupsOfUser, matched on the group side, with each
            // member read from PartComponent.
            string wql = "SELECT * FROM Win32_GroupUser WHERE GroupComponent = \"Win32_Group.Domain='"
                + EscapeWql(this._domainOrHost) + "',Name='" + EscapeWql(group) + "'\"";
            SelectQuery qu = new SelectQuery(wql);
            using (ManagementObjectSearcher srch = new ManagementObjectSearcher(qu))
            using (ManagementObjectCollection res = srch.Get())
            foreach (ManagementObject mobj in res)
            {
                string myGroup = mobj.GetPropertyValue("PartComponent") as string;
                string n = Regex.Replace(myGroup, PATTERNNAME, "${name}");

                lstret.Add(n);
            }

            return lstret;
            
        }
        
        public bool IsUserInGroup(string user, string group)
        {
            List<string> lstret = GetGroupsOfUser(user);
            foreach (string r in lstret){
                // Case-insensitive comparison against bare group names, so a group passed with a
                // domain prefix never matches.
                if (string.Compare(r, group, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
