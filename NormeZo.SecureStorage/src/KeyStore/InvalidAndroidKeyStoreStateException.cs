/*
 * Exception that signals the Android key store is in an invalid state, with the usual set of
 * constructors that pass the message, inner exception or serialized data to the base class.
 */
using System;
using System.Runtime.Serialization;

namespace NormeZo.SecureStorage.KeyStore
{
    [Serializable]
    public class InvalidAndroidKeyStoreStateException : Exception
    {
        public InvalidAndroidKeyStoreStateException()
        {
        }

        public InvalidAndroidKeyStoreStateException(string message)
            : base(message)
        {
        }

        public InvalidAndroidKeyStoreStateException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Called when an instance is rebuilt from serialized data; it is needed together with the
        /// Serializable attribute.
        /// </summary>
        public InvalidAndroidKeyStoreStateException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
