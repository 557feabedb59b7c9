/*
 * A shared xUnit fixture sets up a test registry key, a folder with two files and one backup
 * archive, and the tests check backup, loading, selection and restore against them. The fixture
 * writes the registry values and the two files in a fresh temp folder. It then runs
 * UserDataBackup.exe once to pack them into an archive whose list also names a folder that is
 * never created. Each test reads that one archive. Some tests only inspect what it holds and how
 * its categories load. Others change or delete the live values and files, restore, and expect the
 * archived values back. The fixture is shared, so a test may start from what another left;
 * restoring tests make their own changes first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using UDBR;
using UDBR.Settings;
using UserDataBackup;
using UserDataRestore;
using UserDataRestore.Properties;
using Xunit;
using PPI = ProductPathInfo.ProductPathInfo;

namespace UserDataRestore.Tests
{
    /// <summary>
    /// The data of the jobs: a registry key with two values under the product's key, a folder with
    /// two files, and the archive UserDataBackup.exe makes of them (its list also names a folder
    /// that does not exist). UserDataBackup.exe runs from UserDataRestore's own output folder.
    /// </summary>
    public sealed class BackupData : IDisposable
    {
        /// <summary>
        /// The key sits under the product's registry key, and the first test finds its values in
        /// the archive under a parent named \UDBRTests; Dispose removes the whole subtree.
        /// </summary>
        public static readonly string KeyPath = PPI.ProductRegistry + @"\UDBRTests";
        /// <summary>
        /// Swaps the test project's path segment for UDBR. For example, a ProductPath of
        /// X\tests\UserDataRestore.Tests\bin gives X\UDBR\bin; a path without that segment comes
        /// back unchanged.
        /// </summary>
        public static readonly string RestoreBin = PPI.ProductPath.Replace(Path.Combine("tests", "UserDataRestore.Tests"), "UDBR");
        /// <summary>
        /// A random name per fixture, so the archive, logs and safety backups all land here and one
        /// recursive delete in Dispose clears them.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "udbr_" + Path.GetRandomFileName());
        public readonly string Folder, Archive;
        /// <summary>
        /// Kept for the first test, which expects 1 because of the missing folder; the constructor
        /// itself does not check it.
        /// </summary>
        public readonly int ExitCode;

        public BackupData()
        {
            Folder = Path.Combine(Dir, "Charts");
            Archive = Path.Combine(Dir, "backup.mcsettings");
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Path.Combine(Folder, "a.wsp"), "workspace a");
            File.WriteAllText(Path.Combine(Folder, "b.mcd"), "chart b");
            // These are the values every restoring test expects to get back after it overwrites or
            // deletes them.
            SetValues("first", 7);
            using (var key = Registry.CurrentUser.CreateSubKey(KeyPath))
            {
                // Read back as negative numbers: a colour with its alpha byte, and a QWord.
                key.SetValue("Colour", unchecked((int)0xFF336699), RegistryValueKind.DWord);
                key.SetValue("Size", -2L, RegistryValueKind.QWord);
            }
            // All data is written before the backup runs, since the archive is made from what
            // exists at that moment. The list passed through /cdtypes holds the
            // application-settings category as its number, then the real folder and a path that is
            // never created.
            var sts = Path.Combine(Dir, "backup.sts");
            File.WriteAllLines(sts, new[] { ((uint)TypeCategory.Applicationsettings).ToString(), Folder, Path.Combine(Dir, "Missing") });
            // UseShellExecute is off so the executable starts directly with these arguments.
            // WaitForExit blocks until it ends, so the archive is complete before any test opens
            // it.
            using (var p = Process.Start(new ProcessStartInfo(Path.Combine(RestoreBin, "UserDataBackup.exe"),
                string.Format("/path:\"{0}\" /cdtypes:\"{1}\"", Archive, sts)) { UseShellExecute = false }))
            {
                p.WaitForExit();
                ExitCode = p.ExitCode;
            }
        }

        /// <summary>
        /// A null count removes Count. The false argument makes DeleteValue skip a value that is
        /// already gone, so calling this twice in a row does not throw.
        /// </summary>
        public static void SetValues(string name, int? count)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(KeyPath))
            {
                key.SetValue("Name", name);
                if (count.HasValue) key.SetValue("Count", count.Value, RegistryValueKind.DWord);
                else key.DeleteValue("Count", false);
            }
        }

        /// <summary>
        /// Returns null for a missing value. OpenSubKey returns null for a missing key, so the key
        /// must exist or GetValue throws.
        /// </summary>
        public static object Value(string name)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(KeyPath))
                return key.GetValue(name);
        }

        /// <summary>
        /// A missing file yields null, so a test that checks restored content fails on the value
        /// instead of on an exception.
        /// </summary>
        public string Read(string file)
        {
            var path = Path.Combine(Folder, file);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        /// <summary>What RestoreMainWindowVM does when FileName is set, up to the restore checks.</summary>
        public static List<ISettingsCategory> LoadCategories(string archive, out ProductSettingsInfo psi)
        {
            string error;
            // The package is opened read-only. Only the /MCBackup.mcinfo part is needed to
            // describe what the archive holds.
            using (var package = Package.Open(archive, FileMode.Open, FileAccess.Read))
                psi = ProductSettingsInfo.Load(package.GetPart(new Uri("/MCBackup.mcinfo", UriKind.Relative)).GetStream(), out error);
            // Maps the restore-ability codes 2, 1 and 0 to the texts CanBeRestoredText shows; the
            // loading test expects the first category to get Yes.
            var states = new Dictionary<uint, string> { { 2, Resources.Partially }, { 1, Resources.Yes }, { 0, Resources.No } };
            var categories = new List<ISettingsCategory>();
            foreach (var info in psi.LSettingsInfo)
            {
                // Each archived settings entry becomes one top-level category. Its children are
                // then filled in from the archive and checked against the running product's info
                // before the category is added.
                var category = new SettingsCategory(info.Name, "", info.TypeCategory, true);
                RestoreUtility.EnumerateArchivedSettings(category, info.ChildrenInfo);
                category.CalculateRestorationAbility(psi, ProductSettingsInfo.CurrentAppProductInfo(), states);
                categories.Add(category);
            }
            return categories;
        }

        public void Dispose()
        {
            // The false flag lets a missing key pass. Directory.Delete with true removes the
            // folder with everything the tests wrote into it.
            Registry.CurrentUser.DeleteSubKeyTree(KeyPath, false);
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>
    /// Every fact here shares the single BackupData instance that xUnit creates for the class.
    /// </summary>
    public class BackupRestoreJobTests : IClassFixture<BackupData>
    {
        private readonly BackupData data;

        public BackupRestoreJobTests(BackupData data)
        {
            this.data = data;
        }

        [Fact]
        public void Backup_StartArchivesRegistryAndFolderAndLogsTheMissingFolder()
        {
            Assert.Equal(1, data.ExitCode); // finished with an error: the missing folder
            using (var package = Package.Open(data.Archive, FileMode.Open, FileAccess.Read))
            {
                // The two files appear as parts named by their bare file names at the package
                // root.
                var parts = package.GetParts().Select(p => p.Uri.ToString()).ToList();
                Assert.Contains("/a.wsp", parts);
                Assert.Contains("/b.mcd", parts);
                var log = new StreamReader(package.GetPart(new Uri("/MCBackup.log", UriKind.Relative)).GetStream()).ReadToEnd();
                Assert.Contains("Error: (Folder) Path not found: '" + Path.Combine(data.Dir, "Missing") + "'", log);
                Assert.Contains("File '" + Path.Combine(data.Folder, "a.wsp") + "' reserved successfully", log);
            }
            ProductSettingsInfo psi;
            // Flattens every category's archived items and keeps the registry values whose parent
            // is the test key, keyed by name. ToString turns the DWord 7 into "7". ToDictionary
            // would throw if two values shared a name.
            var values = BackupData.LoadCategories(data.Archive, out psi).SelectMany(c => c.LSettings).SelectMany(s => s.ArhiveSettings.GetAllList())
                // (Mono keeps registry key names in lower case.)
                .Where(i => i.TypeData == TypeData.RegistryKey && string.Equals(i.ParentInfo.Value.ToString(), @"\UDBRTests", StringComparison.OrdinalIgnoreCase)).ToDictionary(i => i.Name, i => i.Value.ToString());
            Assert.Equal("first", values["Name"]);
            Assert.Equal("7", values["Count"]);
        }

        [Fact]
        public void LoadArchive_BuildsRestorableCategoriesAndRejectsAMissingArchive()
        {
            ProductSettingsInfo psi;
            var categories = BackupData.LoadCategories(data.Archive, out psi);
            // Order matters: the assertions below take index 0 as the registry category and index
            // 1 as the folder.
            Assert.Equal(new[] { TypeCategory.Applicationsettings, TypeCategory.Folder }, categories.Select(c => c.TypeCategory).ToArray());
            Assert.All(categories, c => Assert.True(c.CanBeRestored));
            Assert.Equal(Resources.Yes, categories[0].CanBeRestoredText);
            Assert.IsType<Settings_Registry>(categories[0].LSettings[0]);
            // Single also asserts there is only one folder setting, so the missing path added
            // none.
            Assert.Equal(data.Folder, ((Settings_Folder)categories[1].LSettings.Single()).PathFiles);
            // The backup log shown from the window: nothing comes from an archive that is not there.
            Assert.False(SettingsManager.RestoreFile("MCBackup.log", Path.Combine(data.Dir, "none.mcsettings"), Path.Combine(data.Dir, "log.txt")));
        }

        [Fact]
        public void ChooseCategories_ThreeStateSelectionFollowsChildrenAndParent()
        {
            // The children receive the parent in their constructor, which links the three into one
            // tree.
            var parent = new SettingsCategory("Private", "", TypeCategory.PrivateAuthenticationData, true) { IsTabParent = true };
            var feeds = new SettingsCategory("Feeds", "", TypeCategory.DataFeedSettings, true, false, null, parent);
            var brokers = new SettingsCategory("Brokers", "", TypeCategory.BrokerProfiles, true, false, null, parent);
            // With one child unticked and one ticked, the parent reads null, the partial state.
            feeds.IsSelected = false;
            Assert.Null(parent.IsSelected);
            // Unticking the parent unticks and disables its children.
            parent.IsSelected = false;
            Assert.False(brokers.IsSelected);
            Assert.False(brokers.IsEnabled);
            parent.IsSelected = true;
            Assert.True(feeds.IsSelected);
            Assert.True(brokers.IsSelected);
            // A child that cannot be restored stays unticked when its parent is ticked, so the
            // parent stays partial.
            brokers.IsSelected = false;
            brokers.CanBeRestored = false;
            parent.IsSelected = true;
            Assert.False(brokers.IsSelected);
            Assert.Null(parent.IsSelected);

            // A child left partial, with no sibling ticked, leaves the parent partial and keeps its own choice.
            feeds.IsTabParent = true;
            var first = new SettingsCategory("Feed 1", "", TypeCategory.DataFeedSettings, true, false, null, feeds);
            var second = new SettingsCategory("Feed 2", "", TypeCategory.DataFeedSettings, true, false, null, feeds);
            feeds.IsSelected = true;
            second.IsSelected = false;
            Assert.Null(feeds.IsSelected);
            Assert.Null(parent.IsSelected);
            Assert.True(first.IsSelected);
        }

        [Fact]
        public void Restore_WritesBackRegistryAndFilesOverwritingTheExistingOne()
        {
            ProductSettingsInfo psi;
            var categories = BackupData.LoadCategories(data.Archive, out psi);
            // Name changes, Count is removed, a.wsp is deleted and b.mcd is altered; the restore
            // must undo each of these. The categories were loaded beforehand from the unchanged
            // archive.
            BackupData.SetValues("changed", null);
            File.Delete(Path.Combine(data.Folder, "a.wsp"));
            File.WriteAllText(Path.Combine(data.Folder, "b.mcd"), "changed chart");
            var log = Path.Combine(data.Dir, "restore.log");
            var progress = new QuietProgress("Restore");
            // The empty option list, unlike the safety-backup test, carries no CreateBackup entry.
            new SettingsManager(progress).RestoreSettings(categories, new List<SettingsInfoCollect>(), psi, data.Archive, log);

            Assert.True(progress.Result);
            Assert.Equal("first", BackupData.Value("Name"));
            Assert.Equal(7, BackupData.Value("Count"));
            // Colour and Size were never changed here. Because Assert.Equal compares boxed
            // objects, an int against a long would fail, so these lines check both the values and
            // their registry kinds after the restore.
            Assert.Equal(unchecked((int)0xFF336699), BackupData.Value("Colour"));
            Assert.Equal(-2L, BackupData.Value("Size"));
            Assert.Equal("workspace a", data.Read("a.wsp"));
            Assert.Equal("chart b", data.Read("b.mcd"));
            var lines = File.ReadAllText(log);
            // b.mcd existed with other content, so this line proves an overwrite, not a fresh
            // write.
            Assert.Contains("File '" + Path.Combine(data.Folder, "b.mcd") + "' restored successfully", lines);
            Assert.DoesNotContain("Error:", lines);
        }

        [Fact]
        public void SilentRestore_RestoresListedTypesAndLogsAMissingArchive()
        {
            BackupData.SetValues("changed", null);
            // The whole folder is removed, so the silent restore has to recreate it along with
            // both files.
            Directory.Delete(data.Folder, true);
            var log = Path.Combine(data.Dir, "silent.json");
            // Type numbers select what to restore; the log path receives JSON that LogDContract
            // reads back.
            RestoreUtility.RestoreAll(data.Archive, new[] { (uint)TypeSettings.Registry, (uint)TypeSettings.Folder }, new uint[0], log);

            Assert.Equal("first", BackupData.Value("Name"));
            Assert.Equal(7, BackupData.Value("Count"));
            Assert.Equal("workspace a", data.Read("a.wsp"));
            Assert.Equal("chart b", data.Read("b.mcd"));
            Assert.Contains(LogDContract.Load(log).Logs, l => l.Message == "(Folder) File '" + Path.Combine(data.Folder, "a.wsp") + "' restored successfully");

            RestoreUtility.RestoreAll(Path.Combine(data.Dir, "none.mcsettings"), new[] { (uint)TypeSettings.Registry }, new uint[0], log);
            // The same log path held success lines before. Single shows that this run replaced the
            // log with one error entry instead of appending to it.
            Assert.Equal(TypeLogMessage.Error, LogDContract.Load(log).Logs.Single().TypeLogMessage);
        }

        [Fact]
        public void SilentRestore_AsksTheRealQuestionBeforeReplacingAFile()
        {
            // Only b.mcd still exists, changed, so it is the one file that should raise a replace
            // question.
            File.Delete(Path.Combine(data.Folder, "a.wsp"));
            File.WriteAllText(Path.Combine(data.Folder, "b.mcd"), "changed chart");
            // Collects every descendant control depth-first, since labels and buttons may sit
            // inside nested panels.
            IEnumerable<Control> all(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
            string seen = null;
            // Answered as the front end's tests answer their boxes: a timer clicks a button of the modal box.
            using (var timer = new Timer { Interval = 50 })
            {
                // A Windows Forms timer ticks through the message loop the modal box runs, so it
                // fires while RestoreAll is blocked.
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    // No modal box yet; keep polling every 50 ms.
                    if (box == null)
                        return;
                    // Stopping first means only the first modal box is read and answered.
                    timer.Stop();
                    seen = string.Join(" ", all(box).OfType<Label>().Select(l => l.Text));
                    // Yes lets the replacement go ahead, which is why b.mcd returns to "chart b".
                    all(box).OfType<Button>().First(b => b.Text == "Yes").PerformClick();
                };
                timer.Start();
                RestoreUtility.RestoreAll(data.Archive, new[] { (uint)TypeSettings.Folder }, new uint[0], Path.Combine(data.Dir, "replace.json"));
            }
            // The joined label text must equal the formatted question exactly, so the box shows
            // that one message naming b.mcd.
            Assert.Equal(string.Format(Resources.MsgTypeQuestAlreadyFileReplace, "b.mcd"), seen);
            Assert.Equal("chart b", data.Read("b.mcd"));
        }

        [Fact]
        public void SafetyBackup_StartsUserDataBackupAndChecksItsLogBeforeRestoring()
        {
            ProductSettingsInfo psi;
            var categories = BackupData.LoadCategories(data.Archive, out psi);
            // The safety backup should capture "before restore", while the restore itself brings
            // back "first".
            BackupData.SetValues("before restore", 7);
            var safetyDir = Path.Combine(data.Dir, "Safety");
            Directory.CreateDirectory(safetyDir);
            var log = Path.Combine(data.Dir, "restore-with-backup.log");
            // Asks for a safety backup written into the empty Safety folder made above.
            var userSettings = new List<SettingsInfoCollect>
            {
                new SettingsInfoCollect { TypeData = TypeData.CreateBackup, Value = true },
                new SettingsInfoCollect { TypeData = TypeData.CreateBackupPath, Value = safetyDir }
            };
            new SettingsManager(new QuietProgress("Restore")).RestoreSettings(categories, userSettings, psi, data.Archive, log);
            // It starts UserDataBackup.exe from the running program's folder: UserDataRestore's own, where the fixture ran it.
            Assert.True(File.Exists(Path.Combine(BackupData.RestoreBin, "UserDataRestore.exe")));

            // Single asserts that exactly one file was written there.
            var safety = Directory.GetFiles(safetyDir).Single();
            Assert.EndsWith(".mcsettings", safety);
            Assert.Contains("Backup file completed: '" + safety + "'", File.ReadAllText(log));
            Assert.Equal("first", BackupData.Value("Name"));
            ProductSettingsInfo safetyInfo;
            var saved = BackupData.LoadCategories(safety, out safetyInfo).SelectMany(c => c.LSettings).SelectMany(s => s.ArhiveSettings.GetAllList());
            // The safety archive holds the pre-restore Name, so it was taken before the registry
            // was overwritten.
            Assert.Contains(saved, i => i.TypeData == TypeData.RegistryKey && i.Name == "Name" && (string)i.Value == "before restore");
        }

        [Fact]
        public void DatabasePaths_FollowTheFolderTheRestoreSetsAndTheDefaultFolderCountsAsDefault()
        {
            var folder = Path.Combine(data.Dir, "Databases");
            // As Settings_InstrumentDataBase writes a chosen folder.
            SettingsManager.RestoreRegistryKey(PPI.DatabasePortfolioRegistry, "Path", RegistryValueKind.String, Path.Combine(folder, "Portfolio.gdb"));
            SettingsManager.RestoreRegistryKey(PPI.DatabasePortfolioRegistry, "DictionaryPath", RegistryValueKind.String, Path.Combine(folder, "Dictionary.dat"));
            SettingsManager.RestoreRegistryKey(PPI.DatabaseStorageRegistry, "Path", RegistryValueKind.String, Path.Combine(folder, "tsstorage.gdb"));
            SettingsManager.RestoreRegistryKey(PPI.DatabaseStorageRegistry, "CachePath", RegistryValueKind.String, Path.Combine(folder, "tscache.gdb"));
            try
            {
                // The PPI paths are read back from the registry, so each must now be inside the
                // chosen folder.
                Assert.Equal(new[] { "Portfolio.gdb", "Dictionary.dat", "tsstorage.gdb", "tscache.gdb" }.Select(f => Path.Combine(folder, f)),
                    new[] { PPI.PortfolioGDBFilePath, PPI.DictionaryFilePath, PPI.StorageGDBFilePath, PPI.CacheGDBFilePath });
                // False while the paths point away from the default folder.
                Assert.False((bool)new ProductSettingsInfo().LProductSettings.Single(i => i.TypeData == TypeData.DatabasePath).Value);
            }
            finally
            {
                // Runs even if an assertion fails. DeleteValue without a flag throws if a value is
                // missing, and all four were written above.
                using (var key = Registry.CurrentUser.OpenSubKey(PPI.ProductRegistry + @"\Database\Portfolio", true))
                    foreach (var name in new[] { "Path", "DictionaryPath" }) key.DeleteValue(name);
                using (var key = Registry.CurrentUser.OpenSubKey(PPI.ProductRegistry + @"\Database\Storage", true))
                    foreach (var name in new[] { "Path", "CachePath" }) key.DeleteValue(name);
            }
            // With the values gone, the database entry names the default path and reports true.
            var database = new ProductSettingsInfo().LProductSettings.Single(i => i.TypeData == TypeData.DatabasePath);
            Assert.Equal(PPI.DefaultDatabasePath, database.Name);
            Assert.True((bool)database.Value);
        }
    }
}
