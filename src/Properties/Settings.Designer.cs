namespace TalneZo.Properties
{
    /// <summary>
    /// Uživatelská nastavení aplikace (user.config), která hlavní okno čte v Load a ukládá při zavření.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpdateCheckAfterStart
        {
            get { return ((bool)(this["UpdateCheckAfterStart"])); }
            set { this["UpdateCheckAfterStart"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int UpdateInterval
        {
            get { return ((int)(this["UpdateInterval"])); }
            set { this["UpdateInterval"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime UpdateLastChecked
        {
            get { return ((global::System.DateTime)(this["UpdateLastChecked"])); }
            set { this["UpdateLastChecked"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BackupDatadirsIntervalEnabled
        {
            get { return ((bool)(this["BackupDatadirsIntervalEnabled"])); }
            set { this["BackupDatadirsIntervalEnabled"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int BackupDatadirsInterval
        {
            get { return ((int)(this["BackupDatadirsInterval"])); }
            set { this["BackupDatadirsInterval"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BackupDatadirsTargetDir
        {
            get { return ((string)(this["BackupDatadirsTargetDir"])); }
            set { this["BackupDatadirsTargetDir"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BackupDatadirsDontShowBackupDialogAfterClose
        {
            get { return ((bool)(this["BackupDatadirsDontShowBackupDialogAfterClose"])); }
            set { this["BackupDatadirsDontShowBackupDialogAfterClose"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public int DeleteDatabaseInterval
        {
            get { return ((int)(this["DeleteDatabaseInterval"])); }
            set { this["DeleteDatabaseInterval"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UsersShowUsersDialog
        {
            get { return ((bool)(this["UsersShowUsersDialog"])); }
            set { this["UsersShowUsersDialog"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection UsersUsersList
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this["UsersUsersList"])); }
            set { this["UsersUsersList"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8080")]
        public int WebServerPort
        {
            get { return ((int)(this["WebServerPort"])); }
            set { this["WebServerPort"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WebServerLogging
        {
            get { return ((bool)(this["WebServerLogging"])); }
            set { this["WebServerLogging"] = value; }
        }

        // adresa serveru s informacemi o verzích a novinkách (verze.php, info.php)
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://updates.example/instal/")]
        public string UpdateServerUrl
        {
            get { return ((string)(this["UpdateServerUrl"])); }
            set { this["UpdateServerUrl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastDokladyInGrid
        {
            get { return ((string)(this["LastDokladyInGrid"])); }
            set { this["LastDokladyInGrid"] = value; }
        }
    }
}
