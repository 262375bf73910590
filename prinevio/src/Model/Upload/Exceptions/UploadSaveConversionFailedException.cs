/*
 * Exception for a failed save of a converted upload. It has the standard message, inner-exception
 * and serialization constructors and no extra data.
 */
using System;
using System.Runtime.Serialization;

namespace prinevio.Sources.Model.Upload.Exceptions
{
    [Serializable()]
    public class UploadSaveConversionFailedException : Exception
    {
        public UploadSaveConversionFailedException() : base()
        {
        }

        public UploadSaveConversionFailedException(string message) : base(message)
        {
        }

        public UploadSaveConversionFailedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected UploadSaveConversionFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
