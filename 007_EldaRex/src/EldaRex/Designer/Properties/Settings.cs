// The add-in's user settings: the address of the MeldeTra Web application (005) whose repository web service
// (WebService/Repository.asmx) the add-in calls. Its default points at this machine: the web host stand-in on
// 127.0.0.1 (stubs/WebHost, port 8080).
using System.Configuration;

namespace EldaRex.Designer.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("http://127.0.0.1:8080")]
        public string WebServiceApplicationURL
        {
            get { return (string)this["WebServiceApplicationURL"]; }
            set { this["WebServiceApplicationURL"] = value; }
        }
    }
}
