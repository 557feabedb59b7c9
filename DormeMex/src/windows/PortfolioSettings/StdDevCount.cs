/*
 * Combo box that offers 1, 2 or 3 as the number of standard deviations and stores the selected
 * index plus one in the portfolio properties. A change made by the user raises the input-change
 * event and saves the value at once.
 */
using DormeMex.ViewModel;
using PMAdapterInterface.environment;
using PMAdapterInterface.portfolio;
using System;
using System.Windows.Forms;

namespace DormeMex.windows.PortfolioSettings
{
    public class StdDevCount : ComboBox
    {
        IPortfolioProperties data;
        IEnvironment env;
        bool notify_changed;

        public void Init( IPortfolioProperties _data, IEnvironment _env)
        {
            env = _env;
            data = _data;

            // Items are rebuilt here so that index i always stands for the count i + 1.
            Items.Clear();
            Items.Add( "1" );
            Items.Add( "2" );
            Items.Add( "3" );

            SelectedIndexChanged += StdDevCount_SelectedIndexChanged;
            notify_changed = true;
        }

        void StdDevCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while Load sets the index, so loading neither raises the event nor saves.
            if( notify_changed )
            {
                env.EventsGenerators.GetGenerator( EventsID.MPGInputChange ).Generate( null );
                Save();
            }
        }

        public void Save()
        {
            // Selecting "2" (index 1) stores 2. With no selection, the count falls back to 1.
            data.StdDevCount = ( uint )( ( SelectedIndex >= 0 ) ? SelectedIndex + 1 : 1 );
        }

        public void Load()
        {
            notify_changed = false;
            try
            {
                SelectedIndex = ( int )( data.StdDevCount - 1 );
            }
            finally
            {
                // Reset in finally, so notifications resume even if the assignment throws.
                notify_changed = true;
            }
        }

        protected override void Dispose( bool disposing )
        {
            // The handler is removed only when disposing is true.
            if( disposing )
                SelectedIndexChanged -= StdDevCount_SelectedIndexChanged;

            base.Dispose( disposing );
        }
    }
}
