/*
 * Gathers the datafeed registry settings into a SettingsInfoCollect tree for archiving, and on
 * restore writes them back under the current user's product registry key. Collect probes two
 * registry paths and logs a warning for each one that is absent. It returns null when neither
 * exists or when the collected tree has no children. Restore first asks CanBeRestored, which
 * returns true when the archive holds at least one RegistryPath entry and null otherwise, then
 * walks the flattened tree, recreating each path and writing each key under its parent path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProductPathInfo;
using UDBR;

namespace UDBR.Settings
{
    /// <summary>
    /// Класс настроек "Подключения внешних провайдеров"
    /// </summary>
    public class Settings_DataFeeds : SettingsBase
    {
        #region - Constructs -

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="name">Имя элемента</param>
        /// <param name="isCalcWeight">Вычислять вес элемента</param>
        public Settings_DataFeeds(string name, bool isCalcWeight = true)
            : base(TypeSettings.DataFeeds, name, isCalcWeight) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="name">Имя элемента</param>
        /// <param name="arhiveSettings">Дерево путей</param>
        public Settings_DataFeeds(string name, SettingsInfoCollect arhiveSettings)
            : base(TypeSettings.DataFeeds, name, arhiveSettings) { }

        #endregion

        #region - Functions -

        /// <summary>
        /// Сбор данных настроек
        /// </summary>
        /// <param name="userSettings">Выбранные пользователем директории</param>
        /// <param name="progressProcess">Индикатор процесса</param>
        /// <returns>Настройки</returns>
        public override SettingsInfoCollect Collect(List<SettingsInfoCollect> userSettings, IProgressProcess progressProcess)
        {
            // Holds only the registry roots that exist now; a missing root is logged and left out
            // rather than ending the collect.
            List<HelperRegistry> hrs = new List<HelperRegistry>();

            string error = string.Empty;

            // The out error is overwritten by the second probe below, so each warning logs the
            // message from its own lookup.
            if (HelperRegistry.GetKeyByPath(ProductPathInfo.ProductPathInfo.DatafeedsRegistry, out error) == null)
            {
                Log.Instance.Write(string.Format("({0}) {1}", TypeSettings, error), TypeLogMessage.Warning, TypeOrderLogMessage.Last);
            }
            else
            {
                hrs.Add(new HelperRegistry(ProductPathInfo.ProductPathInfo.DatafeedsRegistry));
            }

            if (HelperRegistry.GetKeyByPath(ProductPathInfo.ProductPathInfo.LMAXDatafeedRegistry, out error) == null)
            {
                Log.Instance.Write(string.Format("({0}) {1}", TypeSettings, error), TypeLogMessage.Warning, TypeOrderLogMessage.Last);
            }
            else
            {
                hrs.Add(new HelperRegistry(ProductPathInfo.ProductPathInfo.LMAXDatafeedRegistry));
            }
            
            if (hrs.Any())
            {
                // One subkey under the datafeeds path is passed to InfoCollect as a stop entry,
                // with IsStopThisOnly set and SSLCertPath in StopNames; how these limit what is
                // collected is decided inside SettingsManager.InfoCollect.
                List<HelperRegistry> stopHrs = new List<HelperRegistry>()
                {
                    new HelperRegistry(string.Format(@"{0}\tsRTDataFeed", ProductPathInfo.ProductPathInfo.DatafeedsRegistry))
                    {
                        IsStopThisOnly = true,
                        StopNames = new string[] { "SSLCertPath" }
                    }
                };

                var sc = SettingsManager.InfoCollect(hrs, null, TypeSettings, stopHrs, null, progressProcess);

                // An existing key with nothing collected under it still yields null, which callers
                // cannot tell apart from both keys being missing.
                if (sc.ChildrenInfo != null && sc.ChildrenInfo.Any())
                {
                    return sc;
                }
            }

            return null;
        }

        /// <summary>
        /// Восстановление настроек
        /// </summary>
        /// <param name="psiFrom">Версия из которой сохранялся архив</param>
        /// <param name="psiTo">Версия в которую происходит восстановление</param>
        /// <param name="userSettings">Выбранные пользователем директории</param>
        /// <param name="arhiveName">Имя архива</param>
        /// <param name="progressProcess">Индикатор процесса</param>
        public override void Restore(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, List<SettingsInfoCollect> userSettings, string arhiveName, IProgressProcess progressProcess)
        {
            string error = string.Empty;

            // CanBeRestored here returns only true or null, never false, so this check always lets
            // the restore proceed, even when the archive has no RegistryPath entry.
            if (CanBeRestored(psiFrom, psiTo, out error) != false)
            {
                // SetChildsParent is called before the loop because RegistryKey entries are
                // written under their ParentInfo path.
                ArhiveSettings.SetChildsParent();
                foreach (var sc in ArhiveSettings.GetAllList())
                {
                    // Checked once per entry, so a cancelled progress stops the restore between
                    // entries and leaves those already written in place.
                    if (progressProcess != null && !progressProcess.IsDoProgress())
                    {
                        return;
                    }

                    if (sc.TypeData == TypeData.RegistryPath)
                    {
                        // No separator is inserted, so the stored value is appended to
                        // HKCUProductRegistry exactly as it was archived.
                        SettingsManager.RestoreRegistryPath
                            (string.Format("{0}{1}", ProductPathInfo.ProductPathInfo.HKCUProductRegistry, sc.Value.ToString()));
                    }
                    else if (sc.TypeData == TypeData.RegistryKey)
                    {
                        // A key whose parent is missing or is not a RegistryPath has no path to be
                        // written under, so it is logged as an error and skipped while the loop
                        // continues.
                        if (sc.ParentInfo != null && sc.ParentInfo.TypeData == TypeData.RegistryPath)
                        {
                            SettingsManager.RestoreRegistryKey(string.Format("{0}{1}", ProductPathInfo.ProductPathInfo.HKCUProductRegistry, sc.ParentInfo.Value.ToString()), sc.Name, sc.RegistryKeySubType, sc.Value);
                        }
                        else
                        {
                            Log.Instance.Write(string.Format("({0}) RegistryPath can not be found, RegistryKey ({1} - {2})", TypeSettings, sc.Name, sc.Value), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Проверка возможности восстановить настройки
        /// </summary>
        /// <param name="psiFrom">Версия из которой сохранялся архив</param>
        /// <param name="psiTo">Версия в которую происходит восстановление</param>
        /// <param name="error">Сообщение об ошибке</param>
        /// <returns></returns>
        public override bool? CanBeRestored(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, out string error)
        {
            error = string.Empty;
            bool? result = true;

            // Parent links are set here too, because this public method can be called before
            // Restore.
            ArhiveSettings.SetChildsParent();

            // Если нет ключей
            if (!ArhiveSettings.GetAllList().Any(s => s.TypeData == TypeData.RegistryPath))
            {
                // The error text is filled only when the shared error table has a
                // NotSettingsRegistry entry; otherwise the method still returns null, with an
                // empty error.
                if (RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.NotSettingsRegistry))
                {
                    error = string.Format("{0}: {1}", this.Name, RestoredErrorsHelper.Errors[TypeRestoredError.NotSettingsRegistry]);
                }
                result = null;
            }

            return result;
        }
        #endregion
    }
}
