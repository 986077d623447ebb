/*
 * Turns an item of T into an R, either directly through Process or as a task through Enqueue.
 */
using System.Threading.Tasks;

namespace GALVETIX.Watch.Materials.Infrastructure.DataStructures
{
    public interface IPcQueueItemProcessor<T, R>
    {
        Task<R> Enqueue(T item);
        R Process(T item);
    }
}
