/*
 * Gathers and restores the analytics platform data, which is the set of files found in
 * CASDataPath. Collect lists that folder with a json extension list and returns the result only if
 * at least one file entry was found. Restore writes each archived file back into CASDataPath under
 * its bare file name. CanBeRestored allows every restore.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Microsoft.Win32;
using SimplesNET;

using ProductPathInfo;

namespace UDBR
{
        namespace Settings
        {
                /// <summary>
                /// Параметры Аналитической платформы
                /// </summary>
                public class Settings_CAS : SettingsBase
                {
                        /// <summary>
                        /// Конструктор
                        /// </summary>
                        /// <param name="name">Наименование настроек для отображения пользователю</param>
                        /// <param name="isCalcWeight">Необходимо ли расчитывать общий размер</param>
                        public Settings_CAS(string name, bool isCalcWeight = true)
                                : base(TypeSettings.CASSettings, name, isCalcWeight)
                        {

                        }

                        /// <summary>
                        /// Конструктор - информация о настройках в архиве
                        /// </summary>
                        /// <param name="name">Наименование настроек для отображения пользователю</param>
                        /// <param name="arhiveSettings">Информация о настройках в архиве</param>
                        public Settings_CAS(string name, SettingsInfoCollect arhiveSettings)
                                : base(TypeSettings.CASSettings, name, arhiveSettings)
                        {

                        }

                        /// <summary>
                        /// Сбор информации о текущих настройках
                        /// </summary>
                        /// <returns>Информация о текущих настройках</returns>
                        public override SettingsInfoCollect Collect(List<SettingsInfoCollect> userSettings, IProgressProcess progressProcess)
                        {
                                // When the folder is missing, a warning is logged and null is
                                // returned, so this group is left out of the archive.
                                if (Directory.Exists(ProductPathInfo.ProductPathInfo.CASDataPath))
                                {
                                        List<HelperFiles> hfs = new List<HelperFiles> 
                                        {
                                                // Данные параметров Аналитической платформы
                                                new HelperFiles(TypeFiles.Path, ProductPathInfo.ProductPathInfo.CASDataPath, new[] { "json" }),
                                        };

                                        // Null is passed for the registry helpers because this
                                        // group consists of files only.
                                        SettingsInfoCollect hsic = SettingsManager.InfoCollect(null, hfs, TypeSettings, progressProcess: progressProcess);
                                        // The whole tree is searched for File entries, so a result
                                        // that holds only folder entries counts as empty and
                                        // yields null.
                                        if (hsic.GetAllList().Any(s => s.TypeData == TypeData.File))
                                        {
                                                return hsic;
                                        }
                                }
                                else
                                {
                                        string error = string.Format("({0}) Path '{1}' not found", TypeSettings, ProductPathInfo.ProductPathInfo.CASDataPath);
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
                                // CanBeRestored here always returns true, so this condition always
                                // passes.
                                if (isCanBeRestored == null || isCanBeRestored == true)
                                {
                                        // Only File entries are restored. SetChildsParent is not
                                        // called, because ParentInfo is not read in this method.
                                        foreach (SettingsInfoCollect sicArhive in ArhiveSettings.GetAllList().Where(l => l.TypeData == TypeData.File))
                                        {
                                                // On cancellation the method returns, and files
                                                // already written stay.
                                                if (progressProcess != null && !progressProcess.IsDoProgress())
                                                {
                                                        return;
                                                }

                                                bool isFileOK = false;
                                                // Path.GetFileName keeps only the last segment of
                                                // the archived name, so every file goes directly
                                                // into CASDataPath. Example: sub\a.json is written
                                                // as CASDataPath\a.json.
                                                SettingsManager.RestoreFile(sicArhive.Value.ToString(), arhiveName, Path.Combine(ProductPathInfo.ProductPathInfo.CASDataPath, Path.GetFileName(sicArhive.Name)),
                                                        userSettings, TypeSettings, progressProcess, out isFileOK, false, true);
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
                                // There is no platform or version check for this group. The error
                                // text is always empty.
                                error = string.Empty;
                                return true;
                        }
                }
        }
}
