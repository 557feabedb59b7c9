/*
 * Gathers and restores custom resolution files from DefaultCustomResolutionsPath. Collect lists
 * that folder with an xml, tmp, cs and dll extension list. Restore first deletes the existing
 * folder, then writes each archived file to a path rebuilt relative to its parent entry and
 * checked with IsPathInside. CanBeRestored needs matching platforms. When the product versions
 * differ, it also needs the source major version to be at least 10.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;

using SimplesNET;

using ProductPathInfo;

namespace UDBR
{
        namespace Settings
        {
                /// <summary>
                /// Параметры пользовательских резолюций
                /// </summary>
                public class Settings_CustomResolutions : SettingsBase
                {
                        /// <summary>
                        /// Конструктор
                        /// </summary>
                        /// <param name="name">Наименование настроек для отображения пользователю</param>
                        /// <param name="isCalcWeight">Необходимо ли расчитывать общий размер</param>
                        public Settings_CustomResolutions(string name, bool isCalcWeight = true)
                                : base(TypeSettings.CustomResolutions, name, isCalcWeight)
                        {

                        }

                        /// <summary>
                        /// Конструктор - информация о настройках в архиве
                        /// </summary>
                        /// <param name="name">Наименование настроек для отображения пользователю</param>
                        /// <param name="arhiveSettings">Информация о настройках в архиве</param>
                        public Settings_CustomResolutions(string name, SettingsInfoCollect arhiveSettings)
                                : base(TypeSettings.CustomResolutions, name, arhiveSettings)
                        {

                        }

                        /// <summary>
                        /// Сбор информации о текущих настройках
                        /// </summary>
                        /// <returns>Информация о текущих настройках</returns>
                        public override SettingsInfoCollect Collect(List<SettingsInfoCollect> userSettings, IProgressProcess progressProcess)
                        {
                                // The same folder path is used again by Restore, both as the
                                // folder to delete and as the target for the archived files.
                                string path = ProductPathInfo.ProductPathInfo.DefaultCustomResolutionsPath;
                                if (Directory.Exists(path))
                                {
                                        List<HelperFiles> hfs = new List<HelperFiles> 
                                        {
                                                // Пользовательские резолюции
                                                new HelperFiles(TypeFiles.Path, path, new[] { "xml", "tmp", "cs", "dll" }),
                                        };

                                        SettingsInfoCollect hsic = SettingsManager.InfoCollect(null, hfs, TypeSettings, progressProcess: progressProcess);
                                        // The result is returned only when at least one File entry
                                        // was found anywhere in the tree.
                                        if (hsic.GetAllList().Any(s => s.TypeData == TypeData.File))
                                        {
                                                return hsic;
                                        }
                                }
                                else
                                {
                                        // A missing folder gives a warning and a null result, not
                                        // an error.
                                        Log.Instance.Write(string.Format("({0}) Path '{1}' not found", TypeSettings, path), TypeLogMessage.Warning, TypeOrderLogMessage.Last);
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
                                // CanBeRestored here never returns null, so the restore runs only
                                // when it returns true.
                                if (isCanBeRestored == null || isCanBeRestored == true)
                                {
                                        string path = ProductPathInfo.ProductPathInfo.DefaultCustomResolutionsPath;
                                        // isError ties the restore to the deletion: if the old
                                        // folder cannot be removed, no archived file is written.
                                        bool isError = false;
                                        // Удаляем пользовательские резолюции из профиля пользователя
                                        if (Directory.Exists(path))
                                        {
                                                try
                                                {
                                                        // The delete is recursive, so files that are not in
                                                        // the archive are lost as well.
                                                        Directory.Delete(path, true);
                                                }
                                                catch (Exception ex)
                                                {
                                                        Log.Instance.Write(string.Format("({0}) Error removing directory '{1}'", TypeSettings, path), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                                        System.Diagnostics.Trace.TraceError("({0}) {1}", TypeSettings, ex.Message);
                                                        isError = true;
                                                }
                                        }

                                        // When the folder did not exist, nothing was deleted and
                                        // isError stays false.
                                        if (!isError)
                                        {
                                                // This is called before the loop reads ParentInfo
                                                // for each file entry.
                                                ArhiveSettings.SetChildsParent();

                                                foreach (SettingsInfoCollect sicArhive in ArhiveSettings.GetAllList().Where(l => l.TypeData == TypeData.File))
                                                {
                                                        // On cancellation the method returns at once. The
                                                        // old folder is already gone, and only the files
                                                        // written so far are present.
                                                        if (progressProcess != null && !progressProcess.IsDoProgress())
                                                        {
                                                                return;
                                                        }

                                                        if (sicArhive.ParentInfo != null)
                                                        {
                                                                // The parent's value is removed from the archived
                                                                // path, and the rest is appended to the resolutions
                                                                // folder. Example: C:\Old\Res\a\r.xml with parent
                                                                // C:\Old\Res becomes Res\\a\r.xml, which the loop
                                                                // below reduces to Res\a\r.xml.
                                                                string pathFile = string.Format(@"{0}\{1}", path, sicArhive.Value.ToString().Replace(sicArhive.ParentInfo.Value.ToString(), ""));
                                                                while (pathFile.Contains(@"\\"))
                                                                {
                                                                        pathFile = pathFile.Replace(@"\\", @"\");
                                                                }

                                                                // Entries whose rebuilt path resolves outside the
                                                                // resolutions folder are logged and skipped, and the
                                                                // loop goes on.
                                                                if (!IsPathInside(path, pathFile))
                                                                {
                                                                        Log.Instance.Write(string.Format("({0}) Path is outside the target folder '{1}'", TypeSettings, sicArhive.Value.ToString()), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                                                        continue;
                                                                }

                                                                // The result of RestoreFile is not checked, and no
                                                                // .bak copy is made for these files.
                                                                SettingsManager.RestoreFile(sicArhive.Value.ToString(), arhiveName, pathFile, userSettings, TypeSettings, progressProcess);
                                                        }
                                                        else
                                                        {
                                                                // A file entry with no parent cannot be placed, so
                                                                // it is logged and skipped.
                                                                Log.Instance.Write(string.Format("({0}) Path not found: '{1}'", TypeSettings, sicArhive.Value.ToString()), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                                        }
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
                                // This threshold is compared with the first dot-separated part of
                                // the source version and is also put into the error text.
                                int minVersionMC = 10;

                                error = string.Empty;

                                // This is a plain bool, so the method returns true or false but
                                // never the null warning state.
                                bool isCanBeRestored = psiFrom.BytePlatform == psiTo.BytePlatform;
                                // The version rule applies only when the platforms match and the
                                // version strings differ. Identical versions on the same platform
                                // return true at once.
                                if (isCanBeRestored && psiFrom.Version != psiTo.Version)
                                {
                                        isCanBeRestored = false;

                                        // Пользовательские резолюции можно переносить с версии 10
                                        string[] ss = psiFrom.Version.Split(new[] { '.' });
                                        // TryParse sets versionFrom to 0 when it fails, so this
                                        // starting value is never compared.
                                        int versionFrom = 1;
                                        // Example: 9.5 gives 9, which is below 10, so the result
                                        // is false. 10.2 gives 10, which is allowed. A first part
                                        // that is not a number fails TryParse and gives false.
                                        if (int.TryParse(ss[0], out versionFrom) && versionFrom >= minVersionMC)
                                        {
                                                isCanBeRestored = true;
                                        }

                                        // The minimum-version message is set only when the check
                                        // failed and the error table has text for it.
                                        if (isCanBeRestored == false && RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.MCVersionMinimal))
                                        {
                                                error = string.Format("{0}: {1}", Name, string.Format(RestoredErrorsHelper.Errors[TypeRestoredError.MCVersionMinimal], minVersionMC)); // Пользовательские резолюции можно переносить минимальную версию
                                        }
                                }
                                else if (isCanBeRestored == false && RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.Platform))
                                {
                                        // This branch is reached only on a platform mismatch,
                                        // because matching platforms with differing versions were
                                        // handled above.
                                        error = string.Format("{0}: {1}", Name, RestoredErrorsHelper.Errors[TypeRestoredError.Platform]); // На другую платформу востановить нельзя, изменения будут утеряны
                                }

                                return isCanBeRestored;
                        }

                        /// <summary>
                        /// Проверка, что путь находится внутри папки
                        /// </summary>
                        private static bool IsPathInside(string baseFolder, string path)
                        {
                                // The base folder gets exactly one trailing backslash, so a
                                // sibling folder such as ResX is not treated as inside Res. An
                                // empty base falls back to the root of the current drive.
                                string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? @"\" : baseFolder).TrimEnd('\\') + @"\";
                                // GetFullPath resolves .. segments before the comparison, which
                                // ignores case.
                                return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
                        }
                }
        }
}
