using System.Collections.Generic;
using System.IO;
using System.Windows.Input;
using MessageCenterNet.Enum;
using MessageCenterNet.Model;
using SimplesNET;
using UDBR;
using WPFControls;

namespace UserDataBackup
{
    /// <summary>
    /// Progress of a run without a window: questions go to the message center and get no answer
    /// (as RestoreProgressWindowVM does without a window); Result keeps what Finished reported.
    /// </summary>
    public class QuietProgress : IProgressProcess
    {
        private bool _isDo = true;

        public QuietProgress(string title)
        {
            Title = title;
        }

        public bool? Result { get; private set; }
        public bool IsViewProgress { get; set; }
        public Stream IconProgress { get { return null; } }
        public string Message { get; set; }
        public string Title { get; private set; }
        /// <summary>
        /// Each get returns a new command, but all of them clear the same flag and nothing sets it
        /// back, so cancelling is final.
        /// </summary>
        public ICommand CancelProgressCommand { get { return new BaseCommand(_ => _isDo = false); } }

        public bool IsDoProgress()
        {
            // Long operations poll this; false means stop.
            return _isDo;
        }

        public bool IsQuietMode()
        {
            return true;
        }

        public void Finished(bool? isSuccess, bool isJob, Dictionary<TypeData, object> lSettings = null)
        {
            // The last call wins, and a null stays null, which Program treats as failure.
            Result = isSuccess;
        }

        public CustomMessageBoxResult UserRequest(string Message, string Title, CustomMessageBoxButtons button, CustomMessageBoxImage img, CustomMessageBoxResult defaultResult = CustomMessageBoxResult.None, int typeCustomCode = -1)
        {
            // Information maps to infomessage, Warning and Question to warning, and every other
            // image to errordialog.
            MessageCenterClient.SendMessage(img == CustomMessageBoxImage.Information ? MessageType.infomessage
                : img == CustomMessageBoxImage.Warning || img == CustomMessageBoxImage.Question ? MessageType.warning : MessageType.errordialog,
                string.IsNullOrWhiteSpace(Title) ? this.Title : Title, Message);
            // None is returned whatever defaultResult is, so callers see no choice made.
            return CustomMessageBoxResult.None;
        }
    }
}
