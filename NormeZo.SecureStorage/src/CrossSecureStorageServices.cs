/*
 * Exposes one process-wide secure storage service, built on first access to Current. The factory
 * wraps an underlying store in SecureStorageService. It picks either the Secure Storage plugin or
 * AndroidKeyStoreSecureStorage, based on the Android API level and the plugin's configured storage
 * type.
 */
using System;
using Android.OS;
using Plugin.SecureStorage;
using Plugin.SecureStorage.Abstractions;
using NormeZo.SecureStorage.KeyStore;

namespace NormeZo.SecureStorage
{
    public static class CrossSecureStorageServices
    {
        /// <summary>
        /// PublicationOnly lets concurrent first readers each run the factory, but only one result
        /// is stored and returned to all of them. A factory that throws is retried on the next
        /// access.
        /// </summary>
        private static readonly Lazy<ISecureStorageService> _secureStorageService = new Lazy<ISecureStorageService>(CreateSecureStorageService, System.Threading.LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// Current settings to use in the cross platform code.
        /// </summary>
        public static ISecureStorageService Current
        {
            get
            {
                return Instance(_secureStorageService);
            }
        }

        private static ISecureStorageService CreateSecureStorageService()
        {
            return new SecureStorageService(GetSecureStorage());
        }

        /// <summary>
        /// Returns secure storage to use in secure storage service
        /// </summary>
        /// <returns>Android key store versus Secure storage library depending on android version and secure storage type</returns>
        private static ISecureStorage GetSecureStorage()
        {
            // Example: API level 21 with StorageType AndroidKeyStore takes the
            // AndroidKeyStoreSecureStorage branch, while API level 26, or any other storage type,
            // uses the plugin.
            if ((int)Build.VERSION.SdkInt >= 23 || SecureStorageImplementation.StorageType != StorageTypes.AndroidKeyStore)
            {
                return CrossSecureStorage.Current;
            }

            return new AndroidKeyStoreSecureStorage();
        }

		private static T Instance<T>(Lazy<T> lazy) where T : class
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
