/*
 * IEditor covers cell edit notifications, row changes and error checks. IEditor<T> adds an
 * observable item list and typed column descriptors, and requires T to be a class with a
 * parameterless constructor.
 */
using System.Collections.ObjectModel;
using DormeMex.Helper;
using System;

namespace DormeMex.Interfaces
{
    public interface IEditor:IDisposable
    {
        event GridColumnInfoEventHandler GridColumnInfoEvent;

        void EndEditValue(int row,int col);
        void OnHandleChanged(int row);
        bool GetHasErrors(bool isCheckApply);
    }

    public interface IEditor<T>:IEditor where T: class, new()
    {
        ObservableCollection<T> Items { get; }

        GridColumnInfo<T>[] GetColumns();
    }
}
