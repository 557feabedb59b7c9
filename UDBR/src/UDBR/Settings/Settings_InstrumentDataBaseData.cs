/*
 * Backs up and restores the instrument data group, which holds the storage database file and
 * depends on the instrument list group. Collect returns nothing unless the instrument list
 * settings are among userSettings and both the portfolio and storage files exist. When those
 * conditions hold, it gathers only the storage file and no registry keys. Restore uses the same
 * folder logic as the instrument list group: an elevated relaunch for a user without Administrator
 * or Power User rights, and otherwise a rewrite of the four database registry values to the chosen
 * folder. It then restores the archived storage file into that folder and, when supplied, writes
 * an empty cache file beside it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Principal;
using Microsoft.Win32;

namespace UDBR.Settings
{
    /// <summary>
    /// Настройки данных по инструментам. Файл TSSTORAGE.GDB и имя в реестре HKCU\\Software\\{0}\\Application\\DatabaseStorage
    /// 
    /// Для восстановления необходимо, чтобы был восстановлен справочник по инструментам
    /// </summary>
    public class Settings_InstrumentDataBaseData : SettingsBase
    {
        /// <summary>
        /// Binds this group to TypeSettings.InstrumentData and passes isCalcWeight to the base.
        /// </summary>
        public Settings_InstrumentDataBaseData (string name, bool isCalcWeight = true) : base (TypeSettings.InstrumentData, name, isCalcWeight)
        {

        }

        public Settings_InstrumentDataBaseData (string name, SettingsInfoCollect arhiveSettings) : base (TypeSettings.InstrumentData, name, arhiveSettings)
        {

        }

        public override SettingsInfoCollect Collect (List<SettingsInfoCollect> userSettings, IProgressProcess progressProcess)
        {
            // A null userSettings skips the dependency check, leaving only the two file checks.
            // For example, with the list present but the storage file missing, the result is a
            // logged error and null.
            if (((userSettings != null) && (!userSettings.Any (uS => uS.TypeCategory == TypeCategory.InstrumentList && uS.TypeSettings == TypeSettings.InstrumentList))) || (!HelperFiles.IsFileExist (ProductPathInfo.ProductPathInfo.PortfolioGDBFilePath) || !HelperFiles.IsFileExist (ProductPathInfo.ProductPathInfo.StorageGDBFilePath)))
            {
                // When the instrument list entry is missing, only that error is logged, even if
                // files are also missing. Otherwise each missing file is logged on its own.
                if ((userSettings != null) && (!userSettings.Any (uS => uS.TypeCategory == TypeCategory.InstrumentList && uS.TypeSettings == TypeSettings.InstrumentList))) Log.Instance.Write (string.Format ("({0}) Settings InstrumentList can not be found", TypeSettings), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                else
                {
                    if (!HelperFiles.IsFileExist (ProductPathInfo.ProductPathInfo.PortfolioGDBFilePath)) Log.Instance.Write (string.Format ("({0}) '{1}' can not be found", TypeSettings, ProductPathInfo.ProductPathInfo.PortfolioGDBFilePath), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                    if (!HelperFiles.IsFileExist (ProductPathInfo.ProductPathInfo.StorageGDBFilePath)) Log.Instance.Write (string.Format ("({0}) '{1}' can not be found", TypeSettings, ProductPathInfo.ProductPathInfo.StorageGDBFilePath), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                }
                return null;
            }

            // Only the storage file is collected, and null is passed for the registry list.
            var m_filePathCollection = new List<HelperFiles> { new HelperFiles (TypeFiles.File, ProductPathInfo.ProductPathInfo.StorageGDBFilePath) };

            SettingsInfoCollect siDatabase = SettingsManager.InfoCollect (null, m_filePathCollection, TypeSettings, progressProcess: progressProcess);

            if (HelperFiles.IsFileExist (ProductPathInfo.ProductPathInfo.StorageGDBFilePath)) return siDatabase;
            return null;
        }

        public override void Restore (ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, List<SettingsInfoCollect> userSettings, string arhiveName, IProgressProcess progressProcess)
        {
            string error = string.Empty;
            var canBeRestored = CanBeRestored (psiFrom, psiTo, out error);
            if ((!canBeRestored.HasValue) || (canBeRestored == true))
            {
                ArhiveSettings.SetChildsParent ();

                var userSI = userSettings.SingleOrDefault (us => us.TypeData == TypeData.DatabasePath);
                // The default folder is taken from the storage file's directory with a trailing
                // backslash, e.g. D:\Base\TSSTORAGE.GDB gives "D:\Base\".
                string usDatabasePah = string.Format ("{0}\\", Path.GetDirectoryName (ProductPathInfo.ProductPathInfo.StorageGDBFilePath));
                bool isS = true;

                try
                {
                    // An exact string match decides whether a new folder was chosen; any
                    // difference, including case or a missing trailing backslash, triggers the
                    // switch.
                    if (userSI != null && userSI.Value.ToString () != usDatabasePah)
                    {
                        if (progressProcess != null)
                        {
                            using (WindowsIdentity identity = WindowsIdentity.GetCurrent ())
                            {
                                WindowsPrincipal principal = new WindowsPrincipal (identity);
                                // Without Administrator or Power User rights, the work goes to an
                                // elevated child, and this process restores nothing.
                                if (!principal.IsInRole (WindowsBuiltInRole.Administrator) && !principal.IsInRole (WindowsBuiltInRole.PowerUser))
                                {
                                    string logPath = Path.Combine (Path.GetTempPath (), string.Format ("{0}", Path.GetRandomFileName ()));
                                    string encryptError = string.Empty;

                                    // Passes this group's numeric type as restutil, plus the
                                    // archive name and the temp log path.
                                    string param = string.Format ("/isadmin:1 /path:\"{0}\" /restutil:{1} /logpath:\"{2}\"", arhiveName, (uint)TypeSettings, logPath);
                                    if (userSI.Weight == 0) param += string.Format (" /typedata:\"{0}\"", (uint)TypeData.DatabasePath);

                                    Process app = SimplesNET.HelperProcess.CreateElevatedProcessRunAs (ProductPathInfo.ProductPathInfo.ProductApplicationName, param, out encryptError);

                                    if (app != null)
                                    {
                                        try
                                        {
                                            // Waits with no timeout until the child exits, then
                                            // merges its log if the file exists.
                                            app.WaitForExit ();

                                            if (File.Exists (logPath))
                                            {
                                                Log.Instance.LoadReadFormat (logPath);
                                                File.Delete (logPath);
                                            }
                                            else Log.Instance.Write (string.Format ("({0}) '{1}'", TypeSettings, "Can not be found log file from elevated process."), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                        }
                                        catch (Exception ex)
                                        {
                                            Log.Instance.Write (string.Format ("({0}) '{1}'", TypeSettings, ex.Message), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                        }
                                    }
                                    else Log.Instance.Write (string.Format ("({0}) '{1}'", TypeSettings, encryptError), TypeLogMessage.Error, TypeOrderLogMessage.Last);

                                    // Returns after the hand-off; no registry values or files are
                                    // written by this call.
                                    return;
                                }
                            }
                        }

                        // All four database values are rewritten here, including the portfolio and
                        // dictionary ones, so a folder change moves the whole database set, not
                        // only the storage file.
                        SettingsManager.RestoreRegistryKey (ProductPathInfo.ProductPathInfo.DatabasePortfolioRegistry, "Path", RegistryValueKind.String, Path.Combine (userSI.Value.ToString (), Path.GetFileName (ProductPathInfo.ProductPathInfo.PortfolioGDBFilePath)));
                        SettingsManager.RestoreRegistryKey (ProductPathInfo.ProductPathInfo.DatabasePortfolioRegistry, "DictionaryPath", RegistryValueKind.String, Path.Combine (userSI.Value.ToString (), Path.GetFileName (ProductPathInfo.ProductPathInfo.DictionaryFilePath)));
                        SettingsManager.RestoreRegistryKey (ProductPathInfo.ProductPathInfo.DatabaseStorageRegistry, "Path", RegistryValueKind.String, Path.Combine (userSI.Value.ToString (), Path.GetFileName (ProductPathInfo.ProductPathInfo.StorageGDBFilePath)));
                        SettingsManager.RestoreRegistryKey (ProductPathInfo.ProductPathInfo.DatabaseStorageRegistry, "CachePath", RegistryValueKind.String, Path.Combine (userSI.Value.ToString (), Path.GetFileName (ProductPathInfo.ProductPathInfo.CacheGDBFilePath)));

                        usDatabasePah = userSI.Value.ToString ();
                    }
                }
                catch (Exception ex)
                {
                    // The error goes to both the log and Trace, and clearing isS skips the archive
                    // loop.
                    Log.Instance.Write (string.Format ("({0}) '{1}'", TypeSettings, ex.Message), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                    Trace.TraceError ("({0}) {1}", TypeSettings, ex.Message);
                    isS = false;
                }

                if (isS)
                {
                    foreach (SettingsInfoCollect archInfo in ArhiveSettings.GetAllList ())
                    {
                        // Cancellation returns at once, so any remaining entries are not restored.
                        if ((progressProcess != null) && (!progressProcess.IsDoProgress ())) return;

                        // Only File entries are handled; registry entries in this archive group
                        // are ignored.
                        if (archInfo.TypeData == TypeData.File)
                        {
                            if (archInfo.ParentInfo != null)
                            {
                                string pathGDB = string.Empty;

                                // This is a case-sensitive substring test against the storage file
                                // name. Other files are skipped without a log entry.
                                if (archInfo.Value.ToString ().Contains (Path.GetFileName (ProductPathInfo.ProductPathInfo.StorageGDBFilePath)))
                                {
                                    pathGDB = Path.Combine (usDatabasePah, Path.GetFileName (ProductPathInfo.ProductPathInfo.StorageGDBFilePath));
                                    // The storage file goes to the default or chosen folder; only
                                    // after it succeeds is an empty cache file written.
                                    if (SettingsManager.RestoreFile (archInfo.Value.ToString (), arhiveName, pathGDB, userSettings, TypeSettings, progressProcess: progressProcess, isNotLock: true))
                                    {
                                        // Only the cache is replaced here, because the storage
                                        // file itself has just been restored. A duplicate
                                        // EmptyCache entry makes SingleOrDefault throw.
                                        var emptyCacheSI = userSettings.SingleOrDefault (s => s.TypeData == TypeData.EmptyCache);
                                        if (emptyCacheSI != null)
                                        {
                                            pathGDB = Path.Combine (usDatabasePah, "TSCACHE.GDB");
                                            try
                                            {
                                                // Overwrites any existing cache file; failures are
                                                // logged and do not stop the loop.
                                                File.WriteAllBytes (pathGDB, (byte[])emptyCacheSI.Value);
                                                SimplesNET.FileHelper.GrantAccess (pathGDB);
                                            }
                                            catch (Exception ex)
                                            {
                                                Log.Instance.Write (string.Format ("({0}) Error creating file '{1}'", TypeSettings, pathGDB), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                                Trace.TraceError ("({0}) {1}", TypeSettings, ex.Message);
                                            }
                                        }
                                    } else isS = false;

                                    continue;
                                }
                            }
                            else
                            {
                                // A File entry without a parent is logged and skipped.
                                Log.Instance.Write (string.Format ("({0}) Path info can not be found '{1}'", TypeSettings, archInfo.Value.ToString ()), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                continue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Возможно ли восстановление. Проверка, с какой версии можно восстановить и установленной программы. 
        /// Примечания - необходимо перечислить, какие недопустимы аспекты восстановления данной группы настроек. 
        /// Если Примечания равно String.Empty, то принимается решение, что восстановление возможно
        /// </summary>
        /// <param name="psiFrom">Информация о версии, с которой осуществляется восстановление</param>
        /// <param name="psiTo">Информация о версии, на которую осуществляется восстановление</param>
        /// <param name="error">Примечания - сообщение о том, почему восстановление невозможно. Если есть сомнения, то возрващается false</param>
        public override bool? CanBeRestored (ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, out string error)
        {
            // Always allows the restore with an empty note.
            error = string.Empty;
            return true;
        }
    }
}
