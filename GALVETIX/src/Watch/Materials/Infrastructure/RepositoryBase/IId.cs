namespace GALVETIX.Watch.Materials.Infrastructure.RepositoryBase
{
  /// <summary>
  /// A repository key; IIdGuid, IIdInt, IIdString and IUshort give its value.
  /// </summary>
  public interface IId
  {
  }
}
