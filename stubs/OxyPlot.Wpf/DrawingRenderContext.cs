// Stand-in for OxyPlot.Wpf (not served): draws an OxyPlot.Core plot on a WPF DrawingContext.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace OxyPlot.Wpf
{
    internal class DrawingRenderContext : RenderContextBase
    {
        private readonly DrawingContext dc;
        private int clipCount;

        public DrawingRenderContext(DrawingContext dc)
        {
            this.dc = dc;
            this.RendersToScreen = true;
        }

        public override int ClipCount { get { return this.clipCount; } }

        private static Brush ToBrush(OxyColor c)
        {
            return c.IsInvisible() ? null : new SolidColorBrush(c.ToColor());
        }

        private static Pen ToPen(OxyColor c, double thickness, double[] dashArray, OxyPlot.LineJoin lineJoin)
        {
            if (c.IsInvisible() || thickness <= 0)
            {
                return null;
            }
            var pen = new Pen(ToBrush(c), thickness)
            {
                LineJoin = lineJoin == OxyPlot.LineJoin.Round ? PenLineJoin.Round : lineJoin == OxyPlot.LineJoin.Bevel ? PenLineJoin.Bevel : PenLineJoin.Miter
            };
            if (dashArray != null && dashArray.Length > 0)
            {
                pen.DashStyle = new DashStyle(dashArray.Select(d => d / thickness), 0);
            }
            return pen;
        }

        private static Geometry Figure(IList<ScreenPoint> points, bool closed)
        {
            var g = new StreamGeometry();
            using (var ctx = g.Open())
            {
                ctx.BeginFigure(new Point(points[0].X, points[0].Y), closed, closed);
                ctx.PolyLineTo(points.Skip(1).Select(p => new Point(p.X, p.Y)).ToList(), true, true);
            }
            return g;
        }

        /// <summary>
        /// This stub ignores edgeRenderingMode, while OxyPlot's WPF render contexts use it to
        /// choose aliased or anti-aliased edges.
        /// </summary>
        public override void DrawLine(IList<ScreenPoint> points, OxyColor stroke, double thickness, EdgeRenderingMode edgeRenderingMode, double[] dashArray, OxyPlot.LineJoin lineJoin)
        {
            var pen = ToPen(stroke, thickness, dashArray, lineJoin);
            if (pen != null && points.Count > 1)
            {
                this.dc.DrawGeometry(null, pen, Figure(points, false));
            }
        }

        public override void DrawPolygon(IList<ScreenPoint> points, OxyColor fill, OxyColor stroke, double thickness, EdgeRenderingMode edgeRenderingMode, double[] dashArray, OxyPlot.LineJoin lineJoin)
        {
            if (points.Count > 1)
            {
                this.dc.DrawGeometry(ToBrush(fill), ToPen(stroke, thickness, dashArray, lineJoin), Figure(points, true));
            }
        }

        private static FormattedText Format(string text, OxyColor fill, string fontFamily, double fontSize, double fontWeight)
        {
            var typeface = new Typeface(new FontFamily(fontFamily ?? "Segoe UI"), FontStyles.Normal, FontWeight.FromOpenTypeWeight((int)System.Math.Max(1, System.Math.Min(999, fontWeight))), FontStretches.Normal);
            return new FormattedText(text ?? string.Empty, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, fontSize > 0 ? fontSize : 12, ToBrush(fill) ?? Brushes.Black, 1.0);
        }

        public override void DrawText(ScreenPoint p, string text, OxyColor fill, string fontFamily, double fontSize, double fontWeight, double rotate, HorizontalAlignment halign, VerticalAlignment valign, OxySize? maxSize)
        {
            var ft = Format(text, fill, fontFamily, fontSize, fontWeight);
            if (maxSize.HasValue)
            {
                ft.MaxTextWidth = System.Math.Max(1, maxSize.Value.Width);
                ft.MaxTextHeight = System.Math.Max(1, maxSize.Value.Height);
            }
            double dx = halign == HorizontalAlignment.Center ? -ft.Width / 2 : halign == HorizontalAlignment.Right ? -ft.Width : 0;
            double dy = valign == VerticalAlignment.Middle ? -ft.Height / 2 : valign == VerticalAlignment.Bottom ? -ft.Height : 0;
            this.dc.PushTransform(new TranslateTransform(p.X, p.Y));
            this.dc.PushTransform(new RotateTransform(rotate));
            this.dc.DrawText(ft, new Point(dx, dy));
            this.dc.Pop();
            this.dc.Pop();
        }

        public override OxySize MeasureText(string text, string fontFamily, double fontSize, double fontWeight)
        {
            var ft = Format(text, OxyColors.Black, fontFamily, fontSize, fontWeight);
            return new OxySize(ft.Width, ft.Height);
        }

        public override void PushClip(OxyRect clippingRectangle)
        {
            this.dc.PushClip(new RectangleGeometry(new Rect(clippingRectangle.Left, clippingRectangle.Top, clippingRectangle.Width, clippingRectangle.Height)));
            this.clipCount++;
        }

        public override void PopClip()
        {
            this.dc.Pop();
            this.clipCount--;
        }
    }
}
