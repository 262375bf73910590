/*
 * Reports a failed PDF download; it offers the standard exception constructors, including one that
 * wraps an inner exception and one for serialization.
 */
using System;
using System.Runtime.Serialization;

namespace prinevio.Sources.Services.EnrichedActualization.Exceptions
{
    [Serializable]
    public class PdfDownloadFailureException : Exception
    {
        public PdfDownloadFailureException()
        {
        }

        public PdfDownloadFailureException(string message) : base(message)
        {
        }

        public PdfDownloadFailureException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected PdfDownloadFailureException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
