/*
 * Identifier contract whose Id is an int, extending IId.
 */
namespace GALVETIX.Watch.Materials.Infrastructure.RepositoryBase
{
    public interface IIdInt : IId
    {
        int Id { get; }
    }
}
