/*
 * Identifier contract whose Id is a string, extending IId.
 */
namespace GALVETIX.Watch.Materials.Infrastructure.RepositoryBase
{
    public interface IIdString : IId
    {
        string Id { get; }
    }
}
