/*
 * Backs up and restores the folder at the product's OPT data path. Collect walks that folder into
 * a settings tree and keeps the tree only if it holds at least one file. Restore first checks the
 * byte platform through CanBeRestored. When the user chose a folder other than the current one, it
 * stores that folder under the HKLMProductRegistry key, either in this process or through an
 * elevated second run of the product application for users who are neither administrators nor
 * power users. It then copies each archived file beneath the chosen or default folder, skipping
 * any whose resolved path leaves that folder.
 */
using ProductPathInfo;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using System.Security.Principal;
using SimplesNET;

namespace UDBR.Settings
{
    public class Settings_OPTHistory : SettingsBase
    {
        public Settings_OPTHistory(string name, bool isCalcWeight = true)
            : base(TypeSettings.OPTHistory, name, isCalcWeight) { }

        /// <summary>
        /// Takes an archived settings tree for the restore side; both constructors fix the settings
        /// type to OPTHistory.
        /// </summary>
        public Settings_OPTHistory(string name, SettingsInfoCollect arhiveSettings)
            : base(TypeSettings.OPTHistory, name, arhiveSettings) { }

        #region Collect and Restore Settings

        public override SettingsInfoCollect Collect(List<SettingsInfoCollect> userSettings, IProgressProcess progressProcess)
        {
            // A missing folder is logged as a warning and yields null; an existing folder with no
            // files also yields null, but logs nothing.
            if (Directory.Exists(ProductPathInfo.ProductPathInfo.OPTDataPath))
            {
                // The folder is the only root and has a null filter list, whereas the other
                // file-based settings pass an extension such as json.
                var travelPath = new List<HelperFiles>()
                    {
                        new HelperFiles(TypeFiles.Path, ProductPathInfo.ProductPathInfo.OPTDataPath, null)
                    };

                var settingsInfo = SettingsManager.InfoCollect(travelPath: null,
                                                                travelFilePath: travelPath,
                                                                typeSettings: TypeSettings,
                                                                stopRegistryCollect: null,
                                                                progressProcess: progressProcess);

                var files = settingsInfo.GetAllList();
                // Only File nodes count, so a tree with nothing but folder entries is treated as
                // empty.
                var resultAny = files.Any(s => s.TypeData == TypeData.File);
                if (resultAny)
                    return settingsInfo;
            }
            else
            {
                var error = string.Format("({0}) Path '{1}' not found", TypeSettings, ProductPathInfo.ProductPathInfo.OPTDataPath);
                Log.Instance.Write(error, TypeLogMessage.Warning, TypeOrderLogMessage.Last);
            }
            return null;
        }

        public override void Restore(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, List<SettingsInfoCollect> userSettings, string arhiveName, IProgressProcess progressProcess)
        {
            string error = string.Empty;
            // CanBeRestored here returns only true or false, so a platform mismatch skips the
            // whole restore.
            var result = CanBeRestored(psiFrom, psiTo, out error);
            if (result == null || result == true)
            {
                // Runs before ParentInfo is read in the file loop below, which needs it to rebuild
                // relative paths.
                ArhiveSettings.SetChildsParent();

                var allFileItem = ArhiveSettings.GetAllList().Where(l => l.TypeData == TypeData.File);

                // The user's chosen data folder, if any; SingleOrDefault throws when more than one
                // OPTDataPath entry exists, and this call sits outside the try block.
                var userPathData = userSettings.SingleOrDefault(us => us.TypeData == TypeData.OPTDataPath);

                // Cleared when the registry step throws; that skips every file copy below.
                var isCorrectSettings = true;
                try
                {
                    // Registry work happens only when the user picked a folder that differs from
                    // the current OPT data path; with no choice, or the same folder, the files go
                    // straight to the default location.
                    if (userPathData != null &&
                       userPathData.Value.ToString() != ProductPathInfo.ProductPathInfo.OPTDataPath)
                    {
                        // Elevation is considered only when a progress reporter is present;
                        // without one, the registry value is written directly in this process.
                        if (progressProcess != null)
                        {
                            using (var identity = WindowsIdentity.GetCurrent())
                            {
                                var principal = new WindowsPrincipal(identity);
                                // Users in neither role do not write the registry value here; the
                                // work goes to an elevated run of the product application instead.
                                if (!principal.IsInRole(WindowsBuiltInRole.Administrator) &&
                                    !principal.IsInRole(WindowsBuiltInRole.PowerUser))
                                {
                                    // A random file name in the temp folder, passed as the child's
                                    // log path and read back after the child exits.
                                    var tempPath = Path.Combine(Path.GetTempPath(), string.Format("{0}", Path.GetRandomFileName()));

                                    var errorCreateProcess = string.Empty;

                                    // The arguments name the archive, this settings type as its
                                    // numeric value and the log path; /typedata is appended only
                                    // when the user's folder entry has weight zero.
                                    var args = string.Format("/isadmin:1 /path:\"{0}\" /restutil:{1} /logpath:\"{2}\"", arhiveName, (uint)TypeSettings, tempPath);

                                    if (userPathData.Weight == 0)
                                        args += string.Format(" /typedata:\"{0}\"", (uint)TypeData.OPTDataPath);

                                    var process = HelperProcess.CreateElevatedProcessRunAs(ProductPathInfo.ProductPathInfo.ProductApplicationName,
                                                                                           args,
                                                                                           out errorCreateProcess);

                                    if (process != null)
                                    {
                                        try
                                        {
                                            // Blocks until the child finishes, so its log is
                                            // complete before it is merged and deleted.
                                            process.WaitForExit();
                                            if (File.Exists(tempPath))
                                            {
                                                // Merges the child's log into this one; a missing
                                                // log file is reported as an error instead.
                                                Log.Instance.LoadReadFormat(tempPath);
                                                File.Delete(tempPath);
                                            }
                                            else
                                            {
                                                Log.Instance.Write(String.Format("({0}) '{1}'", TypeSettings, "Can not be found log file from elevated process."),
                                                                                                TypeLogMessage.Error,
                                                                                                TypeOrderLogMessage.Last);
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            Log.Instance.Write(String.Format("({0}) '{1}'", TypeSettings, e.Message),
                                                                                                TypeLogMessage.Error,
                                                                                                TypeOrderLogMessage.Last);
                                        }
                                    }
                                    else
                                    {
                                        Log.Instance.Write(String.Format("({0}) '{1}'", TypeSettings, errorCreateProcess),
                                                                                                TypeLogMessage.Error,
                                                                                                TypeOrderLogMessage.Last);
                                    }
                                    // Returns in every elevated case, whether it succeeded or
                                    // failed, so neither the registry write nor the file loop
                                    // below runs in this process.
                                    return;
                                }
                            }
                        }

                        // Stores the user's folder as a string value under the HKLMProductRegistry
                        // key, for administrators, power users and calls made without a progress
                        // reporter.
                        SettingsManager.RestoreRegistryKey(ProductPathInfo.ProductPathInfo.HKLMProductRegistry,
                                                            "TradingCenterLogsPath",
                                                            RegistryValueKind.String,
                                                            userPathData.Value);
                    }
                }
                catch (Exception e)
                {
                    Log.Instance.Write(String.Format("({0}) {1}", TypeSettings, e.Message), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                    isCorrectSettings = false;
                }

                if (isCorrectSettings)
                {
                    foreach (var item in allFileItem)
                    {
                        // A cancelled progress ends the restore at once, and files already copied
                        // stay in place.
                        if (progressProcess != null &&
                            !progressProcess.IsDoProgress()) return;

                        if (item.ParentInfo != null)
                        {
                            // The target is the chosen or default folder plus the file's path with
                            // its parent's path removed. Example: archived "C:\Old\OPT\logs\a.txt"
                            // under parent "C:\Old\OPT", with chosen folder "D:\New", gives
                            // "D:\New\\logs\a.txt", and the loop below collapses the doubled
                            // separator to "D:\New\logs\a.txt".
                            var targetFile = string.Format("{0}\\{1}",
                                                            userPathData != null ? userPathData.Value.ToString() : ProductPathInfo.ProductPathInfo.OPTDataPath,
                                                            item.Value.ToString().Replace(item.ParentInfo.Value.ToString(), ""));

                            while (targetFile.Contains("\\\\")) targetFile = targetFile.Replace("\\\\", "\\");

                            var baseFolder = userPathData != null ? userPathData.Value.ToString() : ProductPathInfo.ProductPathInfo.OPTDataPath;
                            // Rejects targets that resolve outside the base folder, for instance
                            // through ".." segments in the archived path; each one is logged and
                            // the loop moves on to the next file.
                            if (!IsInsideFolder(baseFolder, targetFile))
                            {
                                Log.Instance.Write(string.Format("({0}) Target path is outside of '{1}': '{2}'", TypeSettings, baseFolder, targetFile), TypeLogMessage.Error, TypeOrderLogMessage.Last);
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
                        else
                            Log.Instance.Write(string.Format("({0}) Path info can not be found '{1}'", TypeSettings, item.Value.ToString()), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves both paths to absolute form and checks for a case-insensitive prefix match. The
        /// base gets exactly one trailing separator, so "C:\Data" does not accept "C:\Data2\x". An
        /// empty base means the current directory, and any exception from path resolution counts as
        /// outside.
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
        /// Never returns null: the archive must come from the same byte platform as the target, and
        /// on a mismatch the error is filled only if a platform message is registered.
        /// </summary>
        public override bool? CanBeRestored(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, out string error)
        {
            error = string.Empty;
            if (psiFrom.BytePlatform != psiTo.BytePlatform)
            {
                if (RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.Platform))
                    error = String.Format("{0}: {1}", Name, RestoredErrorsHelper.Errors[TypeRestoredError.Platform]);
            }

            return psiFrom.BytePlatform == psiTo.BytePlatform;
        }

        #endregion
    }
}
