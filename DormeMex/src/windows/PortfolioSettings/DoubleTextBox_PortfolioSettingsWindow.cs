/*
 * Numeric text boxes for the portfolio settings window, each bound to one field of the host's
 * portfolio properties. Load writes the stored value into Text. Save runs Validate and then parses
 * Text, and it swallows any exception from either step, so an invalid entry leaves the stored
 * value unchanged. Validate throws a VerifyingException that names the box when the text is empty
 * or out of range. PositionSize checks itself against the text of a linked TotalPositionSize box.
 */
using DormeMex.Controls;
using DormeMex.Properties;
using PMAdapterInterface.portfolio;
using System;
using System.Linq;
using System.Windows.Forms;

namespace DormeMex.windows.PortfolioSettings
{
    /// <summary>
    /// Shared base class. It caches the host's portfolio properties before the base Init and
    /// supplies the 0 to 100 bounds that most subclasses use.
    /// </summary>
    public class DoubleTextBox_PortfolioSettingsWindow : DoubleTextBox<PortfolioSettingsWindow>
    {
        protected IPortfolioProperties data;
        
        protected const double MIN_PERCENT = 0;
        protected const double MAX_PERCENT = 100;

        public override void Init( PortfolioSettingsWindow _host, PMAdapterInterface.environment.IEnvironment _env )
        {
            data = _host.Data;
            base.Init( _host, _env );
        }
    }

    /// <summary>
    /// Exposure field, stored as the portfolio's total position size.
    /// </summary>
    public class TotalPositionSize : DoubleTextBox_PortfolioSettingsWindow
    {
        public override void Save()
        {
            try
            {
                // Validation runs inside the try, so an empty or out-of-range value is dropped
                // here instead of being stored.
                Validate();
                data.TotalPositionSize = double.Parse( Text );
            }
            catch( Exception )
            { }
        }

        public override void Load()
        {
            Text = data.TotalPositionSize.ToString();
        }

        public override void Validate()
        {
            VerifyTextBoxIsntEmty( Resources.enterTheNumber );
            // The interval is open on the left: 0 is rejected and 100 is accepted, as the message
            // states.
            if( !ValidateOpenLeftInterval( MIN_PERCENT, MAX_PERCENT ) )
                throw new DormeMex.Common.VerifyingException( string.Format( "The exposure must be greater than {0} and less than or equal to {1}.", MIN_PERCENT, MAX_PERCENT ), this );
        }
    }

    /// <summary>
    /// Risk limit per position. Its upper bound is the exposure typed in the linked
    /// TotalPositionSize box.
    /// </summary>
    public class PositionSize : DoubleTextBox_PortfolioSettingsWindow
    {
        /// <summary>
        /// Set through SetContextControl. Validate reads it, so it must be set before Validate or
        /// Save runs.
        /// </summary>
        TotalPositionSize control;

        public void SetContextControl( TotalPositionSize _control )
        {
            control = _control;
        }

        public override void Save()
        {
            try
            {
                Validate();
                data.PositionSize = double.Parse( Text );
            }
            catch( Exception )
            { }
        }

        public override void Load()
        {
            Text = data.PositionSize.ToString();
        }

        public override void Validate()
        {
            VerifyTextBoxIsntEmty( Resources.enterTheNumber );

            // The exposure box is validated first, so its error is raised before this box's own
            // error.
            control.Validate();
            double dblMaxVal = 0;

            // With an exposure of 40, values above 0 up to 40 pass. An exposure text that does not
            // parse makes the check fail.
            if( !double.TryParse( control.Text, out dblMaxVal ) || !ValidateOpenLeftInterval( MIN_PERCENT, dblMaxVal ) )
                throw new DormeMex.Common.VerifyingException( string.Format( "The max percent of risk capital per position must be greater than {0} and less than or equal to exposure = {1}.", MIN_PERCENT, dblMaxVal ), this );
        }
    }

    /// <summary>
    /// Initial capital, accepted above 0 and up to 1e12. Here MIN_PERCENT serves only as the lower
    /// bound of 0.
    /// </summary>
    public class InitialPortfolioCapital : DoubleTextBox_PortfolioSettingsWindow
    {
        public override void Save()
        {
            try
            {
                Validate();
                data.InitialCapital = double.Parse( Text );
            }
            catch( Exception )
            { }
        }

        public override void Load()
        {
            Text = data.InitialCapital.ToString();
        }

        public override void Validate()
        {
            VerifyTextBoxIsntEmty( Resources.enterTheNumber );
            if( !ValidateOpenLeftInterval( MIN_PERCENT, 1e12 ) )
                throw new DormeMex.Common.VerifyingException( string.Format( "The initial capital must be greater than {0} and less than or equal to {1:F0}.", MIN_PERCENT, 1e12 ), this );
        }
    }

    /// <summary>
    /// Relative margin per contract, typed as a whole number. It derives from IntTextBox, so it
    /// declares its own integer bounds of 0 to 100.
    /// </summary>
    public class MarginValue : IntTextBox<PortfolioSettingsWindow>
    {
        protected IPortfolioProperties data;

        protected const int MIN_PERCENT = 0;
        protected const int MAX_PERCENT = 100;

        public override void Init(PortfolioSettingsWindow _host, PMAdapterInterface.environment.IEnvironment _env)
        {
            data = _host.Data;
            base.Init(_host, _env);
        }

        public override void Save()
        {
            try
            {
                Validate();
                // Written under the relative mode of MarginPerCtrct, the same mode that Load reads
                // back.
                data.MarginPerCtrct.SetValue( PotentialLossRules.EPotLossPerCntrctMode.E_POT_LOSS_PER_CNTRCT_REL, double.Parse( Text ) );
            }
            catch( Exception )
            { }
        }

        public override void Load()
        {
            Text = data.MarginPerCtrct.GetValue( PotentialLossRules.EPotLossPerCntrctMode.E_POT_LOSS_PER_CNTRCT_REL ).ToString();
        }

        public override void Validate()
        {
            // A disabled box is not checked, and Save then stores whatever text parses.
            if( !Enabled )
                return;

            VerifyTextBoxIsntEmty( Resources.enterTheNumber );
            // Closed interval: both 0 and 100 are accepted, unlike the exposure check.
            if( !ValidateInterval( MIN_PERCENT, MAX_PERCENT ) )
                throw new DormeMex.Common.VerifyingException( string.Format( "The entered value must be within the range from {0} to {1} inclusive.", MIN_PERCENT, MAX_PERCENT ), this );
        }
    }

    /// <summary>
    /// Absolute potential loss per contract. It shares PotentialLossPerCtrct with MaxPotentialLoss
    /// but reads and writes the absolute mode.
    /// </summary>
    public class AbsoluteMaxPotentialLoss : DoubleTextBox_PortfolioSettingsWindow
    {
        public override void Save()
        {
            try
            {
                Validate();
                data.PotentialLossPerCtrct.SetValue( PotentialLossRules.EPotLossPerCntrctMode.E_POT_LOSS_PER_CNTRCT_ABS, double.Parse( Text ) );
            }
            catch( Exception )
            { }
        }

        public override void Load()
        {
            Text = data.PotentialLossPerCtrct.GetValue( PotentialLossRules.EPotLossPerCntrctMode.E_POT_LOSS_PER_CNTRCT_ABS ).ToString();
        }

        public override void Validate()
        {
            if( !Enabled )
                return;

            VerifyTextBoxIsntEmty( Resources.enterTheNumber );
            // With an upper bound of 1e29, only the lower limit of 0 matters, which matches the
            // message.
            if( !ValidateInterval( MIN_PERCENT, 1e29 ) )
                throw new DormeMex.Common.VerifyingException( "The entered value must be greater or equal to 0.", this );
        }
    }

    /// <summary>
    /// Relative potential loss per contract, from 0 to 100 inclusive, stored under the relative
    /// mode of PotentialLossPerCtrct.
    /// </summary>
    public class MaxPotentialLoss : DoubleTextBox_PortfolioSettingsWindow
    {
        public override void Save()
        {
            try
            {
                Validate();
                data.PotentialLossPerCtrct.SetValue( PotentialLossRules.EPotLossPerCntrctMode.E_POT_LOSS_PER_CNTRCT_REL, double.Parse( Text ) );
            }
            catch( Exception )
            { }
        }

        public override void Load()
        {
            Text = data.PotentialLossPerCtrct.GetValue( PotentialLossRules.EPotLossPerCntrctMode.E_POT_LOSS_PER_CNTRCT_REL ).ToString();
        }

        public override void Validate()
        {
            if( !Enabled )
                return;

            VerifyTextBoxIsntEmty( Resources.enterTheNumber );
            if( !ValidateInterval( MIN_PERCENT, MAX_PERCENT ) )
                throw new DormeMex.Common.VerifyingException( string.Format( "The max potential lost must be greater than or equal {0} and less than or equal to {1}.", MIN_PERCENT, MAX_PERCENT ), this );
        }
    }

    /// <summary>
    /// Interest rate, accepted from 0 to 100 inclusive. Unlike the loss boxes, it is checked even
    /// when disabled.
    /// </summary>
    public class InterestRate : DoubleTextBox_PortfolioSettingsWindow
    {
        public override void Save()
        {
            try
            {
                Validate();
                data.InterestRate = double.Parse( Text );
            }
            catch( Exception )
            { }
        }

        public override void Load()
        {
            Text = data.InterestRate.ToString();
        }

        public override void Validate()
        {
            VerifyTextBoxIsntEmty( Resources.enterTheNumber );
            if( !ValidateInterval( MIN_PERCENT, MAX_PERCENT ) )
                throw new DormeMex.Common.VerifyingException( string.Format( "The max percent of Interest Rate must be greater or equal than {0} and less than or equal {1}.", MIN_PERCENT, MAX_PERCENT ), this );
        }
    }

    /// <summary>
    /// Minimum acceptable rate of return, accepted from 0 to 100 inclusive and checked even when
    /// disabled.
    /// </summary>
    public class MinAcceptRateReturn : DoubleTextBox_PortfolioSettingsWindow
    {
        public override void Save()
        {
            try
            {
                Validate();
                data.MinAcceptRateReturn = double.Parse( Text );
            }
            catch( Exception )
            { }
        }

        public override void Load()
        {
            Text = data.MinAcceptRateReturn.ToString();
        }

        public override void Validate()
        {
            VerifyTextBoxIsntEmty( Resources.enterTheNumber );
            if( !ValidateInterval( MIN_PERCENT, MAX_PERCENT ) )
                throw new DormeMex.Common.VerifyingException( string.Format( "The max percent of Minimum acceptable rate of return must be greater or equal than {0} and less than or equal to {1}.", MIN_PERCENT, MAX_PERCENT ), this );
        }
    }
}
