using System;
using SeldeTo.DocumentScanner.Components;

namespace SeldeTo.DocumentScanner.Services
{
    /// <summary>
    /// Exception that's thrown when a <see cref="CameraScannerView"/> reports an error.
    /// </summary>
    public class CameraScannerException : Exception
    {
        /// <summary>
        /// Init a new instance of <see cref="CameraScannerException"/> class
        /// </summary>
        public CameraScannerException()
        {
        }

        /// <summary>
        /// Init a new instance of <see cref="CameraScannerException"/> class with message details
        /// </summary>
        /// <param name="message">The message</param>
        public CameraScannerException(string message) : base(message)
        {
        }

        /// <summary>
        /// Init a new instance of <see cref="CameraScannerException"/> class with message details and/or inner <see cref="Exception"/>
        /// </summary>
        /// <param name="message">The message</param>
        /// <param name="innerException">The inner exception</param>
        public CameraScannerException(string message, Exception innerException): base(message, innerException)
        {
        }
    }
}
