/*
 * Lays out the portfolio's money settings as a two-column table of labels and inputs and keeps it
 * in step with the portfolio properties the main form currently holds. The constructor initialises
 * every control, fills it with Reload and subscribes to the main form's Verifying event. That
 * handler validates the number boxes and then writes everything back with SaveData. Reload is the
 * step that copies Data into the controls, so it is the one to call after the main form's
 * properties are replaced. The loaded flag keeps radio changes made by Reload from being reported
 * as workspace edits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DormeMex.Common;
using DormeMex.Controls;
using DormeMex.windows.PortfolioSettings;
using PMAdapterInterface.portfolio;

namespace DormeMex.windows
{
    /// <summary>
    /// The portfolio's money settings: capital, currency, exposure, margin, potential loss and the
    /// inputs of the mean-variance calculation. Values are checked on the main form's Verifying
    /// and written to Data by SaveData; the combo boxes write theirs when the user picks one.
    /// </summary>
    public class PortfolioSettingsWindow : DockContentSpec
    {
        /// <summary>
        /// Source of Data, of the Verifying event and of WspChanged.
        /// </summary>
        readonly MainForm mainForm;
        /// <summary>
        /// False while Reload sets the controls, so Mode_CheckedChanged doesn't report those
        /// changes as user edits.
        /// </summary>
        bool loaded;

        /// <summary>
        /// Two auto-sized columns, labels or radio panels on the left and inputs on the right;
        /// AutoScroll adds scroll bars when the window is smaller than its rows.
        /// </summary>
        readonly TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
        readonly InitialPortfolioCapital initialCapital = new InitialPortfolioCapital { Name = "initialCapital" };
        readonly CurrencyComboBox currency = new CurrencyComboBox { Name = "currency", DropDownStyle = ComboBoxStyle.DropDownList };
        readonly TotalPositionSize totalPositionSize = new TotalPositionSize { Name = "totalPositionSize" };
        readonly PositionSize positionSize = new PositionSize { Name = "positionSize" };
        /// <summary>
        /// marginAbs/marginRel and lossAbs/lossRel stand for the ABS and REL modes of
        /// MarginPerCtrct and PotentialLossPerCtrct.
        /// </summary>
        readonly RadioButton marginAbs = new RadioButton { Name = "marginAbs", Text = "Margin per contract from the instrument settings", AutoSize = true };
        readonly RadioButton marginRel = new RadioButton { Name = "marginRel", Text = "Margin per contract, % of the contract value:", AutoSize = true };
        readonly MarginValue marginValue = new MarginValue { Name = "marginValue" };
        readonly RadioButton lossAbs = new RadioButton { Name = "lossAbs", Text = "Max potential loss per contract:", AutoSize = true };
        readonly AbsoluteMaxPotentialLoss absoluteMaxPotentialLoss = new AbsoluteMaxPotentialLoss { Name = "absoluteMaxPotentialLoss" };
        readonly RadioButton lossRel = new RadioButton { Name = "lossRel", Text = "Max potential loss per contract, % of the contract value:", AutoSize = true };
        readonly MaxPotentialLoss maxPotentialLoss = new MaxPotentialLoss { Name = "maxPotentialLoss" };
        readonly InterestRate interestRate = new InterestRate { Name = "interestRate" };
        readonly MinAcceptRateReturn minAcceptRateReturn = new MinAcceptRateReturn { Name = "minAcceptRateReturn" };
        /// <summary>
        /// DropDownList restricts the two combo boxes to their listed items; no free text can be
        /// typed.
        /// </summary>
        readonly DegreeRiskAversion riskAversion = new DegreeRiskAversion { Name = "riskAversion", DropDownStyle = ComboBoxStyle.DropDownList };
        readonly StdDevCount stdDevCount = new StdDevCount { Name = "stdDevCount", DropDownStyle = ComboBoxStyle.DropDownList };

        public PortfolioSettingsWindow(MainForm _mainForm)
        {
            mainForm = _mainForm;
            InitializeComponent();
            InitGlobalHotKeys(mainForm);

            var env = mainForm.Environment;
            // The number boxes are given this window and the environment; marginValue gets the
            // same call on its own, outside this array.
            foreach (var box in new DoubleTextBox_PortfolioSettingsWindow[] { initialCapital, totalPositionSize, positionSize, absoluteMaxPotentialLoss, maxPotentialLoss, interestRate, minAcceptRateReturn })
                box.Init(this, env);
            marginValue.Init(this, env);
            positionSize.SetContextControl(totalPositionSize);
            // The combo boxes are given Data as it is at this moment, not this window.
            currency.Init(Data, env);
            // Risk aversion is chosen from the degrees 1 to 5, added as strings.
            riskAversion.Items.AddRange(new object[] { "1", "2", "3", "4", "5" });
            riskAversion.Init(Data, env);
            stdDevCount.Init(Data, env);
            foreach (var radio in new[] { marginAbs, marginRel, lossAbs, lossRel })
                radio.CheckedChanged += Mode_CheckedChanged;

            // Reload runs only after every Init above, so each control has its source before it
            // loads.
            Reload();
            mainForm.Verifying += OnVerifying;
            Icon = Icon.FromHandle(Properties.ResourceImagesManager.properties_tab.GetHicon());
        }

        /// <summary>
        /// Read anew on each access, so if the portfolio manager's properties object changes,
        /// Reload and SaveData work on the new one.
        /// </summary>
        public IPortfolioProperties Data
        {
            get { return mainForm.PortfolioManager.PortfolioProperties; }
        }

        /// <summary>
        /// A new array on each access, in layout order; Reload, SaveData and OnVerifying all go
        /// through it, so a new number box must be added here as well as to the table.
        /// </summary>
        NumberTextBox<PortfolioSettingsWindow>[] Boxes
        {
            get { return new NumberTextBox<PortfolioSettingsWindow>[] { initialCapital, totalPositionSize, positionSize, marginValue, absoluteMaxPotentialLoss, maxPotentialLoss, interestRate, minAcceptRateReturn }; }
        }

        /// <summary>Shows Data again, as after a new or loaded workspace.</summary>
        public void Reload()
        {
            loaded = false;
            foreach (var box in Boxes)
                box.Load();
            currency.Load();
            riskAversion.Load();
            stdDevCount.Load();
            // Only the ABS button of each pair is set from Data; any other mode shows as the
            // relative choice.
            marginAbs.Checked = Data.MarginPerCtrct.Mode == PotentialLossRules.EPotLossPerCntrctMode.E_POT_LOSS_PER_CNTRCT_ABS;
            marginRel.Checked = !marginAbs.Checked;
            lossAbs.Checked = Data.PotentialLossPerCtrct.Mode == PotentialLossRules.EPotLossPerCntrctMode.E_POT_LOSS_PER_CNTRCT_ABS;
            lossRel.Checked = !lossAbs.Checked;
            // Enabled states are set before PostLoad, so it runs with every value and state
            // already in place.
            UpdateEnabled();
            foreach (var box in Boxes)
                box.PostLoad();
            loaded = true;
        }

        /// <summary>Writes every value to Data; a value its box refuses leaves Data's as it was.</summary>
        public void SaveData()
        {
            foreach (var box in Boxes)
                box.Save();
            // Modes are saved from the relative buttons: REL when checked, ABS otherwise.
            Data.MarginPerCtrct.Mode = marginRel.Checked ? PotentialLossRules.EPotLossPerCntrctMode.E_POT_LOSS_PER_CNTRCT_REL : PotentialLossRules.EPotLossPerCntrctMode.E_POT_LOSS_PER_CNTRCT_ABS;
            Data.PotentialLossPerCtrct.Mode = lossRel.Checked ? PotentialLossRules.EPotLossPerCntrctMode.E_POT_LOSS_PER_CNTRCT_REL : PotentialLossRules.EPotLossPerCntrctMode.E_POT_LOSS_PER_CNTRCT_ABS;
            // With nothing selected in the currency box, Data's currency stays as it was.
            if (currency.SelectedItem != null)
                currency.Save();
            riskAversion.Save();
            stdDevCount.Save();
        }

        void OnVerifying()
        {
            try
            {
                // The first box whose Validate throws VerifyingException ends the loop, so the
                // boxes after it aren't checked; its message goes to OnError with the control it
                // names, and SaveData still runs afterwards.
                foreach (var box in Boxes)
                    box.Validate();
            }
            catch (VerifyingException exc)
            {
                OnError(exc.Message, exc.Control);
            }
            SaveData();
        }

        /// <summary>
        /// marginValue is used only with the relative margin, and each loss box only with its own
        /// mode.
        /// </summary>
        void UpdateEnabled()
        {
            marginValue.Enabled = marginRel.Checked;
            absoluteMaxPotentialLoss.Enabled = lossAbs.Checked;
            maxPotentialLoss.Enabled = lossRel.Checked;
        }

        /// <summary>
        /// One click raises this twice, once for the button being cleared and once for the one
        /// being checked; acting only for the checked sender marks the workspace changed once per
        /// click, and never during Reload.
        /// </summary>
        void Mode_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabled();
            if (loaded && ((RadioButton)sender).Checked)
                mainForm.WspChanged();
        }

        /// <summary>
        /// Controls added to the TableLayoutPanel fill its cells left to right, so each call fills
        /// one row; a null right puts left across both columns.
        /// </summary>
        void AddRow(Control left, Control right)
        {
            left.Anchor = AnchorStyles.Left;
            table.Controls.Add(left);
            if (right == null)
                table.SetColumnSpan(left, 2);
            else
                table.Controls.Add(right);
        }

        /// <summary>
        /// marginValue is anchored to the bottom of its cell so it sits beside marginRel, the
        /// button that enables it; the two loss boxes are stacked in their own panel to match their
        /// two buttons.
        /// </summary>
        void InitializeComponent()
        {
            SuspendLayout();
            Font = Program.GlobalFont;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            Func<string, Label> label = text => new Label { Text = text, AutoSize = true };
            AddRow(label("Initial capital:"), initialCapital);
            AddRow(label("Currency:"), currency);
            AddRow(label("Exposure, % of capital:"), totalPositionSize);
            AddRow(label("Max risk capital per position, % of capital:"), positionSize);
            // Each pair of radio buttons shares a panel, so the two pairs choose apart.
            var marginPanel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Margin = Padding.Empty };
            marginPanel.Controls.AddRange(new Control[] { marginAbs, marginRel });
            AddRow(marginPanel, marginValue);
            marginValue.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            var lossPanel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Margin = Padding.Empty };
            lossPanel.Controls.AddRange(new Control[] { lossAbs, lossRel });
            var lossBoxes = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Margin = Padding.Empty };
            lossBoxes.Controls.AddRange(new Control[] { absoluteMaxPotentialLoss, maxPotentialLoss });
            AddRow(lossPanel, lossBoxes);
            AddRow(label("Interest rate, %:"), interestRate);
            AddRow(label("Minimum acceptable rate of return, %:"), minAcceptRateReturn);
            AddRow(label("Degree of risk aversion:"), riskAversion);
            AddRow(label("Standard deviations:"), stdDevCount);
            Controls.Add(table);
            Name = "PortfolioSettingsWindow";
            TabText = Text = "Portfolio Settings";
            ClientSize = new Size(480, 340);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>Lets go of the main form's check and the hotkeys; the boxes go with the window.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing the handler stops the main form from calling OnVerifying, and from
                // holding this window, after it is disposed.
                mainForm.Verifying -= OnVerifying;
                MainForm.ResetObject(ref hotkeysMenuUpdatable);
            }
            base.Dispose(disposing);
        }
    }
}
