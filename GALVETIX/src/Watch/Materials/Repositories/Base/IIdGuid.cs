/*
 * Key contract exposing a Guid Id, usable wherever IId keys are.
 */
using System;

namespace GALVETIX.Watch.Materials.Repositories.Base
{
  public interface IIdGuid : IId
  {
    Guid Id { get; }
  }
}
