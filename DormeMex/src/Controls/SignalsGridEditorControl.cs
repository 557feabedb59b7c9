/*
 * Grid editor control specialised for SignalInfo rows.
 */
using DormeMex.ViewModel.SignalsEditor;

namespace DormeMex.Controls
{
	public class SignalsGridEditorControl : BaseGridEditorControl<SignalInfo>
	{
		public SignalsGridEditorControl()
		{
		}
	}
}
