using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using IxteTo.GuidsDefinitions;
using UDBR;
using UDBR.Settings;
using UserDataRestore.Properties;

namespace UserDataBackup
{
    /// <summary>
    /// Backs up the categories listed in the .sts file (one TypeCategory number or folder path a
    /// line) into the archive named by /path, with no window. Exit code 0 when the archive was
    /// written without errors, 1 otherwise.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            string path = null, cdtypes = null;
            foreach (var arg in args.Select(a => a.Trim('"')))
            {
                if (arg.StartsWith("/path:", StringComparison.OrdinalIgnoreCase)) path = arg.Substring(6).Trim('"');
                else if (arg.StartsWith("/cdtypes:", StringComparison.OrdinalIgnoreCase)) cdtypes = arg.Substring(9).Trim('"');
            }
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(cdtypes))
            {
                Console.Error.WriteLine("Usage: UserDataBackup.exe /path:\"<archive.mcsettings>\" /cdtypes:\"<list.sts>\"");
                return 1;
            }

            var categories = new List<ISettingsCategory>();
            foreach (var line in File.ReadAllLines(cdtypes).Select(l => l.Trim()).Where(l => l.Length > 0))
            {
                uint type;
                if (uint.TryParse(line, out type))
                    AddCategory(categories, (TypeCategory)type);
                else
                {
                    var folder = new SettingsCategory(Path.GetFileName(line.TrimEnd('\\', '/')), string.Empty, TypeCategory.Folder);
                    folder.AddSettings(new Settings_Folder(folder.Name, line, false));
                    categories.Add(folder);
                }
            }

            var progress = new QuietProgress(Resources.TitleBackup);
            // Held while the backup runs, as App holds CLSID_Restore: AlviZo does not start meanwhile.
            using (new EventWaitHandle(false, EventResetMode.ManualReset, string.Format(@"Global\{0}", GUIDS.CLSID_Backup)))
            new SettingsManager(progress, new Dictionary<MsgTypeSource, string>
                {
                    { MsgTypeSource.MessageNotFound, Resources.MsgTypeMessageNotFound },
                    { MsgTypeSource.WaitCalculatingArchiveSize, Resources.MsgTypeWaitCalculatingArchiveSize },
                    { MsgTypeSource.Mb, Resources.MB },
                    { MsgTypeSource.NotSpaceOnDrive, Resources.MsgTypeNotSpaceOnDrive },
                    { MsgTypeSource.ErrorFileNotSpaceOnDrive, Resources.MsgTypeErrorFileNotSpaceOnDrive },
                    { MsgTypeSource.CollectInfo, Resources.MsgTypeCollectInfo },
                    { MsgTypeSource.File, Resources.MsgTypeFile },
                    { MsgTypeSource.DeleteTempFiles, Resources.MsgTypeDeleteTempFiles },
                    { MsgTypeSource.DeleteTempFilesFailed, Resources.MsgTypeDeleteTempFilesFail },
                    { MsgTypeSource.ArchiveCreated, Resources.ArchiveCreated },
                    { MsgTypeSource.ArchiveVersion, Resources.ArchiveVersion }
                }).CollectSettings(categories, Path.GetDirectoryName(path), path);
            return progress.Result == true ? 0 : 1;
        }

        /// <summary>
        /// The settings each category backs up; the restore program reads them back by TypeSettings.
        /// Data and schedulers sit under the instrument list, so they are collected after it.
        /// </summary>
        static void AddCategory(List<ISettingsCategory> categories, TypeCategory type)
        {
            string name;
            ISettings[] settings;
            switch (type)
            {
                case TypeCategory.Applicationsettings:
                    name = Resources.AppSettings;
                    settings = new ISettings[] { new Settings_Registry(Resources.Registry, false), new Settings_RegistryPlatform(Resources.Registry, false),
                        new Settings_ATM(Resources.ATMSettings, false), new Settings_HotKeys(Resources.HotKeys, false), new Settings_Comissions(Resources.Comissions, false),
                        new Settings_DataCollectSettings(Resources.DataCollectSettings, false), new Settings_FeedBack(Resources.FeedBack, false),
                        new Settings_RobustnessSettings(Resources.Robustness, false), new Settings_CAS(Resources.CAS, false) };
                    break;
                case TypeCategory.InstrumentList:
                    name = Resources.Instrument;
                    settings = new ISettings[] { new Settings_InstrumentDataBase(Resources.Instrument, false), new Settings_InstrumentDictionary(Resources.Dictionary, false),
                        new Settings_ASCII(Resources.ASCII, false) { Order = 2 } };
                    break;
                case TypeCategory.InstrumentData: name = Resources.InstrumentData; settings = new ISettings[] { new Settings_InstrumentDataBaseData(Resources.InstrumentData, false) }; break;
                case TypeCategory.ASCIIExpScheduler: name = Resources.ASCIIExportScheduler; settings = new ISettings[] { new Settings_ASCIIExpScheduler(Resources.ASCIIExportScheduler, false) }; break;
                case TypeCategory.HistoryLoaderScheduler: name = Resources.HistoryLoaderScheduler; settings = new ISettings[] { new Settings_HistoryLoaderScheduler(Resources.HistoryLoaderScheduler, false) }; break;
                case TypeCategory.Studies: name = Resources.Studies; settings = new ISettings[] { new Settings_Studies(Resources.Studies, false) }; break;
                case TypeCategory.OPTHistory: name = Resources.OPTHistory; settings = new ISettings[] { new Settings_OPTHistory(Resources.OPTHistory, false) }; break;
                case TypeCategory.DataFeedSettings: name = Resources.DataFeed; settings = new ISettings[] { new Settings_DataFeeds(Resources.DataFeed, false) }; break;
                case TypeCategory.BrokerProfiles: name = Resources.BrokerProfiles; settings = new ISettings[] { new Settings_BrokerProfile(Resources.BrokerProfiles, false) }; break;
                case TypeCategory.EmailAlerts: name = Resources.EmailAlert; settings = new ISettings[] { new Settings_EmailAlert(Resources.EmailAlert, false) }; break;
                case TypeCategory.AddOns: name = Resources.AddOns; settings = new ISettings[] { new Settings_AddOns(Resources.AddOns, false) }; break;
                case TypeCategory.CustomResolutions: name = Resources.CustomResolutions; settings = new ISettings[] { new Settings_CustomResolutions(Resources.CustomResolutions, false) }; break;
                default: return;
            }
            var parent = type == TypeCategory.InstrumentData || type == TypeCategory.ASCIIExpScheduler || type == TypeCategory.HistoryLoaderScheduler
                ? categories.FirstOrDefault(c => c.TypeCategory == TypeCategory.InstrumentList) : null;
            var category = new SettingsCategory(name, string.Empty, type, true, false, null, parent);
            foreach (var s in settings)
                category.AddSettings(s);
            categories.Add(category);
        }
    }
}
