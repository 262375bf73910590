/*
 * Exception for a failed upload conversion that can carry a Status string next to the message.
 * Status is get-only and is set only by the (message, status) constructor, so it is null after any
 * other constructor.
 */
using System;
using System.Runtime.Serialization;

namespace prinevio.Sources.Model.Upload.Exceptions
{
    [Serializable()]
    public class UploadConversionFailedException : Exception
    {
        public string Status
        {
            get;
        }

        public UploadConversionFailedException() : base()
        {
        }

        public UploadConversionFailedException(string message) : base(message)
        {
        }

        public UploadConversionFailedException(string message, string status) : base(message)
        {
            this.Status = status;
        }

        public UploadConversionFailedException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        protected UploadConversionFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
