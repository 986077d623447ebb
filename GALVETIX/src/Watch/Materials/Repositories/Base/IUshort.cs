/*
 * Key contract exposing a ushort Id, usable wherever IId keys are.
 */
namespace GALVETIX.Watch.Materials.Repositories.Base
{
  public interface IUshort : IId
  {
    ushort Id { get; }
  }
}
