// Stand-in for the platform's trade manager views (PowerLanguage.TradeManager): the orders page with its
// filters and grid, and the trade manager control (orders, positions, accounts, logs) whose layout and
// workspace state are kept as strings.
using System;
using System.Linq;
using System.Windows.Forms;

namespace PowerLanguage.TradeManager
{
    public class OrdersPage : TabPage
    {
        private readonly FlowLayoutPanel filters = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 28 };
        private readonly TextBox strategyFilter = new TextBox { Width = 80 };
        private readonly DateTimePicker toFilter = new DateTimePicker { Width = 160 };
        private TradeManager tradeManager;

        public OrdersPage()
        {
            Text = "Orders";
            Grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
            foreach (var name in new[] { "StrategyName", "Workspace", "Profile", "Symbol", "Action", "Quantity", "Price", "Time", "State" })
                Grid.Columns.Add(name, name);
            filters.Controls.Add(new Label { Text = "Strategy ID", AutoSize = true });
            filters.Controls.Add(strategyFilter);
            filters.Controls.Add(new Label { Text = "To", AutoSize = true });
            filters.Controls.Add(toFilter);
            Controls.Add(Grid);
            Controls.Add(filters);
        }

        public DataGridView Grid { get; private set; }

        /// <summary>Whether the filter bar above the grid is shown.</summary>
        public bool UseFilters
        {
            get { return filters.Visible; }
            set { filters.Visible = value; }
        }

        /// <summary>Binds the page to a trade manager and shows its order filters.</summary>
        public void Initialize(TradeManager tm)
        {
            tradeManager = tm;
            var orders = tm.Orders;
            strategyFilter.Text = orders.StrategyIDFltr.CurrentValue.HasValue ? orders.StrategyIDFltr.CurrentValue.ToString() : string.Empty;
            if (orders.IntervalFltr.To > toFilter.MinDate && orders.IntervalFltr.To < toFilter.MaxDate) toFilter.Value = orders.IntervalFltr.To;
            strategyFilter.TextChanged += (s, e) =>
            {
                int id;
                tradeManager.Orders.StrategyIDFltr.CurrentValue = int.TryParse(strategyFilter.Text, out id) ? id : (int?)null;
            };
            toFilter.ValueChanged += (s, e) => tradeManager.Orders.IntervalFltr.To = toFilter.Value;
        }
    }
}

namespace PowerLanguage.TradeManager.Binding
{
    public class TradeManagerControl : UserControl
    {
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly TradeManager tradeManager = new TradeManager(true, false);
        private readonly OrdersPage orders = new OrdersPage();

        public TradeManagerControl()
        {
            orders.Initialize(tradeManager);
            tabs.TabPages.Add(orders);
            foreach (var name in new[] { "Positions", "Accounts", "Logs" })
            {
                var page = new TabPage(name) { Name = name };
                page.Controls.Add(new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false });
                tabs.TabPages.Add(page);
            }
            orders.Name = "Orders";
            tabs.SelectedIndexChanged += (s, e) => WSPContentChanged?.Invoke(this, EventArgs.Empty);
            Controls.Add(tabs);
        }

        /// <summary>Raised when something the workspace keeps (the shown page) changes.</summary>
        public event EventHandler WSPContentChanged;

        /// <summary>The widths of the orders grid's columns, comma separated.</summary>
        public string LayoutPersistData
        {
            get { return string.Join(",", orders.Grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Width)); }
            set
            {
                var widths = (value ?? string.Empty).Split(',');
                for (int i = 0; i < widths.Length && i < orders.Grid.Columns.Count; i++)
                {
                    int w;
                    if (int.TryParse(widths[i], out w) && w > 0) orders.Grid.Columns[i].Width = w;
                }
            }
        }

        /// <summary>The name of the page shown.</summary>
        public string WspPersistData
        {
            get { return tabs.SelectedTab == null ? string.Empty : tabs.SelectedTab.Name; }
            set
            {
                var page = tabs.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Name == value);
                if (page != null) tabs.SelectedTab = page;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tradeManager.Dispose();
            base.Dispose(disposing);
        }
    }
}
