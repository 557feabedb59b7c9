/*
 * Finds the visible series on a plot that lies nearest to a screen point. GetSeriesFromPoint first
 * rejects points outside the plot area. It then has GetSeriesMinDistance map each series' data
 * points to screen coordinates and measure the point's distance to every consecutive segment. The
 * series with the smallest distance is returned. LineToPointDistance2D builds on the cross-product
 * and dot-product helpers to give either the perpendicular distance or the distance to the nearer
 * endpoint.
 */
using System;
using System.Linq;

using OxyPlot;
using OxyPlot.Series;

namespace OxyPlotExtensions.Model {
  public class ExtPlotModel : PlotModel {
    public ExtPlotModel()
      : base() {

    }

    /// <summary>
    /// Hides the base method with new. It returns null when there are no series, none are visible,
    /// or the point lies outside PlotArea. Otherwise it returns the visible series whose nearest
    /// segment is closest to the point.
    /// </summary>
    public new Series GetSeriesFromPoint(ScreenPoint point, double limit = 100.0) {
      if (this.Series == null || !this.Series.Where(s => s.IsVisible).Any() || point.X < this.PlotArea.Left || point.X > this.PlotArea.Left + this.PlotArea.Width || point.Y < this.PlotArea.Top || point.Y > this.PlotArea.Top + this.PlotArea.Height) {
        return null;
      }

      // A series that is not a DataPointSeries reaches GetSeriesMinDistance as null and scores
      // NaN. ToArray ends the parallel query before the sequential minimum search.
      var tastPoints = this.Series.AsParallel().Where(s => s.IsVisible).Select(s => new {
        dist = this.GetSeriesMinDistance(point, s as DataPointSeries),
        seria = s
      }).ToArray();

      Series res = null;
      double minx = double.MaxValue;
      // A NaN distance fails the < test, so a series without points is never picked.
      foreach (var v in tastPoints) {
        if (v.dist != double.NaN && v.dist < minx) {
          res = v.seria;
          minx = v.dist;
        }
      }

      return res;
    }

    private double GetSeriesMinDistance(ScreenPoint point, DataPointSeries series) {
      var dPoints = series?.Points?.ToArray();
      if (dPoints != null && dPoints.Any()) {
        var min = double.MaxValue;

        ScreenPoint preSP = ScreenPoint.Undefined;
        ScreenPoint curSP = ScreenPoint.Undefined;
        for (var i = 0; i < dPoints.Length; i++) {
          var px = series.XAxis.Transform(dPoints[i].X);
          var py = series.YAxis.Transform(dPoints[i].Y);

          var p = new ScreenPoint(px, py);

          // At i == 0 both segment ends are the same point, so the cross product is 0 over a
          // length of 0. That gives NaN, min > d is false, and min is left unchanged.
          if (i == 0) {
            preSP = curSP = p;
          } else {
            preSP = curSP; curSP = p;
          }

          var d = LineToPointDistance2D(preSP, curSP, point, true);

          if (min > d) {
            min = d;
          }
        }

        return min;
      }

      return double.NaN;
    }

    //http://www.algorithmist.com/index.php/Coordinate_Geometry
    // dot product (3 points) 
    private double DotProduct(ScreenPoint pointA, ScreenPoint pointB, ScreenPoint pointC) {
      ScreenPoint AB = new ScreenPoint(pointB.X - pointA.X, pointB.Y - pointA.Y);
      ScreenPoint BC = new ScreenPoint(pointC.X - pointB.X, pointC.Y - pointB.Y);
      double dot = AB.X * BC.X + AB.Y * BC.Y;

      return dot;
    }

    // cross product (3 points) 
    private double CrossProduct(ScreenPoint pointA, ScreenPoint pointB, ScreenPoint pointC) {
      ScreenPoint AB = new ScreenPoint(pointB.X - pointA.X, pointB.Y - pointA.Y);
      ScreenPoint AC = new ScreenPoint(pointC.X - pointA.X, pointC.Y - pointA.Y);
      double cross = AB.X * AC.Y - AB.Y * AC.X;

      return cross;
    }

    // compute distance from pointC to Line pointA<->pointB 
    public double LineToPointDistance2D(ScreenPoint pointA, ScreenPoint pointB, ScreenPoint pointC, bool isSegment) {
      // The cross product divided by the length of AB is the signed perpendicular distance. For
      // example, with A(0,0), B(10,0) and C(5,3) the cross product is 30 and the length is 10,
      // giving 3.
      double dist = CrossProduct(pointA, pointB, pointC) / pointB.DistanceTo(pointA);

      if (isSegment) {
        double dot1 = DotProduct(pointA, pointB, pointC);
        // A positive AB·BC means C lies past B. For example, C(15,4) gives 10*5 = 50, so the
        // result is the distance to B, about 6.4.
        if (dot1 > 0) { return pointC.DistanceTo(pointB); }

        double dot2 = DotProduct(pointB, pointA, pointC);
        // A positive BA·AC means C lies before A. When both dot products are at most 0, the foot
        // of the perpendicular falls inside the segment and the absolute line distance is
        // returned.
        if (dot2 > 0) { return pointC.DistanceTo(pointA); }
      }

      return Math.Abs(dist);
    }
  }
}
