/*
 * Backs up and restores the product's settings under the HKCUProductRegistry key. Collect walks
 * that key, skipping the branches listed in StopCollect plus those loaded from configuration, and
 * keeps the tree only if the root has children. Restore recreates each archived path and value
 * under the current product's key, so an archive collected elsewhere is written into this
 * installation.
 */
using ProductPathInfo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace UDBR.Settings
{
    public class Settings_Registry : SettingsBase
    {
        public Settings_Registry(string name, bool isCalcWeight = true)
            : base(TypeSettings.Registry, name, isCalcWeight) { }

        public Settings_Registry(string name, SettingsInfoCollect arhiveSettings)
            : base(TypeSettings.Registry, name, arhiveSettings) { }

        #region Collect and Restore Settings
        #region StopCollect

        /// <summary>
        /// Builds a new list on every read. The root rule names subkeys and two value names to stop
        /// at the product key itself, and each of the other two rules names a single subkey under
        /// its own branch.
        /// </summary>
        private static List<HelperRegistry> StopCollect
        {
            get
            {
                var res = new List<HelperRegistry>();

                res.Add(new HelperRegistry(ProductPathInfo.ProductPathInfo.HKCUProductRegistry, null, null)
                {
                    IsStopThisOnly = true,
                    StopKeys = new[] { 
                        "Datafeeds==",
                        "LMAX==" ,
                        "Installer==" ,
                        "rums==" ,
                        "CurrencyConverter==" ,
                        "MemoryMonitor==" ,
                        "Shaper==" ,
                        "Storage==" ,
                        "Trade Bar==" ,
                        "BugSlayer==" ,
                        "AlertFactory==",
                        "{",
                    },
                    StopNames = new[] {
                        "CurrentStudiesLocation",
                        "RootDirectory"
                    }
                });

                res.Add(new HelperRegistry($"{ProductPathInfo.ProductPathInfo.HKCUProductRegistry}\\TraderServer", null, null)
                {
                    IsStopThisOnly = true,
                    StopKeys = new[] { "Systems" }
                });

                res.Add(new HelperRegistry($"{ProductPathInfo.ProductPathInfo.HKCUProductRegistry}\\Power Language", null, null)
                {
                    IsStopThisOnly = true,
                    StopKeys = new[] { "Key Store" }
                });

                return res;
            }
        }

        #endregion

        public override SettingsInfoCollect Collect(List<SettingsInfoCollect> userSettings, IProgressProcess progressProcess)
        {
            var configTravelPath = HelperRegistry.LoadConfig();
            // The product key is the only root; Union merges these fixed stop rules with the
            // configured ones and drops any that compare equal.
            var settingsInfo = SettingsManager.InfoCollect(new List<HelperRegistry>() { new HelperRegistry(ProductPathInfo.ProductPathInfo.HKCUProductRegistry, null, null) },
                                                           typeSettings: TypeSettings.Registry,
                                                           stopRegistryCollect: StopCollect.Union(configTravelPath),
                                                           progressProcess: progressProcess);

            // A null or empty child list yields null, so an empty tree is never returned.
            if (settingsInfo.ChildrenInfo != null && settingsInfo.ChildrenInfo.Any())
                return settingsInfo;

            return null;
        }

        public override void Restore(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, List<SettingsInfoCollect> userSettings, string arhiveName, IProgressProcess progressProcess)
        {
            string error = string.Empty;
            var result = CanBeRestored(psiFrom, psiTo, out error);
            // CanBeRestored here returns only true or null, so this always proceeds; null only
            // signals that the archive has no registry paths.
            if (result == null || result == true)
            {
                // Links each item to its parent, which the RegistryKey branch checks below.
                ArhiveSettings.SetChildsParent();
                var allItem = ArhiveSettings.GetAllList();
                foreach (var item in allItem)
                {
                    // Cancelling stops the loop, and values already written stay.
                    if (progressProcess != null &&
                        !progressProcess.IsDoProgress()) return;

                    // Stored paths are appended directly to the current product key, with no
                    // separator added. A value is restored only when its parent is a RegistryPath
                    // node, and it is written under that parent's path; any other value is logged
                    // as an error and skipped.
                    if (item.TypeData == TypeData.RegistryPath)
                    {
                        // путь всегда берется из текущего продукта.
                        SettingsManager.RestoreRegistryPath(string.Format("{0}{1}", ProductPathInfo.ProductPathInfo.HKCUProductRegistry, item.Value.ToString()));
                    }
                    else if (item.TypeData == TypeData.RegistryKey)
                    {
                        // путь всегда берется из текущего продукта.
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
        /// Returns null, not false, when the archive holds no RegistryPath node, and fills the
        /// error only if that message is registered; otherwise it returns true. No platform check
        /// is made.
        /// </summary>
        public override bool? CanBeRestored(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, out string error)
        {
            error = string.Empty;

            bool? result = true;

            ArhiveSettings.SetChildsParent();

            var resultAny = ArhiveSettings.GetAllList().Any(s => s.TypeData == TypeData.RegistryPath);
            if (!resultAny)
            {
                if (RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.NotSettingsRegistry))
                    error = String.Format("{0}: {1}", Name, RestoredErrorsHelper.Errors[TypeRestoredError.NotSettingsRegistry]);
                result = null;
            }

            return result;
        }

        #endregion
    }
}
