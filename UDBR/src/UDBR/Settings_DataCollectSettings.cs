/*
 * Gathers and restores the data collection settings, which consist of the single file at
 * DataCollectSettingsFilePath. Collect archives that file only if it exists. Restore rebuilds each
 * archived file's path relative to its parent entry inside the folder holding that file, checks it
 * with IsPathInside, and writes it back. CanBeRestored allows every restore.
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
                /// Параметры сбора данных
                /// </summary>
                public class Settings_DataCollectSettings : SettingsBase
                {
                        /// <summary>
                        /// Конструктор
                        /// </summary>
                        /// <param name="name">Наименование настроек для отображения пользователю</param>
                        /// <param name="isCalcWeight">Необходимо ли расчитывать общий размер</param>
                        public Settings_DataCollectSettings(string name, bool isCalcWeight = true)
                                : base(TypeSettings.DataCollectSettings, name, isCalcWeight)
                        {

                        }

                        /// <summary>
                        /// Конструктор - информация о настройках в архиве
                        /// </summary>
                        /// <param name="name">Наименование настроек для отображения пользователю</param>
                        /// <param name="arhiveSettings">Информация о настройках в архиве</param>
                        public Settings_DataCollectSettings(string name, SettingsInfoCollect arhiveSettings)
                                : base(TypeSettings.DataCollectSettings, name, arhiveSettings)
                        {

                        }

                        /// <summary>
                        /// Сбор информации о текущих настройках
                        /// </summary>
                        /// <returns>Информация о текущих настройках</returns>
                        public override SettingsInfoCollect Collect(List<SettingsInfoCollect> userSettings, IProgressProcess progressProcess)
                        {
                                // When the file is missing, a warning is logged and null is
                                // returned, which leaves this group out of the archive.
                                if (File.Exists(ProductPathInfo.ProductPathInfo.DataCollectSettingsFilePath))
                                {
                                        List<HelperFiles> hfs = new List<HelperFiles> 
                                        {
                                                // Настройки с какого счета / по какие инструменты грузить данные
                                                new HelperFiles(TypeFiles.File, ProductPathInfo.ProductPathInfo.DataCollectSettingsFilePath),
                                        };

                                        // Only the single file helper is passed, with no registry
                                        // helpers.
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
                                        string error = string.Format("({0}) File '{1}' not found", TypeSettings, ProductPathInfo.ProductPathInfo.DataCollectSettingsFilePath);
                                        Log.Instance.Write(error, TypeLogMessage.Warning, TypeOrderLogMessage.Last);
                                }

                                // Null tells the caller there is nothing to archive for this
                                // group.
                                return null;
                        }

                        /// <summary>
                        /// Востановление настроек параметров
                        /// </summary>
                        public override void Restore(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, List<SettingsInfoCollect> userSettings, string arhiveName, IProgressProcess progressProcess)
                        {
                                string error = string.Empty;
                                bool? isCanBeRestored = CanBeRestored(psiFrom, psiTo, out error);
                                // CanBeRestored here always returns true, so this condition always
                                // passes.
                                if (isCanBeRestored == null || isCanBeRestored == true)
                                {
                                        // This is called before the loop reads ParentInfo for each
                                        // file entry.
                                        ArhiveSettings.SetChildsParent();

                                        foreach (SettingsInfoCollect sicArhive in ArhiveSettings.GetAllList().Where(l => l.TypeData == TypeData.File))
                                        {
                                                // On cancellation the method returns, and files
                                                // already written stay.
                                                if (progressProcess != null && !progressProcess.IsDoProgress())
                                                {
                                                        return;
                                                }

                                                // Without a parent entry, the relative part of the
                                                // archived path cannot be worked out, so the entry
                                                // is logged and skipped.
                                                if (sicArhive.ParentInfo != null)
                                                {
                                                        // The parent's value is removed from the archived
                                                        // path, and the rest is appended to the folder of
                                                        // DataCollectSettingsFilePath. Example:
                                                        // C:\Old\Dc\s.xml with parent C:\Old\Dc becomes
                                                        // Folder\\s.xml, which the loop below reduces to
                                                        // Folder\s.xml.
                                                        string path = string.Format(@"{0}\{1}", System.IO.Path.GetDirectoryName(ProductPathInfo.ProductPathInfo.DataCollectSettingsFilePath), sicArhive.Value.ToString().Replace(sicArhive.ParentInfo.Value.ToString(), ""));
                                                        while (path.Contains(@"\\"))
                                                        {
                                                                path = path.Replace(@"\\", @"\");
                                                        }

                                                        // An entry whose rebuilt path resolves outside that
                                                        // folder, for example through .. segments, is logged
                                                        // and skipped.
                                                        if (!IsPathInside(System.IO.Path.GetDirectoryName(ProductPathInfo.ProductPathInfo.DataCollectSettingsFilePath), path))
                                                        {
                                                                Log.Instance.Write(string.Format("({0}) Path is outside the target folder '{1}'", TypeSettings, sicArhive.Value.ToString()), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                                                continue;
                                                        }

                                                        // The result of RestoreFile is not checked, and
                                                        // unlike commissions no .bak copy is made.
                                                        SettingsManager.RestoreFile(sicArhive.Value.ToString(), arhiveName, path, userSettings, TypeSettings, progressProcess);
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
                                // No platform or version rule applies to this group, so error
                                // stays empty.
                                error = string.Empty;
                                return true;
                        }

                        /// <summary>
                        /// Проверка, что путь находится внутри папки
                        /// </summary>
                        private static bool IsPathInside(string baseFolder, string path)
                        {
                                // The base folder gets exactly one trailing backslash, and
                                // GetFullPath resolves .. segments before the case-insensitive
                                // prefix test on the next line. An empty base falls back to the
                                // root of the current drive.
                                string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? @"\" : baseFolder).TrimEnd('\\') + @"\";
                                return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
                        }
                }
        }
}
