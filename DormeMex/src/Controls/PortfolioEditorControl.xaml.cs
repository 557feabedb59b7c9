using System;
using System.Windows.Controls;
using System.Windows.Input;
using DormeMex.ViewModel;

namespace DormeMex.Controls
{
    /// <summary>
    /// The portfolio editor: strategies, instruments and signals, each in its grid, with Apply and
    /// Cancel. The editor the user works in is the view model's SelectedEditorIndex.
    /// </summary>
    public partial class PortfolioEditorControl : UserControl, IDisposable
    {
        public PortfolioEditorControl()
        {
            InitializeComponent();
        }

        public PortfolioEditorVM VMContext
        {
            get { return DataContext as PortfolioEditorVM; }
        }

        void Editor_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (VMContext != null)
                VMContext.SelectedEditorIndex = sender == strategiesEditor ? 0 : sender == instrumentsEditor ? 1 : 2;
        }

        public void Dispose()
        {
            strategiesEditor.Dispose();
            instrumentsEditor.Dispose();
            signalsEditor.Dispose();
            if (VMContext != null)
                VMContext.Dispose();
        }
    }
}
