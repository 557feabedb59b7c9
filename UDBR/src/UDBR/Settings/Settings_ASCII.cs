/*
 * Collects and restores the list of files mapped in a COM storage object that is created from a
 * fixed CLSID. Collect reads the mapped file names from that storage and passes them to
 * SettingsManager.InfoCollect, but only when the user's selection includes an instrument list (or
 * there is no selection) and the portfolio database file exists. Restore asks CanBeRestored first
 * and then restores each archived file entry. When a file cannot be restored, its mapping is
 * dropped from the storage cache. Each static helper gets a fresh storage from AscStorage, makes
 * one call on it, traces any exception and releases the COM reference in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using SimplesNET;

namespace UDBR.Settings
{
    /// <summary>
    /// Настройка ASCII файлов
    /// </summary>
    public class Settings_ASCII : SettingsBase
    {
        #region Public fields
        #endregion

        #region Public constructors
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="name">Наименование</param>
        /// <param name="isCalcWeight">Расчитывать ли вес настроек. для дочерних не включать</param>
        public Settings_ASCII(string name, bool isCalcWeight = true)
            : base(UDBR.TypeSettings.ASCII, name, isCalcWeight)
        {
        }

        public Settings_ASCII(string name, SettingsInfoCollect arhiveSettings)
            : base(UDBR.TypeSettings.ASCII, name, arhiveSettings)
        {
        }
        #endregion

        #region Public properties

        /// <summary>
        /// ascstorage
        /// </summary>
        public static fbStorage.interop.IascStorage AscStorage
        {
            get
            {
                // Every read of this property creates a new COM instance and opens it with an
                // empty string, so each caller owns the returned object and must release it, as
                // the helpers below do with COMUtils.ReleaseComRef.
                fbStorage.interop.CqmStorageBase cqmStorage = (fbStorage.interop.CqmStorageBase)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("C327DC40-9142-4DBE-8F3C-4A45FC56327C")));
                cqmStorage.Open("");
                // The opened object is returned cast to the storage interface; the cast throws
                // InvalidCastException if the COM object does not implement that interface.
                return (fbStorage.interop.IascStorage)cqmStorage;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Сбор настроек
        /// </summary>
        /// <returns></returns>
        public override SettingsInfoCollect Collect(List<SettingsInfoCollect> userSettings, IProgressProcess progressProcess)
        {
            // Returns null when a user selection exists but lacks an instrument list, or when the
            // portfolio database file is missing. A null userSettings passes the first test, so
            // then only the file check applies; for example, a selection holding only other
            // categories yields null.
            if ((userSettings != null
                && !userSettings.Any(uS => uS.TypeCategory == TypeCategory.InstrumentList))
                || !HelperFiles.IsFileExist(ProductPathInfo.ProductPathInfo.PortfolioGDBFilePath))
            {
                return null;
            }

            // GetASCIIMappingFiles returns an empty array when the COM call fails, so this gives
            // an empty list instead of throwing.
            List<HelperFiles> settingsItems = GetASCIIMappingFiles().Select(s => new HelperFiles(TypeFiles.File, s)).ToList();

            SettingsInfoCollect res = SettingsManager.InfoCollect(null, settingsItems, this.TypeSettings, null, null, progressProcess);

            // Skipped files count as well as real files, so an archive of only skipped entries is
            // still kept and CanBeRestored can report them later.
            if (res.GetAllList().Any(s => s.TypeData == TypeData.File || s.TypeData == TypeData.FileSkip))
            {
                return res;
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

            // A null from CanBeRestored (skipped files present) still lets the restore go ahead;
            // this override never returns false, so the block always runs.
            if (isRestored == null || isRestored.Value)
            {
                // Called before GetAllList, as in CanBeRestored, so the flattened entries carry
                // their parent links.
                ArhiveSettings.SetChildsParent();

                List<SettingsInfoCollect> list = ArhiveSettings.GetAllList().Where(l => l.TypeData == TypeData.File).ToList();
                foreach (var item in list)
                {
                    // A cancelled progress only breaks the loop, so the marker entry below is
                    // still added.
                    if (progressProcess != null && !progressProcess.IsDoProgress())
                    {
                        break;
                    }
                    
                    bool containOptions;
                    // On failure the archived path is passed as the old file with a null new file,
                    // which asks the storage to drop that mapping from its cache.
                    if (!SettingsManager.RestoreFile(item.Value.ToString(), arhiveName, item.Name, userSettings, this.TypeSettings, progressProcess, out containOptions))
                    {
                        UpdateMappedFile(item.Value.ToString(), null);
                    }
                }

                // Appends an ASCII marker with Value true after the loop, even after a cancel;
                // userSettings must not be null here or this throws.
                userSettings.Add(new SettingsInfoCollect() { TypeSettings = UDBR.TypeSettings.ASCII, Value=true });
            }
        }
        
        /// <summary>
        /// очистить Все настройки
        /// </summary>
        public static void ASCIIMappingClearAllSettings()
        {
            fbStorage.interop.IascStorage hStorage = null;

            try
            {
                hStorage = AscStorage;

                // Saving with two null arguments is what this method relies on to clear all mapped
                // settings.
                hStorage.Save(null, null);
            }
            catch (Exception ex)
            {
                Trace.TraceError("ASCIIMappingClearAllSettings {0}", ex.Message);
            }
            finally
            {
                // Runs even when AscStorage itself threw, in which case hStorage is still null.
                COMUtils.ReleaseComRef(hStorage);
            }
        }

        /// <summary>
        ///Закэшироанный ASCII файл обновлению.
        ///Нужно удалить из кэша старый файл, для того чтобы ASCII перезагрузил файл.
        /// </summary>
        /// <param name="oldFile"></param>
        /// <param name="newFile"></param>
        public static void UpdateMappedFile(string oldFile, string newFile)
        {
            fbStorage.interop.IascStorage hStorage = null;

            try
            {
                hStorage = AscStorage;

                // Replaces the cached mapping of oldFile with newFile so the storage loads the
                // file again; Restore passes null as newFile.
                hStorage.UpdateMappedFile(oldFile, newFile);
            }
            catch (Exception ex)
            {
                Trace.TraceError("UpdateMappedFile {0}", ex.Message);
            }
            finally
            {
                COMUtils.ReleaseComRef(hStorage);
            }
        }

        /// <summary>
        /// получить файлы замаппленные
        /// </summary>
        /// <returns></returns>
        public static string[] GetASCIIMappingFiles()
        {
            object obval = null;
            fbStorage.interop.IascStorage hStorage = null;

            try
            {
                hStorage = AscStorage;

                // Fills obval with the mapped file names; any COM error leaves obval null.
                hStorage.EnumMappedFiles(0, out obval);
            }
            catch (Exception ex)
            {
                Trace.TraceError("GetASCIIMappingFiles {0}", ex.Message);
            }
            finally
            {
                COMUtils.ReleaseComRef(hStorage);
            }

            // A null result from failure or an empty storage becomes an empty array. The cast
            // below throws if the COM call returned something other than a string array.
            if (obval == null)
            {
                obval = new string[0];
            }

            return (string[])obval;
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
            ArhiveSettings.SetChildsParent();
            error = string.Empty;
            // If any archived entry is a skipped file, the result is null, meaning restore is
            // allowed with a warning. The skipped-files message is filled only when its text is
            // registered; otherwise the result is true.
            if (ArhiveSettings.GetAllList().Any(l => l.TypeData == TypeData.FileSkip))
            {
                if (RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.ASCIIFilesSkip))
                {
                    error = string.Format("{0}: {1}", this.Name, RestoredErrorsHelper.Errors[TypeRestoredError.ASCIIFilesSkip]);
                }
                return null;
            }

            return true;
        }
        #endregion
    }
}
