using System;
using System.Runtime.CompilerServices;
using PMAdapterInterface.environment;
using PMAdapterInterface.portfolio;

[assembly: InternalsVisibleTo("AlviZo.Tests")]
[assembly: InternalsVisibleTo("AlviZo.Tests.BackEnd")]

namespace PortfolioManagerAdapter
{
    /// <summary>Creates the portfolio manager for the application and signs the user in and out.</summary>
    public class PortfolioManagerSite : IDisposable
    {
        PortfolioManager manager;

        public IPortfolioManager Create(IEnvironment environment)
        {
            manager = new PortfolioManager(environment);
            return manager;
        }

        /// <summary>The portfolio as the bytes a workspace file keeps; IPortfolioManager.Deserialize reads them back.</summary>
        public byte[] Serialize(IPortfolioManager portfolioManager)
        {
            return ((PortfolioManager)portfolioManager).Serialize();
        }

        /// <summary>
        /// The sign-in against the product's licence server, which cannot be reached: it always
        /// refuses and asks for no close, so the main window shows its not-available panel.
        /// </summary>
        public bool TryActivate(ref bool closeRequested)
        {
            closeRequested = false;
            return false;
        }

        public void Logout()
        {
            if (manager != null)
                manager.IsAutorized = false;
        }

        public void Dispose()
        {
            if (manager != null)
                manager.Dispose();
            manager = null;
        }
    }
}
