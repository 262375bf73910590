/*
 * Gives callers a crash reporter through its interface, wrapping the given log source in a new
 * CrashReporterService on each call.
 */
using System;
using NormeZo.Logging;

namespace NormeZo.AppCenter
{
    public static class CrossAppCenter
    {
        public static ICrashReporterService CreateInstance(ILogDataSourceService logDataSource)
        {
            var ret = new CrashReporterService(logDataSource);
            if(ret != null)
            {
                return ret;
            }

            throw NotImplementedInReferenceAssembly();
        }
        
        /// <summary>
        /// Returns the exception instead of throwing it, so callers write throw with it and the
        /// compiler sees that path end.
        /// </summary>
        internal static Exception NotImplementedInReferenceAssembly()
        {
            return new NotImplementedException("This functionality is not implemented in the portable version of this assembly. You should reference the Nuget package from your main application project in order to reference the plateform-specific implementation");
        }                 
    }
}
