/*
 * The product adapter handed to the ActivationManager: it reads the installed licence key and keeps
 * the activation state beside it in the product's registry key.
 */
using Licensing;
using Microsoft.Win32;

namespace ActivationClient
{
    public class MicrochartsV3PM
    {
        private License _License;
        private string _Name;

        public MicrochartsV3PM(License license, string name)
        {
            _License = license;
            _Name = name;
        }

        public string Name
        {
            get { return _Name; }
        }

        public string GetLicenseKey()
        {
            return _License.checkRegistryKey();
        }

        public bool IsActivated
        {
            // Activated means the key is non-empty and equals the "activation" value stored beside
            // it; the getter reads the key twice. Setting true copies the current key into that
            // value and setting false writes an empty string, so a later change of key reads as
            // not activated.
            get { return GetLicenseKey() != string.Empty && GetLicenseKey() == System.Convert.ToString(Registry.GetValue(_License.GetFullRegistryPath(), "activation", string.Empty)); }
            set { Registry.SetValue(_License.GetFullRegistryPath(), "activation", value ? GetLicenseKey() : string.Empty); }
        }

        public void DeleteLicense()
        {
            // Registry.GetValue takes a full path with the hive name, but OpenSubKey on
            // CurrentUser needs a relative one, so the prefix is cut off; this holds only if the
            // path starts with HKEY_CURRENT_USER\.
            string path = _License.GetFullRegistryPath().Substring(@"HKEY_CURRENT_USER\".Length);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path, true))
            {
                // A missing key leaves nothing to delete; DeleteValue with false likewise ignores
                // a missing value.
                if (key == null) return;
                key.DeleteValue("access", false);
                key.DeleteValue("activation", false);
            }
        }
    }
}
