using System.Collections.Generic;

namespace GALVETIX.Shared.Geocoding
{
  /// <summary>
  /// One geocoding service: its name, the URLs of its address and coordinate look-ups and the
  /// format of its answers. The URLs come from the settings; {0} in a URL takes the query.
  /// </summary>
  public class GeocodingParam
  {
    public bool Enabled { get; set; } = true;

    public string Name { get; set; }

    public bool UseGetStreetName { get; set; }

    public string UrlGetStreetName { get; set; }

    public bool UseGetCoordinates { get; set; }

    public string UrlGetCoordinates { get; set; }

    public GeoParser GeoParser { get; set; }

    /// <summary>
    /// The services a new settings object starts with: none, until the server or the user gives them.
    /// </summary>
    public static List<GeocodingParam> GetDefault()
    {
      return new List<GeocodingParam>();
    }
  }
}
