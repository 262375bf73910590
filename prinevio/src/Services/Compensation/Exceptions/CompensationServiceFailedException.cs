/*
 * Exception type deriving from WebServiceException that passes an optional status code, message
 * and inner exception to its base.
 */
using prinevio.Sources.Exceptions;
using System;

namespace prinevio.Sources.Services.Compensation.Exceptions
{
    public class CompensationServiceFailedException : WebServiceException
    {
        /// <summary>
        /// Each constructor only forwards its arguments to the matching base constructor and adds
        /// no state.
        /// </summary>
        public CompensationServiceFailedException() : base() { }
        public CompensationServiceFailedException(int statusCode) : base(statusCode) { }
        public CompensationServiceFailedException(int statusCode, string message) : base(statusCode, message) { }
        public CompensationServiceFailedException(int statusCode, string message, Exception innerException) : base(statusCode, message, innerException) { }
        
    }
}
