/*
 * Measures how long an action takes in wall-clock milliseconds; a null action measures close to
 * zero.
 */
using System;

namespace prinevio.Sources.Utils
{
    public static class ProfilingUtil
    {
        public static double Time(Action action)
        {
            var before = DateTime.Now;
            if (action != null)
            {
                action();
            }
            var after = DateTime.Now;
        
            return (after - before).TotalMilliseconds;
        }
    }
}
