using System.Configuration;

namespace Dravora.Properties
{
    // The Layers Manager's options, kept per user between runs
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default { get { return defaultInstance; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string PREFIX { get { return (string)this["PREFIX"]; } set { this["PREFIX"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SUFFIX { get { return (string)this["SUFFIX"]; } set { this["SUFFIX"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0.##")]
        public string strNumberFormat { get { return (string)this["strNumberFormat"]; } set { this["strNumberFormat"] = value; } }

        [UserScopedSetting, DefaultSettingValue("Milimeters")]
        public string UNITTYPENAME { get { return (string)this["UNITTYPENAME"]; } set { this["UNITTYPENAME"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool Show0instances { get { return (bool)this["Show0instances"]; } set { this["Show0instances"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IgnoreCore { get { return (bool)this["IgnoreCore"]; } set { this["IgnoreCore"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IgnoreFunction { get { return (bool)this["IgnoreFunction"]; } set { this["IgnoreFunction"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IgnoreIsStructural { get { return (bool)this["IgnoreIsStructural"]; } set { this["IgnoreIsStructural"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IgnoreIsVariable { get { return (bool)this["IgnoreIsVariable"]; } set { this["IgnoreIsVariable"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IgnoreMaterial { get { return (bool)this["IgnoreMaterial"]; } set { this["IgnoreMaterial"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IgnoreThickness { get { return (bool)this["IgnoreThickness"]; } set { this["IgnoreThickness"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IgnoreWrapAtEnds { get { return (bool)this["IgnoreWrapAtEnds"]; } set { this["IgnoreWrapAtEnds"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IgnoreWrapAtInserts { get { return (bool)this["IgnoreWrapAtInserts"]; } set { this["IgnoreWrapAtInserts"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IgnoreWraps { get { return (bool)this["IgnoreWraps"]; } set { this["IgnoreWraps"] = value; } }
    }
}
