using System;
using SeldeTo.DocumentScanner.Components;

namespace SeldeTo.DocumentScanner.Services
{
    /// <summary>
    /// An exception that's thrown when the <see cref="CameraScannerView"/> could not be started.
    /// </summary>
    public class CameraUnavailableException : Exception
    {
        /// <summary>
        /// Init a new instance of the <see cref="CameraUnavailableException"/> class.
        /// </summary>
        public CameraUnavailableException()
        {
        }

        /// <summary>
        /// Creates a new CameraUnavailableException with the exception message.
        /// </summary>
        public CameraUnavailableException(string message) : base(message)
        {
        }

        /// <summary>
        /// Creates a new CameraUnavailableException error with the exception message and inner
        /// </summary>
        public CameraUnavailableException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
