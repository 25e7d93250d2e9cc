/*
 * Holds a user name, an optional domain and a password, and converts them to and from one string
 * of the form domain\name;password, leaving out the domain part when it is empty. ToString and
 * FromString share the separator field, so text written by one can be read back by the other; the
 * two-argument constructor parses only the domain\name part.
 */
using System;

namespace MeldeTra.Web
{
    public class Credentials
    {
        private static char _separator = ';';

        private String _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private String _domain;
        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        private String _password;
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public override string ToString()
        {
            string Result = _name + _separator + Password;
                if (!String.IsNullOrEmpty(_domain))
                    Result = _domain + @"\" + Result;
                return Result;
        }

        public static Credentials FromString(string credentialsString)
        {
            if (String.IsNullOrEmpty(credentialsString))
                return null;
            Credentials Result = new Credentials();
            string nameDomainString = credentialsString.Substring(0, credentialsString.IndexOf(_separator));
            string[] nameDomain = nameDomainString.Split('\\');
            // Only the first two backslash-separated parts are read; a single part is taken as the
            // name, with no domain.
            if (nameDomain.Length == 1)
                Result.Name = nameDomain[0];
            else
            {
                Result.Name = nameDomain[1];
                Result.Domain = nameDomain[0];
            }
            if (nameDomainString.Length == (credentialsString.Length - 1))
                Result.Password = String.Empty;
            else
                if (nameDomainString.Length < credentialsString.Length)
                    Result.Password = credentialsString.Substring(nameDomainString.Length + 1);

            return Result;
        }

        public Credentials()
        { 
        }

        public Credentials(string NameAndDomain, string password)
        {
            string[] parts = NameAndDomain.Split('\\');
            _name = parts.Length == 1 ? parts[0] : parts[1];
            _domain = parts.Length == 1 ? null : parts[0];
            _password = password;
        }
    }
}
