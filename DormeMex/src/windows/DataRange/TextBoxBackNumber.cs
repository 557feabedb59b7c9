/*
 * Text box for the number of bars to look back in a data range. It edits only the Count of the
 * symbols' BackInterval and keeps the BT and From parts as they were.
 */
using System.Windows.Forms;
using PMAdapterInterface.environment;
using PMAdapterInterface.portfolio;
using DormeMex.Properties;
using DormeMex.Controls;

namespace DormeMex.windows.DataRange
{
    public class TextBoxBackNumber : IntTextBox<DataRangeWindow>
    {
        /// <summary>
        /// Holds the symbol properties taken from the host in Init. Save and Load read and write
        /// through this field, so Init must run before either of them.
        /// </summary>
        ISymbolsProperties data;

        public override void Init( DataRangeWindow _host, IEnvironment _env )
        {
            data = _host.Data;
            base.Init( _host, _env );
        }

        public override void Save()
        {
            SBackInterval intr = data.BackInterval;
            int nBackIntrCount = 0;

            // If Text does not parse, TryParse leaves the count at 0 and that 0 is stored.
            int.TryParse( Text, out nBackIntrCount );
            // A new SBackInterval is built from the old BT and From and the new count.
            data.BackInterval = new SBackInterval( intr.BT, intr.From, nBackIntrCount );
        }

        public override void Load()
        {
            SBackInterval intr = data.BackInterval;
            Text = intr.Count.ToString();
        }

        public override void Validate()
        {
            // When the box is disabled, both checks are skipped.
            if( !Enabled )
                return;

            VerifyTextBoxIsntEmty( Resources.dataRange_barsBack_Invalid );
            VerifyTextBoxValueRange( Resources.dataRange_barsBack_Value_Between );
        }
    }
}
