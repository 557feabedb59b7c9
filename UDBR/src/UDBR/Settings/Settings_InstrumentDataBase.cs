/*
 * Backs up and restores the instrument list group. Collect gathers the portfolio database file and
 * the CurrencyConverter registry key, and Restore writes them back from an archive. Restore first
 * checks whether the user chose a different database folder. If so, it either relaunches the
 * product application elevated and hands the work to it, or it rewrites four registry values so
 * the portfolio, dictionary, storage and cache files point at that folder. It then walks the
 * archived entries, restoring registry paths, registry keys and the portfolio file, and can add
 * empty cache and storage files supplied through userSettings.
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
    /// Настройки инструментов. Справочник инструментов - файл Portfolio.GDB и имя в реестре HKCU\\Software\\{0}\\Application\\DatabaseFilter; данные по инструментам - файл TSSTORAGE.GDB и имя в реестре HKCU\\Software\\{0}\\Application\\DatabaseStorage;
    /// </summary>
    public class Settings_InstrumentDataBase : SettingsBase
    {
        /// <summary>
        /// Binds this group to TypeSettings.InstrumentList and passes isCalcWeight to the base
        /// unchanged.
        /// </summary>
        public Settings_InstrumentDataBase (string name, bool isCalcWeight = true) : base (TypeSettings.InstrumentList, name, isCalcWeight)
        {

        }

        /// <summary>
        /// Same settings type as the other constructor, but hands an archive entry to the base
        /// instead of a weight flag.
        /// </summary>
        public Settings_InstrumentDataBase (string name, SettingsInfoCollect arhiveSettings) : base (TypeSettings.InstrumentList, name, arhiveSettings)
        {

        }

        public override SettingsInfoCollect Collect (List<SettingsInfoCollect> userSettings, IProgressProcess progressProcess)
        {
            // The key sits under the product's HKCU key. If it is missing, only a warning is
            // logged and collection goes on with an empty registry list, so the file alone can
            // still produce a result.
            string m_registryPath = string.Format ("{0}\\CurrencyConverter", ProductPathInfo.ProductPathInfo.HKCUProductRegistry);
            List<HelperRegistry> m_registryPathCollection = new List<HelperRegistry> ();
            string error = string.Empty;
            if (HelperRegistry.GetKeyByPath (m_registryPath, out error, false) == null) Log.Instance.Write (string.Format ("({0}) {1}", TypeSettings, error), TypeLogMessage.Warning, TypeOrderLogMessage.Last);
            else m_registryPathCollection.Add (new HelperRegistry (m_registryPath));

            // Portfolio.GDB is the only file this group collects; the storage and dictionary files
            // belong to their own groups.
            var m_filePathCollection = new List<HelperFiles> { new HelperFiles (TypeFiles.File, ProductPathInfo.ProductPathInfo.PortfolioGDBFilePath) };

            // InfoCollect runs even when the portfolio file is absent; the check below decides
            // whether its result is kept.
            SettingsInfoCollect siDatabase = SettingsManager.InfoCollect (m_registryPathCollection, m_filePathCollection, TypeSettings, progressProcess: progressProcess);

            // Without the portfolio file the collected info is discarded and null is returned, so
            // the registry key alone never yields a result for this group.
            if (HelperFiles.IsFileExist (ProductPathInfo.ProductPathInfo.PortfolioGDBFilePath)) return siDatabase;
            return null;
        }

        public override bool GetIsFileCriticalError (string fileName)
        {
            // This is a plain string equality, so it is ordinal and case-sensitive: only the exact
            // PortfolioGDBFilePath string is critical, and the same file written with different
            // case returns false.
            if ((fileName == ProductPathInfo.ProductPathInfo.PortfolioGDBFilePath)) return true;
            return false;
        }

        /// <summary>
        /// Восстановление иснтрументов. Проверка возможности осуществления восстановления и само восстановление
        /// </summary>
        /// <param name="psiFrom">Информация о версии, с которой осуществляется восстановление</param>
        /// <param name="psiTo">Информация о версии, на которую осуществляется восстановление</param>
        /// <param name="userSettings">Список пользовательских данных, используемый для корректного восстановления</param>
        /// <param name="arhiveName">Имя архива, которое необходимо, чтобы перезапустить утилиту в случае продвижённых прав</param>
        /// <param name="progressProcess">Элемент управления для проведения прогресса по процессу</param>
        public override void Restore (ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, List<SettingsInfoCollect> userSettings, string arhiveName, IProgressProcess progressProcess)
        {
            // CanBeRestored here always returns true, so the gate below always passes; a null
            // result would also let the restore proceed.
            string error = string.Empty;
            var canBeRestored = CanBeRestored (psiFrom, psiTo, out error);
            if ((!canBeRestored.HasValue) || (canBeRestored == true))
            {
                // This links child entries to their parents. The loop below reads ParentInfo on
                // registry keys and files, so this must run before the loop starts.
                ArhiveSettings.SetChildsParent ();

                // No DatabasePath entry gives null, which keeps the default folder. Two or more
                // entries make SingleOrDefault throw, and because this line is outside the try,
                // that exception leaves Restore.
                var userSI = userSettings.SingleOrDefault (us => us.TypeData == TypeData.DatabasePath);
                string usDatabasePah = string.Format ("{0}\\", Path.GetDirectoryName (ProductPathInfo.ProductPathInfo.PortfolioGDBFilePath));
                bool isS = true;

                try
                {
                    // The comparison is an exact string match. A value that differs only by case
                    // or lacks the trailing backslash still counts as a new folder and triggers
                    // the elevation check and the registry rewrite.
                    if (userSI != null && userSI.Value.ToString () != usDatabasePah)
                    {
                        // The elevation check runs only when a progress object is supplied. With
                        // null, the registry is rewritten directly in this process.
                        if (progressProcess != null)
                        {
                            using (WindowsIdentity identity = WindowsIdentity.GetCurrent ())
                            {
                                WindowsPrincipal principal = new WindowsPrincipal (identity);
                                // A user who is neither Administrator nor Power User does not
                                // restore anything in this process; the work goes to an elevated
                                // copy of the product application.
                                if (!principal.IsInRole (WindowsBuiltInRole.Administrator) && !principal.IsInRole (WindowsBuiltInRole.PowerUser))
                                {
                                    // A random file name in the temp folder receives the child's
                                    // log, which is read back after the child exits.
                                    string logPath = Path.Combine (Path.GetTempPath (), string.Format ("{0}", Path.GetRandomFileName ()));
                                    string encryptError = string.Empty;

                                    // Passes the archive name, this group's numeric settings type
                                    // and the log path. For example, an archive "a.zip" with a log
                                    // at "T\x" gives: /isadmin:1 /path:"a.zip" /restutil:<type>
                                    // /logpath:"T\x".
                                    string param = string.Format ("/isadmin:1 /path:\"{0}\" /restutil:{1} /logpath:\"{2}\"", arhiveName, (uint)TypeSettings, logPath);
                                    // A zero weight on the path entry (a custom folder) adds a
                                    // DatabasePath type-data switch to the child's arguments.
                                    if (userSI.Weight == 0) param += string.Format (" /typedata:\"{0}\"", (uint)TypeData.DatabasePath);

                                    // When no process is returned, encryptError holds the reason,
                                    // which is logged in the else branch below.
                                    Process app = SimplesNET.HelperProcess.CreateElevatedProcessRunAs (ProductPathInfo.ProductPathInfo.ProductApplicationName, param, out encryptError);

                                    if (app != null)
                                    {
                                        try
                                        {
                                            // Blocks with no timeout, so this call waits as long
                                            // as the child runs.
                                            app.WaitForExit ();

                                            if (File.Exists (logPath))
                                            {
                                                // The child's log is merged into this process's log
                                                // and the file is then deleted. A missing file is
                                                // logged as an error instead.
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

                                    // Returns after the hand-off whatever the child did. This call
                                    // writes no registry values, runs no archive loop and adds no
                                    // result entry to userSettings.
                                    return;
                                }
                            }
                        }
                    
                        // Each of the four values is the chosen folder combined with the original
                        // file name. For example, folder "E:\New" and Portfolio.GDB give
                        // "E:\New\Portfolio.GDB"; Path.Combine inserts the separator.
                        SettingsManager.RestoreRegistryKey (ProductPathInfo.ProductPathInfo.DatabasePortfolioRegistry, "Path", RegistryValueKind.String, Path.Combine (userSI.Value.ToString (), Path.GetFileName (ProductPathInfo.ProductPathInfo.PortfolioGDBFilePath)));
                        SettingsManager.RestoreRegistryKey (ProductPathInfo.ProductPathInfo.DatabasePortfolioRegistry, "DictionaryPath", RegistryValueKind.String, Path.Combine (userSI.Value.ToString (), Path.GetFileName (ProductPathInfo.ProductPathInfo.DictionaryFilePath)));
                        SettingsManager.RestoreRegistryKey (ProductPathInfo.ProductPathInfo.DatabaseStorageRegistry, "Path", RegistryValueKind.String, Path.Combine (userSI.Value.ToString (), Path.GetFileName (ProductPathInfo.ProductPathInfo.StorageGDBFilePath)));
                        SettingsManager.RestoreRegistryKey (ProductPathInfo.ProductPathInfo.DatabaseStorageRegistry, "CachePath", RegistryValueKind.String, Path.Combine (userSI.Value.ToString (), Path.GetFileName (ProductPathInfo.ProductPathInfo.CacheGDBFilePath)));

                        // From here on, file restores target the user's folder instead of the
                        // default one.
                        usDatabasePah = userSI.Value.ToString ();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the folder switch goes only to Trace and clears isS. That
                    // skips the archive loop and makes the result entry false.
                    Trace.TraceError ("(InstrumentDataBase) {0}", ex.Message);
                    isS = false;
                }

                if (isS)
                {
                    // Entries are handled in archive order by their TypeData. Types other than
                    // RegistryPath, RegistryKey and File are ignored.
                    foreach (SettingsInfoCollect archInfo in ArhiveSettings.GetAllList ())
                    {
                        // On cancellation this breaks rather than returns, so the result entry at
                        // 211 is still added with the current isS.
                        if ((progressProcess != null) && (!progressProcess.IsDoProgress ())) break;

                        if (archInfo.TypeData == TypeData.RegistryPath)
                        {
                            // The stored value is appended directly to the HKCU product key with
                            // no separator inserted, so the value is used exactly as the rest of
                            // the key path.
                            SettingsManager.RestoreRegistryPath (string.Format ("{0}{1}", ProductPathInfo.ProductPathInfo.HKCUProductRegistry, archInfo.Value.ToString ()));
                            continue;
                        }

                        if (archInfo.TypeData == TypeData.RegistryKey)
                        {
                            // A key is restored only under a RegistryPath parent set by
                            // SetChildsParent, using its own name, stored value kind and value.
                            if ((archInfo.ParentInfo != null) && (archInfo.ParentInfo.TypeData == TypeData.RegistryPath))
                            {
                                SettingsManager.RestoreRegistryKey (string.Format ("{0}{1}", ProductPathInfo.ProductPathInfo.HKCUProductRegistry, archInfo.ParentInfo.Value.ToString ()), archInfo.Name, archInfo.RegistryKeySubType, archInfo.Value);
                                continue;
                            }
                            else
                            {
                                // An orphan key is logged and skipped; isS is left unchanged.
                                Log.Instance.Write (string.Format ("({0}) RegistryPath can not be found, RegistryKey ({1} - {2})", TypeSettings, archInfo.Name, archInfo.Value), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                continue;
                            }
                        }

                        if (archInfo.TypeData == TypeData.File)
                        {
                            if (archInfo.ParentInfo != null)
                            {
                                string pathGDB = string.Empty;

                                // This is a case-sensitive substring test on the archived name.
                                // File entries that do not contain the portfolio file name fall
                                // through and are skipped without a log entry.
                                if (archInfo.Value.ToString ().Contains (Path.GetFileName (ProductPathInfo.ProductPathInfo.PortfolioGDBFilePath)))
                                {
                                    pathGDB = Path.Combine (usDatabasePah, Path.GetFileName (ProductPathInfo.ProductPathInfo.PortfolioGDBFilePath));
                                    // isNotLock is passed as true. A failed restore clears isS, so
                                    // the result becomes false, but the loop still continues.
                                    if (SettingsManager.RestoreFile (archInfo.Value.ToString (), arhiveName, pathGDB, userSettings, TypeSettings, progressProcess: progressProcess, isNotLock: true))
                                    {
                                        // Empty cache contents are optional and written only after
                                        // the portfolio file is restored. A duplicate EmptyCache
                                        // entry makes SingleOrDefault throw here.
                                        var emptyCacheSI = userSettings.SingleOrDefault (s => s.TypeData == TypeData.EmptyCache);
                                        if (emptyCacheSI != null)
                                        {
                                            pathGDB = Path.Combine (usDatabasePah, "TSCACHE.GDB");
                                            try
                                            {
                                                // WriteAllBytes overwrites any existing file. A
                                                // Value that is not byte[] throws
                                                // InvalidCastException, which the catch below logs;
                                                // errors here never change isS.
                                                File.WriteAllBytes (pathGDB, (byte[])emptyCacheSI.Value);
                                                SimplesNET.FileHelper.GrantAccess (pathGDB);
                                            }
                                            catch (Exception ex)
                                            {
                                                Log.Instance.Write (string.Format ("({0}) Error creating file '{1}'", TypeSettings, pathGDB), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                                Trace.TraceError ("({0}) {1}", TypeSettings, ex.Message);
                                            }
                                        }

                                        // Same steps as the cache file, for the storage file with
                                        // EmptyStorage contents.
                                        var emptyStorageSI = userSettings.SingleOrDefault (s => s.TypeData == TypeData.EmptyStorage);
                                        if (emptyStorageSI != null)
                                        {
                                            pathGDB = Path.Combine (usDatabasePah, "TSSTORAGE.GDB");
                                            try
                                            {
                                                File.WriteAllBytes (pathGDB, (byte[])emptyStorageSI.Value);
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
                                // A File entry without a parent cannot be placed, so it is logged
                                // and skipped.
                                Log.Instance.Write (string.Format ("({0}) Path info can not be found '{1}'", TypeSettings, archInfo.Value.ToString ()), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                continue;
                            }
                        }
                    }
                }
 
                // This is reached on every path except the elevated hand-off and records the
                // outcome as a bool Value under this group's TypeSettings.
                userSettings.Add (new SettingsInfoCollect () { TypeSettings = TypeSettings, Value = isS });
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
            // Always allows the restore with an empty note, whatever psiFrom and psiTo contain.
            error = string.Empty;
            return true;
        }
    }
}
