using System;
using System.Drawing;

namespace GALVETIX.Shared.Helpers
{
  /// <summary>
  /// Plane geometry on screen points.
  /// </summary>
  public static class MathHelper
  {
    /// <summary>
    /// The distance between two points, in pixels.
    /// </summary>
    public static double PointDistance(Point point1, Point point2)
    {
      double dx = point2.X - point1.X;
      double dy = point2.Y - point1.Y;
      return Math.Sqrt(dx * dx + dy * dy);
    }
  }
}
