/*
 * Grid editor control specialised for StrategyInfo rows.
 */
using DormeMex.ViewModel.StrategiesEditor;

namespace DormeMex.Controls
{
	public class StrategiesGridEditorControl : BaseGridEditorControl<StrategyInfo>
	{
		public StrategiesGridEditorControl()
            : base()
		{
		}

	}
}
