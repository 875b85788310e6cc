/*
 * Reads the program's application-scoped settings. Each property returns the value under its own
 * key, which comes from the application's configuration file or, when that has none, from the
 * DefaultSettingValue beside it. Application scope makes these settings read-only at run time, and
 * callers share the one Default instance.
 */
namespace Zalrilia.Apis.Properties
{
    /// <summary>
    /// The program's application settings (file names and folders, relative to the program folder).
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that reads from several threads go through one lock.
        /// Default always returns this same object.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The default is a bare folder name, while the DefaultPage and ErrorPage defaults already
        /// include the Config folder in their paths.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("Config")]
        public string ConfigDir { get { return (string)this["ConfigDir"]; } }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("StaticIndexList.xml")]
        public string StaticIndexListFileName { get { return (string)this["StaticIndexListFileName"]; } }

        // the local pages of the information centre: the start page and the page shown when the server cannot be reached
        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("Config\\Default.htm")]
        public string DefaultPage { get { return (string)this["DefaultPage"]; } }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("Config\\Error.htm")]
        public string ErrorPage { get { return (string)this["ErrorPage"]; } }

        /// <summary>
        /// Another bare folder name. The XML file-name settings below have no folder part in their
        /// defaults.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("Formula")]
        public string FormulaDir { get { return (string)this["FormulaDir"]; } }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("MenuExtent.xml")]
        public string MenuExtent { get { return (string)this["MenuExtent"]; } }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("MyThemes.xml")]
        public string MyThemes { get { return (string)this["MyThemes"]; } }

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("NominalGoodsGroup.xml")]
        public string NominalGoodsGroupFileName { get { return (string)this["NominalGoodsGroupFileName"]; } }
    }
}
