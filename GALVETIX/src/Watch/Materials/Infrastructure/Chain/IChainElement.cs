/*
 * Declares two generic lookups for class types, each taking a fallback value.
 */
namespace GALVETIX.Watch.Materials.Infrastructure.Chain
{
    public interface IChainElement
    {
        T As<T>(T defaultValue) where T : class;
        T Forward<T>(T defaultValue) where T : class;
    }
}
