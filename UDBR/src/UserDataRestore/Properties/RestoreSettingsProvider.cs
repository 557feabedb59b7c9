/*
 * Stores the restore settings in a file named UserDataRestore.config inside the product's
 * application data folder, under the Settings type name.
 */
using System.IO;
using SimplesNET;

namespace UserDataRestore.Properties
{
    /// <summary>
    /// Провайдер хранения настроек резервной копии
    /// </summary>
    class RestoreSettingsProvider : CustomSettingsProvider
    {
        /// <summary>
        /// Both the section name and the file path are fixed when the provider is built.
        /// </summary>
        public RestoreSettingsProvider()
            : base(typeof(Settings).FullName, Path.Combine(ProductPathInfo.ProductPathInfo.ProductApplicationDataPath, @"UserDataRestore.config"))
        { }
    }
}
