/*
 * Archives the hot keys file and, on restore, copies it back into that file's folder, keeping a
 * .bak copy of each restored file. Collect returns the InfoCollect tree only when the file exists
 * and contributes a File entry, and logs a warning when it is absent. Restore computes each target
 * path relative to the hot keys folder and skips any that IsInsideFolder finds outside it. After a
 * successful RestoreFile it copies the result to a .bak file. CanBeRestored allows the restore
 * only when the archive and the target have the same BytePlatform.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Principal;
using UDBR;
using SimplesNET;
using ProductPathInfo;

namespace UDBR.Settings
{
    /// <summary>
    /// Класс настроек "Горячие клавиши"
    /// </summary>
    public class Settings_HotKeys : SettingsBase
    {
        #region - Constructs -

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="name">Имя элемента</param>
        /// <param name="isCalcWeight">Вычислять вес элемента</param>
        public Settings_HotKeys(string name, bool isCalcWeight = true)
            : base(TypeSettings.HotKeys, name, isCalcWeight) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="name">Имя элемента</param>
        /// <param name="arhiveSettings">Дерево путей</param>
        public Settings_HotKeys(string name, SettingsInfoCollect arhiveSettings)
            : base(TypeSettings.HotKeys, name, arhiveSettings) { }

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
            if (File.Exists(ProductPathInfo.ProductPathInfo.HotKeysFilePath))
            {
                List<HelperFiles> fs = new List<HelperFiles>()
                {
                    new HelperFiles(TypeFiles.File, ProductPathInfo.ProductPathInfo.HotKeysFilePath)
                };
                
                var sc = SettingsManager.InfoCollect(null, fs, TypeSettings, null, null, progressProcess);

                // An existing file that yields no File entry still gives null.
                if (sc.GetAllList().Any(s => s.TypeData == TypeData.File))
                {
                   return sc;
                }
            }
            else
            {
                string error = string.Format("({0}) File '{1}' not found", TypeSettings, ProductPathInfo.ProductPathInfo.HotKeysFilePath);
                Log.Instance.Write(error, TypeLogMessage.Warning, TypeOrderLogMessage.Last);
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

            // CanBeRestored returns false on a platform mismatch, which skips the whole restore;
            // it never returns null here.
            if (CanBeRestored(psiFrom, psiTo, out error) != false)
            {
                // Parent links are set before the loop, which reads ParentInfo to build each
                // target path.
                ArhiveSettings.SetChildsParent();

                foreach (var fi in
                    ArhiveSettings.GetAllList().Where
                    (l => l.TypeData == TypeData.File))
                {
                    if (progressProcess != null && !progressProcess.IsDoProgress())
                    {
                        return;
                    }

                    if (fi.ParentInfo != null)
                    {
                        // The parent's archived value is removed from the file's archived path and
                        // the rest is joined to the hot keys folder; the loop below collapses the
                        // doubled backslash this join can produce.
                        string finalPath =
                            string.Format(@"{0}\{1}",
                            Path.GetDirectoryName(ProductPathInfo.ProductPathInfo.HotKeysFilePath),
                            fi.Value.ToString().Replace(fi.ParentInfo.Value.ToString(), ""));

                        // Repeated replacement reduces any run of backslashes to a single one.
                        while (finalPath.Contains(@"\\"))
                        {
                            finalPath = finalPath.Replace(@"\\", @"\");
                        }

                        // Resolved paths outside the hot keys folder are logged and skipped, so
                        // nothing is written for them.
                        if (!IsInsideFolder(finalPath, Path.GetDirectoryName(ProductPathInfo.ProductPathInfo.HotKeysFilePath)))
                        {
                            Log.Instance.Write(string.Format("({0}) Path '{1}' is outside of the settings folder", TypeSettings, fi.Value.ToString()), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                            continue;
                        }

                        // Only a successful restore is followed by the .bak copy; a false result
                        // skips it with no further log here.
                        if (SettingsManager.RestoreFile(
                            fi.Value.ToString(), 
                            arhiveName, 
                            finalPath, 
                            userSettings,
                            TypeSettings, 
                            progressProcess))
                        {
                            // Копия восстановленного файла сохраняется как bak на случай отката
                            try
                            {
                                // Overwrites any existing .bak; a failure is logged and traced but
                                // leaves the restored file in place.
                                File.Copy(finalPath, string.Format("{0}.bak", finalPath), true);
                                FileHelper.GrantAccess(string.Format("{0}.bak", finalPath));
                            }
                            catch (Exception ex)
                            {
                                Log.Instance.Write(string.Format("({0}) Error copying file '{1}'", TypeSettings, finalPath), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                Trace.TraceError("({0}) {1}", TypeSettings, ex.Message);
                            }
                        }
                    }
                    else
                    {
                        string error1 = string.Format("({0}) Path info can not be found '{1}'", TypeSettings, fi.Value.ToString());
                        Log.Instance.Write(error1, TypeLogMessage.Error, TypeOrderLogMessage.Last);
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

            // The error text is set only when the platforms differ and the shared error table has
            // a Platform message; a mismatch without that message returns false with an empty
            // error.
            if (psiFrom.BytePlatform != psiTo.BytePlatform &&
                RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.Platform))
            {
                error = string.Format("{0}: {1}", this.Name, RestoredErrorsHelper.Errors[TypeRestoredError.Platform]);
            }

            // Returns only true or false; the bool converts implicitly to bool?.
            return psiFrom.BytePlatform == psiTo.BytePlatform;
        }

        /// <summary>
        /// Works like the feedback settings check. Both paths are resolved with Path.GetFullPath,
        /// and the folder is given one trailing separator so a sibling folder with a longer name
        /// does not match. The prefix test ignores case, and any exception while resolving counts
        /// as outside.
        /// </summary>
        private static bool IsInsideFolder(string path, string folder)
        {
            try
            {
                string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                return Path.GetFullPath(path).StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion
    }
}
