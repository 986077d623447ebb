/*
 * Struct key carrying a string Id; a default instance holds null.
 */
namespace GALVETIX.Watch.Materials.Infrastructure.RepositoryBase
{
  public struct StringId : IIdString
  {
    public string Id { get; }

    public StringId(string id)
    {
      Id = id;
    }
  }
}
