/*
 * Grid editor control specialised for InstrumentInfo rows.
 */
using DormeMex.ViewModel.InstrumentsEditor;

namespace DormeMex.Controls
{
	public class InstrumentsGridEditorControl : BaseGridEditorControl<InstrumentInfo>
	{
		public InstrumentsGridEditorControl()
		{
		}
	}
}
