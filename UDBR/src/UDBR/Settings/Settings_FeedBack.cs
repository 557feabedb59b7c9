/*
 * Archives the feedback settings file and, on restore, copies it back into that file's folder.
 * Collect checks that the file exists, has SettingsManager.InfoCollect build a tree from it, and
 * returns the tree only if it contains a File entry; a missing file is logged as a warning and
 * gives null. Restore rebuilds each archived file's target path relative to the settings folder.
 * It skips any path that IsInsideFolder places outside that folder and hands the rest to
 * SettingsManager.RestoreFile. CanBeRestored always returns true, with an empty error.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using ProductPathInfo;
using SimplesNET;

namespace UDBR.Settings
{
    /// <summary>
    /// Класс настроек "FeedBack"
    /// </summary>
    public class Settings_FeedBack : SettingsBase
    {
        #region - Constructs -

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="name">Имя элемента</param>
        /// <param name="isCalcWeight">Вычислять вес элемента</param>
        public Settings_FeedBack(string name, bool isCalcWeight = true)
            : base(TypeSettings.FeedBack, name, isCalcWeight) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="name">Имя элемента</param>
        /// <param name="arhiveSettings">Дерево путей</param>
        public Settings_FeedBack(string name, SettingsInfoCollect arhiveSettings)
            : base(TypeSettings.FeedBack, name, arhiveSettings) { }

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
            if (File.Exists(ProductPathInfo.ProductPathInfo.FeedbackSettingsFilePath))
            {
                List<HelperFiles> fs = new List<HelperFiles>()
                {
                    new HelperFiles(TypeFiles.File, ProductPathInfo.ProductPathInfo.FeedbackSettingsFilePath)
                };
                
                var sc = SettingsManager.InfoCollect(null, fs, TypeSettings, null, null, progressProcess);

                // Null is returned when InfoCollect produced no File entry, even though the file
                // existed.
                if (sc.GetAllList().Any(s => s.TypeData == TypeData.File))
                {
                    return sc;
                }
            }
            else
            {
                string error = string.Format("({0}) File '{1}' not found", TypeSettings, ProductPathInfo.ProductPathInfo.FeedbackSettingsFilePath);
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

            // CanBeRestored here always returns true, so the restore always runs.
            if (CanBeRestored(psiFrom, psiTo, out error) != false)
            {
                ArhiveSettings.SetChildsParent();

                // Only File entries are restored; other entries are reached only through
                // ParentInfo when building target paths.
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
                        // The parent's value is removed from the file's archived path and the
                        // remainder is joined to the settings folder. Example: parent C:\A, file
                        // C:\A\fb.xml and settings folder D:\S give D:\S\\fb.xml, which the loop
                        // below reduces to D:\S\fb.xml.
                        string finalPath = 

                            string.Format(@"{0}\{1}",
                            Path.GetDirectoryName(ProductPathInfo.ProductPathInfo.FeedbackSettingsFilePath),
                            fi.Value.ToString().Replace(fi.ParentInfo.Value.ToString(), ""));

                        // Repeats until no double backslash is left, so runs of three or more
                        // backslashes are also reduced to one.
                        while (finalPath.Contains(@"\\"))
                        {
                            finalPath = finalPath.Replace(@"\\", @"\");
                        }

                        // Any result that resolves outside the settings folder, for example one
                        // whose remainder holds .. segments, is logged as an error and skipped.
                        if (!IsInsideFolder(finalPath, Path.GetDirectoryName(ProductPathInfo.ProductPathInfo.FeedbackSettingsFilePath)))
                        {
                            Log.Instance.Write(string.Format("({0}) Path '{1}' is outside of the settings folder", TypeSettings, fi.Value.ToString()), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                            continue;
                        }

                        // The archived path identifies the entry and finalPath is the target;
                        // unlike the hot key restore, the bool result is not used.
                        SettingsManager.RestoreFile(
                            fi.Value.ToString(),
                            arhiveName,
                            finalPath,
                            userSettings,
                            TypeSettings,
                            progressProcess);
                    }
                    else
                    {
                        // Without a parent there is no prefix to remove, so the entry is logged
                        // and skipped.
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
            return true;
        }

        /// <summary>
        /// Resolves both paths with Path.GetFullPath, which folds . and .. segments, and compares
        /// them without regard to case. The folder gets exactly one trailing separator, so C:\S2\x
        /// is not taken as inside C:\S. Any exception while resolving, such as from an invalid
        /// path, counts as outside.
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
