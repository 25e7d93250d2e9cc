/*
 * Holds an account's domain, name and password, and converts to and from the "domain\name" form.
 */
using System;

namespace MeldeTra.Documents.Repository
{
    public class Credentials
    {
        public bool Impersonate;
        public string Domain;
        public string Name;
        public string Password;

        /// <summary>
        /// Example: "CORP\bob" gives Domain CORP and Name bob; "bob" gives Name bob and no Domain.
        /// </summary>
        public void SetDomainAndName(string value)
        {
            string[] names = value.Split('\\');
            this.Name = names.Length == 1 ? names[0] : names[1];
            this.Domain = names.Length == 1 ? "" : names[0];
        }

        public string DomainAndName
        {
            get { return Domain + "\\" + Name; }
        }

        public Credentials(string domain, string name, string password)
        {
            this.Name = name;
            this.Password = password;
            this.Domain = domain;
        }

        public Credentials(string domainandName, string password)
        {
            this.SetDomainAndName(domainandName);
            this.Password = password;
        }

        /// <summary>
        /// Domain stays null here, so DomainAndName then yields just a backslash.
        /// </summary>
        public Credentials()
        {
            this.Name = string.Empty;
            this.Password = string.Empty;
        }

        /// <summary>
        /// Only Name decides emptiness; the domain and password are not checked.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return string.IsNullOrEmpty(this.Name);
            }
        }
    }
}
