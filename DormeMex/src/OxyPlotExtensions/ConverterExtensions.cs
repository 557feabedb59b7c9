/*
 * Extension methods that convert colours between System.Drawing.Color and OxyColor, copying the
 * alpha, red, green and blue channels unchanged.
 */
using OxyPlot;

using System.Drawing;

namespace OxyPlotExtensions {

  public static class ConverterExtensions {
    public static OxyColor ToOxyColor(this Color color) {
      OxyColor res = OxyColor.FromArgb(color.A, color.R, color.G, color.B);
      return res;
    }

    public static Color ToColor(this OxyColor c) {
      Color res = Color.FromArgb(c.A, c.R, c.G, c.B);
      return res;
    }
  }
}
