// Stand-in for the maker's VisualLibrary: helpers to find data grid cells and walk the visual tree.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VisualLibrary.Controls.DataGridWPF
{
    public static class DataGridExtensions
    {
        /// <summary>The cell shown for the cell info, or null when it has no column or is not generated.</summary>
        public static DataGridCell GetCell(this DataGridCellInfo cellInfo)
        {
            var content = cellInfo.Column == null ? null : cellInfo.Column.GetCellContent(cellInfo.Item);
            return content == null ? null : content.Parent as DataGridCell;
        }

        /// <summary>The control the cell's template shows.</summary>
        public static Control GetCellControl(this DataGridCell cell)
        {
            return cell.Descendants<Control>().FirstOrDefault();
        }

        public static IEnumerable<T> Ancestors<T>(this DependencyObject element) where T : DependencyObject
        {
            for (var p = Parent(element); p != null; p = Parent(p))
                if (p is T) yield return (T)p;
        }

        public static IEnumerable<T> Descendants<T>(this DependencyObject element) where T : DependencyObject
        {
            int count = element is Visual ? VisualTreeHelper.GetChildrenCount(element) : 0;
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                if (child is T) yield return (T)child;
                foreach (var d in child.Descendants<T>()) yield return d;
            }
        }

        private static DependencyObject Parent(DependencyObject element)
        {
            return element is Visual ? VisualTreeHelper.GetParent(element) ?? LogicalTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
        }
    }
}
