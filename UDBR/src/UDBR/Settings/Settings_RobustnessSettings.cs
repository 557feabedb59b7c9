/*
 * Backs up and restores json files in the product's robustness data folder. Collect walks that
 * folder with a json filter and returns the tree only if it contains a file. Restore copies each
 * archived file back into the same folder by file name, with forceOverwrite off, and CanBeRestored
 * accepts any archive.
 */
using ProductPathInfo;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UDBR.Settings
{
    public class Settings_RobustnessSettings : SettingsBase
    {
        public Settings_RobustnessSettings(string name, bool isCalcWeight = true)
            : base(TypeSettings.RobustnessSettings, name, isCalcWeight) { }

        public Settings_RobustnessSettings(string name, SettingsInfoCollect arhiveSettings)
            : base(TypeSettings.RobustnessSettings, name, arhiveSettings) { }

        #region Collect and Restore Settings

        public override SettingsInfoCollect Collect(List<SettingsInfoCollect> userSettings, IProgressProcess progressProcess)
        {
            // A missing folder logs a warning and returns null; a folder with no matching files
            // returns null without a log entry.
            if (Directory.Exists(ProductPathInfo.ProductPathInfo.RobustnessDataPath))
            {
                var travelPath = new List<HelperFiles>()
                    {
                        new HelperFiles(TypeFiles.Path, ProductPathInfo.ProductPathInfo.RobustnessDataPath, new[] { "json" })
                    };

                var settingsInfo = SettingsManager.InfoCollect(travelPath: null,
                                                                travelFilePath: travelPath,
                                                                typeSettings: TypeSettings,
                                                                stopRegistryCollect: null,
                                                                progressProcess: progressProcess);

                var files = settingsInfo.GetAllList();
                var resultAny = files.Any(s => s.TypeData == TypeData.File);
                if (resultAny)
                    return settingsInfo;
            }
            else
            {
                var error = string.Format("({0}) Path '{1}' not found", TypeSettings, ProductPathInfo.ProductPathInfo.RobustnessDataPath);
                Log.Instance.Write(error, TypeLogMessage.Warning, TypeOrderLogMessage.Last);
            }

            return null;
        }

        public override void Restore(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, List<SettingsInfoCollect> userSettings, string arhiveName, IProgressProcess progressProcess)
        {
            string error = string.Empty;
            var result = CanBeRestored(psiFrom, psiTo, out error);
            if (result == null || result == true)
            {
                // ParentInfo is not read in this loop, so parent links are not set up first.
                var allFileItem = ArhiveSettings.GetAllList().Where(l => l.TypeData == TypeData.File);
                foreach (var item in allFileItem)
                {
                    // A cancelled progress stops the loop before the next file.
                    if (progressProcess != null &&
                        !progressProcess.IsDoProgress()) return;
                    var needRestart = false;
                    // The target keeps only the archived item's file name, so files from
                    // subfolders all land flat in the robustness folder. Example: an item named
                    // "sub\a.json" is restored to "<RobustnessDataPath>\a.json". Unlike the other
                    // file settings, forceOverwrite is off here.
                    SettingsManager.RestoreFile(item.Value.ToString(),
                                                arhiveName,
                                                Path.Combine(ProductPathInfo.ProductPathInfo.RobustnessDataPath, Path.GetFileName(item.Name)),
                                                userSettings,
                                                TypeSettings,
                                                progressProcess,
                                                out needRestart,
                                                forceOverwrite: false,
                                                isAlwaysBackup: true);
                }
            }
        }

        /// <summary>
        /// Always true: no platform or content check applies to these files.
        /// </summary>
        public override bool? CanBeRestored(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, out string error)
        {
            error = string.Empty;
            return true;
        }

        #endregion
    }
}
