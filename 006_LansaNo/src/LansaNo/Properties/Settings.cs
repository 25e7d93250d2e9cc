namespace LansaNo.Properties
{
    /// <summary>
    /// The add-in's user settings: whether the tutorial pane is shown at start-up and the user's default
    /// report settings (kept between sessions, AddinInitialize / AddinFinalize).
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowTutorialScreen
        {
            get { return ((bool)(this["ShowTutorialScreen"])); }
            set { this["ShowTutorialScreen"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.Xml)]
        public global::OlapControls.UserSettings UserDefaultSettings
        {
            get { return ((global::OlapControls.UserSettings)(this["UserDefaultSettings"])); }
            set { this["UserDefaultSettings"] = value; }
        }
    }
}
