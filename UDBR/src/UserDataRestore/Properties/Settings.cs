/*
 * Holds the per-user restore settings, read and written through RestoreSettingsProvider, and
 * exposes one string, BackupFilePath, through the shared Default instance.
 */
namespace UserDataRestore.Properties
{
    using System.Configuration;


    /// <summary>
    /// Локальные настройки
    /// </summary>
    [SettingsProvider(typeof(RestoreSettingsProvider))]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    public sealed class Settings :
    global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single shared instance so it can be used from several threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Основные настройки
        /// </summary>
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Per-user value that starts as an empty string when nothing has been stored yet.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BackupFilePath
        {
            get
            {
                // The indexer returns object, so a cast is needed, and a new value reaches the
                // file only after Save is called.
                return ((string)(this["BackupFilePath"]));
            }
            set
            {
                this["BackupFilePath"] = value;
            }
        }
    }
}
