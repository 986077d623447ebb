/*
 * Identifier contract whose Id is a Guid, extending IId.
 */
using System;

namespace GALVETIX.Watch.Materials.Infrastructure.RepositoryBase
{
    public interface IIdGuid : IId
    {
        Guid Id { get; }
    }
}
