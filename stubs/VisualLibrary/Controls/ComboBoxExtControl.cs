// Stand-in for the maker's VisualLibrary: a combo box that can keep the arrow keys from changing its
// selection while its list is closed.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace VisualLibrary.Controls
{
    public class ComboBoxExtControl : ComboBox
    {
        public static readonly DependencyProperty IsBlockSelelectingWithNavigationProperty = DependencyProperty.Register(
            "IsBlockSelelectingWithNavigation", typeof(bool), typeof(ComboBoxExtControl), new PropertyMetadata(false));

        public bool IsBlockSelelectingWithNavigation
        {
            get { return (bool)GetValue(IsBlockSelelectingWithNavigationProperty); }
            set { SetValue(IsBlockSelelectingWithNavigationProperty, value); }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (IsBlockSelelectingWithNavigation && !IsDropDownOpen && (e.Key == Key.Up || e.Key == Key.Down))
            {
                e.Handled = true;
                return;
            }
            base.OnPreviewKeyDown(e);
        }
    }
}
