/*
 * Key contract exposing an int Id, usable wherever IId keys are.
 */
namespace GALVETIX.Watch.Materials.Repositories.Base
{
  public interface IIdInt : IId
  {
    int Id { get; }
  }
}
