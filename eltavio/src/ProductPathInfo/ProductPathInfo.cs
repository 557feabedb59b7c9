using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ProductPathInfo
{
    /// <summary>
    /// Where the product lives on this machine: its folders, data files and registry keys, and the
    /// message box every part shows under the product's name. Programs sit together in the folder of
    /// the running executable; user data sits under the user's application data folder.
    /// </summary>
    public static class ProductPathInfo
    {
        public const string CompanyName = "Galdenia";
        public const string ProductName = "AlviZo";
        public const string ProductVersion = "1.0.0.0";

        public static string ProductPath { get { return AppDomain.CurrentDomain.BaseDirectory; } }
        public static string ProductApplicationName { get { return System.Reflection.Assembly.GetEntryAssembly().Location; } }

        public static string ProductApplicationDataPath { get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), CompanyName, ProductName); } }
        public static string ProductCommonApplicationDataPath { get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), CompanyName, ProductName); } }

        /// <summary>
        /// The default database folder, ending with the backslash its callers compare with; files are named from the
        /// folder without it (under Mono a backslash is no separator).
        /// </summary>
        public static string DefaultDatabasePath { get { return DatabaseFolder + "\\"; } }
        private static string DatabaseFolder { get { return Path.Combine(ProductApplicationDataPath, "Databases"); } }
        /// <summary>The database files where the registry names them (the restore writes them there), else in the default folder.</summary>
        public static string PortfolioGDBFilePath { get { return (string)Registry.GetValue(DatabasePortfolioRegistry, "Path", null) ?? Path.Combine(DatabaseFolder, "Portfolio.gdb"); } }
        public static string StorageGDBFilePath { get { return (string)Registry.GetValue(DatabaseStorageRegistry, "Path", null) ?? Path.Combine(DatabaseFolder, "tsstorage.gdb"); } }
        public static string CacheGDBFilePath { get { return (string)Registry.GetValue(DatabaseStorageRegistry, "CachePath", null) ?? Path.Combine(DatabaseFolder, "Cache", "tscache.gdb"); } }
        public static string DictionaryFilePath { get { return (string)Registry.GetValue(DatabasePortfolioRegistry, "DictionaryPath", null) ?? Path.Combine(DatabaseFolder, "Dictionary.dat"); } }
        public static string UnicodeDictionaryFilePath { get { return Path.Combine(DatabaseFolder, "DictionaryUnicode.dat"); } }
        public static string DefaultOPTDataPath { get { return Path.Combine(ProductApplicationDataPath, "OPTData"); } }
        public static string OPTDataPath { get { return DefaultOPTDataPath; } }
        public static string PaperTradingDataPath { get { return Path.Combine(ProductApplicationDataPath, "PaperTrading"); } }
        public static string CASDataPath { get { return Path.Combine(ProductApplicationDataPath, "CAS"); } }
        public static string RobustnessDataPath { get { return Path.Combine(ProductApplicationDataPath, "Robustness"); } }
        public static string TradingCenterATMPath { get { return Path.Combine(ProductApplicationDataPath, "TradingCenter", "ATM"); } }
        public static string DefaultCustomResolutionsPath { get { return Path.Combine(ProductApplicationDataPath, "CustomResolutions"); } }
        public static string CommissionsFilePath { get { return Path.Combine(ProductApplicationDataPath, "Commissions.xml"); } }
        public static string DataCollectSettingsFilePath { get { return Path.Combine(ProductApplicationDataPath, "DataCollectSettings.xml"); } }
        public static string FeedbackSettingsFilePath { get { return Path.Combine(ProductApplicationDataPath, "FeedBack.xml"); } }
        public static string HotKeysFilePath { get { return Path.Combine(ProductApplicationDataPath, "HotKeys.xml"); } }
        public static string HistoryLoaderSchedulerPath { get { return Path.Combine(ProductApplicationDataPath, "HistoryLoaderScheduler.xml"); } }
        public static string ASCIIExportSchedulerPath { get { return Path.Combine(ProductApplicationDataPath, "ASCIIExportScheduler.xml"); } }

        /// <summary>The product's key under HKEY_CURRENT_USER, as Registry.CurrentUser.OpenSubKey takes it.</summary>
        public static string ProductRegistry { get { return "Software\\" + CompanyName + "\\" + ProductName; } }
        public static string HKCUProductRegistry { get { return "HKEY_CURRENT_USER\\" + ProductRegistry; } }
        public static string HKLMProductRegistry { get { return "HKEY_LOCAL_MACHINE\\" + ProductRegistry; } }
        public static string DatabasePortfolioRegistry { get { return HKCUProductRegistry + "\\Database\\Portfolio"; } }
        public static string DatabaseStorageRegistry { get { return HKCUProductRegistry + "\\Database\\Storage"; } }
        public static string DatafeedsRegistry { get { return HKCUProductRegistry + "\\DataFeeds"; } }
        public static string LMAXDatafeedRegistry { get { return DatafeedsRegistry + "\\LMAX"; } }

        public static DialogResult MessageBox(string text)
        {
            return System.Windows.Forms.MessageBox.Show(text, ProductName);
        }

        public static DialogResult MessageBox(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return System.Windows.Forms.MessageBox.Show(text, ProductName, buttons, icon);
        }

        public static DialogResult MessageBox(IWin32Window owner, string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return System.Windows.Forms.MessageBox.Show(owner, text, ProductName, buttons, icon);
        }
    }
}
