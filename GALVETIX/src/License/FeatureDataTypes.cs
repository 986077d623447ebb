namespace GALVETIX.License
{
  /// <summary>
  /// The kind of data a licence feature carries besides its on/off value.
  /// </summary>
  public enum FeatureDataTypes
  {
    None = 0,
    Count = 1,
    StringList = 2,
    Enumerator = 3
  }
}
