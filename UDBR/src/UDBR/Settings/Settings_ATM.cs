/*
 * Collects the atm_strategies file from the trading center ATM folder and restores archived files
 * into that folder. Restore builds each target path by cutting the parent entry's path out of the
 * archived path and putting the ATM folder in front of it. Targets that resolve outside the folder
 * are rejected. After a file is restored, a .bak copy is left beside it with access granted.
 * CanBeRestored allows a restore only when the archive and the product have the same BytePlatform.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using SimplesNET;

namespace UDBR.Settings
{    
    /// <summary>
    /// Настройка ATM стратегий
    /// </summary>
    public class Settings_ATM : SettingsBase
    {
        #region Public fields
        #endregion

        #region Public constructors
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="name">Наименование</param>
        /// <param name="isCalcWeight">Расчитывать ли вес настроек. для дочерних не включать</param>
        public Settings_ATM(string name, bool isCalcWeight = true)
            : base(UDBR.TypeSettings.ATM, name, isCalcWeight)
        {
        }

        public Settings_ATM(string name, SettingsInfoCollect arhiveSettings)
            : base(UDBR.TypeSettings.ATM, name, arhiveSettings)
        {
        }
        #endregion
        
        /// <summary>
        /// Сбор настроек
        /// </summary>
        /// <returns></returns>
        public override SettingsInfoCollect Collect(List<SettingsInfoCollect> userSettings, IProgressProcess progressProcess)
        {
            // Only this one file is collected, not the whole folder.
            string file = Path.Combine(ProductPathInfo.ProductPathInfo.TradingCenterATMPath, "atm_strategies");
            if (File.Exists(file))
            {
                List<HelperFiles> settingsItems = new List<HelperFiles>() { new HelperFiles(TypeFiles.File, file) };

                SettingsInfoCollect res = SettingsManager.InfoCollect(null, settingsItems, this.TypeSettings, null, null, progressProcess);

                if (res.GetAllList().Any(s => s.TypeData == TypeData.File))
                {
                    return res;
                }
            }
            else
            {
                Log.Instance.Write(string.Format("({0}) File '{1}' not found", this.TypeSettings, file), TypeLogMessage.Warning, TypeOrderLogMessage.Last);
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

            // CanBeRestored here returns only true or false, so the restore runs exactly when the
            // platforms match.
            if (isRestored == null || isRestored.Value)
            {
                ArhiveSettings.SetChildsParent();

                List<SettingsInfoCollect> list = ArhiveSettings.GetAllList().Where(l => l.TypeData == TypeData.File).ToList();
                foreach (var item in list)
                {
                    if (progressProcess != null && !progressProcess.IsDoProgress())
                    {
                        return;
                    }

                    if (item.ParentInfo != null)
                    {
                        // For example, value C:\Old\ATM\sub\a with parent C:\Old\ATM leaves
                        // \sub\a, giving <ATM folder>\\sub\a before the doubled backslash is
                        // collapsed.
                        string toFile = string.Format("{0}\\{1}", ProductPathInfo.ProductPathInfo.TradingCenterATMPath, item.Value.ToString().Replace(item.ParentInfo.Value.ToString(), ""));

                        // Repeats Replace until no doubled backslash remains, since one pass over
                        // three backslashes still leaves two.
                        for (; toFile.Contains("\\\\"); toFile = toFile.Replace("\\\\", "\\"))
                        	;

                        // Rejects targets that resolve outside the ATM folder, such as ones
                        // climbing out with ..; they are logged and skipped.
                        if (!IsPathInsideFolder(ProductPathInfo.ProductPathInfo.TradingCenterATMPath, toFile))
                        {
                            Log.Instance.Write(string.Format("({0}) Invalid path: '{1}'", this.TypeSettings, item.Value.ToString()), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                            continue;
                        }

                        if (SettingsManager.RestoreFile(item.Value.ToString(), arhiveName, toFile, userSettings, this.TypeSettings, progressProcess, true, true))
                        {
                            try
                            {
                                // Overwrites any earlier .bak. A copy failure is logged, but the
                                // restored file stays in place.
                                File.Copy(toFile, string.Format("{0}.bak", toFile), true);
                                SimplesNET.FileHelper.GrantAccess(string.Format("{0}.bak", toFile), true, false, false);
                            }
                            catch (Exception ex)
                            {
                                Log.Instance.Write(string.Format("({0}) Error copying file '{1}'", this.TypeSettings, toFile), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                System.Diagnostics.Trace.TraceError("({0}) {1}", this.TypeSettings, ex.Message);
                            }
                        }
                    }
                    else
                    {
                        Log.Instance.Write(string.Format("({0}) Path not found: '{1}'", this.TypeSettings, item.Value.ToString()), TypeLogMessage.Error, TypeOrderLogMessage.Last);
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
            // The error text is set only when the platforms differ and a message is registered;
            // the result depends only on the platform comparison.
            if (psiFrom.BytePlatform != psiTo.BytePlatform && RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.Platform))
            {
                error = string.Format("{0}: {1}", this.Name, RestoredErrorsHelper.Errors[TypeRestoredError.Platform]);
            }
            return psiFrom.BytePlatform == psiTo.BytePlatform;
        }

        /// <summary>
        /// Resolves both paths to full form and tests whether path lies strictly below folder.
        /// </summary>
        private static bool IsPathInsideFolder(string folder, string path)
        {
            try
            {
                // A separator is forced at the end so that C:\ATM does not match C:\ATM2\x.
                // GetFullPath also resolves .. segments, so C:\ATM\..\x becomes C:\x and fails.
                string baseFull = Path.GetFullPath(string.Format("{0}\\", folder));
                if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    baseFull += Path.DirectorySeparatorChar;
                }
                string full = Path.GetFullPath(path);
                // The length test rejects the folder itself; the comparison ignores case.
                return full.Length > baseFull.Length && full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Paths that GetFullPath cannot resolve count as outside.
                return false;
            }
        }
    }
}
