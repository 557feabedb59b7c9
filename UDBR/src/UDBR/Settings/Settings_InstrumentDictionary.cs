/*
 * Backs up and restores the instrument dictionary group, made of two dictionary files. Collect
 * gathers both files and keeps the result when at least one of them exists. Restore applies the
 * same folder check as the database groups: a user without Administrator or Power User rights
 * hands the work to an elevated copy of the product application, and other users rewrite the four
 * database registry values to the chosen folder. It then copies each archived dictionary file into
 * the current or chosen folder, without checking the result of each copy.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.Win32;


namespace UDBR.Settings
{
    /// <summary>
    /// Настройки инструментов. Файлы Dictionary.dat, UDictionary.dat и имя в реестре HKCU\\Software\\{0}\\Application\\DatabaseDictionary
    /// </summary>
    public class Settings_InstrumentDictionary : SettingsBase
    {
        public Settings_InstrumentDictionary (string name, bool isCalcWeight = true) : base (TypeSettings.InstrumentDictionary, name, isCalcWeight)
        {

        }

        public Settings_InstrumentDictionary (string name, SettingsInfoCollect arhiveSettings) : base (TypeSettings.InstrumentDictionary, name, arhiveSettings)
        {

        }

        public override SettingsInfoCollect Collect (List<SettingsInfoCollect> userSettings, IProgressProcess progressProcess)
        {
            // Both dictionary files are listed, and one of them being missing is allowed.
            var m_filePathCollection = new List<HelperFiles> { new HelperFiles (TypeFiles.File, ProductPathInfo.ProductPathInfo.DictionaryFilePath), new HelperFiles (TypeFiles.File, ProductPathInfo.ProductPathInfo.UnicodeDictionaryFilePath) };

            SettingsInfoCollect siDatabase = SettingsManager.InfoCollect (null, m_filePathCollection, TypeSettings, progressProcess:progressProcess);

            // Null is returned only when both files are missing.
            if (HelperFiles.IsFileExist (ProductPathInfo.ProductPathInfo.DictionaryFilePath) || HelperFiles.IsFileExist (ProductPathInfo.ProductPathInfo.UnicodeDictionaryFilePath)) return siDatabase;
            return null;
        }

        public override bool GetIsFileCriticalError (string fileName)
        {
            // An exact, case-sensitive match on either dictionary path marks the file as critical.
            if ((fileName == ProductPathInfo.ProductPathInfo.DictionaryFilePath) || (fileName == ProductPathInfo.ProductPathInfo.UnicodeDictionaryFilePath)) return true;
            return false;
        }

        public override void Restore (ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, List<SettingsInfoCollect> userSettings, string arhiveName, IProgressProcess progressProcess)
        {
            // CanBeRestored always returns true here, so the restore always proceeds.
            string error = string.Empty;
            var canBeRestored = CanBeRestored (psiFrom, psiTo, out error);
            if ((!canBeRestored.HasValue) || (canBeRestored == true))
            {
                // This sets ParentInfo on the entries, which the file loop requires.
                ArhiveSettings.SetChildsParent ();

                // Null keeps the default folder. Two or more DatabasePath entries throw outside
                // the try and leave Restore.
                var userSI = userSettings.SingleOrDefault (us => us.TypeData == TypeData.DatabasePath);
                // The default folder is the dictionary file's directory with a trailing backslash,
                // and it is compared exactly with the user's value.
                string usDatabasePah = string.Format ("{0}\\", Path.GetDirectoryName (ProductPathInfo.ProductPathInfo.DictionaryFilePath));
                bool isS = true;

                try
                {
                    if (userSI != null && userSI.Value.ToString () != usDatabasePah)
                    {
                        if (progressProcess != null)
                        {
                            using (WindowsIdentity identity = WindowsIdentity.GetCurrent ())
                            {
                                WindowsPrincipal principal = new WindowsPrincipal (identity);
                                // Without Administrator or Power User rights, an elevated child
                                // does the restore and this call returns after it exits.
                                if (!principal.IsInRole (WindowsBuiltInRole.Administrator) && !principal.IsInRole (WindowsBuiltInRole.PowerUser))
                                {
                                    string logPath = Path.Combine (Path.GetTempPath (), string.Format ("{0}", Path.GetRandomFileName ()));
                                    string encryptError = string.Empty;

                                    string param = string.Format ("/isadmin:1 /path:\"{0}\" /restutil:{1} /logpath:\"{2}\"", arhiveName, (uint)TypeSettings, logPath);
                                    if (userSI.Weight == 0) param += string.Format (" /typedata:\"{0}\"", (uint)TypeData.DatabasePath);

                                    Process app = SimplesNET.HelperProcess.CreateElevatedProcessRunAs (ProductPathInfo.ProductPathInfo.ProductApplicationName, param, out encryptError);

                                    if (app != null)
                                    {
                                        try
                                        {
                                            // Waits with no timeout, then merges and deletes the
                                            // child's temp log, or logs that it is missing.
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

                                    // After the hand-off, nothing is written in this process.
                                    return;
                                }
                            }
                        }

                        // Each of the four database registry values is set to the chosen folder
                        // plus the original file name, not just the dictionary path.
                        SettingsManager.RestoreRegistryKey (ProductPathInfo.ProductPathInfo.DatabasePortfolioRegistry, "Path", RegistryValueKind.String, Path.Combine (userSI.Value.ToString (), Path.GetFileName (ProductPathInfo.ProductPathInfo.PortfolioGDBFilePath)));
                        SettingsManager.RestoreRegistryKey (ProductPathInfo.ProductPathInfo.DatabasePortfolioRegistry, "DictionaryPath", RegistryValueKind.String, Path.Combine (userSI.Value.ToString (), Path.GetFileName (ProductPathInfo.ProductPathInfo.DictionaryFilePath)));
                        SettingsManager.RestoreRegistryKey (ProductPathInfo.ProductPathInfo.DatabaseStorageRegistry, "Path", RegistryValueKind.String, Path.Combine (userSI.Value.ToString (), Path.GetFileName (ProductPathInfo.ProductPathInfo.StorageGDBFilePath)));
                        SettingsManager.RestoreRegistryKey (ProductPathInfo.ProductPathInfo.DatabaseStorageRegistry, "CachePath", RegistryValueKind.String, Path.Combine (userSI.Value.ToString (), Path.GetFileName (ProductPathInfo.ProductPathInfo.CacheGDBFilePath)));

                        usDatabasePah = userSI.Value.ToString ();
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged, and clearing isS skips copying the dictionary files.
                    Log.Instance.Write (string.Format ("({0}) {1}", TypeSettings, ex.Message), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                    isS = false;
                }
                
                if (isS)
                {
                    foreach (SettingsInfoCollect archInfo in ArhiveSettings.GetAllList ())
                    {
                        // Cancellation returns at once, leaving any remaining files unrestored.
                        if ((progressProcess != null) && (!progressProcess.IsDoProgress ())) return;

                        if (archInfo.TypeData == TypeData.File)
                        {
                            if (archInfo.ParentInfo != null)
                            {
                                string pathDictionary = string.Empty;

                                if (archInfo.Value.ToString ().Contains (Path.GetFileName (ProductPathInfo.ProductPathInfo.DictionaryFilePath))) pathDictionary = Path.Combine (usDatabasePah, Path.GetFileName (ProductPathInfo.ProductPathInfo.DictionaryFilePath));
                                if (archInfo.Value.ToString ().Contains (Path.GetFileName (ProductPathInfo.ProductPathInfo.UnicodeDictionaryFilePath))) pathDictionary = Path.Combine (usDatabasePah, Path.GetFileName (ProductPathInfo.ProductPathInfo.UnicodeDictionaryFilePath));

                                // A file matching neither dictionary name leaves the path empty
                                // and is skipped without a log entry.
                                if (!string.IsNullOrEmpty (pathDictionary))
                                {
                                    // The result is not checked, so a failed copy does not stop
                                    // the loop or change isS.
                                    SettingsManager.RestoreFile (archInfo.Value.ToString (), arhiveName, pathDictionary, userSettings, TypeSettings, progressProcess:progressProcess, isNotLock:true);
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

        public override bool? CanBeRestored (ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, out string error)
        {
            // Always allows the restore with an empty note.
            error = string.Empty;
            return true;
        }
    }
}
