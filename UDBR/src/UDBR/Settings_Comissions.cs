/*
 * Gathers and restores the commissions settings, which consist of the single file at
 * CommissionsFilePath. Collect archives the file only if it exists. Restore rebuilds each archived
 * file's path relative to its parent entry, places it in the folder that holds
 * CommissionsFilePath, and checks it with IsPathInside. After a successful write it also makes a
 * .bak copy. CanBeRestored allows a restore only between matching platforms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using SimplesNET;

using ProductPathInfo;

namespace UDBR
{
        namespace Settings
        {
                /// <summary>
                /// Параметры комиссий
                /// </summary>
                public class Settings_Comissions : SettingsBase
                {
                        /// <summary>
                        /// Конструктор
                        /// </summary>
                        /// <param name="name">Наименование настроек для отображения пользователю</param>
                        /// <param name="isCalcWeight">Необходимо ли расчитывать общий размер</param>
                        public Settings_Comissions(string name, bool isCalcWeight = true)
                                : base(TypeSettings.Comissions, name, isCalcWeight)
                        {

                        }

                        /// <summary>
                        /// Конструктор - информация о настройках в архиве
                        /// </summary>
                        /// <param name="name">Наименование настроек для отображения пользователю</param>
                        /// <param name="arhiveSettings">Информация о настройках в архиве</param>
                        public Settings_Comissions(string name, SettingsInfoCollect arhiveSettings)
                                : base(TypeSettings.Comissions, name, arhiveSettings)
                        {

                        }

                        /// <summary>
                        /// Сбор информации о текущих настройках
                        /// </summary>
                        /// <returns>Информация о текущих настройках</returns>
                        public override SettingsInfoCollect Collect(List<SettingsInfoCollect> userSettings, IProgressProcess progressProcess)
                        {
                                // A missing commissions file is logged as a warning, and null is
                                // returned, which leaves this group out of the archive.
                                if (File.Exists(ProductPathInfo.ProductPathInfo.CommissionsFilePath))
                                {
                                        List<HelperFiles> hfs = new List<HelperFiles> 
                                        {
                                                // Комиссия
                                                new HelperFiles(TypeFiles.File, ProductPathInfo.ProductPathInfo.CommissionsFilePath),
                                        };

                                        // The file helper list holds only one entry, and no
                                        // registry helpers are passed.
                                        SettingsInfoCollect hsic = SettingsManager.InfoCollect(null, hfs, TypeSettings, progressProcess: progressProcess);
                                        // The result is returned only when the tree contains at
                                        // least one File entry.
                                        if (hsic.GetAllList().Any(s => s.TypeData == TypeData.File))
                                        {
                                                return hsic;
                                        }
                                }
                                else
                                {
                                        string error = string.Format("({0}) File '{1}' not found", TypeSettings, ProductPathInfo.ProductPathInfo.CommissionsFilePath);
                                        Log.Instance.Write(error, TypeLogMessage.Warning, TypeOrderLogMessage.Last);
                                }

                                return null;
                        }

                        /// <summary>
                        /// Востановление настроек параметров
                        /// </summary>
                        public override void Restore(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, List<SettingsInfoCollect> userSettings, string arhiveName, IProgressProcess progressProcess)
                        {
                                string error = string.Empty;
                                bool? isCanBeRestored = CanBeRestored(psiFrom, psiTo, out error);
                                // CanBeRestored here returns only true or false, so the restore
                                // runs exactly when the platforms match.
                                if (isCanBeRestored == null || isCanBeRestored == true)
                                {
                                        // This is called before the loop reads each file entry's
                                        // ParentInfo.
                                        ArhiveSettings.SetChildsParent();

                                        foreach (SettingsInfoCollect sicArhive in ArhiveSettings.GetAllList().Where(l => l.TypeData == TypeData.File))
                                        {
                                                // On cancellation the method returns, and files
                                                // restored earlier stay in place.
                                                if (progressProcess != null && !progressProcess.IsDoProgress())
                                                {
                                                        return;
                                                }

                                                // Without a parent entry, the relative part of the
                                                // archived path cannot be worked out, so the entry
                                                // is logged and skipped.
                                                if (sicArhive.ParentInfo != null)
                                                {
                                                        // The parent's value is cut out of the archived
                                                        // path, and the rest is appended to the folder of
                                                        // CommissionsFilePath. Example: C:\Old\Cfg\c.xml
                                                        // with parent C:\Old\Cfg becomes Folder\\c.xml,
                                                        // which the loop below reduces to Folder\c.xml.
                                                        string path = string.Format(@"{0}\{1}", System.IO.Path.GetDirectoryName(ProductPathInfo.ProductPathInfo.CommissionsFilePath), sicArhive.Value.ToString().Replace(sicArhive.ParentInfo.Value.ToString(), ""));
                                                        // The replace is repeated until no doubled backslash
                                                        // remains, since one pass over three or more
                                                        // backslashes can still leave a pair.
                                                        while (path.Contains(@"\\"))
                                                        {
                                                                path = path.Replace(@"\\", @"\");
                                                        }

                                                        // A relative part with .. segments could resolve to
                                                        // a path outside the commissions folder. Such an
                                                        // entry is logged and skipped.
                                                        if (!IsPathInside(System.IO.Path.GetDirectoryName(ProductPathInfo.ProductPathInfo.CommissionsFilePath), path))
                                                        {
                                                                Log.Instance.Write(string.Format("({0}) Path is outside the target folder '{1}'", TypeSettings, sicArhive.Value.ToString()), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                                                continue;
                                                        }

                                                        // The .bak copy is made only when RestoreFile
                                                        // reports success.
                                                        if (SettingsManager.RestoreFile(sicArhive.Value.ToString(), arhiveName, path, userSettings, TypeSettings, progressProcess))
                                                        {
                                                                // Изменяем доступ к файлу
                                                                try
                                                                {
                                                                        // Overwrite is set to true, so an older .bak is
                                                                        // replaced. FileHelper.GrantAccess is then applied
                                                                        // to the copy.
                                                                        File.Copy(path, string.Format("{0}.bak", path), true);
                                                                        FileHelper.GrantAccess(string.Format("{0}.bak", path));
                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                        // A copy failure is logged and traced, and the loop
                                                                        // goes on with the next file.
                                                                        Log.Instance.Write(string.Format("({0}) Error copying file '{1}'", TypeSettings, path), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                                                        System.Diagnostics.Trace.TraceError("({0}) {1}", TypeSettings, ex.Message);
                                                                }
                                                        }
                                                }
                                                else
                                                {
                                                        Log.Instance.Write(string.Format("({0}) Path info can not be found '{1}'", TypeSettings, sicArhive.Value.ToString()), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                                }
                                        }
                                }
                        }

                        /// <summary>
                        /// Проверка на возможность востановления параметров
                        /// </summary>
                        /// <param name="psiFrom">Платформа, с которой востанавливаем</param>
                        /// <param name="psiTo">Платформа, на которую востанавливаем</param>
                        /// <param name="error">Текст ошибки</param>
                        /// <returns>True - возможно, False - нет, Null - предупреждение</returns>
                        public override bool? CanBeRestored(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, out string error)
                        {
                                error = string.Empty;

                                // The platform message is added only when the error table has text
                                // for it. Otherwise error stays empty even though false is
                                // returned.
                                if (psiFrom.BytePlatform != psiTo.BytePlatform)
                                {
                                        if (RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.Platform))
                                                error = string.Format("{0}: {1}", Name, RestoredErrorsHelper.Errors[TypeRestoredError.Platform]); // На другую платформу востановить нельзя, изменения будут утеряны
                                }

                                // The result is never null: matching platforms give true and
                                // different ones give false.
                                return psiFrom.BytePlatform == psiTo.BytePlatform;
                        }

                        /// <summary>
                        /// Проверка, что путь находится внутри папки
                        /// </summary>
                        private static bool IsPathInside(string baseFolder, string path)
                        {
                                // The base folder gets exactly one trailing backslash, so a
                                // sibling folder whose name starts with the same letters does not
                                // count as inside. An empty base falls back to the root of the
                                // current drive.
                                string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? @"\" : baseFolder).TrimEnd('\\') + @"\";
                                // GetFullPath resolves .. segments before the comparison, which
                                // ignores case.
                                return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
                        }
                }
        }
}
