using System.Reflection;

using OxyPlot.Axes;

namespace OxyPlotExtensions.Model {
  /// <summary>
  /// OxyPlot 2.2 keeps an axis's zoomed or panned view in protected ViewMinimum/ViewMaximum; both are
  /// NaN while the axis shows its default view.
  /// </summary>
  public static class AxisExtensions {
    private static readonly PropertyInfo viewMinimum = typeof(Axis).GetProperty("ViewMinimum", BindingFlags.NonPublic | BindingFlags.Instance);
    private static readonly PropertyInfo viewMaximum = typeof(Axis).GetProperty("ViewMaximum", BindingFlags.NonPublic | BindingFlags.Instance);

    public static bool IsViewDefault(this Axis axis) {
      return double.IsNaN((double)viewMinimum.GetValue(axis)) && double.IsNaN((double)viewMaximum.GetValue(axis));
    }
  }
}
