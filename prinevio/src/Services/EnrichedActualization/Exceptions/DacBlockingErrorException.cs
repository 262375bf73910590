/*
 * Signals a blocking error and keeps its label in DacErrorLabel; the constructor stores the text
 * there without passing it to the base exception.
 */
using System;
using System.Runtime.Serialization;

namespace prinevio.Sources.Services.EnrichedActualization.Exceptions
{
    [Serializable]
    public class DacBlockingErrorException : Exception
    {
        public string DacErrorLabel { get; }

        public DacBlockingErrorException(string message)
        {
            DacErrorLabel = message;
        }
        protected DacBlockingErrorException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
