/*
 * Exception thrown by MergeWith when a key being merged already exists; the message carries that
 * key.
 */
using System;

namespace NormeZo.Forms.Extras.Extensions.ResourceDictionaries
{
    public class KeyAlreadyDefinedException : Exception
    {
        public KeyAlreadyDefinedException() : base() { }

        public KeyAlreadyDefinedException(string message) : base(message) { }

        public KeyAlreadyDefinedException(string message, Exception innerException) : base(message, innerException) { }
    }
}
