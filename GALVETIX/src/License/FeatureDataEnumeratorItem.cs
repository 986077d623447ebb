namespace GALVETIX.License
{
  /// <summary>
  /// One choice of an Enumerator feature: its number and its name.
  /// </summary>
  public class FeatureDataEnumeratorItem
  {
    public FeatureDataEnumeratorItem(int value, string name)
    {
      Value = value;
      Name = name;
    }

    public int Value { get; }

    public string Name { get; }

    public override string ToString() => Name;
  }
}
