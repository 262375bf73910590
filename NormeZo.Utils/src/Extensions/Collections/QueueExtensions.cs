/*
 * Provides non-throwing dequeues for Queue<T>. The single form checks Count before calling
 * Dequeue, and the batch form repeats it up to count times, returning true only if at least one
 * item was taken.
 */
using System.Collections.Generic;
using System.Linq;

namespace NormeZo.Utils.Extensions.Collections
{
    public static class QueueExtensions
    {
        public static bool TryDequeue<T>(this Queue<T> queue, out T result)
        {
            if (queue.Count == 0)
            {
                // On an empty queue result is default(T), so callers must check the return value
                // before using result.
                result = default(T);
                return false;
            }

            result = queue.Dequeue();
            return true;
        }

        public static bool TryDequeue<T>(this Queue<T> queue, int count, out IEnumerable<T> result)
        {
            int i = 0;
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
