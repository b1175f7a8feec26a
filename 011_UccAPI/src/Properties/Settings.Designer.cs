namespace UccAPI.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RingingDevice {
            get {
                return ((string)(this["RingingDevice"]));
            }
            set {
                this["RingingDevice"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RecordingsPlaybackDevice {
            get {
                return ((string)(this["RecordingsPlaybackDevice"]));
            }
            set {
                this["RecordingsPlaybackDevice"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MirophoneDevice {
            get {
                return ((string)(this["MirophoneDevice"]));
            }
            set {
                this["MirophoneDevice"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SpeakersDevice {
            get {
                return ((string)(this["SpeakersDevice"]));
            }
            set {
                this["SpeakersDevice"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VideoCameraDevice {
            get {
                return ((string)(this["VideoCameraDevice"]));
            }
            set {
                this["VideoCameraDevice"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpgradeSettingsRequired {
            get {
                return ((bool)(this["UpgradeSettingsRequired"]));
            }
            set {
                this["UpgradeSettingsRequired"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MicrophoneDeviceOrder {
            get {
                return ((string)(this["MicrophoneDeviceOrder"]));
            }
            set {
                this["MicrophoneDeviceOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SpeakersDeviceOrder {
            get {
                return ((string)(this["SpeakersDeviceOrder"]));
            }
            set {
                this["SpeakersDeviceOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VoicemailPlaybackDeviceOrder {
            get {
                return ((string)(this["VoicemailPlaybackDeviceOrder"]));
            }
            set {
                this["VoicemailPlaybackDeviceOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RingingDeviceOrder {
            get {
                return ((string)(this["RingingDeviceOrder"]));
            }
            set {
                this["RingingDeviceOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastSuccessfulSipHostAddress {
            get {
                return ((string)(this["LastSuccessfulSipHostAddress"]));
            }
            set {
                this["LastSuccessfulSipHostAddress"] = value;
            }
        }
    }
}
