/*
 * Grid cell editor for symbol text with a button. Typing is allowed only while the grid view
 * reports the symbol button as enabled. Pressing the button asks the grid view for a symbol,
 * stores it in the cell and ends the edit, using the cell context captured when editing started.
 */
using SourceGrid.Cells.Controllers;
using SourceGrid.Cells.Editors;
using SourceGrid.Cells.Views;
using System;
using System.Windows.Forms;

namespace DormeMex.views
{
    class SelectSymbolTextButton: TextBoxButton
    {
        private readonly GridView gridView;
        private SourceGrid.CellContext context;
        public SelectSymbolTextButton(GridView _gridView) : base(typeof(string)) 
        {
            gridView = _gridView;
            // Editing starts on focus, double click, F2 or any key press.
            EditableMode = SourceGrid.EditableMode.Focus | SourceGrid.EditableMode.DoubleClick | SourceGrid.EditableMode.F2Key | SourceGrid.EditableMode.AnyKey;
            Control.DialogOpen += OnDialogOpen;
        }

        protected override void OnStartingEdit(SourceGrid.CellContext cellContext, Control editorControl)
        {
            base.OnStartingEdit(cellContext, editorControl);
            // Kept for OnDialogOpen, which ends this same edit.
            context = cellContext;
            ((DevAge.Windows.Forms.DevAgeTextBoxButton) editorControl).TextBox.ReadOnly = !gridView.OnSelectSymbolTextButtonEnabled;
        }
        private void OnDialogOpen(object sender, EventArgs e)
        {
            if( gridView.OnSelectSymbolTextButtonEnabled)
            {
                string symbol = gridView.OnSelectSymbolTextButton();
                base.Control.Value = symbol;
                base.ApplyEdit();
            }
            // The edit ends whether or not a symbol was applied.
            context.EndEdit(false);
        }
    }
}
