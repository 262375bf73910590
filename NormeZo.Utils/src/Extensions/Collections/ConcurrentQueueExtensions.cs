/*
 * Dequeues up to count items from a ConcurrentQueue into a new list, stops early once the queue is
 * empty, and reports whether anything was taken.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace NormeZo.Utils.Extensions.Collections
{
    public static class ConcurrentQueueExtensions
    {
        public static bool TryDequeue<T>(this ConcurrentQueue<T> queue, int count, out IEnumerable<T> result)
        {
            int i = 0;
            // Other threads may dequeue between iterations, so fewer than count items can come
            // back even if the queue held enough at the start.
            result = new List<T>();
            List<T> resultValues = (List<T>)result;

            // A count of zero or less skips the loop and returns false with an empty list.
            for (; i < count; i++)
            {
                if (queue.TryDequeue(out T item))
                {
                    resultValues.Add(item);
                }
                else
                {
                    return result.Any();
                }
            }

            return result.Any();
        }
    }
}
