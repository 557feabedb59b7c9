// Stand-in for the maker's VisualLibrary: scales a thickness (or a length) from 96 DPI to the screen's DPI.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace VisualLibrary.Converters
{
    public class ThicknessSizeByDPIAwareConverter : IValueConverter
    {
        private static double Scale
        {
            get
            {
                using (var g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
                    return g.DpiX / 96.0;
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double s = Scale;
            if (value is Thickness)
            {
                var t = (Thickness)value;
                return new Thickness(t.Left * s, t.Top * s, t.Right * s, t.Bottom * s);
            }
            return value is double ? (object)((double)value * s) : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double s = Scale;
            if (value is Thickness)
            {
                var t = (Thickness)value;
                return new Thickness(t.Left / s, t.Top / s, t.Right / s, t.Bottom / s);
            }
            return value is double ? (object)((double)value / s) : value;
        }
    }
}
