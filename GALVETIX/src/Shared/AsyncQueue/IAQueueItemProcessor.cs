namespace GALVETIX.Shared.AsyncQueue
{
    /// <summary>
    /// Owner of an AQueue: the queue's worker thread hands each item to Process, one at a time, in
    /// queue order. Enqueue is the owner's own entry point for adding an item.
    /// </summary>
    public interface IAQueueItemProcessor<T>
    {
        void Enqueue(T item);
        void Process(T item);
    }
}
