/*
 * Static entry point that hands out one shared analytics service and one shared push service, each
 * built on first access through a Lazy in PublicationOnly mode.
 */
using System;
using System.Threading;

namespace NormeZo.FollowAnalytics
{
    public static class FollowAnalytics
    {
        private static readonly Lazy<IAnalyticsService> _analyticsService = new Lazy<IAnalyticsService>(CreateAnalyticsService, LazyThreadSafetyMode.PublicationOnly);
        private static readonly Lazy<IPushService> _pushService = new Lazy<IPushService>(CreatePushService, LazyThreadSafetyMode.PublicationOnly);

        public static IAnalyticsService Analytics => Instance(_analyticsService);
        public static IPushService Push => Instance(_pushService);

        private static IAnalyticsService CreateAnalyticsService()
        {
            return new AnalyticsService();
        }

        private static IPushService CreatePushService()
        {
            return new PushService();
        }

        /// <summary>
        /// Throws NotImplementedException if the factory produced null. With PublicationOnly,
        /// concurrent first reads may each run the factory, but every caller then sees the one
        /// published instance, and a factory that throws is run again on the next access.
        /// </summary>
        private static T Instance<T>(Lazy<T> lazy)
            where T : class
        {
            T service = lazy.Value;
            if (service == null)
            {
                throw NotImplementedInReferenceAssembly();
            }

            return service;
        }

        internal static Exception NotImplementedInReferenceAssembly() =>
            new NotImplementedException("This functionality is not implemented in the portable version of this assembly.");
    }
}
