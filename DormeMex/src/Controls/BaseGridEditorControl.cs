/*
 * A WPF user control that wraps a data grid named dGrid and routes the grid's editing commands
 * (copy, cut, paste, fill, clear, add, delete, edit) to the EditorUtils extension methods. The
 * non-generic base declares the command handlers, and the generic subclass implements them against
 * the IEditor<T> view model it reads from DataContext. Once the grid has loaded, the generic class
 * builds the grid columns from the view model's column info and rebuilds them whenever
 * GridColumnInfoEvent fires. Before an edit starts it saves the cell's string value, so that a
 * cancelled edit can write it back; a committed edit is reported to the view model by row and
 * column index.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DormeMex.Interfaces;
using DormeMex.Helper;

namespace DormeMex.Controls
{
	public abstract partial class BaseGridEditorControl : UserControl, IDisposable
	{
        #region ICommand
        /// <summary>
        /// These handlers take the routed-command signatures; the generic subclass supplies the
        /// abstract ones because they need the item type T.
        /// </summary>
        protected abstract void CanPaste(object sender, CanExecuteRoutedEventArgs e);
        protected abstract void Paste(object sender, ExecutedRoutedEventArgs e);
        protected abstract void AddNew(object sender, ExecutedRoutedEventArgs e);
        protected abstract void Delete(object sender, ExecutedRoutedEventArgs e);
        protected abstract void Fill(object sender, ExecutedRoutedEventArgs e);
        protected abstract void ClearContents(object sender, ExecutedRoutedEventArgs e);
        /// <summary>
        /// Puts the selected cells on the clipboard as text, with tabs between cells and newlines
        /// between rows.
        /// </summary>
        protected virtual void Copy(object sender, ExecutedRoutedEventArgs e)
        {
            dGrid.Copy();
        }
        protected abstract void Cut(object sender, ExecutedRoutedEventArgs e);
        /// <summary>
        /// Enabled only when at least one selected cell belongs to an IGridItemAdapter item.
        /// </summary>
        protected virtual void CanSelectedCellAny(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = dGrid.CanSelectedCellAny();
        }
        /// <summary>
        /// Add is always enabled, and the query is marked handled so it goes no further along the
        /// route.
        /// </summary>
        protected virtual void CanAddNew(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }
        /// <summary>
        /// Unlike CanSelectedCellAny, any selected cell enables editing, even one whose item is not
        /// an adapter.
        /// </summary>
        protected virtual void CanEdit(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = dGrid.SelectedCells.Any();
        }
        protected virtual void Edit(object sender, ExecutedRoutedEventArgs e)
        {
            dGrid.Edit();
        }
        #endregion

        private int _countUndoBuffer = 5;


        public BaseGridEditorControl()
		{
			this.InitializeComponent();
		}

        public virtual void Dispose()
        {
        }


    }
    public abstract class BaseGridEditorControl<T> : BaseGridEditorControl
        where T : class, IGridItemAdapter, new()
    {
        /// <summary>
        /// Holds the string value of the cell being edited, captured in DGrid_BeginningEdit; a
        /// single field covers one edit at a time.
        /// </summary>
        private string _preEditValue;

        /// <summary>
        /// Yields null when DataContext is not an IEditor&lt;T&gt;; the handlers below use it
        /// without a check.
        /// </summary>
        public IEditor<T> VMContext { 
            get { 
                return this.DataContext as IEditor<T>; 
            } 
        }


        /// <summary>
        /// The base constructor has already run InitializeComponent, so dGrid exists here; the rest
        /// of the setup waits for Loaded, when the DataContext is expected to be in place.
        /// </summary>
        public BaseGridEditorControl()
        {
            dGrid.Loaded += DGrid_Loaded;
        }

        /// <summary>
        /// Appends a column for each index past the grid's current count and removes any surplus
        /// from the end; columns already at existing positions are kept as they are. Example: with
        /// 3 grid columns and 5 infos, infos 3 and 4 are added; with 2 infos, the last grid column
        /// is removed.
        /// </summary>
        private void CheckColumns()
        {
            GridColumnInfo<T>[] columns = this.VMContext.GetColumns();
            for(int i=0; i<columns.Length; i++)
            {
                if(dGrid.Columns.Count <= i)
                {
                    dGrid.Columns.Add(columns[i].GetGridColumn());
                }
            }
            while (dGrid.Columns.Count > columns.Length)
            {
                dGrid.Columns.RemoveAt(dGrid.Columns.Count - 1);
            }

        }

        private void DGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // Detaching first means the subscriptions below are made only once, even if Loaded
            // fires again.
            this.dGrid.Loaded -= DGrid_Loaded;
            this.dGrid.CellEditEnding += DGrid_CellEditEnding;
            this.dGrid.BeginningEdit += DGrid_BeginningEdit;
            this.VMContext.GridColumnInfoEvent += () =>
            {
                this.CheckColumns();
            };


            this.CheckColumns();
        }

        private void DGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // The cell is found by the row's index in Items, and its DisplayIndex is passed as the
            // adapter's column index.
            int rIndex = e.Row.GetIndex();
            int cIndex = e.Column.DisplayIndex;

            IGridItemAdapter item = this.dGrid.Items[rIndex] as IGridItemAdapter;
            _preEditValue = item.GetStringValue(cIndex);

        }

        private void DGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            int rIndex = e.Row.GetIndex();
            int cIndex = e.Column.DisplayIndex;
            // A commit goes to the view model; a cancel writes the value saved in
            // DGrid_BeginningEdit back into the item.
            if (e.EditAction == DataGridEditAction.Commit)
            {
                this.VMContext.EndEditValue(rIndex, cIndex);
            }
            else
            {
                (this.dGrid.Items[rIndex] as IGridItemAdapter).SetValue(cIndex, _preEditValue);
            }
        }

        #region IController
        protected override void CanPaste(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = dGrid.CanPaste<T>();
        }
        /// <summary>
        /// Pasted rows go into the view model's collection, and may be appended to it.
        /// </summary>
        protected override void Paste(object sender, ExecutedRoutedEventArgs e)
        {
            dGrid.Paste<T>(VMContext.Items);
        }
        protected override void AddNew(object sender, ExecutedRoutedEventArgs e)
        {
            // Appends a default-constructed T to the view model's collection.
            VMContext.Items.Add(new T());
        }
        protected override void Delete(object sender, ExecutedRoutedEventArgs e)
        {
            dGrid.Delete(VMContext.Items);
        }
        protected override void Fill(object sender, ExecutedRoutedEventArgs e)
        {
            dGrid.Fill(VMContext.Items);
        }
        protected override void ClearContents(object sender, ExecutedRoutedEventArgs e)
        {
            dGrid.ClearContents();
        }
        /// <summary>
        /// Cut copies the selection and then blanks those cells; no rows are removed.
        /// </summary>
        protected override void Cut(object sender, ExecutedRoutedEventArgs e)
        {
            dGrid.Copy();
            dGrid.ClearContents();
        }
        #endregion
    }
}
