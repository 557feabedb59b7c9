/*
 * Shows a grid of orders for one strategy, backed by a private TradeManager. Create hides every
 * control except the grid, binds the manager, hides the strategy, workspace and profile columns,
 * and subscribes to the CurrentStrategyContext singleton. Every later context change sets the
 * strategy ID filter. Dispose undoes the subscription and disposes the manager.
 */
using System.Linq;
using PowerLanguage.TradeManager;
using PowerLanguage.TradeManager.Binding;
using PMAdapterInterface;

namespace DormeMex.Controls
{
  public class StrategyOrders: OrdersPage
  {
    readonly TradeManager m_tm;
		public StrategyOrders()
    {
      m_tm = new TradeManager( false,false );
    }
    public void Create()
		{
		  UseFilters = false;
		  Grid.Dock= System.Windows.Forms.DockStyle.Fill;
			foreach (var control in from System.Windows.Forms.Control control 
				                              in Controls
                                    where control != Grid
                                    select control)
		  {
			  control.Visible = false;
		  }
		  Initialize(m_tm);
			Grid.Columns["StrategyName"].Visible =false;
			Grid.Columns["Workspace"].Visible =false;
			Grid.Columns["Profile"].Visible =false;
      // Sets ResetEmptyFilter2Default to false on the strategy ID filter.
      m_tm.Orders.StrategyIDFltr.ResetEmptyFilter2Default = false;
      // The interval's upper bound is fixed once, 1000 days after the time Create runs.
      m_tm.Orders.IntervalFltr.To =System.DateTime.Now.AddDays( 1000 );
		  CurrentStrategyContext.Instance.EChanged+=_EChanged;
		}

	  private void _EChanged( CurrentStrategyContext.StrategyCtx _new )
    {
      // Each context change replaces the filter value with the new strategy's id.
      m_tm.Orders.StrategyIDFltr.CurrentValue = _new.id;
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
      if (disposing)
      {
        // The singleton outlives this page, so the handler must be removed before the manager is
        // disposed.
        CurrentStrategyContext.Instance.EChanged -= _EChanged;
				m_tm.Dispose();
      }
    }
	}
}
