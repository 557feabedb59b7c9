/*
 * Backs up selected application settings into a package archive with an .mcsettings name, and
 * restores them from such an archive. CollectSettings walks the selected categories in order and
 * runs each item's Collect to build a SettingsInfoCollect tree. It copies the files named in that
 * tree into the archive, then adds an info file and a run log. RestoreSettings can first launch an
 * external backup of the current state, then calls each item's Restore, reusing the static
 * registry and file helpers here. Progress and cancellation go through the IProgressProcess,
 * logging goes through the shared Log singleton, and user-facing texts come from a static message
 * dictionary.
 */
namespace UDBR
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Packaging;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using IxteTo.GuidsDefinitions;
    using Microsoft.Win32;
    using MessageCenterNet.Enum;
    using MessageCenterNet.Model;
    using SimplesNET;
    using UDBR.Settings;
    using WPFControls;

    /// <summary>
    /// Exposes progress counters and step texts as change-notifying properties, so a bound view can
    /// follow a backup or restore while it runs.
    /// </summary>
    public class SettingsManager :Notify
    {
        public static string RegMain
        {
            get { return "UDBR"; }
        }

        /// <summary>
        /// Default list of extensions; MCFileExtensions copies it and extends the copy, leaving
        /// this array unchanged.
        /// </summary>
        public static string[] MCFileDefaultExtensions = new string[] { "mcd", "wsp", "pws", "ors", "pln", "pla", "sef", "tml", "mcreport" };
        /// <summary>
        /// Returns the defaults plus any extensions from the semicolon-separated "MCExtensions"
        /// value in the product's HKLM key, without repeating entries. For example, a value
        /// "abc;mcd" adds only "abc", because "mcd" is already listed.
        /// </summary>
        public static string[] MCFileExtensions {
            get {
                var mCFileExtensions = MCFileDefaultExtensions.ToList();
                // A missing value yields null, and the defaults are returned alone.
                var mcExtensions = HelperRegistry.GetNameValueByPath(ProductPathInfo.ProductPathInfo.HKLMProductRegistry, "MCExtensions");
                if (mcExtensions != null)
                {
                    foreach (var ext in mcExtensions.ToString().Split(';'))
                        if (!mCFileExtensions.Contains(ext))
                            mCFileExtensions.Add(ext);
                }
                return mCFileExtensions.ToArray(); 
            }
        }




        /// <summary>
        /// Used as the caption of the error boxes and questions shown during backup and restore.
        /// </summary>
        public static string ProcessTitle = "BraraVex";

        /// <summary>
        /// Set only when a backup finishes without exception and without cancellation; it then
        /// holds the product info written into that archive.
        /// </summary>
        public ProductSettingsInfo ProductInfo { get; set; }

        /// <summary>
        /// Every user question, cancellation check, progress message and completion report goes
        /// through this object.
        /// </summary>
        private IProgressProcess ProgressProcess { get; set; }

        public UDBR.Log Log { get { return UDBR.Log.Instance; } }

        /// <summary>
        /// Total number of main steps, for example the number of selected categories. It is paired
        /// with SelectedBaseType to show "n/total".
        /// </summary>
        private int _countBaseType = 1;
        public int CountBaseType
        {
            get { return _countBaseType; }
            set
            {
                _countBaseType = value;
                OnPropertyChanged(() => CountBaseType);
            }
        }

        private int _selectedBaseType = 0;
        public int SelectedBaseType
        {
            get { return _selectedBaseType; }
            set
            {
                _selectedBaseType = value;
                OnPropertyChanged(() => SelectedBaseType);
            }
        }

        /// <summary>
        /// Total number of sub-steps within the current main step. It is reset per category and,
        /// during backup, set to the file count of each item.
        /// </summary>
        private int _countSubType = 1;
        public int CountSubType
        {
            get { return _countSubType; }
            set
            {
                _countSubType = value;
                OnPropertyChanged(() => CountSubType);
            }
        }

        private int _selectedSubType = 0;
        public int SelectedSubType
        {
            get { return _selectedSubType; }
            set
            {
                _selectedSubType = value;
                OnPropertyChanged(() => SelectedSubType);
            }
        }

        private string _mainStepMessage = null;
        public string MainStepMessage
        {
            get { return _mainStepMessage; }
            set
            {
                _mainStepMessage = value;
                OnPropertyChanged(() => MainStepMessage);
            }
        }

        private string _subStepMessage = null;
        public string SubStepMessage
        {
            get { return _subStepMessage; }
            set
            {
                _subStepMessage = value;
                OnPropertyChanged(() => SubStepMessage);
            }
        }

        /// <summary>
        /// Static, so one constructor call that passes a dictionary changes the texts for every
        /// instance and for all static helpers.
        /// </summary>
        private static Dictionary<MsgTypeSource, string> _msgSources = new Dictionary<MsgTypeSource, string>();

        /// <summary>
        /// A null msgSources keeps whatever dictionary is already in the static field.
        /// </summary>
        public SettingsManager(IProgressProcess progressProcess, Dictionary<MsgTypeSource, string> msgSources = null)
        {
            ProgressProcess = progressProcess;

            if (msgSources != null) _msgSources = msgSources;
        }

        /// <summary>
        /// Looks up the text for typeSource. If it is missing, it falls back to the MessageNotFound
        /// entry, and if that is missing too it returns a fixed literal, so callers never get null
        /// or an exception.
        /// </summary>
        private static string GetMessageStatusByMsgSource(MsgTypeSource typeSource)
        {
            if (_msgSources.Keys.Contains(typeSource))
                return _msgSources[typeSource];
            else if (_msgSources.Keys.Contains(MsgTypeSource.MessageNotFound))
                return _msgSources[MsgTypeSource.MessageNotFound];
            else
                return "!@#$%^&*()_+-=";
        }

        #region static functions
        /// <summary>
        /// Creates a uniquely named "mc_" folder, trying the system temp path first and then
        /// mainFilePath. On success tempDir holds the folder and error stays null; if both fail,
        /// tempDir is null and error holds the message of the second failure.
        /// </summary>
        static bool CreateTempFolder(string mainFilePath, out string tempDir, out string error)
        {
            error = null;
            try
            {
                // GetRandomFileName gives a random name, so repeated runs do not collide in the
                // shared temp folder.
                tempDir = Path.Combine(Path.GetTempPath(), string.Format("mc_{0}", Path.GetRandomFileName()));
                Directory.CreateDirectory(tempDir);
                FileHelper.GrantAccess(tempDir, true);
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
                error = ex.Message;
            }
            // Reached only when the first attempt threw; the folder is placed directly inside the
            // backup's own directory.
            try
            {
                tempDir = Path.Combine(mainFilePath, string.Format("mc_{0}", Path.GetRandomFileName()));
                Directory.CreateDirectory(tempDir);
                FileHelper.GrantAccess(tempDir, true);
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
                error = ex.Message;
            }
            tempDir = null;
            return false;
        }

        /// <summary>
        /// Builds the backup archive. It resets progress, picks the target path, checks free space,
        /// creates a temp folder, archives each selected category's files, adds MCBackup.mcinfo and
        /// MCBackup.log, cleans up, and reports through ProgressProcess.Finished. After every
        /// cancellation check isDo records the result, and that value is the second argument of
        /// Finished.
        /// </summary>
        public void CollectSettings(IEnumerable<ISettingsCategory> lCatSettings, string filePath, string fileName)
        {
            SelectedBaseType = 0;
            // IsSelected is nullable; a null value counts as not selected, the same as in the
            // loops below.
            CountBaseType = lCatSettings.Where(s => s.IsSelected != null && (bool)s.IsSelected).Count();
            SelectedSubType = 0;
            CountSubType = 1;
            // This product-info object receives a collect node for each category that produced
            // data. Its file list is also used below to avoid archiving a file twice.
            var productInfo = ProductSettingsInfo.CurrentAppProductInfo();
            var isDo = true;
            // When a full archive name is given, its directory replaces filePath, so the existence
            // check, the fallback temp folder and the temp cleanup all use that directory.
            if (!string.IsNullOrWhiteSpace(fileName))
                filePath = Path.GetDirectoryName(fileName);
            // If the folder cannot be created, the user sees the error and cancellation is
            // requested, but the method goes on; later IsDoProgress checks end the work.
            if (!Directory.Exists(filePath))
            {
                try
                {
                    Directory.CreateDirectory(filePath);
                    FileHelper.GrantAccess(filePath, true);
                }
                catch (Exception ex)
                {
                    ProgressProcess.UserRequest(ex.Message, ProcessTitle, CustomMessageBoxButtons.OK, CustomMessageBoxImage.Error);
                    Trace.TraceError("{0}\r{1}", ex.Message, ex.StackTrace);
                    ProgressProcess.CancelProgressCommand.Execute(true);
                }
            }
            // The default name is built from the first three dot-separated parts of
            // ProductVersion, so the version must have at least three parts. For example, 7.1.345
            // on a 64-bit process gives "BraraVex64_Version_7.1_(Build
            // 345)_Backup-<timestamp>.mcsettings".
            string destinationArchivePath = !string.IsNullOrWhiteSpace(fileName)
                                                ? fileName
                                                : Path.Combine(filePath, String.Format("BraraVex{0}_Version_{1}_(Build {2})_Backup-{3}.mcsettings",
                                                                                       Environment.Is64BitProcess ? "64" : "",
                                                                                       String.Format("{0}.{1}", ProductPathInfo.ProductPathInfo.ProductVersion.Split('.')[0], ProductPathInfo.ProductPathInfo.ProductVersion.Split('.')[1]),
                                                                                       ProductPathInfo.ProductPathInfo.ProductVersion.Split('.')[2],
                                                                                       DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss")));

            #region Расчет необходимого места + оповещения о недостаточном свободном дисковом пространстве

            // The size estimate and the free-space question are skipped in quiet mode or when the
            // run is already cancelled.
            if ((isDo = ProgressProcess.IsDoProgress()) && !ProgressProcess.IsQuietMode())
            {
                MainStepMessage = GetMessageStatusByMsgSource(MsgTypeSource.WaitCalculatingArchiveSize);
                var size = 0d;
                var isWeightReady = true;
                // Retries the whole size sum until every selected setting reports a weight. A
                // negative Weight means that weight is not known yet, so the pass is abandoned and
                // repeated after 500 ms.
                do
                {
                    size = 0d;
                    if (!(isDo = ProgressProcess.IsDoProgress()))
                        break;
                    isWeightReady = true;
                    // Categories are processed in ascending CountAllParent order. The same order
                    // is used for archiving and for restoring.
                    foreach (var catSetting in lCatSettings.OrderBy(l =>
                    {
                        var l1 = l as SettingsCategory;
                        return l1.CountAllParent;
                    }))
                    {
                        if (!(isDo = ProgressProcess.IsDoProgress()) || !isWeightReady)
                            break;
                        // A category is skipped when it is unselected or has no settings. The
                        // "skipped manually" line is written only when settings exist but the
                        // category was deselected.
                        if (catSetting.IsSelected == null || ((!(bool)catSetting.IsSelected) ||
                            catSetting.LSettings == null || !catSetting.LSettings.Any()))
                        {
                            if (catSetting.LSettings != null && catSetting.LSettings.Any())
                                Log.Write(String.Format("Backup {0} skipped manually", catSetting.Name),
                                          TypeLogMessage.Info, TypeOrderLogMessage.Last);
                            continue;
                        }
                        foreach (var setting in catSetting.LSettings)
                        {
                            if (setting.Weight < 0d)
                            {
                                isWeightReady = false;
                                break;
                            }
                            // The sum uses the compressed weight, which the free-space check below
                            // compares with megabytes on the destination drive.
                            size += setting.WeightCompress;
                        }
                    }
                    if (!isWeightReady)
                        Thread.Sleep(500);
                } while (!isWeightReady);
                try
                {
                    // Adds 2% for archive overhead; for example, 500 MB of compressed data needs
                    // 510 MB free.
                    size += (size / 100.0) * 2.0;// 2% заполнения архива
                    var result = CustomMessageBoxResult.Retry;
                    // Repeats the check while the user answers Retry. Ignore ends the loop and
                    // goes on. Abort also ends it, after requesting cancellation.
                    while (result == CustomMessageBoxResult.Retry)
                    {
                        var availableSpace = HelperFiles.GetAvailableSpace(destinationArchivePath, TypeWeight.MByte);
                        if (availableSpace >= size)
                            break;
                        // The message receives the drive root, the rounded required size, the
                        // available space, the rounded shortfall and the unit text, in that order.
                        result = ProgressProcess.UserRequest(string.Format(GetMessageStatusByMsgSource(MsgTypeSource.NotSpaceOnDrive), Path.GetPathRoot(destinationArchivePath), Math.Round(size, 0), availableSpace, Math.Round((size - availableSpace), 0), GetMessageStatusByMsgSource(MsgTypeSource.Mb)), String.Empty, CustomMessageBoxButtons.AbortRetryIgnore, CustomMessageBoxImage.Warning, CustomMessageBoxResult.Retry);
                        if (result == CustomMessageBoxResult.Abort)
                            ProgressProcess.CancelProgressCommand.Execute(true);
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.Message);
                }
            }

            #endregion


            // Create additional temp directory 
            var startDate = DateTime.Now;
            // The second out variable receives the error message from CreateTempFolder, which is
            // shown to the user before cancelling.
            string tempDir;
            string _path;
            if (!CreateTempFolder(filePath, out tempDir, out _path))
            {
                ProgressProcess.UserRequest(_path, ProcessTitle, CustomMessageBoxButtons.OK, CustomMessageBoxImage.Error);
                ProgressProcess.CancelProgressCommand.Execute(true);
            }

            // resultArchived turns false only when an exception escapes the archiving block.
            // isError marks a finished run in which some category logged new errors.
            var resultArchived = true;
            var isError = false;
            if ((isDo = ProgressProcess.IsDoProgress()))
            {
                // Both files are written inside tempDir and then added with tempDir as the base,
                // so they become the root parts "MCBackup.mcinfo" and "MCBackup.log".
                // RestoreSettings extracts the log back by that name.
                var pathInfo = Path.Combine(tempDir, "MCBackup.mcinfo");
                var pathLog = Path.Combine(tempDir, "MCBackup.log");
                // Clearing the shared log makes the archived log hold only this run, and makes the
                // per-category error counts start from zero.
                Log.IsWrite = true;
                Log.Logs.Clear();
                try
                {
                    Trace.TraceInformation("Backup started");
                    // OpenOrCreate opens an existing file under the chosen name instead of
                    // failing; ZipFileAdd replaces parts whose names are already present.
                    using (var zip = Package.Open(destinationArchivePath, FileMode.OpenOrCreate))
                    {
                        // Shared with every item's Collect call, and extended with a CreateBackup
                        // marker for each item that was archived, so later items receive the
                        // markers of earlier ones.
                        var userSettings = new List<SettingsInfoCollect>();
                        foreach (var catSetting in lCatSettings.OrderBy(l =>
                        {
                            var l1 = l as SettingsCategory;
                            return l1.CountAllParent;
                        }))
                        {
                            if ((isDo = ProgressProcess.IsDoProgress()))
                            {
                                if (catSetting.IsSelected == null || ((!(bool)catSetting.IsSelected) ||
                                    catSetting.LSettings == null || !catSetting.LSettings.Any()))
                                {
                                    if (catSetting.LSettings != null && catSetting.LSettings.Any())
                                        Log.Write(String.Format("Backup {0} skipped manually", catSetting.Name),
                                                  TypeLogMessage.Info, TypeOrderLogMessage.Last);
                                    continue;
                                }
                                Log.Write(String.Format("Backup {0} started", catSetting.Name), TypeLogMessage.Info,
                                          TypeOrderLogMessage.Last);
                                // The number of error entries before the category. It is compared
                                // after the category to decide whether this category logged any
                                // errors.
                                var countErrors = Log.Logs.Where(l => l.TypeLogMessage == TypeLogMessage.Error).Count();

                                // Main progress becomes, for example, "2/5: <category>" for the
                                // second of five selected categories.
                                SelectedBaseType++;
                                MainStepMessage = String.Format("{0}/{1}: {2}", SelectedBaseType, CountBaseType,
                                                                catSetting.Name);
                                #region runSaveInfo

                                if (catSetting.LSettings != null)
                                {
                                    SelectedSubType = 0;
                                    CountSubType = catSetting.LSettings.Count;
                                    SubStepMessage = String.Format("{0} {1}", GetMessageStatusByMsgSource(MsgTypeSource.CollectInfo),
                                                                   catSetting.Name);
                                    // One Info node per category. It collects the items that were
                                    // archived and is added to the product info only if it has
                                    // children.
                                    var collect = new SettingsInfoCollect
                                        {Name = catSetting.Name, TypeData = TypeData.Info, TypeCategory = catSetting.TypeCategory};
                                    foreach (var item in catSetting.LSettings.OrderBy(l => l.Order))
                                    {
                                        if ((isDo = ProgressProcess.IsDoProgress()))
                                        {
                                            var isJobCollect = true;
                                            var syncJobCollect = new object();
                                            SettingsInfoCollect addInfo = null;
                                            // Collect runs on a separate thread so the loop below
                                            // can keep updating SubStepMessage from
                                            // ProgressProcess.Message until it finishes. addInfo
                                            // is read only after the loop has seen isJobCollect
                                            // turn false.
                                            var tInfo = new Thread(() =>
                                                {
                                                    addInfo = item.Collect(userSettings, ProgressProcess);
                                                    lock (syncJobCollect)
                                                    {
                                                        isJobCollect = false;
                                                    }
                                                });
                                            tInfo.Start();
                                            var strMsg = new StringBuilder();
                                            // Polls every 100 ms, checking the flag under the same
                                            // lock the worker uses to clear it.
                                            while (true)
                                            {
                                                lock (syncJobCollect)
                                                    if (!isJobCollect)
                                                        break;
                                                // Messages longer than 40 characters are shown as
                                                // the first 25 characters, "..." and the last 16. A
                                                // 60-character path, for example, keeps characters
                                                // 0–24 and 44–59, giving 44 characters.
                                                strMsg.Clear();
                                                var m = ProgressProcess.Message;
                                                if (m != null)
                                                    if (m.Length > 40)
                                                    {
                                                        strMsg.Append(m.Substring(0, 25));
                                                        strMsg.Append("...");
                                                        strMsg.Append(m.Substring(m.Length - 16, 16));
                                                    }
                                                    else
                                                        strMsg.Append(m);
                                                SubStepMessage = String.Format("{0} {1}", GetMessageStatusByMsgSource(MsgTypeSource.CollectInfo),
                                                                   strMsg.ToString());
                                                Thread.Sleep(100);
                                            }


                                            // A null result from Collect means the item adds
                                            // nothing: no weight, no files and no CreateBackup
                                            // marker.
                                            if(addInfo != null)
                                            {
                                                var isAdded = true;

                                                double w, w1;
                                                // Only the first weight is stored on the node and
                                                // added to the category total; the second output is
                                                // not used.
                                                item.GetWeight(out w, out w1, addInfo);
                                                addInfo.Weight = w;
                                                collect.Weight += w;

                                                // Files already listed in the product info, from
                                                // categories archived earlier, are excluded below,
                                                // so each file path is archived only once across
                                                // categories.
                                                var filesPInfo = productInfo.LSettingsInfo.SelectMany(s => s.GetAllList().Where(inf => inf.TypeData == TypeData.File).Select(f => f.Value.ToString())).Distinct().ToArray();
                                                
                                                var lFiles = addInfo.GetAllList().Where(inf => inf.TypeData == TypeData.File && !filesPInfo.Contains(inf.Value.ToString()));
                                                var files = lFiles.Select(f => f.Value.ToString()).Distinct().ToArray();

                                                // The sub-progress total becomes this item's file
                                                // count.
                                                CountSubType = files.Length;

                                                // Only top-level folder nodes, those whose parent is
                                                // not itself a folder node, are used below as bases
                                                // for entry names inside the archive.
                                                var lstPaths = addInfo.GetAllList().Where(inf => inf.TypeData == TypeData.PathFiles && !(inf.ParentInfo.TypeData == TypeData.PathFiles)).Select(f => f.Value.ToString()).Distinct().ToArray();

                                                foreach (var file in files)
                                                {
                                                    if ((isDo = ProgressProcess.IsDoProgress()))
                                                    {
                                                        SelectedSubType++;
                                                        // The display shows at most the first 10 characters
                                                        // of the directory, then "...\" and the file name.
                                                        var virtPath = Path.GetDirectoryName(file);
                                                        if (virtPath.Length > 10)
                                                            virtPath = virtPath.Substring(0, 10);
                                                        SubStepMessage = String.Format("{0} \"{1}...\\{2}\"", GetMessageStatusByMsgSource(MsgTypeSource.File), virtPath, Path.GetFileName(file));
                                                        
                                                        // By default an entry is named relative to the
                                                        // file's own directory, which leaves only the file
                                                        // name.
                                                        var path = Path.GetDirectoryName(file);
                                                        foreach (var lstPath in lstPaths)
                                                        {
                                                            // Cuts a trailing backslash, then takes the parent
                                                            // of the collected folder. For "C:\Data\Charts\"
                                                            // this gives "C:\Data", so "C:\Data\Charts\a.cht" is
                                                            // stored as "Charts\a.cht", keeping the folder name.
                                                            // When several bases match, the last one wins.
                                                            var _path1 = lstPath.Trim().Last() == '\\' ? lstPath.Substring(0, lstPath.Length - 1) : lstPath;
                                                            _path1 = _path1.LastIndexOf('\\') > 0 ? _path1.Substring(0, _path1.LastIndexOf('\\')) : _path1;
                                                            if (file.Contains(_path1))
                                                                path = _path1;
                                                        }
                                                        if (ZipFileAdd(zip, destinationArchivePath, file, path))
                                                        {
                                                            Log.Write(String.Format("File '{0}' reserved successfully", file), TypeLogMessage.Info, TypeOrderLogMessage.Last);
                                                        }
                                                        else
                                                        {
                                                            // The item decides whether this file's failure is
                                                            // critical. If it is not, the file is dropped and
                                                            // the loop goes on; if it is, the item's remaining
                                                            // files are skipped and the item is left out of the
                                                            // backup.
                                                            isAdded = !item.GetIsFileCriticalError(file);
                                                            Log.Write(String.Format("Error reserving file '{0}'", file), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                                            // Retypes the failed file's node as FileSkip, so the
                                                            // saved info no longer lists it as an archived File.
                                                            var _info = lFiles.SingleOrDefault(_f => (string) _f.Value == file);
                                                            if (_info != null)
                                                                _info.TypeData = TypeData.FileSkip;
                                                            if (!isAdded)
                                                                break;
                                                            continue;
                                                        }
                                                    }
                                                    else break;
                                                }
                                                // Only items whose files were all archived, or whose
                                                // failures were non-critical, get a CreateBackup
                                                // marker and a place in the category node.
                                                if (isAdded)
                                                {
                                                    userSettings.Add(new SettingsInfoCollect { TypeCategory = catSetting.TypeCategory, TypeSettings = item.TypeSettings, TypeData = TypeData.CreateBackup, Value = true });
                                                    collect.ChildrenInfo.Add(addInfo);
                                                }
                                            }
                                        }
                                        else break;
                                    }

                                    if (collect.ChildrenInfo.Any())
                                        productInfo.LSettingsInfo.Add(collect);
                                }
                                #endregion

                                // An unchanged error count means the category logged no errors;
                                // otherwise isError is set, so Finished later reports the run as
                                // finished with errors.
                                if (countErrors == Log.Logs.Where(l => l.TypeLogMessage == TypeLogMessage.Error).Count())
                                    Log.Write(String.Format("Backup {0} completed successfully", catSetting.Name), TypeLogMessage.Info, TypeOrderLogMessage.Last);
                                else
                                {
                                    isError = true;
                                    Log.Write(String.Format("Backup {0} has errors", catSetting.Name), TypeLogMessage.Info, TypeOrderLogMessage.Last);
                                }
                            }
                            else break;
                        }

                        // The info and log files are written only if the run was not cancelled; a
                        // cancelled run ends without them and its archive is deleted below.
                        if ((isDo = ProgressProcess.IsDoProgress()))
                        {
                            productInfo.CreateDateTime = DateTime.Now;
                            // TimeSecondCollect counts seconds from just before the temp folder
                            // was created, so it does not include the size calculation.
                            productInfo.TimeSecondCollect = (productInfo.CreateDateTime - startDate).TotalSeconds;

                            ProductSettingsInfo.Save(pathInfo, productInfo);
                            ZipFileAdd(zip, destinationArchivePath, pathInfo, tempDir);

                            // Both lines use the First order, so they appear before the
                            // per-category lines in the saved log.
                            Log.Write(String.Format("{0} {1}", GetMessageStatusByMsgSource(MsgTypeSource.ArchiveVersion), productInfo.FriendlyVersionName), TypeLogMessage.Info, TypeOrderLogMessage.First);
                            Log.Write(String.Format("{0} {1}", GetMessageStatusByMsgSource(MsgTypeSource.ArchiveCreated), productInfo.CreateDateTime), TypeLogMessage.Info, TypeOrderLogMessage.First);

                            Log.Save(pathLog);
                            ZipFileAdd(zip, destinationArchivePath, pathLog, tempDir);
                        }
                    }
                    // Runs after the using block, once the package is closed and its content
                    // written to disk.
                    FileHelper.GrantAccess(destinationArchivePath, true);
                }
                catch (Exception ex)
                {
                    Trace.TraceError("CollectSettings {0}, {1}", ex.Message, ex.StackTrace);
                    resultArchived = false;
                }
                Log.IsWrite = false;
            }

            // The archive is deleted when an exception ended archiving or when the run was
            // cancelled; ProductInfo is set only in the other case.
            if (!resultArchived || !(isDo = ProgressProcess.IsDoProgress()))
            {
                if (File.Exists(destinationArchivePath))
                {
                    try
                    {
                        new FileInfo(destinationArchivePath).Delete();
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceError("CollectSettings {0}, {1}", ex.Message, ex.StackTrace);
                    }
                }
            }
            else
            {
                ProductInfo = productInfo;
            }
            // The temp folder is removed in every outcome, after which the shared log is cleared
            // for the next run.
            RemoveTempFiles(filePath, tempDir);
            Log.Logs.Clear();

            // Если выполнение процедуры было закончено нормально и при этом не произошли ошибки,
            // то сообщаем об успешном завершении.
            // Если была нажата кнопка отменить, то сообщаем об отмене операции
            // Если был пустой прогресс, то none
            // Если были ошибки - сообщаем об ошибках
            ProgressProcess.Finished(
                resultArchived ? (isError ? null : (bool?)true) : false, isDo,
                new Dictionary<TypeData, object>
                        {
                            { TypeData.File, destinationArchivePath},
                            { TypeData.PersonalInfo, lCatSettings.Where(cat => cat.IsSelected.HasValue && cat.IsSelected.Value).Any(cat => cat.TypeCategory == TypeCategory.DataFeedSettings || cat.TypeCategory == TypeCategory.BrokerProfiles || cat.TypeCategory == TypeCategory.EmailAlerts)}
                        });
        }

        /// <summary>
        /// Copies file into the package as a part named by its path relative to puth. For
        /// "C:\Data\Charts\a.cht" with puth "C:\Data", the part is made from the escaped
        /// "Charts\a.cht". Returns true on success and false on failure; on failure it may ask the
        /// user and retry.
        /// </summary>
        bool ZipFileAdd(Package zip, string zipPath, string file, string puth)
        {
            // Escaping the whole relative name, backslashes included, gives a single-segment URI
            // that SearchPart unescapes back into the backslash path. The substring skips puth and
            // the separator after it, so file must start with puth.
            var newPart = PackUriHelper.CreatePartUri(new Uri(Uri.EscapeDataString(file.Substring(puth.Length + 1)), UriKind.Relative));
            try 
            { 
                // An existing part with the same name is deleted first, so adding into a reused
                // archive replaces the entry instead of failing.
                if(zip.PartExists(newPart)) zip.DeletePart(newPart);
                PackagePart zipPart = zip.CreatePart(newPart, "", CompressionOption.Normal);

                    // FileShare.ReadWrite lets files that another process has open for writing
                    // still be read.
                    using (FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (Stream destStream = zipPart.GetStream())
                        {
                            fileStream.CopyTo(destStream);
                        }
                    }
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("{0}: {1}", ex.Message, file);
                // Removes any partly written part, so a failed file leaves no truncated entry
                // behind.
                if (zip.PartExists(newPart)) zip.DeletePart(newPart);
                long aSpace;
                // The question is asked only when the file cannot fit in the space left at the
                // archive path and not in quiet mode. Other failures return false without a
                // question.
                if (!HelperFiles.CanBeAvailableSpace(zipPath, file, out aSpace, TypeWeight.MByte) &&
                    !ProgressProcess.IsQuietMode())
                {
                    var s2 = HelperFiles.GetWeight(new[] { zipPath }, TypeWeight.MByte);
                    var w = HelperFiles.GetWeight(new[] { file }, TypeWeight.MByte);
                    // Adds 2% overhead. If less than that is free, w becomes the shortfall; for
                    // example, a 100 MB file needs 102 MB, and with 30 MB free the message shows
                    // 72.
                    w += (w / 100.0) * 2.0;// 2% заполнения архива
                    if (aSpace < w)
                        w -= aSpace;
                    // Retry calls this method again, with no limit on the number of retries.
                    if (ProgressProcess.UserRequest(string.Format(GetMessageStatusByMsgSource(MsgTypeSource.ErrorFileNotSpaceOnDrive), file, Path.GetPathRoot(zipPath), aSpace, Math.Round(w, 0), GetMessageStatusByMsgSource(MsgTypeSource.Mb)), String.Empty, CustomMessageBoxButtons.AbortRetryIgnore, CustomMessageBoxImage.Warning, CustomMessageBoxResult.Retry) == CustomMessageBoxResult.Retry)
                        return ZipFileAdd(zip, zipPath, file, puth);
                    // Any answer other than Retry, Ignore included, requests cancellation of the
                    // whole backup.
                    ProgressProcess.CancelProgressCommand.Execute(true);
                }
                return false;
            }
        }

        /// <summary>
        /// Shows the cleanup step as complete in the main progress, then deletes tempDir, retrying
        /// on failure. After the 11th failed attempt it stops and posts a message-center notice
        /// whose action opens Explorer with the folder selected.
        /// </summary>
        void RemoveTempFiles(string filePath, string tempDir)
        {
            SelectedBaseType = CountBaseType;
            MainStepMessage = String.Format("{0}/{1}: {2}", CountBaseType, SelectedBaseType,
                                            GetMessageStatusByMsgSource(MsgTypeSource.DeleteTempFiles));
            CountSubType = 1;
            SelectedSubType = 0;
            SubStepMessage = tempDir;
            var isError = false;
            var countD = 0;
            while (HelperFiles.IsDirectoryExist(tempDir))
            {
                try
                {
                    // Switches the process's current directory to filePath first, so the working
                    // directory is not inside the folder being deleted.
                    Directory.SetCurrentDirectory(filePath);
                    Directory.Delete(tempDir, true);
                }
                catch (Exception ex)
                {
                    if (!isError)
                    {
                        Trace.TraceError(ex.Message);
                        isError = true;
                    }
                    // Only the first exception is traced; later ones just increase the count. With
                    // a 200 ms pause between attempts, the method gives up after about two seconds
                    // of retries.
                    countD++;
                    GC.Collect();
                    if (countD > 10)
                    {
                        MessageCenterClient.SendMessageService(MessageType.MessageCenter, ProgressProcess.Title,
                                                               String.Format("{0}: \"{1}\"\nError: {2}", GetMessageStatusByMsgSource(MsgTypeSource.DeleteTempFilesFailed), tempDir, ex.Message),
                                                               "explorer", String.Format("/select,\"{0}\"", tempDir));
                        break;
                    }
                    Thread.Sleep(200);
                }
            }
            SelectedSubType = 1;
        }
        
        ///<summary>Собирает по значениям представленным List<HelperRegistry> и List<HelperFiles>, данные по настройкам. Причем List<HelperRegistry> - объект, по которому осуществляется сбор данных по настройкам реестра</summary>
        public static SettingsInfoCollect InfoCollect(List<HelperRegistry> travelPath, List<HelperFiles> travelFilePath = null,
                                                      TypeSettings typeSettings = TypeSettings.None,
                                                      IEnumerable<HelperRegistry> stopRegistryCollect = null,
                                                      String additionalInfo = null,
                                                      IProgressProcess progressProcess = null)
        {
            // Root node of the collected tree. additionalInfo is stored as its Value, and every
            // node added below inherits typeSettings.
            var infoPath = new SettingsInfoCollect { TypeSettings = typeSettings, TypeData = TypeData.Info, Value = additionalInfo };

            #region Реестр
            // Entries with a blank RegKey are ignored. An entry with a value name collects that
            // single value; one without collects the whole key, recursively, with its own and the
            // global stop lists.
            if (travelPath != null)
                foreach (var hrItem in travelPath.Where(h => !String.IsNullOrWhiteSpace(h.RegKey)))
                {
                    if (!String.IsNullOrWhiteSpace(hrItem.RegName))// key
                    {
                        CollectRegistryKey(infoPath, hrItem, hrItem.StopNames, hrItem.StopKinds);
                    }
                    else 
                        CollectRegistryPath(infoPath, hrItem.RegKey, hrItem.StopKeys, hrItem.StopKeyNames, hrItem.StopNames, hrItem.StopKinds, stopRegistryCollect, null, progressProcess);
                }
            #endregion

            #region Параметры работы, графики пользователя
            // Entries with a blank Value are ignored. Path entries collect the folder's files
            // filtered by extension; any other entry collects one file.
            if (travelFilePath != null)
                foreach (var hfItem in travelFilePath.Where(h => !String.IsNullOrWhiteSpace(h.Value)))
                {
                    if (hfItem.TypeFiles == TypeFiles.Path)
                        CollectFilesPath(infoPath, hfItem.Value, hfItem.Extensions, progressProcess);
                    else
                        CollectFile(infoPath, hfItem.Value);
                }
            #endregion

            return infoPath;
        }

        /// <summary>Collect registry key</summary>
        /// <param name="parent">Node number has this collection as a child</param>
        /// <param name="hrItem">Instance of a registry key, which is collected</param>
        /// <param name="StopNames">Array of names that do not require collect</param>
        /// <param name="stopKinds">Array of types of key values that do not require collect</param>
        public static void CollectRegistryKey(SettingsInfoCollect parent, HelperRegistry hrItem, String[] StopNames, RegistryValueKind[] stopKinds)
        {
            // Adds one RegistryKey node under parent unless the value name or its kind is
            // excluded. Nothing happens when parent is null.
            if (parent != null)
            {
                #region Stop procedure
                // Names are matched through CompareStopKey; an entry such as "cache" excludes any
                // name containing it, while "==cache" excludes only the exact name.
                if (StopNames != null)
                    if (StopNames.Select(s => s.ToLowerInvariant()).Contains(hrItem.RegName.ToLowerInvariant(), new CompareStopKey()))
                        return;
                #endregion

                #region Дополнительные определения

                string error = String.Empty;
                var kind = HelperRegistry.GetNameValueKindByPath(hrItem.RegKey, hrItem.RegName);

                if (stopKinds != null)
                    if (stopKinds.Contains(kind))
                        return;
                #endregion

                // A RegValue already set on hrItem is used as it is; the registry is read only
                // when it is null.
                if (hrItem.RegValue == null)
                    hrItem.RegValue = HelperRegistry.GetNameValueByPath(hrItem.RegKey, hrItem.RegName, out error);

                // A non-empty error means the read failed; the value is logged as an error and no
                // node is added.
                if (String.IsNullOrWhiteSpace(error))
                {
                    var info = new SettingsInfoCollect(parent) { TypeSettings = parent.TypeSettings, TypeData = TypeData.RegistryKey, Name = hrItem.RegName, Value = hrItem.RegValue, RegistryKeySubType = kind };
                }
                else
                {
                    var strLog =
                        String.Format(
                            "({0})  Impossible to get access to registry key value '{1}', in '{2}', Message: {3}",
                            parent.TypeSettings, hrItem.RegKey, hrItem.RegName, error);
                    UDBR.Log.Instance.Write(strLog, TypeLogMessage.Error, TypeOrderLogMessage.Last);
                    Trace.TraceError(strLog);
                }
            }
        }

        /// <summary>Получение данных по настройкам из реестра</summary>
        /// <param name="path">Путь откуда производится считывание данных</param>
        /// <param name="stopKeys">Masiv полных путей раздела в реестре, исключения (данные не собирать)</param>
        /// <param name="stopKeyNames">Masiv вложенных разделов в реестре, исключения (данные не собирать)</param>
        /// <param name="stopNames">Masiv имен параметров в реестре, исключения (данные не собирать)</param>
        /// <param name="stopKinds">Masiv типов параметров в реестре, исключения (данные не собирать)</param>
        /// <param name="lRegStop">List исключений связанных с путями реестра</param>
        /// <param name="parent">Исходное значение</param>
        /// <param name="tempStopKeyNames">Исходное значение</param>
        /// <param name="progressProcess">description</param>
        public static void CollectRegistryPath(SettingsInfoCollect parent, String path,
                                               String[] stopKeys, String[] stopKeyNames,
                                               String[] stopNames, RegistryValueKind[] stopKinds,
                                               IEnumerable<HelperRegistry> lRegStop = null, String[] tempStopKeyNames = null, IProgressProcess progressProcess = null)
        {
            #region Stop procedure

            // Null exclusion arguments become empty arrays so the unions below need no null
            // checks.
            if (stopKeys == null) stopKeys = new String[] { };
            if (stopKeyNames == null) stopKeyNames = new String[] { };
            if (stopNames == null) stopNames = new String[] { };
            if (stopKinds == null) stopKinds = new RegistryValueKind[] { };
            if (tempStopKeyNames == null) tempStopKeyNames = new String[] { };

            var stopKeysLocal = new String[] { };

            var stopKeyNamesLocal = new String[] { };

            var stopNamesLocal = new String[] { };

            var stopKindsLocal = new RegistryValueKind[] { };

            // lRegStop entries whose RegKey equals this path, ignoring case, add exclusions.
            // IsStopThisOnly entries feed the local lists, which apply only at this level; the
            // others are merged into the lists passed down the recursion.
            if (lRegStop != null && lRegStop.Any())
            {
                var lcl = lRegStop.Where(r => r.RegKey.ToLowerInvariant() == path.ToLowerInvariant() && !r.IsStopThisOnly);
                var lclThis = lRegStop.Where(r => r.RegKey.ToLowerInvariant() == path.ToLowerInvariant() && r.IsStopThisOnly);
                if (lclThis.Any())
                {
                    stopKeysLocal = lclThis.Where(r => r.StopKeys != null).SelectMany(r => r.StopKeys).ToArray();
                    stopKeyNamesLocal = lclThis.Where(r => r.StopKeyNames != null).SelectMany(r => r.StopKeyNames).ToArray();
                    stopNamesLocal = lclThis.Where(r => r.StopNames != null).SelectMany(r => r.StopNames).ToArray();
                    stopKindsLocal = lclThis.Where(r => r.StopKinds != null).SelectMany(r => r.StopKinds).Distinct().ToArray();
                }
                if (lcl.Any())
                {
                    stopKeys = stopKeys.Union(lcl.Where(r => r.StopKeys != null).SelectMany(r => r.StopKeys)).ToArray();
                    stopKeyNames = stopKeyNames.Union(lcl.Where(r => r.StopKeyNames != null).SelectMany(r => r.StopKeyNames)).ToArray();
                    stopNames = stopNames.Union(lcl.Where(r => r.StopNames != null).SelectMany(r => r.StopNames)).ToArray();
                    stopKinds = stopKinds.Union(lcl.Where(r => r.StopKinds != null).SelectMany(r => r.StopKinds)).Distinct().ToArray();
                }
            }


            if (parent != null)
            {
                // The key's last path segment is tested against the key exclusions; a match skips
                // the whole key, values and subkeys.
                if (stopKeys.Union(stopKeysLocal).Select(s => s.ToLowerInvariant()).Contains(path.Split('\\').Last().ToLowerInvariant(), new CompareStopKey()))
                    return;
            }



            #endregion

            if (parent != null)
            {
                // Adds a RegistryPath node whose value is the path without the product's HKCU
                // registry prefix.
                var info = new SettingsInfoCollect(parent) { TypeSettings = parent.TypeSettings, TypeData = TypeData.RegistryPath, Value = path.Replace(ProductPathInfo.ProductPathInfo.HKCUProductRegistry, "") };

                #region Values key

                var error = String.Empty;
                // A key-name exclusion suppresses only this key's values; its subkeys below are
                // still walked. tempStopKeyNames carries the parent level's local key-name
                // exclusions down one level.
                if (!stopKeyNames.Union(stopKeyNamesLocal).Union(tempStopKeyNames).Select(s => s.ToLowerInvariant()).Contains(path.Split('\\').Last().ToLowerInvariant(), new CompareStopKey()))
                {
                    var resValues = HelperRegistry.GetAllValuesByPath(path, out error);
                    if (resValues != null)
                    {
                        foreach (var hrItem in resValues)
                        {
                            if (progressProcess != null)
                            {
                                if(!progressProcess.IsDoProgress())
                                    break;
                                progressProcess.Message = hrItem.RegKey;
                            }
                            // Each value is collected with the inherited and local name and kind
                            // exclusions combined.
                            CollectRegistryKey(info, hrItem, stopNames.Union(stopNamesLocal).ToArray(), stopKinds.Union(stopKindsLocal).ToArray());
                        }
                    }
                    else if (!String.IsNullOrWhiteSpace(error))
                    {
                        UDBR.Log.Instance.Write(error, TypeLogMessage.Error, TypeOrderLogMessage.Last);
                        Trace.TraceError(error);
                        // On a read error the node just created is dropped from the parent's
                        // children, and the subkeys are not visited.
                        parent.ChildrenInfo.Remove(info);
                        return;
                    }
                }

                #endregion

                #region SubKeys

                var resSubPaths = HelperRegistry.GetAllSubPathsByPath(path, out error);
                if (resSubPaths != null)
                {
                    foreach (var hrItem in resSubPaths)
                    {
                        if (progressProcess != null)
                        {
                            if (!progressProcess.IsDoProgress())
                                break;
                            progressProcess.Message = hrItem;
                        }
                        if (!stopKeys.Union(stopKeysLocal).Select(s => s.ToLowerInvariant()).Contains(hrItem.ToLowerInvariant(), new CompareStopKey()))
                        {
                            // The recursion passes no progressProcess, so only the top level
                            // reports progress and checks for cancellation. The local key-name
                            // exclusions go down only as tempStopKeyNames.
                            CollectRegistryPath(info, String.Format(@"{0}\{1}", path, hrItem), stopKeys, stopKeyNames, stopNames, stopKinds, lRegStop, stopKeyNamesLocal);
                        }
                    }
                }
                else if (!String.IsNullOrWhiteSpace(error))
                {
                    UDBR.Log.Instance.Write(error, TypeLogMessage.Error, TypeOrderLogMessage.Last);
                    Trace.TraceError(error);
                    parent.ChildrenInfo.Remove(info);
                    return;
                }

                #endregion
            }
        }

        public static void CollectFilesPath(SettingsInfoCollect parent, String path, String[] extensions, IProgressProcess progressProcess)
        {
            if (parent != null)
            {
                // A missing folder is logged as an error and adds no node.
                if (HelperFiles.IsDirectoryExist(path))
                {
                    var info = new SettingsInfoCollect(parent) { TypeSettings = parent.TypeSettings, TypeData = TypeData.PathFiles, Value = path, Name = HelperFiles.GetVirtualNamePathByPath(path) };
                    String[] files = null;
                    // An exception while listing leaves files null, so the folder node stays in
                    // the tree with no files.
                    try
                    {
                        files = HelperFiles.GetFilesPath(path, true, extensions, progressProcess);
                    }
                    catch (Exception)
                    {
                    }

                    if (files != null)
                    {
                        foreach (var item in files)
                        {
                            if (progressProcess != null)
                            {
                                if (!progressProcess.IsDoProgress())
                                    break;
                                progressProcess.Message = item;
                            }
                            // info is a PathFiles node, so CollectFile adds each file directly
                            // under it without an extra folder node.
                            CollectFile(info, item);
                        }
                    }
                }
                else
                {
                    var strLog = String.Format("({0}) Path not found: '{1}'", parent.TypeSettings, path);
                    UDBR.Log.Instance.Write(strLog, TypeLogMessage.Error, TypeOrderLogMessage.Last);
                    Trace.TraceError(strLog);
                }
            }
        }

        public static void CollectFile(SettingsInfoCollect parent, String fileName)
        {
            if (parent != null)
            {
                if (HelperFiles.IsFileExist(fileName))
                {
                    try
                    {
                        var fileInfo = new FileInfo(fileName);
                        // Hidden files are never collected.
                        if (!fileInfo.Attributes.HasFlag(FileAttributes.Hidden))
                        {
                            // A file collected on its own is wrapped in a PathFiles node for its
                            // directory, so every File node has a folder node as its parent.
                            if (parent.TypeData != TypeData.PathFiles)
                                parent = new SettingsInfoCollect(parent) { TypeSettings = parent.TypeSettings, TypeData = TypeData.PathFiles, Value = Path.GetDirectoryName(fileName), Name = HelperFiles.GetVirtualNamePathByPath(Path.GetDirectoryName(fileName)) };
                            var info = new SettingsInfoCollect(parent) { TypeSettings = parent.TypeSettings, TypeData = TypeData.File, Value = fileName, Name = HelperFiles.GetVirtualNamePathByPath(fileName) };
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // A missing file is logged as an error and adds nothing to the tree.
                    var strLog = String.Format("({0}) File '{1}' not found", parent.TypeSettings, fileName);
                    UDBR.Log.Instance.Write(strLog, TypeLogMessage.Error, TypeOrderLogMessage.Last);
                    Trace.TraceError(strLog);
                }
            }
        }


        /// <summary>
        /// Restores the selected categories from arhiveName. An optional pre-restore backup of the
        /// current state runs first, then each item's Restore in category order, then an optional
        /// data-updater run. The log is saved to logFile, or to a generated file in the Personal
        /// folder, and the result goes to ProgressProcess.Finished.
        /// </summary>
        public void RestoreSettings(IEnumerable<ISettingsCategory> lCatSettings, List<SettingsInfoCollect> userSettings, ProductSettingsInfo psiOfArchive, string arhiveName, string logFile = "")
        {
            Trace.TraceInformation("Restore started");
            var productInfo = ProductSettingsInfo.CurrentAppProductInfo();
            SelectedBaseType = 0;
            // A null IsSelected counts as unselected; only selected categories count toward the
            // "n/total" progress.
            CountBaseType = lCatSettings.Where(l => l.IsSelected != null && (bool)l.IsSelected).Count();
            SelectedSubType = 0;
            CountSubType = 1;
            var isDo = true;


            // The generated name uses the short date and time, with '.', ':' and '/' replaced by
            // '_' so the result is a valid file name.
            if (String.IsNullOrWhiteSpace(logFile))
                logFile =
                    Path.Combine(HelperFiles.GetPathByVirtualName(Environment.SpecialFolder.Personal),
                                 String.Format("{0}.log",
                                               String.Format("MCRestore-{0}-{1}", DateTime.Now.ToShortDateString(),
                                                             DateTime.Now.ToShortTimeString()).Replace('.', '_').
                                                   Replace(':', '_').Replace('/', '_')));

            // Clearing the shared log makes the saved log and the per-category error counts cover
            // only this restore.
            Log.IsWrite = true;
            Log.Logs.Clear();
            Log.Write(String.Format("{0} {1}", GetMessageStatusByMsgSource(MsgTypeSource.ArchiveCreated), psiOfArchive.CreateDateTime), TypeLogMessage.Info, TypeOrderLogMessage.Last);
            Log.Write(String.Format("{0} {1}", GetMessageStatusByMsgSource(MsgTypeSource.ArchiveVersion), psiOfArchive.FriendlyVersionName), TypeLogMessage.Info, TypeOrderLogMessage.Last);
            Log.Write(String.Format("{0} {1}", GetMessageStatusByMsgSource(MsgTypeSource.CurrentProduct), productInfo.FriendlyVersionName), TypeLogMessage.Info, TypeOrderLogMessage.Last);

            // resultRestore turns false only when the restore loop throws. isError marks errors in
            // a category or a failed pre-restore backup. resultBackup tracks the pre-restore
            // backup alone.
            var resultRestore = true;
            var isError = false;
            var resultBackup = true;

            var restorePathLog = string.Empty;
            var message = string.Empty;

            #region Create Backup of Settings
            // The pre-restore backup runs only when userSettings holds a CreateBackup entry whose
            // Value is true.
            if (isDo)
            if (userSettings.Any(us => us.TypeData == TypeData.CreateBackup && (bool)us.Value))
            {
                MainStepMessage = GetMessageStatusByMsgSource(MsgTypeSource.RunningBackup);
                SubStepMessage = GetMessageStatusByMsgSource(MsgTypeSource.CreateBackup);
                try
                {
                    // A non-blank CreateBackupPath entry sets the backup folder; without one, the
                    // Personal folder is used.
                    var filePath = userSettings.Any(us => us.TypeData == TypeData.CreateBackupPath && !string.IsNullOrWhiteSpace(us.Value.ToString()))
                        ? userSettings.First(us => us.TypeData == TypeData.CreateBackupPath && !string.IsNullOrWhiteSpace(us.Value.ToString())).Value.ToString()
                        : HelperFiles.GetPathByVirtualName(Environment.SpecialFolder.Personal);
                                        
                    var destinationArchivePath = Path.Combine(filePath, String.Format("BraraVex{0}_Version_{1}_(Build {2})_Backup-{3}.mcsettings",
                                                                               Environment.Is64BitProcess ? "64" : "",
                                                                               String.Format("{0}.{1}", ProductPathInfo.ProductPathInfo.ProductVersion.Split('.')[0], ProductPathInfo.ProductPathInfo.ProductVersion.Split('.')[1]),
                                                                               ProductPathInfo.ProductPathInfo.ProductVersion.Split('.')[2],
                                                                               DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss")));
                    // A hidden companion file with the same name and an .sts extension lists the
                    // selected categories for the external backup program. It is deleted once the
                    // program has finished.
                    var destinationArchivePath2 = destinationArchivePath.Replace(".mcsettings", ".sts");
                    var sInfo = new StringBuilder();
                    foreach (var catSetting in lCatSettings.Where(ci => ci.IsSelected != null && (bool) ci.IsSelected).OrderBy(l =>
                    {
                        var l1 = l as SettingsCategory;
                        return l1.CountAllParent;
                    }))
                    {
                        // Each line holds either a category's numeric type or, for Folder
                        // categories, the folder of the first Settings_Folder setting if that
                        // folder exists.
                        if (catSetting.TypeCategory != TypeCategory.Folder)
                            sInfo.AppendLine(((uint)catSetting.TypeCategory).ToString());
                        else if (catSetting.LSettings != null && catSetting.LSettings.Any())
                        {
                            var s = catSetting.LSettings.First() as Settings_Folder;
                            if (s != null)
                            {
                                var pFiles = s.PathFiles;
                                if (HelperFiles.IsDirectoryExist(pFiles))
                                    sInfo.AppendLine(pFiles);
                            }
                        }
                    }
                    File.WriteAllText(destinationArchivePath2, sInfo.ToString());
                    FileHelper.GrantAccess(destinationArchivePath2, true);
                    File.SetAttributes(destinationArchivePath2, FileAttributes.Hidden);

                    // Runs UserDataBackup.exe from the product folder without a window and waits
                    // for it to exit. The archive path and the category list go in /path and
                    // /cdtypes.
                    var pArch =
                        new Process
                            {
                                StartInfo =
                                    new ProcessStartInfo
                                        {
                                            FileName =
                                                Path.Combine(ProductPathInfo.ProductPathInfo.ProductPath,
                                                             "UserDataBackup.exe"),
                                            Arguments = String.Format("/path:\"{0}\" /cdtypes:\"{1}\"",
                                                                      destinationArchivePath, destinationArchivePath2),
                                            UseShellExecute = false,
                                            CreateNoWindow = true
                                        }
                            };
                    pArch.Start();
                    pArch.WaitForExit();

                    // Success is judged by the archive's existence and by its embedded
                    // MCBackup.log, not by the program's exit code.
                    if (File.Exists(destinationArchivePath))
                    {
                        var isError2 = false;
                        restorePathLog = Path.Combine(Path.GetTempPath(), String.Format("{0}.txt", Path.GetRandomFileName()));


                        // Logging is paused while extracting, so the extraction's own lines do not
                        // enter this restore's log.
                        Log.IsWrite = false;
                        var isLogRestored = RestoreFile("MCBackup.log", destinationArchivePath, restorePathLog, null,
                                        TypeSettings.None, null, false, true);
                        Log.IsWrite = true;
                        if (isLogRestored)
                        {
                            // Any log line containing "Error:" marks the backup as failed;
                            // restorePathLog then keeps the extracted log's path so it can be
                            // shown to the user.
                            if (File.ReadAllLines(restorePathLog).Any(l => l.Contains("Error:")))
                            {
                                isError2 = true;
                                Log.Write(
                                    String.Format("Backup log file contains errors: '{0}' ", destinationArchivePath),
                                    TypeLogMessage.Error, TypeOrderLogMessage.Last);
                            }
                        }
                        else
                        {
                            restorePathLog = String.Empty;
                            Log.Write(String.Format("Backup log file is not found: '{0}' ", destinationArchivePath),
                                      TypeLogMessage.Error, TypeOrderLogMessage.Last);
                            isError2 = true;
                        }

                        if (!isError2)
                        {
                            restorePathLog = String.Empty;
                            Log.Write(String.Format("Backup file completed: '{0}'", destinationArchivePath),
                                      TypeLogMessage.Info, TypeOrderLogMessage.Last);
                        }
                        else
                        {
                            resultBackup = false;
                        }
                    }
                    else
                    {
                        resultBackup = false;
                        message = GetMessageStatusByMsgSource(MsgTypeSource.BackupFileNotFound);
                        Log.Write(String.Format("Backup file is not found: '{0}' ", destinationArchivePath),
                                  TypeLogMessage.Error, TypeOrderLogMessage.Last);
                    }
                    File.Delete(destinationArchivePath2);
                }
                catch (Exception ex)
                {
                    resultBackup = false;
                    Log.Write(String.Format("Error reserving start: {0}", ex.Message), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                    Trace.TraceError("(SettingsManager) Restore Settings, Error reserving start: {0}, {1}", ex.Message, ex.StackTrace);
                }
            }
            // On a failed backup the user chooses whether to go on; No cancels. Either way isError
            // is set, so the restore cannot be reported as a full success.
            if (!resultBackup)
            {
                var result = CustomMessageBoxResult.None;
                // With no extracted log to show, a text message with the failure reason is shown;
                // otherwise the log file's path is passed to UserRequest.
                if (string.IsNullOrWhiteSpace(restorePathLog))
                {
                    result = ProgressProcess.UserRequest(
                        String.Format("{0} {1}\r\n{2}", GetMessageStatusByMsgSource(MsgTypeSource.BackupProcessError), message,
                                      GetMessageStatusByMsgSource(MsgTypeSource.ContinueRestoreProcedure)),
                        ProcessTitle, CustomMessageBoxButtons.YesNo, CustomMessageBoxImage.Warning,
                        CustomMessageBoxResult.No);
                    try
                    {
                        File.Delete(restorePathLog);
                    }
                    catch (Exception) { }
                }
                else
                    result = ProgressProcess.UserRequest(restorePathLog, ProcessTitle,
                                                         CustomMessageBoxButtons.YesNo,
                                                         CustomMessageBoxImage.Warning, CustomMessageBoxResult.No, 0);
                if (result == CustomMessageBoxResult.No)
                    ProgressProcess.CancelProgressCommand.Execute(true);
                isError = true;
            }
            #endregion
            #region Do Restore Settings
            try
            {
                
                if ((isDo = ProgressProcess.IsDoProgress()))
                {
                    // Categories follow the same CountAllParent order as the backup, and
                    // unselected or empty categories are skipped the same way.
                    foreach (var categoryCurrent in lCatSettings.OrderBy(l =>
                        {
                            var l1 = l as SettingsCategory;
                            return l1.CountAllParent;
                        }))
                    {
                        if ((isDo = ProgressProcess.IsDoProgress()))
                        {
                            if (categoryCurrent.IsSelected == null || ((!(bool)categoryCurrent.IsSelected) ||
                                categoryCurrent.LSettings == null || !categoryCurrent.LSettings.Any()))
                            {
                                if (categoryCurrent.LSettings != null && categoryCurrent.LSettings.Any())
                                    Log.Write(String.Format("Restore {0} skipped manually", categoryCurrent.Name),
                                              TypeLogMessage.Info, TypeOrderLogMessage.Last);
                                continue;
                            }
                            Log.Write(String.Format("Restore {0} started", categoryCurrent.Name), TypeLogMessage.Info,
                                      TypeOrderLogMessage.Last);
                            // Error entries logged before this category; compared afterwards to
                            // decide between the "completed successfully" and "has errors" lines.
                            var countErrors = Log.Logs.Where(l => l.TypeLogMessage == TypeLogMessage.Error).Count();


                            SelectedBaseType++;
                            MainStepMessage = String.Format("{0}/{1}: {2}", SelectedBaseType, CountBaseType,
                                                            categoryCurrent.Name);

                            #region runRestoreCoing

                            if (categoryCurrent.LSettings != null)
                            {
                                SelectedSubType = 0;
                                CountSubType = categoryCurrent.LSettings.Count;
                                SubStepMessage = String.Format("{0} {1}", GetMessageStatusByMsgSource(MsgTypeSource.Restore),
                                                               categoryCurrent.Name);
                                foreach (var item in categoryCurrent.LSettings.OrderBy(l => l.Order))
                                {
                                    if ((isDo = ProgressProcess.IsDoProgress()))
                                    {
                                        SelectedSubType++;
                                        SubStepMessage = String.Format("{0} {1}", GetMessageStatusByMsgSource(MsgTypeSource.Restore), item.Name);
                                        // Items of type ASCII run the data updater before their
                                        // own Restore.
                                        if (item.TypeSettings == TypeSettings.ASCII)
                                            RunDataUpdaterStep();
                                        // Each item restores itself from the archive and may add
                                        // overwrite or skip rules to userSettings, which all later
                                        // items then see.
                                        item.Restore(psiOfArchive, productInfo, userSettings, arhiveName, ProgressProcess);
                                    }
                                    else break;
                                }
                            }
                            #endregion

                            if (countErrors == Log.Logs.Where(l => l.TypeLogMessage == TypeLogMessage.Error).Count())
                                Log.Write(String.Format("Restore {0} completed successfully", categoryCurrent.Name), TypeLogMessage.Info, TypeOrderLogMessage.Last);
                            else
                            {
                                isError = true;
                                Log.Write(String.Format("Restore {0} has errors", categoryCurrent.Name), TypeLogMessage.Info, TypeOrderLogMessage.Last);
                            }
                        }
                        else break;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("(SettingsManager) Restore Settings - {0}, {1}", ex.Message, ex.StackTrace);
                resultRestore = false;
            }
            #endregion



            // After a restore that was not cancelled, a true InstrumentList or ASCII entry runs
            // the data updater once more. The ASCII mappings are cleared first only when no ASCII
            // entry is true.
            if (isDo)
            {
                ////Update ASCII databases
                if (userSettings.Any(us => (us.TypeSettings == TypeSettings.InstrumentList && us.Value != null && us.Value is bool && (bool)us.Value) ||
                    (us.TypeSettings == TypeSettings.ASCII && us.Value != null && us.Value is bool && (bool)us.Value)))
                {
                    ////Clear ASCII databases
                    if (!userSettings.Any(us => us.TypeSettings == TypeSettings.ASCII && us.Value != null && us.Value is bool && (bool)us.Value))
                    {
                        MainStepMessage = GetMessageStatusByMsgSource(MsgTypeSource.UpdatingAppDatabases);
                        SubStepMessage = GetMessageStatusByMsgSource(MsgTypeSource.ClearingASCIIData);
                        Settings_ASCII.ASCIIMappingClearAllSettings();
                    }

                    RunDataUpdaterStep();
                }
            }
            // The log is saved even after cancellation or failure, and logFile is passed to
            // Finished below.
            Log.Save(logFile);
            Log.IsWrite = false;
            Log.Logs.Clear();

            // Tri-state result: false when the restore loop threw, null when it finished with
            // errors, true when it finished cleanly.
            var resActionToResult = resultRestore ? isError ? null : (bool?)true : false;

            if ((isDo) && resActionToResult != null && (bool)resActionToResult)
            {
                if (userSettings.Any(us => us.TypeData == TypeData.RunApp && (bool)us.Value))
                {
                    var eventWait = new EventWaitHandle(false, EventResetMode.ManualReset,
                                             String.Format("{0}{1}", GUIDS.CLSID_Restore, TypeData.RunApp));
                }
            }
            // Reports the archive name and the log path along with the result and the cancellation
            // state.
            ProgressProcess.Finished(resActionToResult, isDo, new Dictionary<TypeData, object> { { TypeData.File, arhiveName }, { TypeData.Info, logFile } });
        }

        /// <summary>
        /// Shows the updater texts while DataUpdater.exe runs, then puts back the previous main and
        /// sub messages.
        /// </summary>
        public void RunDataUpdaterStep()
        {
            var st1 = MainStepMessage;
            var st2 = SubStepMessage;
            MainStepMessage = GetMessageStatusByMsgSource(MsgTypeSource.UpdatingAppDatabases);
            SubStepMessage = GetMessageStatusByMsgSource(MsgTypeSource.DataUpdaterStarted);
            RunDataUpdater();
            MainStepMessage = st1;
            SubStepMessage = st2;
        }

        /// <summary>
        /// Runs DataUpdater.exe from the product folder without a window and blocks until it exits.
        /// A start failure is logged as an error, not thrown.
        /// </summary>
        public static void RunDataUpdater()
        {
            try
            {
                var pDU =
                    new Process
                        {
                            StartInfo =
                                new ProcessStartInfo
                                    {
                                        FileName =
                                            Path.Combine(ProductPathInfo.ProductPathInfo.ProductPath, "DataUpdater.exe"),
                                        UseShellExecute = false,
                                        CreateNoWindow = true
                                    }
                        };
                pDU.Start();
                pDU.WaitForExit();
            }
            catch (Exception ex)
            {
                var err = String.Format("Error starting DataUpdater.exe - {0}", ex.Message);
                UDBR.Log.Instance.Write(err, TypeLogMessage.Error, TypeOrderLogMessage.Last);
                Trace.TraceError(err);
            }
        }

        public static bool RemoveRegistryPath(string path)
        {
            var error = string.Empty;
            var result = HelperRegistry.RemoveRegistryPath(path, out error);
            // The failure is logged only when the helper also returned error text; the helper's
            // result is returned either way.
            if (!result && !string.IsNullOrEmpty(error))
            {
                Trace.TraceError(error);
                UDBR.Log.Instance.Write(String.Format("Error remove registry path '{0}'", path), TypeLogMessage.Error, TypeOrderLogMessage.Last);
            }

            return result;
        }

        public static void RestoreRegistryPath(string path)
        {
            var error = string.Empty;
            // Only the error text is checked; any non-empty error is logged as a failed restore of
            // this key.
            HelperRegistry.GetKeyByPath(path, out error, true, true, false);
            if (!string.IsNullOrEmpty(error))
            {
                Trace.TraceError(error);
                UDBR.Log.Instance.Write(String.Format("Error restoring registry path '{0}'", path), TypeLogMessage.Error, TypeOrderLogMessage.Last);
            }
        }

        public static void RestoreRegistryKey(string path, string name, RegistryValueKind kind, object value)
        {
            var error = string.Empty;
            // Writes the value with the given kind; non-empty error text is logged, including the
            // value that could not be written.
            HelperRegistry.SetNameValueByPath(path, name, kind, value, out error);
            if (!string.IsNullOrEmpty(error))
            {
                Trace.TraceError(error);
                UDBR.Log.Instance.Write(String.Format("Error restoring registry key value '{0}' - ('{1}', '{2}')", path, name, value), TypeLogMessage.Error, TypeOrderLogMessage.Last);
            }
        }

        /// <summary>
        /// Same as the overload below, discarding whether the file was skipped.
        /// </summary>
        public static bool RestoreFile(string fileName, string arhiveName, string newPath, List<SettingsInfoCollect> userSettings = null, TypeSettings typeSettings = TypeSettings.None, IProgressProcess progressProcess = null, bool forceOverwrite = false, bool isTypeQuestions = true, bool isAlwaysBackup = false, bool isNotLock = false)
        {
            var _isSkiped = false;
            return RestoreFile(fileName, arhiveName, newPath, userSettings, typeSettings, progressProcess,
                               out _isSkiped, forceOverwrite, isTypeQuestions);
        }
        
        public static bool RestoreFile(string fileName, string arhiveName, string newPath, List<SettingsInfoCollect> userSettings, TypeSettings typeSettings, IProgressProcess progressProcess, out bool isSkiped, bool forceOverwrite = false, bool isTypeQuestions = true, bool isAlwaysBackup = false)
        {
            while (fileName.Contains(@"\\")) fileName = fileName.Replace(@"\\", @"\");
            // The loop above collapses repeated backslashes; a leading backslash then gets a
            // second one again, so "\\\\server\share" ends up as "\\server\share".
            if (fileName.StartsWith(@"\"))
                fileName = String.Format(@"\{0}", fileName);
            isSkiped = false;

            // A missing archive returns false without logging anything.
            if (HelperFiles.IsFileExist(arhiveName))
            {
                using (var zip = Package.Open(arhiveName, FileMode.Open, FileAccess.Read))
                {
                    // newPath may be a virtual path resolved to a real one. If it resolves to null
                    // or blank, fileName is used as the target, so the file goes back to its
                    // stored location.
                    newPath = HelperFiles.GetPathByVirtualNamePath(newPath);
                    if (newPath != null)
                    {
                        while (newPath.Contains(@"\\")) newPath = newPath.Replace(@"\\", @"\");
                        if (newPath.StartsWith(@"\"))
                            newPath = String.Format(@"\{0}", newPath);
                    }
                    // The part is found by fileName even when the target is another path, so
                    // fileName must contain the stored entry name.
                    return CopyFileArhiveToPath(SearchPart(zip, fileName), newPath != null && !string.IsNullOrWhiteSpace(newPath)? newPath : fileName, userSettings, typeSettings, progressProcess, out isSkiped, forceOverwrite, isTypeQuestions);
                }

            }
            else
                return false;
        }

        /// <summary>
        /// Writes partArhive to fileName. Existing files are kept or replaced according to the skip
        /// and replace rules in userSettings, or the user is asked. Returns true when the file was
        /// written or deliberately skipped, and false, with an error logged, otherwise.
        /// </summary>
        static bool CopyFileArhiveToPath(PackagePart partArhive, string fileName, List<SettingsInfoCollect> userSettings, TypeSettings typeSettings, IProgressProcess progressProcess, out bool isSkiped, bool isForcibly = false, bool isTypeQuestions = true)
        {
            isSkiped = false;
            if (partArhive != null && !String.IsNullOrWhiteSpace(fileName))
            {
                try
                {
                    var isAccess = true;
                    // If the target directory cannot be created, nothing is written and the file
                    // is reported as not restored.
                    if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                    {
                        try
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                            FileHelper.GrantAccess(Path.GetDirectoryName(fileName), true);
                        }
                        catch (Exception ex)
                        {
                            Trace.TraceError("CopyFileArhiveToPath CreateDirectory {0}", ex.Message);
                            isAccess = false;
                        }
                    }
                    if (isAccess)
                    {
                        if (!isForcibly && File.Exists(fileName))
                        {
                            // A FileSkip rule with "*" or with this file's extension skips the
                            // file without asking; a matching FileReplace rule overwrites it
                            // without asking.
                            if (userSettings.Any(us => (us.Value.ToString() == "*" || us.Value.ToString() == Path.GetExtension(fileName)) && us.TypeData == TypeData.FileSkip))
                            {
                                isSkiped = true;
                                UDBR.Log.Instance.Write(String.Format("({0}) File '{1}' skipped", typeSettings, fileName), TypeLogMessage.Info, TypeOrderLogMessage.Last);
                                return true;
                            }
                            else if (!userSettings.Any(us => (us.Value.ToString() == "*" || us.Value.ToString() == Path.GetExtension(fileName)) && us.TypeData == TypeData.FileReplace))
                            {
                                CustomMessageBoxResult res = CustomMessageBoxResult.No;
                                // isTypeQuestions picks the fuller set of answers. No is the
                                // default, and the box comes from progressProcess when given, or
                                // directly from CustomMessageBox otherwise.
                                if (progressProcess != null)
                                    res = progressProcess.UserRequest(String.Format(GetMessageStatusByMsgSource(MsgTypeSource.QuestAlreadyFileReplace), Path.GetFileName(fileName)), ProcessTitle, isTypeQuestions ? CustomMessageBoxButtons.YesYesToAllNoNoToAll : CustomMessageBoxButtons.YesNoToAll, CustomMessageBoxImage.Question, CustomMessageBoxResult.No);
                                else
                                    res = CustomMessageBox.Show(String.Format(GetMessageStatusByMsgSource(MsgTypeSource.QuestAlreadyFileReplace), Path.GetFileName(fileName)), ProcessTitle, isTypeQuestions ? CustomMessageBoxButtons.YesYesToAllNoNoToAll : CustomMessageBoxButtons.YesNoToAll, CustomMessageBoxImage.Question, CustomMessageBoxResult.No);
                                // The "to all" answers add a rule to userSettings, so later files
                                // with the same extension, or all files, are handled without
                                // asking. Yes and the YesToAll answers fall through to the write
                                // below.
                                switch (res)
                                {
                                    case CustomMessageBoxResult.No:
                                        {
                                            isSkiped = true;
                                            break;
                                        }
                                    case CustomMessageBoxResult.NoToAllCurrentExtention:
                                        {
                                            userSettings.Add(new SettingsInfoCollect { TypeData = TypeData.FileSkip, TypeSettings = typeSettings, Value = Path.GetExtension(fileName) });
                                            isSkiped = true;
                                            break;
                                        }
                                    case CustomMessageBoxResult.NoToAll:
                                        {
                                            userSettings.Add(new SettingsInfoCollect { TypeData = TypeData.FileSkip, TypeSettings = typeSettings, Value = "*" });
                                            isSkiped = true;
                                            break;
                                        }
                                    case CustomMessageBoxResult.YesToAll:
                                        {
                                            userSettings.Add(new SettingsInfoCollect { TypeData = TypeData.FileReplace, TypeSettings = typeSettings, Value = "*" });
                                            break;
                                        }
                                    case CustomMessageBoxResult.YesToAllCurrentExtention:
                                        {
                                            userSettings.Add(new SettingsInfoCollect { TypeData = TypeData.FileReplace, TypeSettings = typeSettings, Value = Path.GetExtension(fileName) });
                                            break;
                                        }
                                }
                                if (isSkiped)
                                {
                                    UDBR.Log.Instance.Write(String.Format("({0}) File '{1}' skipped", typeSettings, fileName), TypeLogMessage.Info, TypeOrderLogMessage.Last);
                                    return true;
                                }
                            }
                        }                            
                            using (Stream s = partArhive.GetStream(FileMode.Open, FileAccess.Read))
                            {
                                var fs = File.OpenWrite(fileName);
                                s.CopyTo(fs);
                                // OpenWrite does not truncate, so the length is cut to what was
                                // written. Replacing a 10 KB file with 4 KB of data would
                                // otherwise leave the old file's last 6 KB behind.
                                fs.SetLength(fs.Position);
                                fs.Close();
                                FileHelper.GrantAccess(fileName, true);
                                UDBR.Log.Instance.Write(String.Format("({0}) File '{1}' restored successfully", typeSettings, fileName), TypeLogMessage.Info, TypeOrderLogMessage.Last);
                                return true;
                            }
                    }
                }
                catch (Exception ex)
                {
                    // Only traced here; the "not restored" error line below is written for this
                    // case too.
                    Trace.TraceError("({0}) CopyFileArhiveToPath {1}", typeSettings, ex.Message); 
                }
            }
            UDBR.Log.Instance.Write(String.Format("({0}) File '{1}' not restored", typeSettings, fileName), TypeLogMessage.Error, TypeOrderLogMessage.Last);
            return false;
        }


        /// <summary>
        /// Turns each part URI back into a backslash path, for example "/Charts%5Ca.cht" into
        /// "\Charts\a.cht". Returns the first part whose name, with or without the leading
        /// backslash, occurs in fileName; with no match it logs an error and returns null.
        /// </summary>
        private static PackagePart SearchPart(Package zipPart, string fileName)
        {
            foreach (var prt in zipPart.GetParts())
            {
                var prtFile = Uri.UnescapeDataString(prt.Uri.OriginalString.Replace("/", @"\"));
                if (fileName.Contains(prtFile) || fileName.Contains(prtFile.TrimStart('\\')))
                {
                    return prt;
                }
            }
            UDBR.Log.Instance.Write(String.Format("File '{0}' not fond in the archive ", fileName), TypeLogMessage.Error, TypeOrderLogMessage.Last);
            return null;
        }
        #endregion

        /// <summary>
        /// Matches exclusion entries against names. x is the exclusion and y the candidate name.
        /// </summary>
        private class CompareStopKey : IEqualityComparer<String>
        {
            public bool Equals(string x, string y)
            {
                // An exclusion containing "==" matches only the same name once the "==" is
                // removed, ignoring case. Any other exclusion matches every name that contains it,
                // ignoring case. Null on either side never matches.
                if(x != null && y != null)
                    return x.Contains("==") ? x.ToLowerInvariant().Replace("==", "") == y.ToLowerInvariant() : y.ToLowerInvariant().Contains(x.ToLowerInvariant());
                return false;
            }

            public int GetHashCode(string codeh)
            {
                return codeh.GetHashCode();
            }

        }
    }
}
