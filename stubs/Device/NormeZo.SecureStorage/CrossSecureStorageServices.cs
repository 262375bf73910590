// Stand-in phone class for NormeZo.SecureStorage's Android CrossSecureStorageServices (CrossSecureStorageServices.cs,
// which reads Android.OS.Build): the same class, name and namespace. The stand-in phone runs a recent
// Android (API 23 or later), where the Android class gives SecureStorageService the Plugin.SecureStorage
// store; so does this one.
using System;
using Plugin.SecureStorage;

namespace NormeZo.SecureStorage
{
    public static class CrossSecureStorageServices
    {
        private static readonly Lazy<ISecureStorageService> _secureStorageService = new Lazy<ISecureStorageService>(CreateSecureStorageService, System.Threading.LazyThreadSafetyMode.PublicationOnly);

        public static ISecureStorageService Current
        {
            get
            {
                return _secureStorageService.Value;
            }
        }

        private static ISecureStorageService CreateSecureStorageService()
        {
            return new SecureStorageService(CrossSecureStorage.Current);
        }
    }
}
