namespace SOLROTIA.Console.UI.Properties {
    
    
    /// <summary>
    ///   The program's user settings: the path of the command-line program that the CLI wrapper
    ///   starts.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static readonly Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CLIPath {
            get {
                return ((string)(this["CLIPath"]));
            }
            set {
                this["CLIPath"] = value;
            }
        }
    }
}
