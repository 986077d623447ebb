namespace GALVETIX.Watch.Materials.Repositories.Base
{
  /// <summary>
  /// A repository key; IIdGuid, IIdInt, IIdString and IUshort give its value.
  /// </summary>
  public interface IId
  {
  }
}
