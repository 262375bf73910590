/*
 * Marks a PDF URL as expired; it carries no data of its own and has only the default and
 * serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace prinevio.Sources.Services.EnrichedActualization.Exceptions
{
    [Serializable]
    public class ExpiredPdfUrlException : Exception
    {
        public ExpiredPdfUrlException()
        {
        }

        protected ExpiredPdfUrlException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
