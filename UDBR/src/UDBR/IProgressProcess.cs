/*
 * Contract through which a long-running operation drives its progress view: it reads mode flags,
 * sets message text, asks the user questions and reports completion.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Input;
using WPFControls;


namespace UDBR {
    public interface IProgressProcess {
        bool IsDoProgress();
        bool IsQuietMode();
        /// <summary>
        /// isSuccess is nullable, so an outcome that is neither success nor failure can be
        /// reported.
        /// </summary>
        void Finished(bool? isSuccess, bool isJob, Dictionary<TypeData, object> lSettings = null);
        bool IsViewProgress { get; set; }
        Stream IconProgress { get; }
        string Message { get; set; }
        string Title { get; }
        ICommand CancelProgressCommand { get; }
        CustomMessageBoxResult UserRequest(string Message, string Title, CustomMessageBoxButtons button, CustomMessageBoxImage img, CustomMessageBoxResult defaultResult = CustomMessageBoxResult.None, int typeCustomCode = -1);
    }
}
