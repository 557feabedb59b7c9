/*
 * Collects the Key Store and rums subkeys under the product's HKCU registry key and restores them.
 * Restore walks the flattened archive. The first rums path entry and the first Key Store path
 * entry each remove the existing subtree before paths are recreated. Key entries are written under
 * their parent path unless removal of that subtree failed. When the platforms differ and the
 * target is "NET", rums data is skipped. CanBeRestored returns null for cross-platform archives
 * not from "NET" and for archives without registry paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UDBR.Settings
{
    /// <summary>
    /// Дополнительные настройки
    /// </summary>
    public class Settings_AddOns : SettingsBase
    {
        #region Public fields
        #endregion

        #region Public constructors
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="name">Наименование</param>
        /// <param name="isCalcWeight">Расчитывать ли вес настроек. для дочерних не включать</param>
        public Settings_AddOns(string name, bool isCalcWeight = true)
            : base(UDBR.TypeSettings.AddOns, name, isCalcWeight)
        {
        }

        public Settings_AddOns(string name, SettingsInfoCollect arhiveSettings)
            : base(UDBR.TypeSettings.AddOns, name, arhiveSettings)
        {
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Сбор настроек
        /// </summary>
        /// <returns></returns>
        public override SettingsInfoCollect Collect(List<SettingsInfoCollect> userSettings, IProgressProcess progressProcess)
        {
            List<HelperRegistry> settingsItems = new List<HelperRegistry>();

            string error = string.Empty;
            string registryKeyString = string.Format("{0}\\Power Language\\Key Store", ProductPathInfo.ProductPathInfo.HKCUProductRegistry);
            // A missing key is logged as a warning and left out; the other key can still be
            // collected.
            if (HelperRegistry.GetKeyByPath(registryKeyString, out error, false, false, false) == null)
            {
                Log.Instance.Write(string.Format("({0}) {1}", this.TypeSettings, error), TypeLogMessage.Warning, TypeOrderLogMessage.Last);
            }
            else
            {
                settingsItems.Add(new HelperRegistry(registryKeyString));
            }
            registryKeyString = string.Format("{0}\\rums", ProductPathInfo.ProductPathInfo.HKCUProductRegistry);
            if (HelperRegistry.GetKeyByPath(registryKeyString, out error, false, false, false) == null)
            {
                Log.Instance.Write(string.Format("({0}) {1}", this.TypeSettings, error), TypeLogMessage.Warning, TypeOrderLogMessage.Last);
            }
            else
            {
                settingsItems.Add(new HelperRegistry(registryKeyString));
            }

            // Null when neither key exists or when InfoCollect produced no children.
            if (settingsItems.Any())
            {
                SettingsInfoCollect res = SettingsManager.InfoCollect(settingsItems, null, this.TypeSettings, null, null, progressProcess);
                if (res.ChildrenInfo != null && res.ChildrenInfo.Any())
                {
                    return res;
                }
            }

            return null;
        }

        /// <summary>
        /// Восстановление
        /// </summary>
        public override void Restore(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, List<SettingsInfoCollect> userSettings, string arhiveName, IProgressProcess progressProcess)
        {
            string error = string.Empty;
            bool? isRestored = CanBeRestored(psiFrom, psiTo, out error);

            if (isRestored == null || isRestored.Value)
            {
                ArhiveSettings.SetChildsParent();

                // The whole list is used in order, so a path entry must come before its keys; keys
                // written earlier would be removed along with their subtree.
                List<SettingsInfoCollect> list = ArhiveSettings.GetAllList();

                // The Restored flags make each subtree's removal happen once; the CannotBeRestored
                // flags record a failed removal so that subtree's keys are skipped.
                bool isRumsRestored = false;
                bool rumsCannotBeRestored = false;
                bool isKeyStoreRestored = false;
                bool keyStoreCannotBeRestored = false;

                foreach (var item in list)
                {
                    if (progressProcess != null && !progressProcess.IsDoProgress())
                    {
                        return;
                    }

                    if (item.TypeData == TypeData.RegistryPath)
                    {
                        // When restoring across platforms into "NET", rums paths are skipped; the
                        // platform comparison is case-sensitive, while the "NET" test is not.
                        if (psiFrom.Platform != psiTo.Platform && psiTo.Platform.ToUpperInvariant() == "NET" && item.Value.ToString().Contains("\\rums"))
                        {
                            continue;
                        }

                        // Archived values are relative, so "\rums\x" becomes the product HKCU key
                        // followed by \rums\x.
                        string registryPath = string.Format("{0}{1}", ProductPathInfo.ProductPathInfo.HKCUProductRegistry, item.Value.ToString());

                        if (!isRumsRestored && item.Value.ToString().Contains("\\rums"))
                        {
                            isRumsRestored = true;
                            rumsCannotBeRestored = !SettingsManager.RemoveRegistryPath(registryPath);
                        }

                        if (!isKeyStoreRestored && item.Value.ToString().Contains("\\Key Store"))
                        {
                            isKeyStoreRestored = true;
                            keyStoreCannotBeRestored = !SettingsManager.RemoveRegistryPath(registryPath);
                        }
                        // The path is recreated for every path entry, even after its subtree
                        // failed to be removed.
                        SettingsManager.RestoreRegistryPath(registryPath);
                    }
                    else if (item.TypeData == TypeData.RegistryKey)
                    {
                        if (item.ParentInfo != null && item.ParentInfo.TypeData == TypeData.RegistryPath)
                        {
                            if (psiFrom.Platform != psiTo.Platform && psiTo.Platform.ToUpperInvariant() == "NET" && item.ParentInfo.Value.ToString().Contains("\\rums"))
                            {
                                continue;
                            }

                            // Keys under a rums or Key Store path whose removal failed are not
                            // written.
                            if ((item.ParentInfo.Value.ToString().Contains("\\rums") && rumsCannotBeRestored) || (item.ParentInfo.Value.ToString().Contains("\\Key Store") && keyStoreCannotBeRestored))
                            {
                                continue;
                            }

                            // The full key path comes from the parent entry's relative value;
                            // name, subtype and value come from the archived entry.
                            SettingsManager.RestoreRegistryKey(string.Format("{0}{1}", ProductPathInfo.ProductPathInfo.HKCUProductRegistry, item.ParentInfo.Value.ToString()), item.Name, item.RegistryKeySubType, item.Value);
                        }
                        else
                        {
                            // A key with no registry path parent cannot be placed and is only
                            // logged.
                            Log.Instance.Write(string.Format("({0}) RegistryPath can not be found, RegistryKey ({1} - {2})", this.TypeSettings, item.Name, item.Value), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Можно ли восстановить
        /// </summary>
        /// <param name="psiFrom">Информация о архиве</param>
        /// <param name="psiTo">Информация о продукте</param>
        /// <param name="error">Причина почему нельзя восстановить</param>
        /// <returns></returns>
        public override bool? CanBeRestored(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, out string error)
        {
            error = string.Empty;

            bool? res = null;

            // Different platforms with an archive not from "NET" give null, meaning restore with a
            // warning; the same platform or a "NET" archive gives true. For example, other to
            // "NET" gives null, and "NET" to other gives true.
            if (psiFrom.Platform != psiTo.Platform && !(psiFrom.Platform.ToUpperInvariant() == "NET"))
            {
                res = null;
            }
            else
            {
                res = true;
            }

            // res is never false here, so the platform message is set only for the null case.
            if (res == null || !res.Value)
            {
                if (RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.PlatformProduct))
                {
                    error = string.Format("{0}: {1}", this.Name, RestoredErrorsHelper.Errors[TypeRestoredError.PlatformProduct]);
                }
            }

            // Even a true result falls to null when the archive has no registry path; the
            // missing-registry message then replaces any platform message.
            if (res == null || res.Value)
            {
                ArhiveSettings.SetChildsParent();
                if (!ArhiveSettings.GetAllList().Any(s => s.TypeData == TypeData.RegistryPath))
                {
                    if (RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.NotSettingsRegistry))
                    {
                        error = string.Format("{0}: {1}", this.Name, RestoredErrorsHelper.Errors[TypeRestoredError.NotSettingsRegistry]);
                    }
                    res = null;
                }
            }

            return res;
        }
        #endregion
    }
}
