using System.Drawing;
using System.Windows.Forms;
using DormeMex.Controls;
using PMAdapterInterface.environment;
using PMAdapterInterface.portfolio;

namespace DormeMex.windows.PortfolioSettings
{
    /// <summary>
    /// Asks for the currency new portfolios start with; Currency is the one chosen, the
    /// portfolio's own when the user changes nothing.
    /// </summary>
    public class DefaultCurrencyDlg : Form
    {
        readonly CurrencyComboBox comboBoxCurrency = new CurrencyComboBox();
        string currency;

        public DefaultCurrencyDlg(IPortfolioProperties _data, IEnvironment _env)
        {
            Text = ProductPathInfo.ProductPathInfo.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 100);

            var label = new Label { Text = "Select the default currency of new portfolios:", Location = new Point(12, 12), AutoSize = true };
            comboBoxCurrency.Name = "currency";
            comboBoxCurrency.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCurrency.Bounds = new Rectangle(12, 36, 276, 21);
            // The choice is only read back here; the caller saves it.
            comboBoxCurrency.GenerateWspChanges = false;
            var buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(213, 68, 75, 23) };
            Controls.AddRange(new Control[] { label, comboBoxCurrency, buttonOK });
            AcceptButton = buttonOK;

            comboBoxCurrency.Init(_data, _env);
            comboBoxCurrency.Load();
        }

        public string Currency
        {
            get { return currency ?? (comboBoxCurrency.SelectedItem == null ? CurrencySetting.None : comboBoxCurrency.SelectedItem.ToString()); }
        }

        /// <summary>The choice is kept, and the box lets go of the portfolio's currency.</summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            currency = Currency;
            comboBoxCurrency.Dispose();
            base.OnFormClosed(e);
        }
    }
}
