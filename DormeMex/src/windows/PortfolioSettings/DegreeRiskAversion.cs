/*
 * Combo box that maps its selected index to the portfolio's risk aversion level, which is the
 * index plus one. A change made by the user raises the input-change event and saves the value at
 * once.
 */
using DormeMex.ViewModel;
using PMAdapterInterface.environment;
using PMAdapterInterface.portfolio;
using System;
using System.Windows.Forms;

namespace DormeMex.windows.PortfolioSettings
{
    public class DegreeRiskAversion : ComboBox
    {
        IPortfolioProperties data;
        IEnvironment env;
        /// <summary>
        /// Set to false while Load sets the selection, so that change neither raises the event nor
        /// writes the value back.
        /// </summary>
        bool notify_changed;

        public void Init( IPortfolioProperties _data, IEnvironment _env)
        {
            env = _env;
            data = _data;

            SelectedIndexChanged += DegreeRiskAversion_SelectedIndexChanged;
            notify_changed = true;
        }

        void DegreeRiskAversion_SelectedIndexChanged(object sender, EventArgs e)
        {
            if( notify_changed )
            {
                // The input-change event is generated before Save writes the new level.
                env.EventsGenerators.GetGenerator( EventsID.MPGInputChange ).Generate( null );
                Save();
            }
        }

        public void Save()
        {
            // Index 0 gives 1 and index 2 gives 3. With nothing selected (-1), the level falls
            // back to 3.
            data.RiskAversion = ( uint )( ( SelectedIndex >= 0 ) ? SelectedIndex + 1 : 3 );
        }

        public void Load()
        {
            notify_changed = false;
            try
            {
                SelectedIndex = ( int )( data.RiskAversion - 1 );
            }
            finally
            {
                // Restored in finally, so a failing assignment does not leave notifications turned
                // off.
                notify_changed = true;
            }
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
                SelectedIndexChanged -= DegreeRiskAversion_SelectedIndexChanged;

            base.Dispose( disposing );
        }
    }
}
