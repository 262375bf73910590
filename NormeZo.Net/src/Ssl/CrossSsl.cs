/*
 * Lazily builds one shared SslPinning on first read of CurrentSslPinning and returns that same
 * instance on every later read. Because the SslPinning constructor hooks the global validation
 * callback, the hook is installed at first access, not at type load.
 */
using System;
using NormeZo.Net.Ssl.Abstraction;

namespace NormeZo.Net.Ssl
{
    public static class CrossSsl
    {
        /// <summary>
        /// ExecutionAndPublication ensures the factory runs only once, even when threads race.
        /// </summary>
        private static Lazy<ISslPinning> Implementation = new Lazy<ISslPinning>(CreatSslPinning, System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);

        public static ISslPinning CurrentSslPinning =>
            Implementation.Value ?? throw NotImplementedInReferenceAssembly();

        /// <summary>
        /// Each direct call builds a new instance, and each one registers one more validation
        /// callback.
        /// </summary>
        public static ISslPinning CreatSslPinning()
        {
            return new SslPinning();
        }
        
        internal static Exception NotImplementedInReferenceAssembly()
        {
            return new NotImplementedException("This functionality is not implemented in the portable version of this assembly. You should reference the Nuget package from your main application project in order to reference the plateform-specific implementation");
        }
    }
}
