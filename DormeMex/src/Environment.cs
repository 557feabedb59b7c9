using System;
using PortfolioCommon;
using PMAdapterInterface.environment;

namespace DormeMex
{
    /// <summary>
    /// Environments that is used by AlviZo.
    /// </summary>
    public class Environment : PortfolioCommon.Environment
    {
        MainForm mainForm;
        internal Workspace Wsp { get { return _wsp; } }
        Workspace _wsp;

        /// <summary>
        /// Creates new environment instance.
        /// </summary>
        /// <param name="_mainForm">Application's main form.</param>
        /// <param name="portfolioManagerCreator">Delegate used to process creation of the required PortfolioMangerAdapter implementation. Required.</param>
        public Environment(MainForm _mainForm, System.Func<PMAdapterInterface.environment.IEnvironment, PMAdapterInterface.portfolio.IPortfolioManager> portfolioManagerCreator)
        {
            this.mainForm = _mainForm;
            // Create a portfolio manager adapter instance explicitly
            // since AlviZo application requires advanced PM capabilities.
            this.PortfolioManager = portfolioManagerCreator.Invoke(this);
            this._wsp = new Workspace(this.mainForm);
        }

        /// <summary>
        /// Gets application's main form handle.
        /// </summary>
        public override IntPtr MainHwnd { get { return mainForm.Handle; } }

        /// <summary>
        /// Not used.
        /// </summary>
        public override object ChartEvnts { get  { return null; }}

        volatile bool _isDisposed = false;
        public override void Dispose()
        {
            // Dispose may be called more than once; the flag makes later calls no-ops.
            if (_isDisposed)
                return;
            _isDisposed = true;
            base.Dispose();
            // The main form reference is dropped before the workspace is disposed, and the
            // workspace also clears its own copy.
            this.mainForm = null;
            if (_wsp != null)
            {
                _wsp.Dispose();
                _wsp = null;
            }
        }
    }
}
