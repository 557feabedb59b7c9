/*
 * Backs up and restores studies and dictionary files. Collect has an external utility in the
 * product folder export all studies to a temporary file, whose name and extension depend on
 * whether the product name contains "net". It archives that file together with the .tml files
 * under the application data path. The exported file's path is kept in _tempFile, so
 * GetIsFileCriticalError can flag it and Dispose can delete it. On restore, the studies file is
 * written to the user's documents folder and is then either imported by the utility or left for
 * manual import, while .tml files go back under the current application data path.
 */
using ProductPathInfo;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace UDBR.Settings
{
    public class Settings_Studies : SettingsBase
    {
        #region Properties

        public Settings_Studies(string name, bool isCalcWeight = true)
            : base(TypeSettings.Studies, name, isCalcWeight) { }

        public Settings_Studies(string name, SettingsInfoCollect arhiveSettings)
            : base(TypeSettings.Studies, name, arhiveSettings) { }

        #endregion

        #region Variables

        /// <summary>
        /// Set by Restore to the path of the restored studies file when the product name lacks
        /// "net" and no import is run. Being static, it is shared by all instances and holds the
        /// last such path.
        /// </summary>
        public static string NameFilePla { get; set; }

        /// <summary>
        /// Chosen by a case-insensitive check for "net" in the product name: such products get the
        /// .pln name and all others the .pla name. Restore finds the archived studies file by
        /// looking for this name in each item's path.
        /// </summary>
        public static string NameStudyFile
        {
            get
            {
                if (ProductPathInfo.ProductPathInfo.ProductName.ToLowerInvariant().Contains("net"))
                    return "StudiesBackupNet.pln";
                return "StudiesBackupStd.pla";
            }
        }

        // Контроллируем файл через первый этап наложения.
        // Без него не сможем наложить где был экспортирован со стороны ПО.
        private string _tempFile = string.Empty;

        #endregion

        #region Collect, Restore and Dispose Studies

        public override SettingsInfoCollect Collect(List<SettingsInfoCollect> userSettings, IProgressProcess progressProcess)
        {
            var file = string.Empty;

            bool res;

            // The product name picks the export route: an action-list config file for standard
            // products, or direct command-line arguments for net ones. If the export fails, null
            // is returned and the .tml files are not collected either.
            if (ProductPathInfo.ProductPathInfo.ProductName.ToLowerInvariant().Contains("net"))
                res = GetFileStudiesNet(out file);
            else
                res = GetFileStudiesStd(out file);

            if (!res)
                return null;

            // Recorded so GetIsFileCriticalError can match it and Dispose can delete it;
            // GetFileStudiesNet also sets the same value itself.
            _tempFile = file;

            // There are two roots: the exported file on its own, and the application data path
            // filtered to the tml extension.
            var travelPath = new List<HelperFiles>()
            {
                new HelperFiles(TypeFiles.File, file, null),
                new HelperFiles(TypeFiles.Path, ProductPathInfo.ProductPathInfo.ProductApplicationDataPath, new[] { "tml" }),
            };
            var settingsInfo = SettingsManager.InfoCollect(travelPath: null,
                                                            travelFilePath: travelPath,
                                                            typeSettings: TypeSettings,
                                                            stopRegistryCollect: null,
                                                            progressProcess: progressProcess);

            var files = settingsInfo.GetAllList();
            // Only File nodes count toward keeping the tree.
            var resultAny = files.Any(s => s.TypeData == TypeData.File);
            if (resultAny)
                return settingsInfo;

            return null;
        }

        /// <summary>
        /// Returns true only for the exported temporary file, so a problem with that file is
        /// treated as critical while problems with other files are not.
        /// </summary>
        public override bool GetIsFileCriticalError(string fileName)
        {
            // Для _tempFile делаем критическую ошибку, что бы понять, что он не сформировался.
            if (fileName == _tempFile)
                return true;
            return false;
        }

        public override void Restore(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, List<SettingsInfoCollect> userSettings, string arhiveName, IProgressProcess progressProcess)
        {
            string error = string.Empty;
            var result = CanBeRestored(psiFrom, psiTo, out error);
            // CanBeRestored here returns only true or false, so a product platform mismatch skips
            // the whole restore.
            if (result == null || result == true)
            {
                // Links parents, which the branches below read to place each file.
                ArhiveSettings.SetChildsParent();
                var allItem = ArhiveSettings.GetAllList();
                foreach (var item in allItem)
                {
                    if (progressProcess != null &&
                        !progressProcess.IsDoProgress()) return;

                    if (item.TypeData == TypeData.File)
                    {
                        // Это для того, что бы попадали дефолтные файлы, или файлы указанные пользователем.
                        // Если добавлять только ParentInfo.TypeData == TypeData.DefaultPath, то добавляется только дефолтная директория, а файлы добавленные руками уже нет.
                        if (item.ParentInfo != null)
                        {
                            // Восстановление файла *.pla, *.pln
                            if (item.Value.ToString().Contains(NameStudyFile))
                            {
                                // The studies file goes to the user's documents folder under a
                                // name built from the current day, month, year, hour and minute.
                                // Its extension is taken after the first dot of NameStudyFile, so
                                // "StudiesBackupNet.pln" gives "pln". Two restores within the same
                                // minute produce the same name.
                                var restoredFile = Path.Combine(HelperFiles.GetPathByVirtualName(Environment.SpecialFolder.Personal), String.Format("StudiesRestored-{0}_{1}_{2}-{3}_{4}.{5}", DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year, DateTime.Now.Hour, DateTime.Now.Minute, NameStudyFile.Split('.')[1]));
                                // The result decides whether an import is attempted; a failed copy
                                // leaves nothing to import.
                                var isRestored = SettingsManager.RestoreFile(item.Value.ToString(),
                                                arhiveName,
                                                restoredFile,
                                                userSettings,
                                                TypeSettings,
                                                progressProcess,
                                                forceOverwrite: true,
                                                isAlwaysBackup: true); // Делаем бэкап- всегда

                                if (isRestored)
                                {
                                    // Если продукт NET, дефолтный импорт не работает, можно попробовать использовать SEFUtility
                                    // ImporterUtility.exe не работает с /import
                                    if (ProductPathInfo.ProductPathInfo.ProductName.ToLowerInvariant().Contains("net"))
                                    {
                                        try
                                        {
                                            // Runs the utility from the product folder with
                                            // /import on the restored file, without a window, and
                                            // waits for it; the restored file is deleted once the
                                            // utility exits.
                                            var process = new Process
                                            {
                                                StartInfo = new ProcessStartInfo
                                                {
                                                    FileName = Path.Combine(ProductPathInfo.ProductPathInfo.ProductPath, "SEFUtility.exe"),
                                                    Arguments = string.Format("/import /path:\"{0}\"", restoredFile),
                                                    UseShellExecute = false,
                                                    CreateNoWindow = true,
                                                }
                                            };
                                            process.Start();
                                            process.WaitForExit();
                                            HelperFiles.DeleteFile(restoredFile);
                                        }
                                        catch (Exception e)
                                        {
                                            // A failure to start or wait for the utility is logged
                                            // and traced, and the restored file then stays in the
                                            // documents folder.
                                            var message = $"({TypeSettings}) Error starting SEFUtility.exe - {e.Message}";
                                            Log.Instance.Write(message, TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                            Trace.TraceError(message);
                                        }
                                    }
                                    else
                                    {
                                        // For other products no import is attempted: the path is
                                        // kept in NameFilePla, and an info message asks the user
                                        // to import the file by hand.
                                        NameFilePla = restoredFile;
                                        Log.Instance.Write($"({TypeSettings}) File '{restoredFile}' was restored successfully. Please import the file manually to have the studies restored.",
                                                                                                        TypeLogMessage.Info,
                                                                                                        TypeOrderLogMessage.Last);
                                    }
                                }
                            }
                            // Dictionary (*.tml)
                            else if (item.Value.ToString().ToLowerInvariant().Contains(".tml") && item.ParentInfo != null)
                            {
                                // Эта не та директория. Что-бы получить целиком исходную берем ParentInfo.ParentInfo - length соответствует.
                                // Что-бы пройти рекурсивно по всем родителям. Должно соответствовать одному из ПР. директории. На самом деле это не соблюдается.
                                var startDir = item.ParentInfo;
                                // Climbs from the file's folder while the parent is still a
                                // PathFiles node and stops at the topmost one. Example: for
                                // "C:\Old\AppData\dict\x.tml", with parents "C:\Old\AppData\dict"
                                // and "C:\Old\AppData" both PathFiles and a node of another type
                                // above them, startDir ends at "C:\Old\AppData".
                                while (startDir.ParentInfo != null &&
                                       startDir.ParentInfo.TypeData == TypeData.PathFiles)
                                {
                                    startDir = startDir.ParentInfo;
                                }

                                // Replaces that top folder with the current application data path
                                // and keeps the subfolders, so the example becomes
                                // "<ProductApplicationDataPath>\dict\x.tml".
                                var targetFile = item.Value.ToString().Replace(startDir.Value.ToString(), ProductPathInfo.ProductPathInfo.ProductApplicationDataPath);

                                // Rejects targets that resolve outside the application data path,
                                // logs them and continues with the next item.
                                if (!IsInsideFolder(ProductPathInfo.ProductPathInfo.ProductApplicationDataPath, targetFile))
                                {
                                    Log.Instance.Write(string.Format("({0}) Target path is outside of '{1}': '{2}'", TypeSettings, ProductPathInfo.ProductPathInfo.ProductApplicationDataPath, targetFile), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                    continue;
                                }

                                SettingsManager.RestoreFile(item.Value.ToString(),
                                    arhiveName,
                                    targetFile,
                                    userSettings,
                                    TypeSettings,
                                    progressProcess,
                                    forceOverwrite: true,
                                    isAlwaysBackup: true);
                            }
                        }
                        else
                            Log.Instance.Write(string.Format("({0}) Path info can not be found '{1}'", TypeSettings, item.Value.ToString()), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                    }
                }
            }
        }

        /// <summary>
        /// Works like the check in the OPT history settings: both paths are made absolute, the base
        /// gets one trailing separator, and they are compared by case-insensitive prefix. An empty
        /// base means the current directory, and any resolution error counts as outside.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string targetFile)
        {
            try
            {
                var basePath = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
                                   .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                var fullTarget = Path.GetFullPath(targetFile);
                return fullTarget.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Exports studies for standard products. It builds an action list with one Export action
        /// whose Destination is the temp file, writes the list to a temporary config file and
        /// passes that file's quoted path to the utility. Success means the export file exists
        /// after the utility exits; every other outcome logs an error, empties file and returns
        /// false.
        /// </summary>
        public bool GetFileStudiesStd(out string file)
        {
            var fileName = NameStudyFile;
            file = HelperFiles.GetTempFileByName(fileName);

            var sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            sb.AppendLine("<ActionsList>");
            sb.AppendLine("<Action Type=\"Export\" Sequence=\"1\" >");
            sb.AppendLine(String.Format("<ActionParameter Name=\"Destination\" Value=\"{0}\" />", file));
            sb.AppendLine("<ActionParameter Name=\"Flags\" Value=\"0\" />");
            sb.AppendLine("</Action>");
            sb.AppendLine("</ActionsList>");

            var path = string.Empty;
            // When the config file cannot be written, path holds the text that is logged as the
            // error.
            if (HelperFiles.CreateTextTempFile("StudiesConfig.xml", sb.ToString(), out path))
            {
                try
                {
                    var process = new Process
                    {
                        StartInfo = new ProcessStartInfo
                        {
                            FileName = Path.Combine(ProductPathInfo.ProductPathInfo.ProductPath, "SEFUtility.exe"),
                            Arguments = string.Format("\"{0}\"", path),
                            UseShellExecute = false,
                            CreateNoWindow = true,
                        }
                    };
                    process.Start();
                    process.WaitForExit();
                    // The config file is removed once the utility exits, before the export file is
                    // checked.
                    HelperFiles.DeleteFile(path);
                    if (HelperFiles.IsFileExist(file))
                        return true;
                }
                catch (Exception e)
                {
                    var exMessage = String.Format("({0}) {1}", TypeSettings.ToString(), e.Message);
                    Log.Instance.Write(exMessage, TypeLogMessage.Error, TypeOrderLogMessage.Last);
                    Trace.TraceError(exMessage);
                }
            }
            else
            {
                var error = String.Format("({0}) {1}", TypeSettings.ToString(), path);
                Log.Instance.Write(error, TypeLogMessage.Error, TypeOrderLogMessage.Last);
            }

            var errorMessage = string.Format("({0}) File '{1}' cannot be created.", TypeSettings.ToString(), file);
            Log.Instance.Write(errorMessage, TypeLogMessage.Error, TypeOrderLogMessage.Last);

            file = String.Empty;
            return false;
        }

        /// <summary>
        /// Exports studies for net products by passing /export and the target path straight to the
        /// utility, waiting for it to exit and then checking that the file exists. On success it
        /// also records the file in _tempFile. On failure it empties file and returns false, and it
        /// writes a log entry only if an exception was thrown.
        /// </summary>
        public bool GetFileStudiesNet(out string file)
        {
            var fileName = NameStudyFile;
            file = HelperFiles.GetTempFileByName(fileName);
            try
            {
                var process = new Process
                {
                    StartInfo = new ProcessStartInfo
                    {
                        FileName = Path.Combine(ProductPathInfo.ProductPathInfo.ProductPath, "SEFUtility.exe"),
                        Arguments = string.Format("/export /path:\"{0}\"", file),
                        UseShellExecute = false,
                        CreateNoWindow = true,
                    }
                };
                process.Start();
                process.WaitForExit();
                if (HelperFiles.IsFileExist(file))
                {
                    _tempFile = file;
                    return true;
                }
            }
            catch (Exception e)
            {
                var exMessage = String.Format("({0}) {1}", TypeSettings.ToString(), e.Message);
                Log.Instance.Write(exMessage, TypeLogMessage.Error, TypeOrderLogMessage.Last);
                Trace.TraceError(exMessage);
            }

            file = String.Empty;
            return false;
        }


        /// <summary>
        /// Compares Platform rather than BytePlatform, so archives from another product platform
        /// are refused. It returns only true or false and fills the error only when that message is
        /// registered.
        /// </summary>
        public override bool? CanBeRestored(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, out string error)
        {
            error = string.Empty;
            if (psiFrom.Platform != psiTo.Platform)
            {
                if (RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.PlatformProduct))
                    error = String.Format("{0}: {1}", Name, RestoredErrorsHelper.Errors[TypeRestoredError.PlatformProduct]);
            }

            return psiFrom.Platform == psiTo.Platform;
        }
        /// <summary>
        /// Deletes the exported temporary file, if one was recorded, before the base cleanup runs.
        /// </summary>
        public override void Dispose()
        {
            if (!String.IsNullOrWhiteSpace(_tempFile))
                HelperFiles.DeleteFile(_tempFile);

            base.Dispose();
        }

        #endregion
    }
}
