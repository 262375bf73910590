/*
 * Web service exception for a failed DSM info request, keeping the service's own error code
 * alongside the status code handed to WebServiceException.
 */
using System;
using System.Runtime.Serialization;
using prinevio.Sources.Exceptions;

namespace prinevio.Sources.Services.StatusUpdate.Commons.Exceptions
{
    [Serializable]
    public class StatusUpdateGetInfoDsmException : WebServiceException
    {
        /// <summary>
        /// Readonly, so it is fixed once a public constructor sets it.
        /// </summary>
        public readonly int WsErrorCode;

        public StatusUpdateGetInfoDsmException(int statusCode, int wsErrorCode) : base(statusCode)
        {
            WsErrorCode = wsErrorCode;
        }

        /// <summary>
        /// Passes an empty message and the inner exception to the base class.
        /// </summary>
        public StatusUpdateGetInfoDsmException(int statusCode, int wsErrorCode, Exception innerException) : base(statusCode, "", innerException)
        {
            WsErrorCode = wsErrorCode;
        }

        protected StatusUpdateGetInfoDsmException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
