/*
 * Identifier contract whose Id is a ushort, extending IId.
 */
namespace GALVETIX.Watch.Materials.Infrastructure.RepositoryBase
{
    public interface IUshort : IId
    {
        ushort Id { get; }
    }
}
