/*
 * Archives the history loader scheduler file and, on restore, extracts it to a temporary file and
 * feeds its tasks to HlTaskManager. Collect returns the InfoCollect tree only when the file exists
 * and yields a File entry, and logs a warning otherwise. Restore has two routes. When a progress
 * is given and the current user is an Administrator or Power User, it starts the product
 * application as an unelevated process with restore arguments, waits for it and merges its log.
 * Otherwise it loads each archived file with HlTaskManager and passes every task through EditTask.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Principal;
using SimplesNET;
using ProductPathInfo;
using HistoryLoaderShedulerLib;

namespace UDBR.Settings
{
    /// <summary>
    /// Класс настроек "Загрузка истории (планировщик)"
    /// </summary>
    public class Settings_HistoryLoaderScheduler : SettingsBase
    {
        #region - Constructs -

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="name">Имя элемента</param>
        /// <param name="isCalcWeight">Вычислять вес элемента</param>
        public Settings_HistoryLoaderScheduler(string name, bool isCalcWeight = true)
            : base(TypeSettings.HistoryLoaderScheduler, name, isCalcWeight) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="name">Имя элемента</param>
        /// <param name="arhiveSettings">Дерево путей</param>
        public Settings_HistoryLoaderScheduler(string name, SettingsInfoCollect arhiveSettings)
            : base(TypeSettings.HistoryLoaderScheduler, name, arhiveSettings) { }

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
            // The path is read once, so the existence check, the collected file and the warning
            // all use the same value.
            string hlscPath = ProductPathInfo.ProductPathInfo.HistoryLoaderSchedulerPath;

            if (File.Exists(hlscPath))
            {
                List<HelperFiles> fs = new List<HelperFiles>()
                {
                    new HelperFiles(TypeFiles.File, hlscPath)
                };

                var sc = SettingsManager.InfoCollect(null, fs, TypeSettings, null, null, progressProcess);

                // Returns null when the tree has no File entry, just as when the file is missing.
                if (sc.GetAllList().Any(s => s.TypeData == TypeData.File))
                {
                    return sc;
                }
            }
            else
            {
                string error = string.Format("({0}) File '{1}' not found", TypeSettings, hlscPath);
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
            // Only a caller with a progress indicator can take the unelevated route; with a null
            // progress the restore always runs in this process, below.
            if (progressProcess != null)
            {
                using (WindowsIdentity wi = WindowsIdentity.GetCurrent())
                {
                    WindowsPrincipal wp = new WindowsPrincipal(wi);
                    // For an Administrator or Power User account the work is moved to a process
                    // started with CreateUnElevatedProcess. This method returns in every case of
                    // this branch, whether or not that process could be started.
                    if (wp.IsInRole(WindowsBuiltInRole.Administrator) || wp.IsInRole(WindowsBuiltInRole.PowerUser))
                    {
                        // A random name in the temp folder gives the child process a fresh log
                        // path.
                        string logPath = Path.Combine(Path.GetTempPath(), string.Format(@"{0}", Path.GetRandomFileName()));

                        string msg = string.Empty;

                        // The arguments are /isadmin:0, the quoted archive path, the settings type
                        // as an unsigned number in /restutil, and the quoted log path.
                        Process p =
                            HelperProcess.CreateUnElevatedProcess
                            (ProductPathInfo.ProductPathInfo.ProductApplicationName, string.Format(@"/isadmin:0 /path:""{0}"" /restutil:{1} /logpath:""{2}""", arhiveName, (uint)TypeSettings, logPath), out msg);

                        if (p != null)
                        {
                            try
                            {
                                // Blocks until the child exits, with no timeout, so its log is
                                // complete before it is read.
                                p.WaitForExit();

                                if (File.Exists(logPath))
                                {
                                    // The child's log is loaded into this process's log and the
                                    // temp file is removed; a missing log file is reported as an
                                    // error.
                                    Log.Instance.LoadReadFormat(logPath);
                                    File.Delete(logPath);
                                }
                                else
                                {
                                    Log.Instance.Write(string.Format("({0}) '{1}'", TypeSettings, "Can not be found log file from unelevated process."), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.Instance.Write(string.Format("({0}) '{1}'", TypeSettings, ex.Message), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                            }

                            // Returns after the child has run, without also restoring in this
                            // process.
                            return;
                        }

                        // The process could not be created, so the msg from
                        // CreateUnElevatedProcess is logged and nothing is restored.
                        Log.Instance.Write(string.Format("({0}) '{1}'", TypeSettings, msg), TypeLogMessage.Error, TypeOrderLogMessage.Last);

                        // Выходим
                        return;
                    }
                }
            }

            string error = string.Empty;

            // CanBeRestored always returns true here, so this branch always runs.
            if (CanBeRestored(psiFrom, psiTo, out error) != false)
            {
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
                        // Each entry is first extracted to its own randomly named .bin file in the
                        // temp folder.
                        string tempLocalFile = Path.Combine(Path.GetTempPath(), string.Format(@"{0}.bin", Path.GetRandomFileName()));

                        // Logging is switched off only around RestoreFile, and switched back on in
                        // both of its outcomes before anything else is logged.
                        Log.Instance.IsWrite = false;

                        // userSettings is passed as null here, unlike the other file restores, and
                        // a false result is reported as a file that cannot be found.
                        if (SettingsManager.RestoreFile(
                            fi.Value.ToString(),
                            arhiveName,
                            tempLocalFile,
                            null,
                            TypeSettings,
                            progressProcess))
                        {
                            Log.Instance.IsWrite = true;

                            try
                            {
                                HlTaskManager hltm = new HlTaskManager();
                                // LoadCheck receives error by ref; on failure its text is logged
                                // next to the archived path.
                                if (hltm.LoadCheck(tempLocalFile, ref error, false, true))
                                {
                                    if (hltm.CurrentTasks != null)
                                    {
                                        // The keys are copied to an array first, so if EditTask
                                        // changes CurrentTasks the loop is not enumerating the
                                        // live collection, which would throw.
                                        foreach (var ct in hltm.CurrentTasks.Select(ct => ct.Key).ToArray())
                                        {
                                            var t = hltm.CurrentTasks[ct];
                                            // Each task is passed back under its own name, so
                                            // every loaded task goes through EditTask once.
                                            hltm.EditTask(t.TaskName, t);
                                        }
                                    }

                                    // Path.Combine with one argument returns it unchanged, so the
                                    // message names the scheduler file path.
                                    Log.Instance.Write(
                                        string.Format("({0}) File '{1}' restored successfully",
                                        TypeSettings, Path.Combine(ProductPathInfo.ProductPathInfo.HistoryLoaderSchedulerPath)), TypeLogMessage.Info, TypeOrderLogMessage.Last);
                                }
                                else
                                {
                                    // The format string places the error text before the quoted
                                    // archived path.
                                    Log.Instance.Write(string.Format("({0}) {2} '{1}'", TypeSettings, fi.Value.ToString(), error), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.Instance.Write(string.Format("({0}) '{1}'", TypeSettings, ex.Message), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                            }
                            finally
                            {
                                // The temp copy is deleted whether loading succeeded, failed or
                                // threw.
                                File.Delete(tempLocalFile);
                            }
                        }
                        else
                        {
                            Log.Instance.IsWrite = true;
                            Log.Instance.Write(string.Format("({0}) File can not be found '{1}'", TypeSettings, fi.Value.ToString()), TypeLogMessage.Error, TypeOrderLogMessage.Last);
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
            return true;
        }

        #endregion
    }
}
