/*
 * Runs as a setup custom action. On install, it creates a trial license entry when none is found
 * and gives the local Users group rights on that registry key and full control of the Samples and
 * Datasources folders. On uninstall, it deletes the license key tree. Apart from the base calls,
 * every step swallows its exceptions, so setup never aborts on them.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using Licensing;
namespace LansaNo.Installer
{
	[System.ComponentModel.RunInstaller(true)]
	public class Installer : System.Configuration.Install.Installer
	{
		/// <summary>
		/// Install sets this before SetRegistryKeyPermissions reads it, and Uninstall overwrites
		/// it.
		/// </summary>
		private string _registryPath = "";
		
		public override void Install(IDictionary stateSaver)
		{
			base.Install(stateSaver);
		
			try {
				License license = new License(LicenseProductType.JaldeRix_Excel);
				// Any result other than an empty string skips both the trial entry and the
				// permission change.
				if (license.checkRegistryKey() == "") {
					// Defining the License instance stores the registry path as a protected value.  
					// However, it will be a read-only local machine path without access rights until we grant such access.
					_registryPath = license.GetFullRegistryPath();
					
					// Since we can't write to the license registry key, instead we just store in our own key:
					license.storeRegistryKey("TRIAL");

					// Must run after _registryPath is set above, since the key path is built from
					// that field.
					SetRegistryKeyPermissions();
				}
			}
			catch {}
			
			try
			{
				// A missing targetdir parameter throws here, and the whole folder step is skipped.
				string path = Context.Parameters["targetdir"].ToString();

				// Translates the well-known Users SID to an account name rather than hardcoding
				// it, so the name matches the system's language.
				string users = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.BuiltinUsersSid, null).Translate(typeof(System.Security.Principal.NTAccount)).ToString();
				SetSecurity(path + @"\Samples", users);
				SetSecurity(path + @"\Datasources", users);
			} catch {}

		}

		/// <summary>
		/// Adding full control for the license registry key so the samples can read and write the license keys and count trial uses
		/// </summary>
		private void SetRegistryKeyPermissions() 
		{
			try
			{
				System.Security.Principal.SecurityIdentifier principal = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.BuiltinUsersSid, null);
				var authorizedPrincipal = principal.Translate(typeof(System.Security.Principal.NTAccount)) as System.Security.Principal.NTAccount;
				string users = authorizedPrincipal.ToString();
				
				// Allows reading and setting values, creating and listing subkeys, change
				// notification and reading the ACL, but not deleting the key.
				var accessRight = System.Security.AccessControl.RegistryRights.QueryValues
					| System.Security.AccessControl.RegistryRights.SetValue
					| System.Security.AccessControl.RegistryRights.CreateSubKey
					| System.Security.AccessControl.RegistryRights.EnumerateSubKeys
					| System.Security.AccessControl.RegistryRights.Notify
					| System.Security.AccessControl.RegistryRights.ReadPermissions;

				System.Security.AccessControl.InheritanceFlags inherit = System.Security.AccessControl.InheritanceFlags.ContainerInherit | System.Security.AccessControl.InheritanceFlags.ObjectInherit;
				System.Security.AccessControl.RegistryAccessRule rule = new System.Security.AccessControl.RegistryAccessRule(users, accessRight, inherit, System.Security.AccessControl.PropagationFlags.None, System.Security.AccessControl.AccessControlType.Allow);
				// Gives a path relative to LocalMachine, upper-cased so the prefix matches in any
				// case. For example, 'HKEY_Local_Machine\Software\X' becomes 'SOFTWARE\X'.
				string key = _registryPath.ToUpper().Replace(@"HKEY_LOCAL_MACHINE\", "");

				Microsoft.Win32.RegistryKey registryKey;
				registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key, true);
				if (registryKey == null) 
				{
					registryKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(key);
				}

				// Reads the current ACL, adds the rule and writes it back, keeping the existing
				// entries.
				System.Security.AccessControl.RegistrySecurity rs = registryKey.GetAccessControl();
				rs.AddAccessRule(rule);
				registryKey.SetAccessControl(rs);
			}
			catch (Exception)
			{
			}			

		}
		
		public override void Uninstall(IDictionary stateSaver)
		{
			base.Uninstall(stateSaver);
			try {
				License license = new License(LicenseProductType.JaldeRix_Excel);
				_registryPath = license.GetRegistryPath();
				Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(_registryPath);
			}
			catch {}
		}
		
		private void AddDirectorySecurity(string FileName, string Account, System.Security.AccessControl.FileSystemRights Rights, System.Security.AccessControl.AccessControlType ControlType) {
			System.IO.DirectoryInfo df = new System.IO.DirectoryInfo(FileName);
			System.Security.AccessControl.DirectorySecurity ds = df.GetAccessControl();
			ds.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(Account, Rights, System.Security.AccessControl.InheritanceFlags.ContainerInherit | System.Security.AccessControl.InheritanceFlags.ObjectInherit, System.Security.AccessControl.PropagationFlags.None, ControlType));
			df.SetAccessControl(ds);
		}
		
		/// <summary>
		/// An error in one folder, such as the folder being missing, is ignored, so the other
		/// folder is still processed.
		/// </summary>
		private void SetSecurity(string directory, string account) {
			try {
				AddDirectorySecurity(directory, account, System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
			}
			catch (Exception) {
			}
	
		}
		
	}
	
}
