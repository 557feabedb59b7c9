// Stand-in for the maker's VisualLibrary: the text shown in a data grid cell, framed in the validation
// error brush while its binding has an error (template in Themes/Generic.xaml).
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VisualLibrary.Controls.DataGridWPF
{
    public class DataGridCellTextControl : Control
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(DataGridCellTextControl), new PropertyMetadata(null));

        public static readonly DependencyProperty ValidationErrorBrushProperty = DependencyProperty.Register(
            "ValidationErrorBrush", typeof(Brush), typeof(DataGridCellTextControl), new PropertyMetadata(Brushes.Red));

        public DataGridCellTextControl() : this(true) { }

        /// <summary>False leaves the default style key to a derived control.</summary>
        public DataGridCellTextControl(bool isInitBase)
        {
            var metadata = DefaultStyleKeyProperty.GetMetadata(typeof(DataGridCellTextControl));
            if (isInitBase && (metadata.DefaultValue == null || !metadata.DefaultValue.Equals(typeof(DataGridCellTextControl))))
                DefaultStyleKeyProperty.OverrideMetadata(typeof(DataGridCellTextControl), new FrameworkPropertyMetadata(typeof(DataGridCellTextControl)));
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public Brush ValidationErrorBrush
        {
            get { return (Brush)GetValue(ValidationErrorBrushProperty); }
            set { SetValue(ValidationErrorBrushProperty, value); }
        }
    }
}
