/*
 * Hosts the WPF PortfolioEditorControl inside a Windows Forms ElementHost. The control gets a new
 * PortfolioEditorVM built from the supplied UI environment, and WinForms callers reach that view
 * model through Context.
 */
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using DormeMex.ViewModel;
using DormeMex.Common;

namespace DormeMex.Controls
{
    public class PEditorWinFormsProxyControl : ElementHost
    {
        private PortfolioEditorControl _ctrl;
        private IUIEnvironment _uiEnviroment;
        public PortfolioEditorVM Context
        {
            get { return _ctrl.VMContext; }
        }        
		public PEditorWinFormsProxyControl(IUIEnvironment uiEnviroment)
		{
            _uiEnviroment = uiEnviroment;
            _ctrl = new PortfolioEditorControl() { DataContext = new PortfolioEditorVM(uiEnviroment) };
            this.Child = _ctrl;
        }      
        public void CloseSafe()
        {
            // Closes through the view model's CancelCommand instead of disposing the host
            // directly.
            _ctrl.VMContext.CancelCommand.Execute(null);
        }
        protected override void Dispose(bool disposing)
        {
            if (_ctrl != null)
            {
                _ctrl.Dispose();
                _ctrl = null;
            }            
            base.Dispose(disposing);
        }          
    }
}
