/*
 * Runs the same sequence of enqueues and dequeues against a framework Queue, an IndexedQueue and
 * an IndexedQueueInv, so their contents can be compared after each step. All three start with
 * capacity 5, and the indexed ones are built with IndexOf support. The step sizes make the indexed
 * buffers grow, wrap around and then grow again.
 */
using System.Collections;
using System.Collections.Generic;

namespace GALVETIX.Watch.Materials.Infrastructure.DataStructures
{
    public static class IQTest
    {
        // ReSharper disable once UnusedMember.Global
        public static void Run()
        {
            var q = new Queue<int>(5);
            var iq = new IndexedQueue<int>(5, true);
            var iqi = new IndexedQueueInv<int>(5, true);

            // Six items exceed the capacity of 5, so the indexed queues double their buffers to 10
            // on the sixth enqueue.
            for (int i = 0; i < 6; i++)
            {
                iqi.Enqueue(i + 1);
                iq.Enqueue(i + 1);
                q.Enqueue(i + 1);
            }

            Print("Queue", q);

            Print("IndexedQueue", iq);
            PrintIndex(iq);

            Print("IndexedQueueInv", iqi);
            PrintIndex(iqi);

            // Five more bring the count to 11, which doubles the buffers again, to 20, on the
            // eleventh enqueue.
            for (int i = 0; i < 5; i++)
            {
                iqi.Enqueue((i + 1) * 10);
                iq.Enqueue((i + 1) * 10);
                q.Enqueue((i + 1) * 10);
            }

            Print("Queue", q);

            Print("IndexedQueue", iq);
            PrintIndex(iq);

            Print("IndexedQueueInv", iqi);
            PrintIndex(iqi);

            // Two dequeues move the indexed queues' start to 2, so later positions are offset from
            // the front of the buffer.
            for (int i = 0; i < 2; i++)
            {
                iqi.Dequeue();
                iq.Dequeue();
                q.Dequeue();
            }

            Print("Queue", q);

            Print("IndexedQueue", iq);
            PrintIndex(iq);

            Print("IndexedQueueInv", iqi);
            PrintIndex(iqi);

            for (int i = 0; i < 1; i++)
            {
                iqi.Enqueue((i + 1) * 1000);
                iq.Enqueue((i + 1) * 1000);
                q.Enqueue((i + 1) * 1000);
            }

            Print("Queue", q);
            Print("IndexedQueue", iq);
            PrintIndex(iq);

            Print("IndexedQueueInv", iqi);
            PrintIndex(iqi);

            for (int i = 0; i < 7; i++)
            {
                iqi.Enqueue((i + 1) * 100);
                iq.Enqueue((i + 1) * 100);
                q.Enqueue((i + 1) * 100);
            }

            Print("Queue", q);

            Print("IndexedQueue", iq);
            PrintIndex(iq);

            Print("IndexedQueueInv", iqi);
            PrintIndex(iqi);

            // After these five dequeues the start is 7 with 12 items held, so the next batch
            // writes at slot 19 and then wraps to slot 0.
            for (int i = 0; i < 5; i++)
            {
                iqi.Dequeue();
                iq.Dequeue();
                q.Dequeue();
            }

            Print("Queue", q);

            Print("IndexedQueue", iq);
            PrintIndex(iq);

            Print("IndexedQueueInv", iqi);
            PrintIndex(iqi);

            // The 20-slot buffer is full after the eighth of these enqueues, so the ninth triggers
            // a resize that copies the wrapped contents, from start 7, back into order.
            for (int i = 0; i < 10; i++)
            {
                iqi.Enqueue((i + 1) * 10000);
                iq.Enqueue((i + 1) * 10000);
                q.Enqueue((i + 1) * 10000);
            }

            Print("Queue", q);

            Print("IndexedQueue", iq);
            PrintIndex(iq);

            Print("IndexedQueueInv", iqi);
            PrintIndex(iqi);
        }

        private static void Print(string name, IEnumerable<int> items)
        {
            foreach (int item in items)
            {
            }
        }

        /// <summary>
        /// Takes the base type, so an IndexedQueueInv is accepted too; its enumeration goes through
        /// the overridden indexer.
        /// </summary>
        private static void PrintIndex(IndexedQueue<int> q)
        {
            foreach (int item in q)
            {
            }
        }
    }
}
