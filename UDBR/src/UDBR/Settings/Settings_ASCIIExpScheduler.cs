/*
 * Collects the export scheduler file and restores its tasks. Restore has two paths. When a
 * progress object is given and the current user is an administrator or power user, it starts the
 * product application unelevated with the archive path, the numeric settings type and a temporary
 * log path, waits for it to exit and merges its log. Otherwise it extracts each archived file to a
 * temporary .bin file, loads it into TasksManager and saves each task again through EditTask.
 * CanBeRestored always allows the restore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ASCIIExportSchedulerLib;
using SimplesNET;
using System.Security.Principal;

namespace UDBR.Settings
{
    /// <summary>
    /// Настройка задач экспорта в ASCII
    /// </summary>
    public class Settings_ASCIIExpScheduler : SettingsBase
    {
        #region Public fields
        #endregion

        #region Public constructors
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="name">Наименование</param>
        /// <param name="isCalcWeight">Расчитывать ли вес настроек. для дочерних не включать</param>
        public Settings_ASCIIExpScheduler(string name, bool isCalcWeight = true)
            : base(UDBR.TypeSettings.ASCIIExpScheduler, name, isCalcWeight)
        {
        }

        public Settings_ASCIIExpScheduler(string name, SettingsInfoCollect arhiveSettings)
            : base(UDBR.TypeSettings.ASCIIExpScheduler, name, arhiveSettings)
        {
        }
        #endregion

        /// <summary>
        /// Сбор настроек
        /// </summary>
        /// <returns></returns>
        public override SettingsInfoCollect Collect(List<SettingsInfoCollect> userSettings, IProgressProcess progressProcess)
        {
            string file = ProductPathInfo.ProductPathInfo.ASCIIExportSchedulerPath;
            // A missing scheduler file is logged as a warning and yields null.
            if (File.Exists(file))
            {
                List<HelperFiles> settingsItems = new List<HelperFiles>() { new HelperFiles(TypeFiles.File, file) };

                SettingsInfoCollect res = SettingsManager.InfoCollect(null, settingsItems, this.TypeSettings, null, null, progressProcess);

                // The result is kept only if InfoCollect produced at least one file entry.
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
            // Only with a progress object is the role check made; without one the restore runs in
            // this process through the code below.
            if (progressProcess != null)
            {
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                {
                    WindowsPrincipal principal = new WindowsPrincipal(identity);
                    if (principal.IsInRole(WindowsBuiltInRole.Administrator) || principal.IsInRole(WindowsBuiltInRole.PowerUser))
                    {
                        // Random temp name for the child process's log, so concurrent runs do not
                        // share a file.
                        string logPath = Path.Combine(Path.GetTempPath(), string.Format("{0}", Path.GetRandomFileName()));
                        string error = string.Empty;
                        // Passes /isadmin:0, the archive path, the settings type as its unsigned
                        // number and the log path; on failure pr is null and error holds the
                        // reason.
                        System.Diagnostics.Process pr = HelperProcess.CreateUnElevatedProcess(ProductPathInfo.ProductPathInfo.ProductApplicationName, string.Format("/isadmin:0 /path:\"{0}\" /restutil:{1} /logpath:\"{2}\"", arhiveName, (uint)this.TypeSettings, logPath), out error);
                        if (pr != null)
                        {
                            try
                            {
                                // Blocks with no timeout until the child process exits.
                                pr.WaitForExit();

                                // The child's log is merged into this log and then deleted; no log
                                // file at all is reported with the Error26 text.
                                if (File.Exists(logPath))
                                {
                                    Log.Instance.LoadReadFormat(logPath);
                                    File.Delete(logPath);
                                }
                                else
                                {
                                    Log.Instance.Write(string.Format("({0}) '{1}'", this.TypeSettings, Localization.UDBR.Errors.Error26), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.Instance.Write(string.Format("({0}) '{1}'", this.TypeSettings, ex.Message), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                            }
                        }
                        else
                        {
                            Log.Instance.Write(string.Format("({0}) '{1}'", this.TypeSettings, error), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                        }

                        // Returns after delegating, whether or not the child succeeded, so the
                        // in-process restore below is not run for privileged users.
                        return;
                    }
                }
            }

            string error2 = string.Empty;
            bool? isRestored = CanBeRestored(psiFrom, psiTo, out error2);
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

                    // Entries without a parent cannot be placed and are logged as errors instead.
                    if (item.ParentInfo != null)
                    {
                        string arhivSetFile = Path.Combine(Path.GetTempPath(), string.Format("{0}.bin", Path.GetRandomFileName()));

                        // Logging is turned off while the file is extracted and turned back on in
                        // both outcomes, so only the messages below reach the log.
                        Log.Instance.IsWrite = false;

                        // Extracts the archived file to the temp .bin path instead of the live
                        // scheduler location.
                        if (SettingsManager.RestoreFile(item.Value.ToString(), arhiveName, arhivSetFile, null, this.TypeSettings, progressProcess, true, true))
                        {
                            Log.Instance.IsWrite = true;

                            try
                            {
                                TasksManager tm = new TasksManager();
                                // On a failed load, error2 receives the reason and it is logged
                                // together with the archived path.
                                if (tm.LoadCheck(arhivSetFile, ref error2, false, true, false))
                                {
                                    if (tm.CurrentTasks != null)
                                    {
                                        // Task names are copied with ToArray so the loop does not
                                        // enumerate CurrentTasks while EditTask runs.
                                        foreach (var curTask in tm.CurrentTasks.Select(ct => ct.Key).ToArray())
                                        {
                                            TaskSettings t = tm.CurrentTasks[curTask];
                                            // Each loaded task is saved again under its own name;
                                            // this is how the archived tasks get applied.
                                            tm.EditTask(t.TaskName, t);
                                        }
                                    }
                                    Log.Instance.Write(string.Format("({0}) File '{1}' restored successfully", this.TypeSettings, Path.Combine(ProductPathInfo.ProductPathInfo.ASCIIExportSchedulerPath)), TypeLogMessage.Info, TypeOrderLogMessage.Last);
                                }
                                else
                                {
                                    Log.Instance.Write(string.Format("({0}) {2} '{1}'", this.TypeSettings, item.Value.ToString(), error2), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.Instance.Write(string.Format("({0}) '{1}'", this.TypeSettings, ex.Message), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                            }
                            finally
                            {
                                // The temp copy is deleted whether loading succeeded, failed or
                                // threw.
                                File.Delete(arhivSetFile);
                            }
                        }
                        else
                        {
                            Log.Instance.IsWrite = true;
                            // Logging is restored before the extraction failure is reported.
                            Log.Instance.Write(string.Format("({0}) File can not be found '{1}'", this.TypeSettings, item.Value.ToString()), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                        }
                    }
                    else
                    {
                        Log.Instance.Write(string.Format("({0}) Path info can not be found '{1}'", this.TypeSettings, item.Value.ToString()), TypeLogMessage.Error, TypeOrderLogMessage.Last);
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

            // No platform or content checks are made; restore is always allowed.
            bool? res = true;

            return res;
        }
    }
}
