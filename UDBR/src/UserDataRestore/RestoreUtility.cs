using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using UDBR;
using UDBR.Settings;
using UserDataRestore.Properties;

namespace UserDataRestore
{
	/// <summary>
	/// Silent restore (/restutil): restores the listed kinds of settings of an archive without a
	/// window and saves the log in the read format where /logpath says, for the process that
	/// started this one (see Settings_InstrumentDataBase.Restore).
	/// </summary>
	public static class RestoreUtility
	{
		/// <param name="typeSettings">TypeSettings values to restore</param>
		/// <param name="typeData">Folders (TypeData.DatabasePath, OPTDataPath) restored to the archive's location</param>
		public static void RestoreAll(string archive, uint[] typeSettings, uint[] typeData, string logPath)
		{
			Log.Instance.IsWrite = true;
			Log.Instance.Logs.Clear();
			ProductSettingsInfo psiOfArchive = null;
			var error = string.Empty;
			try
			{
				using (var package = Package.Open(archive, FileMode.Open, FileAccess.Read))
				{
					var part = package.GetParts().FirstOrDefault(pp => pp.Uri.ToString() == "/MCBackup.mcinfo");
					if (part != null)
						psiOfArchive = ProductSettingsInfo.Load(part.GetStream(), out error);
					else
						error = string.Format(Properties.Resources.CannotBeFound, "MCBackup.mcinfo");
				}
			}
			catch (Exception ex)
			{
				error = ex.Message;
			}

			if (psiOfArchive == null)
				Log.Instance.Write(string.Format("Archive '{0}' can not be read: {1}", archive, error), TypeLogMessage.Error, TypeOrderLogMessage.Last);
			else
			{
				// As RestoreMainWindowVM.GetUserSettings gives them: a folder listed in typeData
				// goes to the archive's location (Weight 0), and the empty database images.
				var userSettings = psiOfArchive.LProductSettings.Where(f => typeData.Contains((uint)f.TypeData)).Select(f => new SettingsInfoCollect
				{
					TypeData = f.TypeData,
					Value = !(bool)f.Value ? f.Name : f.TypeData == TypeData.DatabasePath ? ProductPathInfo.ProductPathInfo.DefaultDatabasePath : ProductPathInfo.ProductPathInfo.DefaultOPTDataPath,
					Weight = 0
				}).ToList();
				userSettings.Add(new SettingsInfoCollect { TypeData = TypeData.EmptyStorage, Value = Properties.ResourceRestore.TSSTORAGE });
				userSettings.Add(new SettingsInfoCollect { TypeData = TypeData.EmptyCache, Value = Properties.ResourceRestore.TSCACHE });

				var category = new SettingsCategory(string.Empty, string.Empty, TypeCategory.None);
				foreach (var info in psiOfArchive.LSettingsInfo)
					EnumerateArchivedSettings(category, info.ChildrenInfo.Where(i => typeSettings.Contains((uint)i.TypeSettings)));
				// The engine's message texts (a static table its constructor sets), as the restore window gives them.
				new SettingsManager(null, GetMessagesSources());
				// No progress is passed: this run restores by itself and starts no other copy.
				if (category.LSettings != null)
					foreach (var setting in category.LSettings.OrderBy(s => s.Order))
						setting.Restore(psiOfArchive, ProductSettingsInfo.CurrentAppProductInfo(), userSettings, archive, null);
			}
			Log.Instance.SaveReadFormat(logPath);
			Log.Instance.IsWrite = false;
			Log.Instance.Logs.Clear();
		}

		/// <summary>
		/// Возвращает перечень сообщений, отображаемых пользователю при различных состояниях программы. Если словарь пуст,
		/// то используются ресурсы библиотеки по умолчанию
		/// </summary>
		/// <returns>Перечень сообщений</returns>
		public static Dictionary<MsgTypeSource, string> GetMessagesSources()
		{
			// A new dictionary is built on each call; an empty one would make the library fall
			// back to its default resources.
			return new Dictionary<MsgTypeSource, string>
				{
					{ MsgTypeSource.MessageNotFound, Resources.MsgTypeMessageNotFound } ,
					{ MsgTypeSource.RunningBackup, Resources.MsgTypeRunningBackup },
					{ MsgTypeSource.CreateBackup, Resources.MsgTypeCreateBackup },
					{ MsgTypeSource.Restore, Resources.MsgTypeRestore },
					{ MsgTypeSource.UpdatingAppDatabases, Resources.MsgTypeUpdatingAppDatabases },
					{ MsgTypeSource.DataUpdaterStarted, Resources.MsgTypeDataUpdaterStarted },
					{ MsgTypeSource.ClearingASCIIData, Resources.MsgTypeClearingASCIIData },
					{ MsgTypeSource.QuestAlreadyFileReplace, Resources.MsgTypeQuestAlreadyFileReplace },
					{ MsgTypeSource.ArchiveCreated, Resources.ArchiveCreated },
					{ MsgTypeSource.ArchiveVersion, Resources.ArchiveVersion },
					{ MsgTypeSource.CurrentProduct, Resources.CurrentProduct },
					{ MsgTypeSource.ContinueRestoreProcedure, Properties.ResourceRestore.ContinueRestoreProcedure },
					{ MsgTypeSource.BackupProcessError, Properties.ResourceRestore.ErrorBackupProcess },
					{ MsgTypeSource.BackupFileNotFound, Properties.ResourceRestore.BackupFileNotFound }
				};
		}

		/// <summary>
		/// Enumerate settings
		/// </summary>
		/// <param name="category">Parent category</param>
		/// <param name="settings">Archive settings</param>
		public static void EnumerateArchivedSettings(SettingsCategory category, IEnumerable<SettingsInfoCollect> settings)
		{
			foreach (var info in settings)
			{
				var ts = info.TypeSettings;
				switch(ts)
				{
					case TypeSettings.InstrumentList:
						category.AddSettings(new UDBR.Settings.Settings_InstrumentDataBase(Properties.Resources.Instrument, info));
						break;
					case TypeSettings.InstrumentData:
						category.AddSettings(new UDBR.Settings.Settings_InstrumentDataBaseData(Properties.Resources.InstrumentData, info));
						break;
					case TypeSettings.ASCIIExpScheduler:
						category.AddSettings(new UDBR.Settings.Settings_ASCIIExpScheduler(Properties.Resources.ASCIIExportScheduler, info));
						break;
					case TypeSettings.HistoryLoaderScheduler:
						category.AddSettings(new UDBR.Settings.Settings_HistoryLoaderScheduler(Properties.Resources.HistoryLoaderScheduler, info));
						break;
					case TypeSettings.Studies:
						category.AddSettings(new UDBR.Settings.Settings_Studies(Properties.Resources.Studies, info));
						break;
					case TypeSettings.OPTHistory:
						category.AddSettings(new UDBR.Settings.Settings_OPTHistory(Properties.Resources.OPTHistory, info));
						break;
					case TypeSettings.DataFeeds:
						category.AddSettings(new UDBR.Settings.Settings_DataFeeds(Properties.Resources.DataFeed, info));
						break;
					case TypeSettings.BrokerProfile:
						category.AddSettings(new UDBR.Settings.Settings_BrokerProfile(Properties.Resources.BrokerProfiles, info));
						break;
					case TypeSettings.ATM:
						category.AddSettings(new UDBR.Settings.Settings_ATM(Properties.Resources.ATMSettings, info));
						break;
					case TypeSettings.HotKeys:
						category.AddSettings(new UDBR.Settings.Settings_HotKeys(Properties.Resources.HotKeys, info));
						break;
					case TypeSettings.Comissions:
						category.AddSettings(new UDBR.Settings.Settings_Comissions(Properties.Resources.Comissions, info));
						break;
					case TypeSettings.DataCollectSettings:
						category.AddSettings(new UDBR.Settings.Settings_DataCollectSettings(Properties.Resources.DataCollectSettings, info));
						break;
					case TypeSettings.Folder:
						// A folder entry's first child, if present, supplies the displayed name
						// and path in place of the entry's own.
						var realFolder = info.ChildrenInfo == null ? null : info.ChildrenInfo.FirstOrDefault();
						var folderName = info.Name;
						var folderValue = info.Value == null ? "" : info.Value.ToString();
						if (realFolder != null)
						{
							folderName = realFolder.Name;
							folderValue = realFolder.Value == null ? "" : realFolder.Value.ToString();
						}
						category.AddSettings(new UDBR.Settings.Settings_Folder(folderName, folderValue, info));
						break;
					case TypeSettings.EmailAlert:
						category.AddSettings(new UDBR.Settings.Settings_EmailAlert(Properties.Resources.EmailAlert, info));
						break;
					case TypeSettings.AddOns:
						category.AddSettings(new UDBR.Settings.Settings_AddOns(Properties.Resources.AddOns, info));
						break;
					case TypeSettings.Registry:
						category.AddSettings(new UDBR.Settings.Settings_Registry(Properties.Resources.Registry, info));
						break;
					case TypeSettings.RegistryPlatform:
						category.AddSettings(new UDBR.Settings.Settings_RegistryPlatform(Properties.Resources.Registry, info));
						break;
					case TypeSettings.InstrumentDictionary:
						category.AddSettings(new UDBR.Settings.Settings_InstrumentDictionary(Properties.Resources.Dictionary, info));
						break;
					case TypeSettings.ASCII:
						category.AddSettings(new UDBR.Settings.Settings_ASCII(Properties.Resources.ASCII, info)
						{
							Order = 2
						});
						break;
					case TypeSettings.FeedBack:
						category.AddSettings(new UDBR.Settings.Settings_FeedBack(Properties.Resources.FeedBack, info));
						break;
					case TypeSettings.CustomResolutions:
						category.AddSettings(new UDBR.Settings.Settings_CustomResolutions(Properties.Resources.CustomResolutions, info));
						break;					
					case TypeSettings.RobustnessSettings:
						category.AddSettings(new UDBR.Settings.Settings_RobustnessSettings(Properties.Resources.Robustness, info));
						break;
					case TypeSettings.CASSettings:
						category.AddSettings(new UDBR.Settings.Settings_CAS(Properties.Resources.CAS, info));
						break;
				}
			}
		}
	}
}
