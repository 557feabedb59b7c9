// Stand-in for Xceed.Wpf.Toolkit (Extended WPF Toolkit; not served): numeric up-down boxes. The text
// edits the value, the Up and Down keys and the mouse wheel step it by Increment.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// This stub has no Minimum or Maximum and never bounds a stepped value, unlike the toolkit's
    /// up-down controls, which keep Value between Minimum and Maximum.
    /// </summary>
    public abstract class UpDownBase<T> : TextBox where T : struct, IComparable<T>
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(T?), typeof(UpDownBase<T>), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((UpDownBase<T>)d).ShowValue()));

        private bool updating;

        public T? Value
        {
            get { return (T?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public T Increment { get; set; }

        protected abstract bool TryParse(string text, out T value);

        protected abstract T Add(T value, T step, int sign);

        private void ShowValue()
        {
            if (updating) return;
            updating = true;
            Text = Value.HasValue ? Convert.ToString(Value.Value, CultureInfo.CurrentCulture) : string.Empty;
            updating = false;
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (updating) return;
            T value;
            updating = true;
            if (string.IsNullOrWhiteSpace(Text)) SetCurrentValue(ValueProperty, null);
            else if (TryParse(Text, out value)) SetCurrentValue(ValueProperty, value);
            updating = false;
        }

        private void Step(int sign)
        {
            SetCurrentValue(ValueProperty, Add(Value ?? default(T), Increment, sign));
            CaretIndex = Text.Length;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                Step(e.Key == Key.Up ? 1 : -1);
                e.Handled = true;
                return;
            }
            base.OnPreviewKeyDown(e);
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            if (IsKeyboardFocusWithin)
            {
                Step(Math.Sign(e.Delta));
                e.Handled = true;
                return;
            }
            base.OnMouseWheel(e);
        }
    }

    public class IntegerUpDown : UpDownBase<int>
    {
        public IntegerUpDown() { Increment = 1; }

        protected override bool TryParse(string text, out int value) { return int.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value); }

        protected override int Add(int value, int step, int sign) { return value + sign * step; }
    }

    public class DoubleUpDown : UpDownBase<double>
    {
        public DoubleUpDown() { Increment = 1; }

        protected override bool TryParse(string text, out double value) { return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value); }

        protected override double Add(double value, double step, int sign) { return value + sign * step; }
    }
}
