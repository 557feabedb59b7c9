using System.Windows;
using UserDataRestore.ViewModels;

namespace UserDataRestore.Views
{
    /// <summary>
    /// Main restore window; its view model is disposed when the window closes.
    /// </summary>
    public partial class RestoreMainWindow : Window
    {
        public RestoreMainWindow()
        {
            InitializeComponent();
            DataContext = new RestoreMainWindowVM();
            Closed += (s, e) => (DataContext as RestoreMainWindowVM).Dispose();
        }
    }
}
