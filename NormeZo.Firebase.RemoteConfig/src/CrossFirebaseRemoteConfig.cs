/*
 * Gives one process-wide IFirebaseRemoteConfig, created on the first read of Current.
 */
using System;

namespace NormeZo.Firebase.RemoteConfig
{
    public static class CrossFirebaseRemoteConfig
    {
        static IFirebaseRemoteConfig CreateFirebaseRemoteConfig()
        {
            return new FirebaseRemoteConfigImplementation();
        }

        /// <summary>
        /// PublicationOnly lets concurrent first reads each run the factory, but only one result is
        /// kept. A factory exception is not cached, so a later read retries.
        /// </summary>
        static Lazy<IFirebaseRemoteConfig> _implementation = new Lazy<IFirebaseRemoteConfig>(CreateFirebaseRemoteConfig, System.Threading.LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// Gets the current remote configuration.
        /// </summary>
        public static IFirebaseRemoteConfig Current
        {
            get
            {
                var instance = _implementation.Value;
                // A null result is cached by Lazy, so every later read throws.
                if (instance == null)
                {
                    throw NotImplementedInReferenceAssembly();
                }

                return instance;
            }
        }

        /// <summary>
        /// Returns the exception without throwing it, so the caller decides where it is thrown.
        /// </summary>
        internal static Exception NotImplementedInReferenceAssembly()
        {
            return new NotImplementedException("This functionality is not implemented in the portable version of this assembly. You should reference the Nuget package from your main application project in order to reference the plateform-specific implementation");
        }
    }
}
