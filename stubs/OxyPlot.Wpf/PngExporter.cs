// Stand-in for OxyPlot.Wpf (not served): renders a plot model to a bitmap.
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace OxyPlot.Wpf
{
    public class PngExporter
    {
        public int Width { get; set; }

        public int Height { get; set; }

        public OxyColor Background { get; set; }

        public BitmapSource ExportToBitmap(IPlotModel model)
        {
            var visual = new DrawingVisual();
            using (var dc = visual.RenderOpen())
            {
                if (Background.IsVisible())
                {
                    dc.DrawRectangle(new SolidColorBrush(Background.ToColor()), null, new Rect(0, 0, Width, Height));
                }
                model.Update(true);
                model.Render(new DrawingRenderContext(dc), new OxyRect(0, 0, Width, Height));
            }
            // Always 96 dpi here; OxyPlot's exporter takes a Resolution.
            var bitmap = new RenderTargetBitmap(Width, Height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            return bitmap;
        }
    }
}
