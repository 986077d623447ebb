namespace GALVETIX.Shared.Geocoding
{
  /// <summary>
  /// The format of the answer that a geocoding service gives; it is kept as a byte in the settings.
  /// </summary>
  public enum GeoParser : byte
  {
    /// <summary>A JSON array of places, each with display_name and boundingbox (south, north, west, east).</summary>
    Nominatim = 0,
    /// <summary>A JSON object whose results hold formatted_address and geometry.viewport.</summary>
    Google = 1
  }
}
