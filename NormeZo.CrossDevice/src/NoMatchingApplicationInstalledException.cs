using System;

namespace NormeZo.CrossDevice
{
    /// <summary>
    /// Thrown by IDeviceService when no installed application can open the url or application
    /// asked for.
    /// </summary>
    public class NoMatchingApplicationInstalledException : Exception
    {
        public NoMatchingApplicationInstalledException()
        {
        }

        public NoMatchingApplicationInstalledException(string message) : base(message)
        {
        }
    }
}
