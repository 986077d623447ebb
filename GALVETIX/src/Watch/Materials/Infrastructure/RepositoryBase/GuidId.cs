/*
 * Struct key holding a Guid for IIdGuid; GuidConverter.Convert returns it boxed as that interface.
 */
using System;

namespace GALVETIX.Watch.Materials.Infrastructure.RepositoryBase
{
  public struct GuidId : IIdGuid
  {
    public Guid Id { get; }

    public GuidId(Guid id)
    {
      Id = id;
    }
  }

  public static class GuidConverter
  {
    public static IIdGuid Convert(Guid id)
    {
      return new GuidId(id);
    }
  }
}
