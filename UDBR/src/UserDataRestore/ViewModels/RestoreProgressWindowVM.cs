/*
 * Runs a settings restore from an archive on a background thread and drives its progress window,
 * acting as the IProgressProcess that the SettingsManager reports back to. DoRestore sets the
 * shared IsRestored flag under SyncRestored and starts the worker. CancelRestore clears that flag,
 * and IsDoProgress reports it. UserRequest puts questions and errors either in dialogs owned by
 * the window or, when there is no window (quiet mode), in MessageCenter notifications. Finished is
 * posted to the UI context: it closes the window and then either shuts the application down or
 * shows the owner window again.
 */
using SimplesNET;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using UDBR;
using UDBR.Settings;
using UserDataRestore.Properties;
using WPFControls;

namespace UserDataRestore.ViewModels
{
    /// <summary>
    /// Логика взаимодействия прогресса рестора файлов настроек
    /// </summary>
    internal class RestoreProgressWindowVM : BaseViewModel, IProgressProcess
    {
        #region Properties & fields

        /// <summary>
        /// Отображается ли окно прогресса
        /// </summary>
        public bool IsViewProgress
        {
            get { return _isViewProgress; }
            // Raises the change notification on every assignment, even when the value is
            // unchanged.
            set { _isViewProgress = value; OnPropertyChanged(() => IsViewProgress); }
        }
        /// <summary>
        /// Заголовок прогреса
        /// </summary>
        public string TitleProgress { get { return String.Format(Resources.TitleProgressRestore, ProductPathInfo.ProductPathInfo.ProductName); } }
        /// <summary>
        /// Иконка прогресса
        /// </summary>
        public Stream IconProgress { get { return Application.GetResourceStream(new Uri(@"pack://application:,,,/UserDataRestore;component/Resources/restore.ico")).Stream; } }
        /// <summary>
        /// Заголовок окна
        /// </summary>
        public string Title { get { return string.Format("{0} {1}", ProductPathInfo.ProductPathInfo.ProductName, Resources.TitleRestore); } }
        /// <summary>
        /// Сообщение отображаемое пользователю
        /// </summary>
        public string Message
        {
            get
            {
                // Reads and writes share syncMessage, so the restore thread can set the text while
                // the UI thread binds to it.
                lock (syncMessage)
                    return _message;
            }
            set
            {
                lock (syncMessage)
                {
                    _message = value;
                    // The notification is raised while the lock is still held, so a reader on
                    // another thread waits until the handlers have run.
                    OnPropertyChanged(() => Message);
                }
            }
        }
        /// <summary>
        /// Менеджер работы с настройками файлов
        /// </summary>
        public SettingsManager SettingsManager { get; set; }
        /// <summary>
        /// Флаг восстановления файлов
        /// </summary>
        private bool IsRestored { get; set; }
        /// <summary>
        /// Поток занимающийся процесом восстановления
        /// </summary>
        private Thread ThreadRestore { get; set; }

        /// <summary>
        /// Флаг отображения окна
        /// </summary>
        private bool _isViewProgress = true;
        /// <summary>
        /// Сообщение отображаемое пользователю
        /// </summary>
        private string _message;

        /// <summary>
        /// Синхронизация сообщений
        /// </summary>
        private object syncMessage = new object();
        /// <summary>
        /// Синхронизация флага IsRestored
        /// </summary>
        private object SyncRestored;

        /// <summary>
        /// When set, informational notifications in quiet mode and the success notification after a
        /// job are not sent; warnings and errors still go out.
        /// </summary>
        private bool _isDisableAlerts;

        #endregion

        #region Construct

        public RestoreProgressWindowVM(Window window, bool isDisableAlerts)
            : base(window)
        {
            // Hides the owner window while the restore runs; Finished makes it visible again only
            // when a non-job run ends without a critical error.
            if (Window != null && Window.Owner != null)
                Window.Owner.Visibility = Visibility.Hidden;

            // SyncRestored is created before anything else can call DoRestore, IsDoProgress or
            // CancelRestore, because all of them lock on it.
            SyncRestored = new object();
            // Assigns the progress title through SettingsManager.ProcessTitle before the manager
            // instance below is created.
            SettingsManager.ProcessTitle = TitleProgress;
            // Passes this view model as the progress callback, so the manager's questions,
            // progress checks and completion all come back through UserRequest, IsDoProgress and
            // Finished.
            SettingsManager = new SettingsManager(this, RestoreUtility.GetMessagesSources());

            _isDisableAlerts = isDisableAlerts;
        }

        #endregion

        #region Cmd Prop-s

        /// <summary>
        /// Команда на отмену восстановления
        /// </summary>
        public ICommand CancelProgressCommand
        {
            get
            {
                // Each read returns a new command object.
                return new BaseCommand(obj =>
                {
                    bool isQuiet = false;
                    // A bool parameter selects quiet cancellation; null or any other type falls
                    // back to asking the user.
                    if (obj != null && obj is bool)
                        isQuiet = (bool)obj;
                    CancelRestore(isQuiet);
                });
            }
        }

        #endregion

        #region IProgressProcess Members

        /// <summary>
        /// Обертка над MessageBox.Show для возможного тихого режима
        /// </summary>
        /// Если Window == null - то будет производиться алертинг
        public CustomMessageBoxResult UserRequest(string Message, string Title, CustomMessageBoxButtons button,
            CustomMessageBoxImage img, CustomMessageBoxResult defaultResult, int typeCustomCode = -1)
        {
            // Stays None in the quiet branch, so callers without a window never get a real answer.
            CustomMessageBoxResult res = CustomMessageBoxResult.None;
            if (Window != null)
            {
                // The call is handed to the sync context and UserRequest is entered again from
                // there. The result written inside the delegate is the one returned, so this
                // relies on Send running the delegate before it returns.
                if (syncContext.IsAvaibleSyncContext)
                    syncContext.Send(_ =>
                        {
                           res = UserRequest(Message, Title, button, img, defaultResult, typeCustomCode);                           
                        }, null);
                else
                   switch (typeCustomCode)
                   {
                        // Code 0 shows the error backup control and passes the message text as its
                        // LogPath, not as dialog text.
                        case 0:
                                      res =  CustomMessageBox.Show(string.IsNullOrWhiteSpace(Title) ? TitleProgress : Title,
                                          button, img, defaultResult, Window, 0, CustomMessageBoxCustomViewPosition.Bottom, 
                                          new ViewElements.ErrorBackupMsgControl() { LogPath=Message}, 1600D, 994D, 300D, 150D, SizeToContent.WidthAndHeight);
                                      break;

                        default:
                                      res = CustomMessageBox.Show(Message, string.IsNullOrWhiteSpace(Title) ? TitleProgress : Title,
                                        button, img, defaultResult, Window, 500D, 400D);
                                      break;
                   }
            }
            else
            {
                // Quiet mode maps the image to a message type: Information to infomessage, Warning
                // and Question to warning, and anything else, Error included, to errordialog.
                MessageCenterNet.Enum.MessageType msgType = MessageCenterNet.Enum.MessageType.errordialog;
                switch (img)
                {
                    case CustomMessageBoxImage.Information:
                        msgType = MessageCenterNet.Enum.MessageType.infomessage;
                        break;
                    case CustomMessageBoxImage.Warning:
                    case CustomMessageBoxImage.Question:
                        msgType = MessageCenterNet.Enum.MessageType.warning;
                        break;
                    default:
                        msgType = MessageCenterNet.Enum.MessageType.errordialog;
                        break;
                }
                // Only informational messages are dropped when alerts are disabled; warnings and
                // errors are always sent.
                if (!(_isDisableAlerts && msgType == MessageCenterNet.Enum.MessageType.infomessage))
                    MessageCenterNet.Model.MessageCenterClient.SendMessage(msgType, string.IsNullOrWhiteSpace(Title) ? TitleProgress : Title, Message);
            }
            return res;
        }


        /// <summary>
        /// Процесс восстановления архива
        /// </summary>
        /// <param name="catSettings">Сведения о выбранных категориях для восстановления</param>
        /// <param name="userSettings">Перечень файлов содержащихся в архиве</param>
        public void DoRestore(IEnumerable<ISettingsCategory> catSettings, List<SettingsInfoCollect> userSettings, ProductSettingsInfo psiOfArchive, string arhiveName)
        {
            // Checks and sets the flag in one locked step, so a second call made while a restore
            // is already flagged returns without starting another thread.
            lock (SyncRestored)
            {
                if (IsRestored)
                    return;

                IsRestored = true;
            }

            //сделано в отдельном потоке для корректного отслеживания состояния отмены восстановления (проверяется IsRestored = true | false)
            ThreadRestore = new Thread(() => { SettingsManager.RestoreSettings(catSettings, userSettings, psiOfArchive, arhiveName, "");});
            // The worker runs as an STA thread.
            ThreadRestore.SetApartmentState(ApartmentState.STA);
            ThreadRestore.Start();
        }

        /// <summary>
        /// Проверка выполняется ли прогресс. true - выполняется восстановление, 
        /// false - не выполнется восстановление - цикл запущен для обнаружения запуска
        /// </summary>
        public bool IsDoProgress()
        {
            bool isBackup = false;
            // The lock keeps this read consistent with the check-and-set in DoRestore and the
            // clear in CancelRestore.
            lock (SyncRestored)
                isBackup = IsRestored;

            return isBackup;
        }

        /// <summary>
        /// Запущен ли процесс в тихом режиме (в таком режиме пользователь не видит прогресса процесса - а только результат или сообщение принудительного прерывания)
        /// </summary>
        /// <returns>true - запущен в тихом режиме</returns>
        public bool IsQuietMode()
        {
            // Quiet mode is defined only by the absence of a window; the constructor's
            // isDisableAlerts flag plays no part.
            return (Window == null);
        }

        /// <summary>
        /// Окончание процесса восстановления файлов настроек
        /// </summary>
        public void Finished(bool? isSuccess, bool isJob, Dictionary<TypeData, object> lSettings = null)
        {
            // Post queues the work on the UI context without waiting, so the calling thread
            // returns at once and the window is closed on its own thread.
            syncContext.Post(sync =>
                {
                    if (Window != null)
                    {
                        Window.Close();

                        // A null result counts as a completed job with errors, true as success,
                        // and false as a critical error.
                        if (!isSuccess.HasValue || isSuccess.Value)
                        {
                            if (isJob)
                            {
                                if (isSuccess.HasValue)
                                {
                                    Trace.TraceInformation("Restore completed successfully");
                                    // The success notification needs both the File and Info
                                    // entries; its action runs explorer with /select on the Info
                                    // path to highlight it.
                                    if (lSettings != null && lSettings.ContainsKey(TypeData.File) && lSettings.ContainsKey(TypeData.Info)
                                        && !_isDisableAlerts)
                                        MessageCenterNet.Model.MessageCenterClient.SendMessageService(MessageCenterNet.Enum.MessageType.infomessage, Title,
                                    string.Format(Properties.Resources.RestoreCompletedSuccess, lSettings[TypeData.File]), "explorer",
                                    string.Format("/select,\"{0}\"", lSettings[TypeData.Info]));
                                }
                                else
                                {
                                    Trace.TraceInformation("Restore completed has errors");
                                    // The warning for a run that finished with errors is sent even
                                    // when alerts are disabled.
                                    if (lSettings != null && lSettings.ContainsKey(TypeData.File) && lSettings.ContainsKey(TypeData.Info))
                                        MessageCenterNet.Model.MessageCenterClient.SendMessageService(MessageCenterNet.Enum.MessageType.warning, Title,
                                        string.Format(Properties.Resources.RestoreCompletedWarning, lSettings[TypeData.File]), "explorer",
                                        string.Format("/select,\"{0}\"", lSettings[TypeData.Info]));
                                }

                                // A finished job always ends the application, whether or not the
                                // notification was sent.
                                Application.Current.Shutdown();
                            }
                            else
                            {
                                Trace.TraceInformation("Restore stoped manually");
                                // A non-job run whose result is not false returns to the owner
                                // window; this assumes an owner exists, since no null check is
                                // made here.
                                Window.Owner.Visibility = Visibility.Visible;                                
                            }
                        }
                        else
                        {
                            Trace.TraceInformation("Restore stoped critical error");
                            // The critical-error notification needs only the File entry and points
                            // its action at FeedBack.exe in the product folder.
                            if (lSettings != null && lSettings.ContainsKey(TypeData.File))
                                MessageCenterNet.Model.MessageCenterClient.SendMessageService(MessageCenterNet.Enum.MessageType.errordialog, Title,
                                                    string.Format(Properties.Resources.RestoreCompletedError, lSettings[TypeData.File]),
                                                    Path.Combine(ProductPathInfo.ProductPathInfo.ProductPath, "FeedBack.exe"));

                            Application.Current.Shutdown();
                        }
                    }
                    else
                        Application.Current.Shutdown();
                }, null);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Отменить процесс рестора
        /// </summary>
        /// <param name="isQuiet">Запрос на прерывание процесса - тихий режим (обратный MessageBox)</param>
        private void CancelRestore(bool isQuiet = false)
        {
            // Cancellation acts only while the worker is in exactly the Running, Suspended or
            // WaitSleepJoin state; in any other state the call does nothing.
            if (ThreadRestore != null)
                if (ThreadRestore.ThreadState == System.Threading.ThreadState.Running ||
                    ThreadRestore.ThreadState == System.Threading.ThreadState.Suspended ||
                    ThreadRestore.ThreadState == System.Threading.ThreadState.WaitSleepJoin)
                    lock (SyncRestored)
                    {
                        // Returns if the restore has already been cancelled or was never flagged
                        // as running.
                        if (!IsRestored)
                            return;

                        if (isQuiet)
                        {
                            // Quiet cancellation clears the flag without asking; the worker sees
                            // this through IsDoProgress.
                            IsRestored = false;
                            return;
                        }

                        // The confirmation box is shown while SyncRestored is held, so
                        // IsDoProgress and DoRestore block on other threads until the user
                        // answers.
                        if (MessageBox.Show(
                            string.Format(Properties.Resources.QuoteCancelRestore, ProductPathInfo.ProductPathInfo.ProductName),
                            TitleProgress, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                            IsRestored = false;
                    }
        }

        #endregion

        public override void Dispose()
        {
        }
    }
}
