/*
 * Recycles HoughLine objects through a concurrent queue so callers can reuse them instead of
 * allocating new ones. PreFetch fills the queue ahead of time. Take hands out a queued line, or a
 * fresh one when the queue is empty, and Release or ReleaseAll put lines back.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Xamarin.Forms;

namespace SeldeTo.DocumentScanner.CV
{
    internal class HoughLinesPool
    {
        private readonly ConcurrentQueue<HoughLine> _pool = new ConcurrentQueue<HoughLine>();

        public void PreFetch(int count)
        {
            for (var i = 0; i < count; i++)
            {
                var houghLine = CreateHoughLine();
                _pool.Enqueue(houghLine);
            }
        }

        public HoughLine Take()
        {
            HoughLine houghLine;
            // TryDequeue takes a line atomically. If the queue is empty, a new line is created instead.
            if (!_pool.TryDequeue(out houghLine))
            {
                houghLine = CreateHoughLine();
            }
            return houghLine;
        }

        public void Release(HoughLine houghLine)
        {
            // A returned line keeps its old Rho and Theta, so whoever takes it next must set both
            // before use.
            _pool.Enqueue(houghLine);
        }

        public void ReleaseAll(IEnumerable<HoughLine> houghLines)
        {
            foreach (var houghLine in houghLines)
            {
                Release(houghLine);
            }
        }

        private HoughLine CreateHoughLine()
        {
            return new HoughLine();
        }
    }
}
