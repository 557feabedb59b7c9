/*
 * Backs up and restores three fixed branches of the HKCUProductRegistry key: MemoryMonitor, Shaper
 * and Storage. Collect checks each branch, logs a warning for any that is missing and walks only
 * those present, returning null when none exist or the walk finds nothing. Restore mirrors the
 * general registry settings, rebuilding paths and values under the current product key, but
 * CanBeRestored first requires a matching byte platform. The same three names appear among the
 * stop keys of the general registry settings.
 */
using ProductPathInfo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace UDBR.Settings
{
    public class Settings_RegistryPlatform : SettingsBase
    {
        public Settings_RegistryPlatform(string name, bool isCalcWeight = true)
            : base(TypeSettings.RegistryPlatform, name, isCalcWeight) { }

        public Settings_RegistryPlatform(string name, SettingsInfoCollect arhiveSettings)
            : base(TypeSettings.RegistryPlatform, name, arhiveSettings) { }

        #region Collect and Restore Settings

        public override SettingsInfoCollect Collect(List<SettingsInfoCollect> userSettings, IProgressProcess progressProcess)
        {
            var memoryMonitor = string.Format("{0}\\MemoryMonitor", ProductPathInfo.ProductPathInfo.HKCUProductRegistry);
            var shaper = string.Format("{0}\\Shaper", ProductPathInfo.ProductPathInfo.HKCUProductRegistry);
            var storage = string.Format("{0}\\Storage", ProductPathInfo.ProductPathInfo.HKCUProductRegistry);

            var travelPath = new List<HelperRegistry>();

            var errorCriticalMessage = string.Empty;
            // A null key means the branch is left out and the lookup's message is logged as a
            // warning; errorCriticalMessage is overwritten by each of the three checks.
            if (HelperRegistry.GetKeyByPath(memoryMonitor, out errorCriticalMessage, false, false, false) == null)
                Log.Instance.Write(String.Format("({0}) {1}", TypeSettings, errorCriticalMessage), TypeLogMessage.Warning, TypeOrderLogMessage.Last);
            else
                travelPath.Add(new HelperRegistry(memoryMonitor, null, null));
            if (HelperRegistry.GetKeyByPath(shaper, out errorCriticalMessage, false, false, false) == null)
                Log.Instance.Write(String.Format("({0}) {1}", TypeSettings, errorCriticalMessage), TypeLogMessage.Warning, TypeOrderLogMessage.Last);
            else
                travelPath.Add(new HelperRegistry(shaper, null, null));
            if (HelperRegistry.GetKeyByPath(storage, out errorCriticalMessage, false, false, false) == null)
                Log.Instance.Write(String.Format("({0}) {1}", TypeSettings, errorCriticalMessage), TypeLogMessage.Warning, TypeOrderLogMessage.Last);
            else
                travelPath.Add(new HelperRegistry(storage, null, null));

            // With no branch present, the walk is skipped and null is returned.
            if (travelPath.Any())
            {
                // No stop rules are passed here.
                var settingsInfo = SettingsManager.InfoCollect(travelPath: travelPath,
                                                typeSettings: TypeSettings.RegistryPlatform,
                                                progressProcess: progressProcess);

                if (settingsInfo.ChildrenInfo != null && settingsInfo.ChildrenInfo.Any())
                    return settingsInfo;
            }

            return null;
        }

        public override void Restore(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, List<SettingsInfoCollect> userSettings, string arhiveName, IProgressProcess progressProcess)
        {
            string error = string.Empty;
            var result = CanBeRestored(psiFrom, psiTo, out error);
            // Runs on true or null; a byte platform mismatch returns false and blocks the restore.
            if (result == null || result == true)
            {
                ArhiveSettings.SetChildsParent();
                var allItem = ArhiveSettings.GetAllList();
                foreach (var item in allItem)
                {
                    // Cancellation ends the loop, and anything already written stays.
                    if (progressProcess != null &&
                        !progressProcess.IsDoProgress()) return;

                    if (item.TypeData == TypeData.RegistryPath)
                    {
                        // The stored relative path is appended to the current product's key, so
                        // values land in this installation no matter where they were collected.
                        SettingsManager.RestoreRegistryPath(string.Format("{0}{1}", ProductPathInfo.ProductPathInfo.HKCUProductRegistry, item.Value.ToString()));
                    }
                    else if (item.TypeData == TypeData.RegistryKey)
                    {
                        // A value is written only under a parent RegistryPath node; values without
                        // one are logged as errors and skipped.
                        if (item.ParentInfo != null && item.ParentInfo.TypeData == TypeData.RegistryPath)
                            SettingsManager.RestoreRegistryKey(string.Format("{0}{1}", ProductPathInfo.ProductPathInfo.HKCUProductRegistry, item.ParentInfo.Value.ToString()),
                                                               item.Name,
                                                               item.RegistryKeySubType,
                                                               item.Value);
                        else
                            Log.Instance.Write(String.Format("({0}) RegistryPath can not be found, RegistryKey ({1} - {2})", TypeSettings, item.Name, item.Value),
                                               TypeLogMessage.Error,
                                               TypeOrderLogMessage.Last);
                    }
                }
            }
        }

        /// <summary>
        /// Has three outcomes: false when the byte platforms differ, with the platform message if
        /// one is registered; null when they match but the archive has no RegistryPath node; true
        /// otherwise. Example: matching platforms and an archive holding values but no paths give
        /// null, which Restore still accepts.
        /// </summary>
        public override bool? CanBeRestored(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, out string error)
        {
            error = string.Empty;

            bool? result = psiFrom.BytePlatform == psiTo.BytePlatform;

            if (result == true)
            {
                ArhiveSettings.SetChildsParent();

                var resultAny = ArhiveSettings.GetAllList().Any(s => s.TypeData == TypeData.RegistryPath);
                if (!resultAny)
                {
                    if (RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.NotSettingsRegistry))
                        error = String.Format("{0}: {1}", Name, RestoredErrorsHelper.Errors[TypeRestoredError.NotSettingsRegistry]);
                    result = null;
                }
            }
            else if (RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.Platform))
                error = String.Format("{0}: {1}", Name, RestoredErrorsHelper.Errors[TypeRestoredError.Platform]);

            return result;
        }

        #endregion
    }
}
