namespace GALVETIX.License
{
  /// <summary>
  /// A feature a licence may grant. The name is its key in the licence. DefaultValue and
  /// DefaultData hold when a licence is loaded that does not list the feature; with no licence
  /// nothing is granted.
  /// </summary>
  public class LicenseFeature
  {
    public LicenseFeature(string name, string description, bool defaultValue)
      : this(name, description, defaultValue, FeatureDataTypes.None, null, false)
    {
    }

    public LicenseFeature(string name, string description, bool defaultValue, FeatureDataTypes dataType, object defaultData, bool hidden)
    {
      Name = name;
      Description = description;
      DefaultValue = defaultValue;
      DataType = dataType;
      DefaultData = defaultData;
      Hidden = hidden;
    }

    public string Name { get; }

    public string Description { get; }

    public bool DefaultValue { get; }

    public FeatureDataTypes DataType { get; }

    public object DefaultData { get; }

    /// <summary>
    /// Not shown in the licence text.
    /// </summary>
    public bool Hidden { get; }
  }
}
