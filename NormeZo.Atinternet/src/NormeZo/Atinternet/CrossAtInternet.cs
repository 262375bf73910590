/*
 * Exposes a single lazily created IAtInternetService for the whole app through Current.
 */
using System;
using System.Threading;

namespace NormeZo.Atinternet
{
    public static class CrossAtInternet
    {
        /// <summary>
        /// PublicationOnly lets concurrent first readers each run the factory while only one result
        /// is kept. An exception, such as a missing-permission failure, is not cached, so a later
        /// read tries construction again.
        /// </summary>
        static readonly Lazy<IAtInternetService> _atInternetService = new Lazy<IAtInternetService>(() => CreateAtInternetService(), LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// Current service to interact with xiti
        /// </summary>
        public static IAtInternetService Current
        {
            get
            {
                return Instance<IAtInternetService>(_atInternetService);
            }
        }

        public static IAtInternetService CreateAtInternetService()
        {
            return new AtInternetService();
        }

        /// <summary>
        /// Turns a null lazy value into NotImplementedException instead of returning null.
        /// </summary>
        static T Instance<T>(Lazy<T> lazy) where T : class
        {
            var ret = lazy.Value;
            if (ret == null)
            {
                throw NotImplementedInReferenceAssembly();
            }

            return ret;
        }

        internal static Exception NotImplementedInReferenceAssembly()
        {
            return new NotImplementedException("This functionality is not implemented in the portable version of this assembly. You should reference the Nuget package from your main application project in order to reference the plateform-specific implementation");
        }
    }
}
