namespace GALVETIX.Watch.Materials.Repositories.Base
{
  /// <summary>
  /// Value-type id wrapping a string; a default instance holds null.
  /// </summary>
  public struct StringId : IIdString
  {
    public string Id { get; }

    public StringId(string id)
    {
      Id = id;
    }
  }
}
