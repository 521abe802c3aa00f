using System.Configuration;
using System.Diagnostics;

namespace JumpToWindow.Properties
{
    /// <summary>
    /// The user-scoped settings, in the shape of a designer-generated Settings class; the defaults
    /// are what a new user starts with.
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so reads and writes from several threads are serialised.
        /// Every caller shares this one instance through Default.
        /// </summary>
        static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("False")]
        public bool RunOnStartup
        {
            // The indexer key must match the property name, because ApplicationSettingsBase finds
            // a setting by property name. Renaming only one of them breaks the lookup.
            get { return (bool)this["RunOnStartup"]; }
            // An assignment changes only the in-memory value. ApplicationSettingsBase writes
            // user-scoped values to the user config only when Save is called.
            set { this["RunOnStartup"] = value; }
        }

        /// <summary>
        /// The DefaultSettingValue text is converted to the property type, so "True" and "False"
        /// become bools here and "0" becomes a float below.
        /// </summary>
        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("True")]
        public bool HotKeyJWModAlt
        {
            get { return (bool)this["HotKeyJWModAlt"]; }
            set { this["HotKeyJWModAlt"] = value; }
        }

        /// <summary>
        /// Ctrl and Alt on with Shift and Win off, together with HotKeyJWKey "J", give the default
        /// Ctrl+Alt+J.
        /// </summary>
        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("True")]
        public bool HotKeyJWModCtrl
        {
            get { return (bool)this["HotKeyJWModCtrl"]; }
            set { this["HotKeyJWModCtrl"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("False")]
        public bool HotKeyJWModShift
        {
            get { return (bool)this["HotKeyJWModShift"]; }
            set { this["HotKeyJWModShift"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("False")]
        public bool HotKeyJWModWin
        {
            get { return (bool)this["HotKeyJWModWin"]; }
            set { this["HotKeyJWModWin"] = value; }
        }

        /// <summary>
        /// A System.Windows.Forms.Keys name; Ctrl+Alt+J by default.
        /// </summary>
        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("J")]
        public string HotKeyJWKey
        {
            get { return (string)this["HotKeyJWKey"]; }
            set { this["HotKeyJWKey"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string FindPlc
        {
            get { return (string)this["FindPlc"]; }
            set { this["FindPlc"] = value; }
        }

        /// <summary>
        /// 0 means not set.
        /// </summary>
        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("0")]
        public float LVFontSize
        {
            get { return (float)this["LVFontSize"]; }
            set { this["LVFontSize"] = value; }
        }

        /// <summary>
        /// Stored as decimal, so the default text "100" is parsed to the decimal value 100.
        /// </summary>
        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("100")]
        public decimal JumpToWindowFormOpacity
        {
            get { return (decimal)this["JumpToWindowFormOpacity"]; }
            set { this["JumpToWindowFormOpacity"] = value; }
        }

        /// <summary>
        /// In milliseconds.
        /// </summary>
        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("500")]
        public int AutoPreviewDelay
        {
            get { return (int)this["AutoPreviewDelay"]; }
            set { this["AutoPreviewDelay"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("True")]
        public bool EnableAutoPreview
        {
            get { return (bool)this["EnableAutoPreview"]; }
            set { this["EnableAutoPreview"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("False")]
        public bool EnableAutoPreviewRDP
        {
            get { return (bool)this["EnableAutoPreviewRDP"]; }
            set { this["EnableAutoPreviewRDP"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("False")]
        public bool CenterOnActiveMonitor
        {
            get { return (bool)this["CenterOnActiveMonitor"]; }
            set { this["CenterOnActiveMonitor"] = value; }
        }
    }
}
