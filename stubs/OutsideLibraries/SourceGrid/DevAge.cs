// Stand-in for DevAge (the drawing and component helpers SourceGrid is built on; not served): value events,
// borders, backgrounds and the text box with a "..." button that the grid's editors use.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevAge.ComponentModel
{
    public class ValueEventArgs : EventArgs
    {
        public ValueEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
    }
}

namespace DevAge.Drawing
{
    public enum ContentAlignment
    {
        TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight
    }

    public enum BackgroundColorStyle
    {
        None, Solid, Linear
    }

    public struct BorderLine
    {
        public BorderLine(Color color)
        {
            Color = color;
        }

        public Color Color;
    }

    public struct RectangleBorder
    {
        public BorderLine Top, Bottom, Left, Right;

        public RectangleBorder(BorderLine horizontal, BorderLine vertical)
        {
            Top = Bottom = horizontal;
            Left = Right = vertical;
        }

        public void Draw(Graphics g, Rectangle r)
        {
            using (var pen = new Pen(Top.Color)) g.DrawLine(pen, r.Left, r.Top, r.Right - 1, r.Top);
            using (var pen = new Pen(Bottom.Color)) g.DrawLine(pen, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
            using (var pen = new Pen(Left.Color)) g.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom - 1);
            using (var pen = new Pen(Right.Color)) g.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
        }
    }

    internal static class Align
    {
        public static TextFormatFlags Flags(ContentAlignment a)
        {
            var h = (int)a % 3 == 0 ? TextFormatFlags.Left : (int)a % 3 == 1 ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Right;
            var v = (int)a / 3 == 0 ? TextFormatFlags.Top : (int)a / 3 == 1 ? TextFormatFlags.VerticalCenter : TextFormatFlags.Bottom;
            return h | v | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
        }
    }
}

namespace DevAge.Drawing.VisualElements
{
    using DevAge.Drawing;

    public interface IVisualElement
    {
        void Draw(Graphics g, Rectangle area);
    }

    public class BackgroundLinearGradient : IVisualElement
    {
        private readonly Color first, second;
        private readonly float angle;

        public BackgroundLinearGradient(Color first, Color second, float angle)
        {
            this.first = first;
            this.second = second;
            this.angle = angle;
        }

        public void Draw(Graphics g, Rectangle area)
        {
            if (area.Width <= 0 || area.Height <= 0) return;
            using (var brush = new LinearGradientBrush(area, first, second, angle))
                g.FillRectangle(brush, area);
        }
    }

    public class ColumnHeader : IVisualElement
    {
        public RectangleBorder Border { get; set; }

        public Color BackColor { get; set; } = SystemColors.Control;

        public BackgroundColorStyle BackgroundColorStyle { get; set; } = BackgroundColorStyle.Solid;

        public void Draw(Graphics g, Rectangle area)
        {
            if (area.Width <= 0 || area.Height <= 0) return;
            if (BackgroundColorStyle == BackgroundColorStyle.Linear)
                new BackgroundLinearGradient(ControlPaint.LightLight(BackColor), BackColor, 90F).Draw(g, area);
            else if (BackgroundColorStyle == BackgroundColorStyle.Solid)
                using (var brush = new SolidBrush(BackColor)) g.FillRectangle(brush, area);
            Border.Draw(g, area);
        }
    }
}

namespace DevAge.Windows.Forms
{
    /// <summary>A text box with a "..." button; the button raises DialogOpen.</summary>
    public class DevAgeTextBoxButton : UserControl
    {
        private readonly Button button = new Button { Text = "...", Dock = DockStyle.Right, Width = 22, TabStop = false };

        public DevAgeTextBoxButton()
        {
            TextBox = new TextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
            Controls.Add(TextBox);
            Controls.Add(button);
            button.Click += (s, e) => DialogOpen?.Invoke(this, EventArgs.Empty);
        }

        public TextBox TextBox { get; private set; }

        public object Value
        {
            get { return TextBox.Text; }
            set { TextBox.Text = value == null ? string.Empty : value.ToString(); }
        }

        public event EventHandler DialogOpen;
    }
}
