using System;

namespace GALVETIX.Shared
{
  /// <summary>
  /// Distances on the earth (a sphere of the mean radius); coordinates in degrees.
  /// </summary>
  public static class GPSUtils
  {
    private const double c_earthRadiusMeters = 6371008.8;

    /// <summary>
    /// The great-circle distance between two points, km.
    /// </summary>
    public static double CalcDelta(double latitude1, double longitude1, double latitude2, double longitude2)
    {
      double lat1 = latitude1 * Math.PI / 180.0;
      double lat2 = latitude2 * Math.PI / 180.0;
      double dLat = lat2 - lat1;
      double dLon = (longitude2 - longitude1) * Math.PI / 180.0;

      double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                 Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
      return 2 * c_earthRadiusMeters * Math.Asin(Math.Min(1.0, Math.Sqrt(a))) / 1000.0;
    }

    /// <summary>
    /// The degrees of latitude that meters along a meridian span.
    /// </summary>
    public static double MetersToDegreesLat(double latitude, double meters)
    {
      return meters / c_earthRadiusMeters * 180.0 / Math.PI;
    }

    /// <summary>
    /// The degrees of longitude that meters along the parallel of latitude span.
    /// </summary>
    public static double MetersToDegreesLon(double latitude, double meters)
    {
      return MetersToDegreesLat(latitude, meters) / Math.Cos(latitude * Math.PI / 180.0);
    }
  }
}
