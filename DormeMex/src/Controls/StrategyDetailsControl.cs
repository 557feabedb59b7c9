/*
 * Shows a strategy's orders and chart on two tabs and keeps the chart on the current strategy. On
 * load it creates the orders page and subscribes to the shared CurrentStrategyContext instance.
 * Each change there pushes the new symbol, profile, signals and order list into the chart. Dispose
 * unsubscribes and destroys the chart explicitly.
 */
using System;
using System.Windows.Forms;
using PMAdapterInterface.portfolio;

namespace DormeMex.Controls
{
  ///<summary>
  /// Details of strategy profile tree item
  ///</summary>
  public partial class StrategyDetailsControl : UserControl
  {
    public StrategyDetailsControl()
    {
      InitializeComponent();
    }

    public string LayoutPersistData
    { get; set; }

      public string WspPersistData
      { get; set; }

      public object ChartingEvents
      { get { return ChartWnd.GetChartEvents(); } }

    private void StrategyDetailsControl_Load(object sender, EventArgs e)
    {
      this.m_orders_page.Create();
      PMAdapterInterface.CurrentStrategyContext.Instance.EChanged += _EChanged;
    }

    private MCChartingManaged.ChartWindow ChartWnd
    {
      get { return this.m_chart as MCChartingManaged.ChartWindow; }
    }
    void _EChanged(PMAdapterInterface.CurrentStrategyContext.StrategyCtx _new)
    {
      ChartWnd.SetContext(_new.SerializedSymbol, _new.Profile,
            _new.StrategySignals, _new.StrategyOrderList);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      // Without this the shared instance would keep this control reachable and keep calling into
      // the destroyed chart.
      PMAdapterInterface.CurrentStrategyContext.Instance.EChanged -= _EChanged;
      ChartWnd.DestroyExplicit();
      base.Dispose(disposing);
    }
  }
}
