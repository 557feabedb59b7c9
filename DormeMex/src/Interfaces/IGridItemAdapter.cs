/*
 * Exposes one grid item's values as strings by column index, with SetValue's bool showing success.
 * IDataErrorInfo supplies per-property error text.
 */
using System.ComponentModel;
using DormeMex.Helper;
using System;
#pragma warning disable 1591          // Disable missing XML comment warnings

namespace DormeMex.Interfaces
{
    public interface IGridItemAdapter:IDataErrorInfo,IDisposable
    {
        bool IsAvaibleExtension { get ;}
        int CountColumns { get; }

        string GetStringValue(int index);

        bool SetValue(int index, string sValue);

        void OnHandleChanged();
    }
}
