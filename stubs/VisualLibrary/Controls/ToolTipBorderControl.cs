// Stand-in for the maker's VisualLibrary: a content control framed like a tool tip (template in Themes/Generic.xaml).
using System.Windows;
using System.Windows.Controls;

namespace VisualLibrary.Controls
{
    public class ToolTipBorderControl : ContentControl
    {
        static ToolTipBorderControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ToolTipBorderControl), new FrameworkPropertyMetadata(typeof(ToolTipBorderControl)));
        }
    }
}
