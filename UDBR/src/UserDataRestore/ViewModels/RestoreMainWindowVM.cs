/*
 * Drives the restore window: choosing a backup file opens it as a package, reads its
 * "/MCBackup.mcinfo" part into archive info, and from that builds the selectable category tree, an
 * overall restorability verdict and the list of folders that may be redirected. Category selection
 * changes come back through a shared handler that refreshes the restore button and the folder
 * list. Restoring checks the user and disk space, then passes the categories, the extra parameters
 * from GetUserSettings, the archive info and the file name to a progress window view model.
 * Dispose deletes temporary log copies and writes the remaining view state to application settings
 * and the registry.
 */
using MessageCenterNet.Enum;
using MessageCenterNet.Model;
using Microsoft.Win32;
using ProductPathInfo;
using SimplesNET;
using SimplesNET.Heplers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Input;
using UserDataRestore.Models;
using UDBR;
using UDBR.Settings;
using WPFControls;

namespace UserDataRestore.ViewModels
{
	/// <summary>
	/// Restoration main window view model <see cref="BaseViewModel"/>
	/// </summary>
	class RestoreMainWindowVM: BaseViewModel
	{
		#region Private and protected members

		public Properties.Settings Settings
		{
			get
			{
				return Properties.Settings.Default;
			}
		}

		/// <summary>
		/// Used as the caption of every message box this view model shows.
		/// </summary>
		public string TitleRestore
		{
			get
			{
				return string.Format("{0} {1}", ProductPathInfo.ProductPathInfo.ProductName, Properties.Resources.TitleRestore);
			}
		}

		/// <summary>
		/// Is backup select
		/// </summary>
		private string _FileName;
		/// <summary>
		/// Product info current app
		/// </summary>
		private ProductSettingsInfo _psiCurrentApp;
		/// <summary>
		/// Info archive
		/// </summary>
		public ProductSettingsInfo _psiOfArchive;
		/// <summary>
		/// Can be restored file
		/// </summary>
		private bool? _canBeRestored;
		/// <summary>
		/// Can be restored text;
		/// </summary>
		private string _canBeRestoredText;
		/// <summary>
		/// Can be restored tool tip
		/// </summary>
		private string _canBeRestoredToolTip;
		/// <summary>
		/// Create backup if selected
		/// </summary>
		private bool _isCreateBackup;
		/// <summary>
		/// Default backup file path
		/// </summary>

		private string _backupFilePath = string.Format("{0}\\", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
		/// <summary>
		/// Default backup file path, user
		/// </summary>
		public string BackupFilePath
		{
			get
			{
				// A stored, non-blank user path wins; otherwise the Documents folder with a
				// trailing backslash is used.
				if (!string.IsNullOrWhiteSpace(Settings.BackupFilePath))
				{
					return Settings.BackupFilePath;
				}

				return _backupFilePath;
			}
			set
			{
				// Each assignment is persisted at once, so a chosen path survives even if the
				// window is not closed normally.
				Settings.BackupFilePath = value;
				Settings.Save();
				OnPropertyChanged(() => BackupFilePath);
			}
		}

		/// <summary>
		/// Is run app
		/// </summary>
		private bool _isRunApp;
		/// <summary>
		/// Restore_IsSkippedMessageForUserName
		/// </summary>
		private bool? _Restore_IsSkippedMessageForUserName;
		/// <summary>
		/// Is disable alert action check
		/// </summary>
		private bool _isDisableAlerts;

		/// <summary>
		/// Null means the value has not yet been read from the registry; Restore_IsExpanded loads
		/// it on first access.
		/// </summary>
		private bool? _Restore_IsExpanded;

		/// <summary>
		/// Temp log files
		/// </summary>
		private List<string> tempLogFiles = new List<string>();

		#endregion

		/// <summary>
		/// Constructor <see cref="RestoreMainWindowVM"/>
		/// </summary>
		public RestoreMainWindowVM() : base (null)
		{
			// Info about the installed application is the baseline for version checks,
			// restorability and folder comparison against each archive.
			_psiCurrentApp = ProductSettingsInfo.CurrentAppProductInfo();
			//Load errors
			RestoredErrorsHelper.Errors.Add(TypeRestoredError.Platform, Properties.ResourceRestore.ErrorPlatform);
			// The error texts are registered once per construction, keyed by error type, for use
			// by the restorability checks.
			RestoredErrorsHelper.Errors.Add(TypeRestoredError.NothingRestore, Properties.ResourceRestore.ErrorNothingRestore);
			RestoredErrorsHelper.Errors.Add(TypeRestoredError.NotFile, Properties.ResourceRestore.ErrorNotFile);
			RestoredErrorsHelper.Errors.Add(TypeRestoredError.MCVersionMinimal, Properties.ResourceRestore.ErrorMCVersionMinimal);
			RestoredErrorsHelper.Errors.Add(TypeRestoredError.ASCIIFilesSkip, Properties.ResourceRestore.ErrorASCIIFilesSkip);
			RestoredErrorsHelper.Errors.Add(TypeRestoredError.NotSettingsRegistry, Properties.ResourceRestore.ErrorNotSettingsRegistry);
			RestoredErrorsHelper.Errors.Add(TypeRestoredError.NotSettingsInstrumentDataBase, Properties.ResourceRestore.ErrorNotSettingsInstrumentDataBase);
			RestoredErrorsHelper.Errors.Add(TypeRestoredError.NotSettingsDictionaty, Properties.ResourceRestore.ErrorNotSettingsDictionaty);
			RestoredErrorsHelper.Errors.Add(TypeRestoredError.NotSettingsDataDataBase, Properties.ResourceRestore.ErrorNotSettingsDataDataBase);
			RestoredErrorsHelper.Errors.Add(TypeRestoredError.PlatformProduct, Properties.ResourceRestore.ErrorPlatformProduct);
		}

		#region Properties

		/// <summary>
		/// Rebuilt by EnumerateCategories for each archive; items are ordered by their Order value.
		/// </summary>
		public ObservableCollection<ISettingsCategory> AppSettings { get; set; }

		/// <summary>
		/// Folders whose archived location differs from the current one; filled by
		/// EnumerateRestorationFolders.
		/// </summary>
		public ObservableCollection<RestorationFolderItem> FolderItems { get; set; }

		public bool ShowFolderSelector
		{
			get
			{
				// Only enabled items count, so the selector stays hidden until a relevant category
				// is selected; with no list built yet the result is false.
				if (FolderItems != null)
				{
					return FolderItems.Any(fi => fi.IsEnable);
				}

				return false;
			}
		}

		public string InfoRestore
		{
			get
			{
				return string.Format(Properties.Resources.InfoRestore, ProductPathInfo.ProductPathInfo.ProductName);
			}
		}

		/// <summary>
		/// FileName select
		/// </summary>
		public string FileName
		{
			get
			{
				return _FileName;
			}
			set
			{
				_FileName = value;

				OnPropertyChanged(() => FileName);

				// Setting the name reloads the archive at once. On failure the load sets FileName
				// to empty, which re-enters this setter; the empty name fails the File.Exists
				// check, so that nested load returns immediately.
				LoadProductSettingsInfo();
				OnPropertyChanged(() => IsEnabledRestore);
			}
		}

		/// <summary>
		/// Current app version
		/// </summary>
		public string CurrentVersion
		{
			get
			{
				if (_psiCurrentApp != null)
				{
					return _psiCurrentApp.FriendlyVersionName;
				}

				// The text "null" is shown when no current application info is available.
				return "null";
			}
		}

		/// <summary>
		/// Archive creation date
		/// </summary>
		public DateTime CreationDateTime
		{
			get
			{
				if (_psiOfArchive != null)
				{
					return _psiOfArchive.CreateDateTime;
				}
				// With no archive loaded the current time is shown.
				return DateTime.Now;

			}
		}
		/// <summary>
		/// Archive version
		/// </summary>
		public string ArchiveVersion
		{
			get
			{
				if (_psiOfArchive != null)
				{
					return _psiOfArchive.FriendlyVersionName;
				}

				return "null";
			}
		}

		/// <summary>
		/// Collect time
		/// </summary>
		public string RestorationTime
		{
			get
			{
				if (_psiOfArchive != null)
				{
					// Seconds are shown as hours, minutes and seconds, e.g. 3725 gives "01:02:05";
					// the days part is not shown, so 90000 seconds gives "01:00:00".
					return TimeSpan.FromSeconds(_psiOfArchive.TimeSecondCollect).ToString(@"hh\:mm\:ss");
				}

				return "null";
			}
		}

		/// <summary>
		/// Can file be restored
		/// </summary>
		public bool? CanBeRestored
		{
			get
			{
				return _canBeRestored;
			}
			set
			{
				_canBeRestored = value;

				OnPropertyChanged(() => CanBeRestored);
			}
		}

		/// <summary>
		/// Can be restored text;
		/// </summary>
		public string CanBeRestoredText
		{
			get
			{
				return _canBeRestoredText;
			}
			set
			{
				_canBeRestoredText = value;

				OnPropertyChanged(() => CanBeRestoredText);
			}
		}

		/// <summary>
		/// Can be restored tool tip
		/// </summary>
		public string CanBeRestoredToolTip
		{
			get
			{
				return _canBeRestoredToolTip;
			}
			set
			{
				_canBeRestoredToolTip = value;

				OnPropertyChanged(() => CanBeRestoredToolTip);
			}
		}

		/// <summary>
		/// Is create backup
		/// </summary>
		public bool IsCreateBackup
		{
			get
			{
				return _isCreateBackup;
			}
			set
			{
				_isCreateBackup = value;
				OnPropertyChanged(() => IsCreateBackup);
			}
		}

		/// <summary>
		/// Is run application
		/// </summary>
		public bool IsRunApp
		{
			get
			{
				return _isRunApp;
			}
			set
			{
				_isRunApp = value;
				OnPropertyChanged(() => IsRunApp);
			}
		}

		public string CheckRunMC
		{
			get
			{
				return string.Format(Properties.Resources.TitleRunMC, ProductPathInfo.ProductPathInfo.ProductName);
			}
		}

		/// <summary>
		/// Is enabled restore button
		/// </summary>
		public bool IsEnabledRestore
		{
			get
			{
				if (AppSettings != null)
				{
					// Only categories explicitly selected count; an undetermined (null) selection
					// does not enable the button.
					return AppSettings.Where(c => c.IsSelected.HasValue).Any(c => c.IsSelected.Value);
				}

				return false;
			}
		}

		/// <summary>
		/// View restore settigs/reduced
		/// </summary>
		public string ViewRestoreOptions
		{
			get
			{
				// Prefixes the label with the Hide or Show text, depending on the expanded state.
				return string.Format("{0} {1}", Restore_IsExpanded ? Properties.Resources.Hide : Properties.Resources.Show, Properties.Resources.ViewRestoreOptions);
			}
		}

		/// <summary>
		/// Restore IsSkippedMessageForUserName
		/// </summary>
		public bool Restore_IsSkippedMessageForUserName
		{
			get
			{
				// Read lazily from the registry; a missing or non-boolean value yields false. The
				// setter raises no notification, and the value is written back in Dispose.
				if (!_Restore_IsSkippedMessageForUserName.HasValue)
				{
					var strOut = string.Empty;
					RegHelpers.ReadRegistryString(SettingsManager.RegMain, @"Restore_IsSkippedMessageForUserName", ref strOut);

					var val = false;
					bool.TryParse(strOut, out val);

					_Restore_IsSkippedMessageForUserName = val;
				}

				return _Restore_IsSkippedMessageForUserName.Value;
			}
			set
			{
				_Restore_IsSkippedMessageForUserName = value;
			}
		}

		/// <summary>
		/// Restore IsExpanded
		/// </summary>
		public bool Restore_IsExpanded
		{
			get
			{
				if (!_Restore_IsExpanded.HasValue)
				{
					var strOut = string.Empty;
					RegHelpers.ReadRegistryString(SettingsManager.RegMain, @"Restore_IsExpanded", ref strOut);

					var val = false;
					bool.TryParse(strOut, out val);

					_Restore_IsExpanded = val;
				}

				return _Restore_IsExpanded.Value;
			}
			set
			{
				// Only the label text is notified, because it is the bound value that depends on
				// this flag.
				_Restore_IsExpanded = value;

				OnPropertyChanged(() => ViewRestoreOptions);
			}
		}

		#endregion
		/// <summary>
		/// Select backup file path
		/// </summary>
		public ICommand SelectBackupFilePathCommand
		{
			get
			{
				// The command parameter is the owner window; a confirmed selection goes through
				// the FileName setter, which loads the archive.
				return new BaseCommand(win =>
					{
						var fn = FileName;
						if (GetFileNameHelper.GetFileName(ref fn, win as System.Windows.Window))
						{
							FileName = fn;

							OnPropertyChanged(() => IsEnabledRestore);
						}
					});
			}
		}

		/// <summary>
		/// Go restore
		/// </summary>
		public ICommand RestoreGoCommand
		{
			get
			{
				return new BaseCommand(x =>
					{
						RestoreGo(x as System.Windows.Window);
					});
			}
		}

		/// <summary>
		/// Command show backup log
		/// </summary>
		public ICommand ShowBackupLogCommand
		{
			get
			{
				return new BaseCommand(() =>
				{

					// Runs on a separate thread: it extracts the log from the selected backup into
					// a randomly named temporary .txt file and opens that file with its associated
					// program. Failures to start the program are ignored.
					new Thread(() =>
					{
						System.Diagnostics.Process process = new System.Diagnostics.Process();
						var tempLogFile = Path.Combine(Path.GetTempPath(), string.Format("{0}.txt", Path.GetRandomFileName()));

						if (SettingsManager.RestoreFile("MCBackup.log", this.FileName, tempLogFile))
						{
							// Recorded so that Dispose can delete the copy later.
							tempLogFiles.Add(tempLogFile);

							try
							{
								process.StartInfo = new System.Diagnostics.ProcessStartInfo(tempLogFile);
								process.Start();
							}
							catch(Exception){}
							finally 
							{  
								process = null;
							}
						}
						else
						{
							process = null;
						}
					}).Start();
				});
			}
		}

		/// <summary>
		/// Select path for save backup file
		/// </summary>
		public ICommand SelectNewBackupFilePathCommand
		{
			get
			{
				return new BaseCommand(win =>
					{
						var newPath = this.BackupFilePath;
						// The dialog starts from the current path; an accepted choice is saved
						// through the BackupFilePath setter.
						if (UDBR.HelperFiles.GetPathDialog(ref newPath, win as System.Windows.Window))
						{
							BackupFilePath = newPath;
						}
					});
			}
		}

		/// <summary>
		/// End work application
		/// </summary>
		public override void Dispose()
		{
			// delete temp log files
			foreach (var tempLogFile in tempLogFiles)
			{
				// Deletion failures are ignored so that the remaining files and the settings below
				// are still handled.
				try
				{
					File.Delete(tempLogFile);
				}
				catch (Exception) { }
			}

			// save settings
			Settings.Save();
			// Reading these properties may first load them from the registry. They are stored as
			// "True"/"False", which bool.TryParse reads back on the next start.
			RegHelpers.SaveRegistryString(SettingsManager.RegMain, @"Restore_IsExpanded", Restore_IsExpanded.ToString());
			RegHelpers.SaveRegistryString(SettingsManager.RegMain, @"Restore_IsSkippedMessageForUserName", Restore_IsSkippedMessageForUserName.ToString());
		}

		/// <summary>
		/// Go restore
		/// </summary>
		/// <param name="wnd">Owner window</param>
		private void RestoreGo(System.Windows.Window wnd)
		{
			// The user-account prompt is shown unless an earlier answer of No suppressed it.
			if (!Restore_IsSkippedMessageForUserName)
			{
				var curCurrent = "";
				// The prompt appears only when the terminal user can be determined and does not
				// contain the current user name.
				if (HelperProcess.GetUserCurrentTerminal(out curCurrent) && !curCurrent.Contains(Environment.UserName))
				{
					var result = CustomMessageBox.Show(string.Format(Properties.Resources.MsgRestoreUser, Environment.UserName),
											   TitleRestore,
											   CustomMessageBoxButtons.YesNoCancel,
											   CustomMessageBoxImage.Question,
											   CustomMessageBoxResult.Yes,
											   wnd);
					// Yes and No both continue. No also suppresses future prompts, and Dispose
					// persists that choice. Cancel aborts.
					Restore_IsSkippedMessageForUserName = result == CustomMessageBoxResult.No;

					if (result == CustomMessageBoxResult.Cancel)
					{
						return;
					}
				}
			}

			// Check available space
			if (!CanBeAvailableSpace())
			{
				// The check runs before any window opens; answering Yes proceeds despite the
				// shortage.
				if (System.Windows.MessageBox.Show(wnd, Properties.Resources.NotSpace,
											   TitleRestore,
											   System.Windows.MessageBoxButton.YesNo,
											   System.Windows.MessageBoxImage.Warning)
					== System.Windows.MessageBoxResult.No)
				{
					return;
				}
			}

			RestoreProgressWindowVM restoreProgressWindow = null;
			// The progress window is owned by this view model's window and receives its own view
			// model as data context before the restore starts.
			var pw = new UDBR.Views.ProgressWindow()
			{
				Owner = this.Window
			};

			restoreProgressWindow = new RestoreProgressWindowVM(pw, this._isDisableAlerts);
			pw.DataContext = restoreProgressWindow;
			pw.Show();

			// The category tree carries the user's selections, and GetUserSettings adds folder
			// redirections and backup or run options.
			restoreProgressWindow.DoRestore(AppSettings, GetUserSettings(), _psiOfArchive, FileName);
		}

		/// <summary>
		/// Some additionals parameters for restore
		/// </summary>
		/// <returns></returns>
		public List<SettingsInfoCollect> GetUserSettings()
		{
			var coll = new List<SettingsInfoCollect>();

			// Redirections are produced only for enabled folder items. A default item sends its
			// current location with weight 1, and a custom item sends its custom location with
			// weight 0.
			if (FolderItems != null && FolderItems.Any(fi => fi.IsEnable))
			{
				// Redirect folders
				coll = (from fi in FolderItems
						where fi.IsEnable
						select new SettingsInfoCollect
						{
							TypeData = fi.CategoryData,
							Value = fi.IsDefault ? fi.CurrentLocation : fi.CustomLocation,
							Weight = fi.IsDefault ? 1 : 0
						}).ToList();
			}

			// These five fixed entries are always appended after any redirections: storage and
			// cache values from resources, the backup flag and path, and the run-after-restore
			// flag.
			coll.Add(new SettingsInfoCollect { TypeData = UDBR.TypeData.EmptyStorage, Value = Properties.ResourceRestore.TSSTORAGE });
			coll.Add(new SettingsInfoCollect { TypeData = UDBR.TypeData.EmptyCache, Value = Properties.ResourceRestore.TSCACHE });
			coll.Add(new SettingsInfoCollect { TypeData = UDBR.TypeData.CreateBackup, Value = this.IsCreateBackup });
			coll.Add(new SettingsInfoCollect { TypeData = UDBR.TypeData.CreateBackupPath, Value = this.BackupFilePath });
			coll.Add(new SettingsInfoCollect { TypeData = UDBR.TypeData.RunApp, Value = this.IsRunApp });

			return coll;
		}

		/// <summary>
		/// Check available space
		/// </summary>
		/// <returns>true - there is enough free space</returns>
		private bool CanBeAvailableSpace()
		{
			// Maps each drive root to the space needed on it. The product's drive is always
			// present, starting at zero.
			var driverSpaceSpace = new System.Collections.Generic.Dictionary<string, double>();
			var curRoot = Path.GetPathRoot(ProductPathInfo.ProductPathInfo.ProductPath);
			driverSpaceSpace.Add(curRoot, 0);

			foreach (var category in AppSettings)
			{
				if (category.TypeCategory == UDBR.TypeCategory.Folder)
				{
					// For a folder category, the distinct drive roots of its archived file entries
					// are collected, resolving virtual names to real paths first.
					var dirs = (from pl in category.LSettings.SelectMany(ls => ls.ArhiveSettings.GetAllList()
															 .Where(si => si.TypeData == UDBR.TypeData.File)
															 .Select(si => Path.GetPathRoot(UDBR.HelperFiles.GetPathByVirtualNamePath(si.Name, (string)si.Value))).Distinct()).Distinct()
							   select pl).ToArray();

					foreach (var pr in dirs)
					{
						if (!driverSpaceSpace.Keys.Contains(pr))
						{
							driverSpaceSpace.Add(pr, 0);
						}

						// The whole category weight is added to each drive it touches, so a
						// category spanning two drives counts fully on both.
						driverSpaceSpace[pr] += category.Weight;
					}
				}
				else
				{
					// Categories other than folders are charged to the product's drive.
					driverSpaceSpace[curRoot] += category.Weight;
				}
			}

			foreach (var di in driverSpaceSpace)
			{
				try
				{
					var driver = new DriveInfo(di.Key);
					// Free bytes are converted to whole megabytes, so weights are compared as
					// megabytes. For example, 2 GB free gives 2048; weights of 1500 and 700 on
					// that drive total 2200, so the result is false.
					if ((driver.AvailableFreeSpace / 1024 / 1024) < di.Value)
					{
						return false;
					}
				}
				catch (Exception)
				{
					// Drives that cannot be queried are skipped rather than treated as full.
					continue;
				}
			}

			return true;
		}

		/// <summary>
		/// Load ProductSettingsInfo
		/// </summary>
		private void LoadProductSettingsInfo()
		{
			// A missing file, including an empty name, returns silently without a message or a
			// reset.
			if (!File.Exists(FileName))
			{
				return;
			}

			bool isFind = false;
			string output = string.Empty;
			try
			{
				using (Package package = Package.Open(FileName))
				{
					foreach (PackagePart pp in package.GetParts())
					{
						// Parts are matched by their exact URI string.
						if (pp.Uri.ToString() == "/MCBackup.mcinfo")
						{
							var part = package.GetPart(pp.Uri);
							_psiOfArchive = ProductSettingsInfo.Load(part.GetStream(), out output);
							// The loader's output text is treated as an error only when no info
							// object comes back. Throwing sends that text to the catch below,
							// where it becomes the displayed message.
							if (!string.IsNullOrWhiteSpace(output))
							{
								if (_psiOfArchive == null)
								{
									throw new Exception(output);
								}
							}

							isFind = true;
							break;
						}
					}

					// A package without the info part reports a "cannot be found" message naming
					// it.
					if (!isFind)
					{
						output = string.Format(Properties.Resources.CannotBeFound, "MCBackup.mcinfo");
					}
				}
			}
			catch (Exception exp)
			{
				output = exp.Message;
			}

			// On any failure the state is reset, lists are cleared and the file picker is
			// reopened.
			if (!isFind)
			{
				CustomMessageBox.Show(new CustomMessageBoxParameters
				{
					Buttons = CustomMessageBoxButtons.OK,
					Caption = TitleRestore,
					MessageBoxText = output,
					Icon = CustomMessageBoxImage.Error,
					DefaultResult = CustomMessageBoxResult.Yes,
					Owner = System.Windows.Application.Current.MainWindow,
					MaxWindowWidth = 600
				});

				_psiOfArchive = null;
				if (AppSettings != null)
				{
					AppSettings.Clear();
				}
				if (FolderItems != null)
				{
					FolderItems.Clear();
				}
				OnPropertyChanged(() => ShowFolderSelector);
				// Clearing the name re-enters the FileName setter harmlessly, because the empty
				// name fails the file check.
				FileName = string.Empty;
				// Reopening the picker can set a new FileName, which starts another load through
				// the setter.
				SelectBackupFilePathCommand.Execute(System.Windows.Application.Current.MainWindow);
			}
			else
			{
				var dbPath = ProductPathInfo.ProductPathInfo.DefaultDatabasePath;
				// The warning is sent only when the comparison returns false; true or an unknown
				// (null) result sends nothing.
				var isOlderVersion = ProductSettingsInfo.IsCurentOlderVersion(_psiCurrentApp.Version, _psiOfArchive.Version);
				if (isOlderVersion.HasValue && !isOlderVersion.Value)
				{
					MessageCenterClient.SendMessage(MessageType.ShowMassage, TitleRestore, Properties.Resources.RestoreWarningVersion);
				}

				// The order matters: restorability and folder review both read AppSettings built
				// here. No current folder types are passed, so every folder item starts as
				// default.
				EnumerateCategories(_psiOfArchive.LSettingsInfo);
				CalculateRestorationAbility();
				EnumerateRestorationFolders();
				ReviewRestorationFolders();

				OnPropertyChanged(() => ArchiveVersion);
				OnPropertyChanged(() => CurrentVersion);
				OnPropertyChanged(() => RestorationTime);
				OnPropertyChanged(() => AppSettings);
				OnPropertyChanged(() => ShowFolderSelector);
				OnPropertyChanged(() => FolderItems);
				OnPropertyChanged(() => CreationDateTime);
			}
		}

		/// <summary>
		/// Enumerate categories 
		/// </summary>
		/// <param name="archive">Archived items</param>
		private void EnumerateCategories(List<SettingsInfoCollect> archive)
		{
			// Categories are collected here and copied into AppSettings only at the end, sorted by
			// Order.
			var coll = new List<ISettingsCategory>();
			foreach (var category in archive)
			{
				var namecat = "";
				var desccat = "";
				var orderCategory = 0;

				// Each known category gets a localized name, a description and a display order.
				// The ASCII export and history loader share 3, email alerts and add-ons share 9,
				// and Folder categories keep their archived name.
				switch (category.TypeCategory)
				{
					case TypeCategory.Applicationsettings:
						namecat = Properties.Resources.AppSettings;
						desccat = Properties.Resources.AppSettingsDesc;
						orderCategory = 0;
						break;

					case TypeCategory.InstrumentList:
						namecat = Properties.Resources.Instrument;
						desccat = Properties.Resources.InstrumentDesc;
						orderCategory = 1;
						break;

					case TypeCategory.InstrumentData:
						namecat = Properties.Resources.InstrumentData;
						desccat = Properties.Resources.InstrumentDataDesc;
						orderCategory = 2;
						break;

					case TypeCategory.ASCIIExpScheduler:
						namecat = Properties.Resources.ASCIIExportScheduler;
						desccat = Properties.Resources.ASCIIExportSchedulerDesc;
						orderCategory = 3;
						break;

					case TypeCategory.HistoryLoaderScheduler:
						namecat = Properties.Resources.HistoryLoaderScheduler;
						desccat = Properties.Resources.HistoryLoaderSchedulerDesc;
						orderCategory = 3;
						break;

					case TypeCategory.Studies:
						namecat = Properties.Resources.Studies;
						desccat = Properties.Resources.StudiesDesc;
						orderCategory = 4;
						break;

					case TypeCategory.OPTHistory:
						namecat = Properties.Resources.OPTHistory;
						desccat = Properties.Resources.OPTHistoryDesc;
						orderCategory = 5;
						break;

					case TypeCategory.PrivateAuthenticationData:
						namecat = Properties.Resources.PrivateData;
						desccat = Properties.Resources.PrivateDataDesc;
						orderCategory = 6;
						break;

					case TypeCategory.BrokerProfiles:
						namecat = Properties.Resources.BrokerProfiles;
						desccat = Properties.Resources.BrokerProfilesDesc;
						orderCategory = 7;
						break;

					case TypeCategory.DataFeedSettings:
						namecat = Properties.Resources.DataFeed;
						desccat = Properties.Resources.DataFeedDesc;
						orderCategory = 8;
						break;

					case TypeCategory.EmailAlerts:
						namecat = Properties.Resources.EmailAlert;
						desccat = Properties.Resources.EmailAlertDesc;
						orderCategory = 9;
						break;

					case TypeCategory.AddOns:
						namecat = Properties.Resources.AddOns;
						desccat = Properties.Resources.AddOnsDesc;
						orderCategory = 9;
						break;

					case TypeCategory.CustomResolutions:
						namecat = Properties.Resources.CustomResolutions;
						desccat = Properties.Resources.CustomResolutionsDesc;
						orderCategory = 11;
						break;

					case TypeCategory.Folder:
						namecat = category.Name;
						desccat = "";
						orderCategory = 12;
						break;

					// Unknown category types are skipped; continue moves on to the next archive
					// item.
					default:
						continue;
				}

				var sc = new SettingsCategory(namecat, desccat, category.TypeCategory, true);
				//устанавливаем порядок
				sc.Order = orderCategory;

				// Linking works in either archive order: an instrument list adopts data and
				// scheduler categories already collected, and those that come later attach to an
				// existing instrument list as its children.
				ISettingsCategory parentCategory = null;
				switch (sc.TypeCategory)
				{
					case TypeCategory.InstrumentList:
						parentCategory = coll.FirstOrDefault(s => s.TypeCategory == TypeCategory.InstrumentData);
						if (parentCategory != null)
						{
							sc.AddChild(parentCategory);
						}

						parentCategory = coll.FirstOrDefault(s => s.TypeCategory == TypeCategory.ASCIIExpScheduler);
						if (parentCategory != null)
						{
							sc.AddChild(parentCategory);
						}

						parentCategory = coll.FirstOrDefault(s => s.TypeCategory == TypeCategory.HistoryLoaderScheduler);
						if (parentCategory != null)
						{
							sc.AddChild(parentCategory);
						}

						break;

					case TypeCategory.InstrumentData:
					case TypeCategory.ASCIIExpScheduler:
					case TypeCategory.HistoryLoaderScheduler:
						parentCategory = coll.FirstOrDefault(s => s.TypeCategory == TypeCategory.InstrumentList);
						if (parentCategory != null)
						{
							sc.SetParent(parentCategory);
						}
						break;

					// Data feed, broker, email and add-on categories are grouped under a
					// private-data category. If none has been collected yet, a tab parent with
					// Order 5 is created, subscribed and added.
					case TypeCategory.DataFeedSettings:
					case TypeCategory.BrokerProfiles:
					case TypeCategory.EmailAlerts:
					case TypeCategory.AddOns:
						parentCategory = coll.FirstOrDefault(s => s.TypeCategory == TypeCategory.PrivateAuthenticationData);
						if (parentCategory == null)
						{
							parentCategory = new SettingsCategory(Properties.Resources.PrivateData, Properties.Resources.PrivateDataDesc, TypeCategory.PrivateAuthenticationData, true)
							{
								IsTabParent = true,
								Order = 5
							};
							parentCategory.PropertyChanged += AppSettings_PropertyChanged;
							coll.Add(parentCategory);
						}

						sc.SetParent(parentCategory);
						break;
				}

				// Children are filled from the archive before subscribing, so building the tree
				// does not trigger the selection handler.
				RestoreUtility.EnumerateArchivedSettings(sc, category.ChildrenInfo);
				sc.PropertyChanged += AppSettings_PropertyChanged;
				coll.Add(sc);
			}

			// The existing collection instance is reused so bindings stay attached. Old items are
			// unsubscribed when they are Notify objects whose isPropertyChanged flag is set.
			if (AppSettings == null)
			{
				AppSettings = new ObservableCollection<ISettingsCategory>();
			}
			else
			{
				foreach (var allocat in AppSettings)
				{
					if (allocat is Notify && (allocat as Notify).isPropertyChanged)
					{
						allocat.PropertyChanged -= AppSettings_PropertyChanged;
					}
				}
				AppSettings.Clear();
			}

			// OrderBy is stable, so categories with equal Order keep their archive order.
			foreach (var category in coll.OrderBy(s => s.Order))
			{
				this.AppSettings.Add(category);
			}
		}

		/// <summary>
		/// Calculate ability to restore app
		/// </summary>
		protected void CalculateRestorationAbility()
		{
			// Keys are 2 for partial, 1 for yes and 0 for no, matching the lookup after the
			// verdict below.
			var dicCanBeRestoredText = new Dictionary<uint, string>();
			dicCanBeRestoredText.Add(2, Properties.Resources.Partially);
			dicCanBeRestoredText.Add(1, Properties.Resources.Yes);
			dicCanBeRestoredText.Add(0, Properties.Resources.No);

			// check list exist ability restore
			foreach (var category in AppSettings)
			{
				// Every category in AppSettings is built as a SettingsCategory by
				// EnumerateCategories, which this cast relies on.
				var catPar = category as SettingsCategory;
				catPar.CalculateRestorationAbility(_psiOfArchive, _psiCurrentApp, dicCanBeRestoredText);
			}

			// set all category possibilities
			var trueStateCategories = (from cat in AppSettings
									   select cat.CanBeRestored).Distinct();

			// No category that is true or unknown gives false. Otherwise, any category that is
			// false or unknown gives null (partial), and if neither applies the result is true.
			// For example, {true, false} gives null, {true} gives true, {null} gives null, and an
			// empty list gives false.
			if (trueStateCategories.Any(catState => !catState.HasValue || catState.Value))
			{
				// exist category - can to load
				if (trueStateCategories.Any(catState => !catState.HasValue || !catState.Value))
				{
					// unknown able to load
					CanBeRestored = null;
				}
				else
				{
					CanBeRestored = true;
				}
			}
			else
			{
				CanBeRestored = false;
			}

			CanBeRestoredText = dicCanBeRestoredText[CanBeRestored.HasValue ? (CanBeRestored.Value ? (uint)1 : (uint)0) : (uint)2];
			// Distinct category tooltips that differ from their own text are treated as error
			// details and joined one per line.
			var restoredErrors = (from cat in AppSettings
								  where !string.IsNullOrWhiteSpace(cat.CanBeRestoredToolTip) && cat.CanBeRestoredToolTip != cat.CanBeRestoredText
								  select cat.CanBeRestoredToolTip).Distinct();
			if (restoredErrors.Any())
			{
				var sb = new StringBuilder();
				foreach (var rerror in restoredErrors)
				{
					sb.AppendLine(rerror);
				}

				CanBeRestoredToolTip = sb.ToString().Trim();
			}

			// When no details are found, the tooltip from an earlier load is kept unless it is
			// blank, in which case the verdict text is used.
			if (string.IsNullOrWhiteSpace(CanBeRestoredToolTip))
			{
				CanBeRestoredToolTip = CanBeRestoredText;
			}
		}

		/// <summary>
		/// Enumerate folders for restore
		/// </summary>
		/// <param name="typesData">Current exist folders on clent machine</param> 
		public void EnumerateRestorationFolders(UInt32[] typesData = null)
		{
			// The existing collection is reused so the bound view keeps its reference.
			if (FolderItems == null)
			{
				FolderItems = new ObservableCollection<RestorationFolderItem>();
			}
			else
			{
				FolderItems.Clear();
			}

			foreach (var folderInfo in _psiOfArchive.LProductSettings)
			{
				// SingleOrDefault expects at most one current entry per data type; a second match
				// throws.
				var curFolder = _psiCurrentApp.LProductSettings.SingleOrDefault(f => f.TypeData == folderInfo.TypeData);
				// An entry is skipped when its archived drive is absent here, when the current app
				// has no matching entry, or when both Values are true. A true Value selects the
				// default path as the custom one below.
				if (!Directory.Exists(Path.GetPathRoot(folderInfo.Name)) || curFolder == null ||
				    (((bool)folderInfo.Value) && ((bool)curFolder.Value)))
				{
					continue;
				}

				var customPath = "";
				var realPath = "";

				// Types other than these two leave both paths empty, so the equality check skips
				// them.
				switch (folderInfo.TypeData)
				{
					case TypeData.DatabasePath:
						customPath = (bool) folderInfo.Value ? ProductPathInfo.ProductPathInfo.DefaultDatabasePath : folderInfo.Name;
						realPath = Path.GetDirectoryName(ProductPathInfo.ProductPathInfo.PortfolioGDBFilePath) + "\\";
						break;

					case TypeData.OPTDataPath:
						customPath = (bool)folderInfo.Value ? ProductPathInfo.ProductPathInfo.DefaultOPTDataPath : folderInfo.Name;
						realPath = ProductPathInfo.ProductPathInfo.OPTDataPath;
						break;
				}

				// A folder is offered only when the archived location differs from the current
				// one. For example, an archived "D:\Data\" against a current path on C: is listed.
				if (realPath == customPath)
				{
					continue;
				}

				// Without typesData every item is default; otherwise items whose type is listed
				// become custom.
				var isDefault = typesData == null || !typesData.Contains((uint)curFolder.TypeData);
				this.FolderItems.Add(new RestorationFolderItem
					{
						CategoryData = folderInfo.TypeData,
						CurrentLocation = realPath,
						CustomLocation = customPath,
						IsDefault = isDefault,
						IsEnable = true
					});
			}
		}

		/// <summary>
		/// Нужно ли выбирать пути к каталогам, в которые могут данные быть восстановлены
		/// </summary>
		private void ReviewRestorationFolders()
		{
			// Выбор каталогов для восстановления
			if (FolderItems != null)
			{
				// The database folder is offered only while the instrument list is selected, and
				// the OPT folder only while OPT history is selected.
				foreach (var folderItem in FolderItems)
				{
					switch (folderItem.CategoryData)
					{
						case TypeData.DatabasePath:
							folderItem.IsEnable = AppSettings.Any(s => s.TypeCategory == TypeCategory.InstrumentList && s.IsSelected.HasValue && s.IsSelected.Value);
							break;
						case TypeData.OPTDataPath:
							folderItem.IsEnable = AppSettings.Any(s => s.TypeCategory == TypeCategory.OPTHistory && s.IsSelected.HasValue && s.IsSelected.Value);
							break;
					}
				}
			}

			// Raised even without folder items, so the selector visibility always follows the
			// latest selection.
			OnPropertyChanged(() => ShowFolderSelector);
		}

		/// <summary>
		/// Event IsSelected category
		/// </summary>
		/// <param name="sender">Objcat</param>
		/// <param name="e">Event args</param>
		void AppSettings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Only IsSelected changes on a category refresh the restore button and the folder
			// review; other property changes are ignored.
			var cat = sender as ISettingsCategory;
			if (cat != null && e.PropertyName == (Notify.GetPropertyName(()=>cat.IsSelected)))
			{
				OnPropertyChanged(() => IsEnabledRestore);
				ReviewRestorationFolders();
			}
		}
	}
}
