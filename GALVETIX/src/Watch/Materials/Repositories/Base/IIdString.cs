/*
 * Key contract exposing a string Id, usable wherever IId keys are.
 */
namespace GALVETIX.Watch.Materials.Repositories.Base
{
  public interface IIdString : IId
  {
    string Id { get; }
  }
}
