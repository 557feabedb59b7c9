/*
 * Gathers and restores broker profile settings, which come from two product registry keys (Systems
 * and Trade Bar), the brokers_profiles file and the paper trading data folder. Collect builds a
 * list of registry helpers, a list of file helpers and a list of stop entries, and passes all
 * three to SettingsManager.InfoCollect, which returns a tree of SettingsInfoCollect entries.
 * Restore first calls CanBeRestored, which returns true, false or null. It then deletes the
 * current paper trading folder and walks the archived tree, rebuilding registry keys, values and
 * files under the local product paths. Each archived paper trading file is checked with
 * IsPathInside before it is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using SimplesNET;

using ProductPathInfo;

namespace UDBR
{
        namespace Settings
        {
                /// <summary>
                /// Параметры профилей брокеров
                /// </summary>
                public class Settings_BrokerProfile : SettingsBase
                {
                        /// <summary>
                        /// Конструктор
                        /// </summary>
                        /// <param name="name">Наименование настроек для отображения пользователю</param>
                        /// <param name="isCalcWeight">Необходимо ли расчитывать общий размер</param>
                        public Settings_BrokerProfile(string name, bool isCalcWeight = true)
                                : base(TypeSettings.BrokerProfile, name, isCalcWeight)
                        {

                        }

                        /// <summary>
                        /// Конструктор - информация о настройках в архиве
                        /// </summary>
                        /// <param name="name">Наименование настроек для отображения пользователю</param>
                        /// <param name="arhiveSettings">Информация о настройках в архиве</param>
                        public Settings_BrokerProfile(string name, SettingsInfoCollect arhiveSettings)
                                : base(TypeSettings.BrokerProfile, name, arhiveSettings)
                        {

                        }

                        /// <summary>
                        /// Сбор информации о текущих настройках
                        /// </summary>
                        /// <returns>Информация о текущих настройках</returns>
                        public override SettingsInfoCollect Collect(List<SettingsInfoCollect> userSettings, IProgressProcess progressProcess)
                        {
                                // The Systems key is always collected. Unlike Trade Bar below, its
                                // existence is not checked first.
                                List<HelperRegistry> hrs = new List<HelperRegistry> 
                                { 
                                        // Системы
                                        new HelperRegistry(string.Format("{0}\\TraderServer\\Systems", ProductPathInfo.ProductPathInfo.HKCUProductRegistry))
                                };                                

                                // Trade bar
                                string pathTradeBar = string.Format("{0}\\Trade Bar", ProductPathInfo.ProductPathInfo.HKCUProductRegistry);
                                // GetKeyByPath fills lastError through its out parameter, so the
                                // warning logged below can say why the lookup failed.
                                string lastError = string.Empty;
                                // A null key means Trade Bar cannot be read. Collection still goes
                                // on without it, and only a warning is logged.
                                if (HelperRegistry.GetKeyByPath(pathTradeBar, out lastError, false) == null)
                                {
                                        Log.Instance.Write(string.Format("({0}) {1}", TypeSettings, lastError), TypeLogMessage.Warning, TypeOrderLogMessage.Last);
                                }
                                else
                                {
                                        // Trade Bar is added only when the lookup found the key,
                                        // so InfoCollect is never handed a Trade Bar path that
                                        // could not be opened.
                                        hrs.Add(new HelperRegistry(pathTradeBar));
                                }

                                // The brokers_profiles file is always listed and its existence is
                                // not checked here. CanBeRestored later looks for this same
                                // relative path among the archived entries.
                                List<HelperFiles> hfs = new List<HelperFiles> 
                                {
                                        // Файл brokers_profiles
                                        new HelperFiles(TypeFiles.File, Path.Combine(ProductPathInfo.ProductPathInfo.ProductApplicationDataPath, string.Format(@"TradingCenter\Profiles\brokers_profiles"))),
                                };

                                // Paper trading
                                if (Directory.Exists(ProductPathInfo.ProductPathInfo.PaperTradingDataPath))
                                {
                                        // The whole paper trading folder is added as
                                        // TypeFiles.Path rather than as single files. Restore
                                        // deletes and rebuilds this folder.
                                        hfs.Add(new HelperFiles(TypeFiles.Path, ProductPathInfo.ProductPathInfo.PaperTradingDataPath));
                                }
                                else
                                {
                                        // A missing paper trading folder is not an error: the
                                        // folder is left out and collection continues.
                                        Log.Instance.Write(string.Format("({0}) Path '{1}' not found", TypeSettings, ProductPathInfo.ProductPathInfo.PaperTradingDataPath), TypeLogMessage.Warning, TypeOrderLogMessage.Last);
                                }

                                // This stop list is passed to InfoCollect alongside the registry
                                // helpers. Both of its entries name the same Systems path but
                                // carry different stop settings.
                                List<HelperRegistry> hreStop = new List<HelperRegistry>();

                                // The first stop entry sets IsStopThisOnly to true and lists
                                // Systems in StopKeyNames.
                                HelperRegistry hre = new HelperRegistry(string.Format("{0}\\TraderServer\\Systems", ProductPathInfo.ProductPathInfo.HKCUProductRegistry));
                                hre.IsStopThisOnly = true;
                                hre.StopKeyNames = new [] { @"Systems" };
                                hreStop.Add(hre);
                                // The second stop entry is a new helper for the same path. It sets
                                // IsStopThisOnly to false and uses StopNames instead of
                                // StopKeyNames.
                                hre = new HelperRegistry(string.Format("{0}\\TraderServer\\Systems", ProductPathInfo.ProductPathInfo.HKCUProductRegistry));
                                hre.IsStopThisOnly = false;
                                hre.StopNames = new[] { @"SSLCertPath " };
                                hreStop.Add(hre);

                                // One call merges the registry helpers, the file helpers and the
                                // stop list into a single tree tagged with this TypeSettings. The
                                // progress object is passed by name because the call skips other
                                // optional parameters.
                                SettingsInfoCollect hsic = SettingsManager.InfoCollect(hrs, hfs, TypeSettings, hreStop, progressProcess: progressProcess);
                                // The tree is returned only when it has at least one child. A null
                                // or empty ChildrenInfo means nothing was gathered.
                                if (hsic.ChildrenInfo != null && hsic.ChildrenInfo.Any())
                                {
                                        return hsic;
                                }

                                // Returning null tells the caller this settings group has nothing
                                // to archive.
                                return null;
                        }

                        /// <summary>
                        /// Востановление настроек параметров
                        /// </summary>
                        public override void Restore(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, List<SettingsInfoCollect> userSettings, string arhiveName, IProgressProcess progressProcess)
                        {
                                string error = string.Empty;
                                // CanBeRestored is re-run here even if the caller already checked
                                // it, and its error text is not used in this method.
                                bool? isCanBeRestored = CanBeRestored(psiFrom, psiTo, out error);
                                // Null means a warning and true means allowed, so both go ahead
                                // with the restore. Only false, which happens on a platform
                                // mismatch, skips it.
                                if (isCanBeRestored == null || isCanBeRestored == true)
                                {
                                        // This is called before the loop below reads ParentInfo in
                                        // the RegistryKey and File cases.
                                        ArhiveSettings.SetChildsParent();

                                        // isOK ties the restore to the deletion step: if the old
                                        // paper trading folder cannot be removed, no archived
                                        // entry is written at all, registry entries included.
                                        bool isOK = true;

                                        // Удаляем файлы пользовательских настроек
                                        try
                                        {
                                                // When the folder is absent there is nothing to
                                                // delete, and isOK stays true.
                                                if (HelperFiles.IsDirectoryExist(ProductPathInfo.ProductPathInfo.PaperTradingDataPath))
                                                {
                                                        // The process's current directory is moved to the
                                                        // common application data path first, so that it
                                                        // does not sit inside the folder being deleted.
                                                        Directory.SetCurrentDirectory(ProductPathInfo.ProductPathInfo.ProductCommonApplicationDataPath);
                                                        // The delete is recursive, so every file already in
                                                        // the paper trading folder is removed before the
                                                        // archived copies are written back.
                                                        new DirectoryInfo(ProductPathInfo.ProductPathInfo.PaperTradingDataPath).Delete(true);
                                                }
                                        }
                                        catch (Exception ex)
                                        {
                                                // The exception text is sent both to the trace
                                                // output and to the log, tagged with the settings
                                                // type.
                                                string errorMessage = string.Format("(BrokerProfile) {0}", ex.Message);
                                                System.Diagnostics.Trace.TraceError(errorMessage);
                                                Log.Instance.Write(errorMessage, TypeLogMessage.Error, TypeOrderLogMessage.Last);

                                                isOK = false;
                                        }

                                        if (isOK)
                                        {
                                                // GetAllList walks the whole archived tree, so
                                                // registry paths, registry keys and files all pass
                                                // through the single switch below.
                                                foreach (SettingsInfoCollect sicArhive in ArhiveSettings.GetAllList())
                                                {
                                                        // On cancellation the method returns at once.
                                                        // Entries written before that point stay, and the
                                                        // paper trading folder remains deleted.
                                                        if (progressProcess != null && !progressProcess.IsDoProgress())
                                                        {
                                                                return;
                                                        }

                                                        // Only three TypeData kinds are handled. Entries of
                                                        // any other kind are passed over without a log line.
                                                        switch (sicArhive.TypeData)
                                                        {
                                                                case TypeData.RegistryPath:
                                                                        {
                                                                                // The archived value is appended straight after
                                                                                // HKCUProductRegistry with no separator, so the
                                                                                // stored value must supply its own leading
                                                                                // backslash.
                                                                                SettingsManager.RestoreRegistryPath(string.Format(@"{0}{1}", ProductPathInfo.ProductPathInfo.HKCUProductRegistry, sicArhive.Value.ToString())); // Добавляем ключ
                                                                        }
                                                                        break;

                                                                case TypeData.RegistryKey:
                                                                        {
                                                                                // A key can be restored only when its parent entry
                                                                                // is a RegistryPath, because the parent's value
                                                                                // gives the key path. Otherwise the key is logged as
                                                                                // an error and skipped.
                                                                                if (sicArhive.ParentInfo != null && sicArhive.ParentInfo.TypeData == TypeData.RegistryPath)
                                                                                {
                                                                                        SettingsManager.RestoreRegistryKey(string.Format(@"{0}{1}", ProductPathInfo.ProductPathInfo.HKCUProductRegistry, sicArhive.ParentInfo.Value.ToString()), sicArhive.Name,
                                                                                                sicArhive.RegistryKeySubType, sicArhive.Value); // Добавляем параметр
                                                                                }
                                                                                else
                                                                                {
                                                                                        // Error restoring regedit
                                                                                        Log.Instance.Write(string.Format("({0}) RegistryPath can not be found, RegistryKey ({1} - {2})", TypeSettings, sicArhive.Name, sicArhive.Value), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                                                                }
                                                                        }
                                                                        break;

                                                                case TypeData.File:
                                                                        {
                                                                                // The parent entry is needed to turn an archived
                                                                                // absolute path into a relative one. A file with no
                                                                                // parent is logged and skipped.
                                                                                if (sicArhive.ParentInfo != null)
                                                                                {
                                                                                        string path = string.Empty;
                                                                                        // The brokers_profiles file is recognised by a
                                                                                        // substring of its archived path and goes to a fixed
                                                                                        // location. Every other file is treated as paper
                                                                                        // trading data.
                                                                                        if (sicArhive.Value.ToString().Contains(@"TradingCenter\Profiles\brokers_profiles"))
                                                                                        {
                                                                                                // The target is built from the local application
                                                                                                // data path, not from the archived path, so the file
                                                                                                // lands at the current user's location.
                                                                                                path = string.Format(@"{0}\{1}", ProductPathInfo.ProductPathInfo.ProductApplicationDataPath, @"TradingCenter\Profiles\brokers_profiles");
                                                                                                // The .bak copy is made only when RestoreFile
                                                                                                // reports success.
                                                                                                if (SettingsManager.RestoreFile(sicArhive.Value.ToString(), arhiveName, path, userSettings, TypeSettings, progressProcess))
                                                                                                {
                                                                                                        // Изменяем доступ к файлу
                                                                                                        try
                                                                                                        {
                                                                                                                // Copy is called with overwrite set to true, so a
                                                                                                                // .bak file left by an earlier restore is replaced.
                                                                                                                // FileHelper.GrantAccess is then applied to the
                                                                                                                // copy.
                                                                                                                File.Copy(path, string.Format("{0}.bak", path), true);
                                                                                                                FileHelper.GrantAccess(string.Format("{0}.bak", path));
                                                                                                        }
                                                                                                        catch (Exception ex)
                                                                                                        {
                                                                                                                // A failed copy is logged, and the loop goes on with
                                                                                                                // the next archived entry.
                                                                                                                Log.Instance.Write(string.Format("({0}) Error copying file '{1}'", TypeSettings, path), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                                                                                                System.Diagnostics.Trace.TraceError("({0}) {1}", TypeSettings, ex.Message);
                                                                                                        }
                                                                                                }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                                // Example: a value of C:\Old\Paper\sub\a.dat with a
                                                                                                // parent value of C:\Old\Paper leaves \sub\a.dat.
                                                                                                // The format call then gives PaperTradingDataPath +
                                                                                                // \\sub\a.dat, and the loop below reduces the
                                                                                                // doubled backslash to one.
                                                                                                path = string.Format(@"{0}\{1}", ProductPathInfo.ProductPathInfo.PaperTradingDataPath, sicArhive.Value.ToString().Replace(sicArhive.ParentInfo.Value.ToString(), ""));
                                                                                                // The replace is repeated until no doubled backslash
                                                                                                // remains, since a single pass over a run of three
                                                                                                // or more backslashes can still leave a pair.
                                                                                                while (path.Contains(@"\\"))
                                                                                                {
                                                                                                        path = path.Replace(@"\\", @"\");
                                                                                                }

                                                                                                // The rebuilt path is checked against the paper
                                                                                                // trading folder, because a relative part containing
                                                                                                // .. could resolve to a path outside it.
                                                                                                if (!IsPathInside(ProductPathInfo.ProductPathInfo.PaperTradingDataPath, path))
                                                                                                {
                                                                                                        Log.Instance.Write(string.Format("({0}) Path is outside the target folder '{1}'", TypeSettings, sicArhive.Value.ToString()), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                                                                                        // This continue applies to the foreach, not to the
                                                                                                        // switch, so only the offending entry is skipped.
                                                                                                        continue;
                                                                                                }

                                                                                                // Unlike brokers_profiles, paper trading files get
                                                                                                // no .bak copy, and the result of RestoreFile is not
                                                                                                // checked here.
                                                                                                SettingsManager.RestoreFile(sicArhive.Value.ToString(), arhiveName, path, userSettings, TypeSettings, progressProcess);
                                                                                        }
                                                                                }
                                                                                else
                                                                                {
                                                                                        Log.Instance.Write(string.Format("({0}) Path info can not be found '{1}'", TypeSettings, sicArhive.Value.ToString()), TypeLogMessage.Error, TypeOrderLogMessage.Last);
                                                                                }
                                                                        }
                                                                        break;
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
                                // Warning and error texts are collected one per line, so several
                                // problems can be reported together.
                                StringBuilder sbError = new StringBuilder();

                                // The result starts as true or false from the platform comparison.
                                // It becomes null only when one of the warnings below is found.
                                bool? isCanBeRestored = psiFrom.BytePlatform == psiTo.BytePlatform;
                                if (isCanBeRestored == true)
                                {
                                        // This is called before GetAllList so the checks run over
                                        // the same linked tree that Restore uses.
                                        ArhiveSettings.SetChildsParent();

                                        var sicList = ArhiveSettings.GetAllList();

                                        // Проверка наличия файла
                                        if (!sicList.Any(s => s.TypeData == TypeData.File && s.Value.ToString().Contains(@"TradingCenter\Profiles\brokers_profiles")))
                                        {
                                                // The message is added only when the error table has
                                                // text for this error type. The result turns into a
                                                // warning either way.
                                                if (RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.NotFile))
                                                        sbError.AppendLine(string.Format("{0}: {1}", Name, string.Format(RestoredErrorsHelper.Errors[TypeRestoredError.NotFile], "brokers_profiles")));
                                                // A missing brokers_profiles file lowers the result
                                                // to null, not false, so Restore still runs for
                                                // whatever was archived.
                                                isCanBeRestored = null;
                                        }

                                        // Проверка наличия ключей в реестре
                                        if (!sicList.Any(s => s.TypeData == TypeData.RegistryPath))
                                        {
                                                if (RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.NotSettingsRegistry))
                                                        sbError.AppendLine(string.Format("{0}: {1}", Name, RestoredErrorsHelper.Errors[TypeRestoredError.NotSettingsRegistry]));
                                                // With no RegistryPath entries the result is also
                                                // null. When both checks fail, two lines are added
                                                // and the result stays null.
                                                isCanBeRestored = null;
                                        }
                                }
                                else
                                {
                                        // On a platform mismatch the archive contents are not
                                        // checked, and the method returns false with only the
                                        // platform message.
                                        if (RestoredErrorsHelper.Errors.Keys.Contains(TypeRestoredError.Platform))
                                                sbError.AppendLine(string.Format("{0}: {1}", Name, RestoredErrorsHelper.Errors[TypeRestoredError.Platform])); // На другую платформу востановить нельзя, изменения будут утеряны
                                }

                                // Trim removes the final line break that AppendLine adds. When no
                                // message was added, error is empty.
                                error = sbError.ToString().Trim();

                                return isCanBeRestored;
                        }

                        /// <summary>
                        /// Проверка, что путь находится внутри папки
                        /// </summary>
                        private static bool IsPathInside(string baseFolder, string path)
                        {
                                // The base folder is resolved and given exactly one trailing
                                // backslash. Example: C:\Data becomes C:\Data\, so C:\DataX\f does
                                // not count as inside. An empty base falls back to the root of the
                                // current drive.
                                string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? @"\" : baseFolder).TrimEnd('\\') + @"\";
                                // GetFullPath resolves .. segments before the comparison, so
                                // C:\Data\..\x resolves to C:\x and fails. The comparison ignores
                                // case.
                                return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
                        }
                }
        }
}
