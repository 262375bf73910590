using System;
namespace NormeZo.Commons.Exceptions
{
    /// <summary>
    /// Only a message constructor exists, so no inner exception can be attached.
    /// </summary>
    public class DataNotSetException : Exception
    {
        /// <summary>
        /// DataNotSetException constructor
        /// </summary>
        /// <param name="message">message describing the reason of error</param>
        public DataNotSetException(string message) : base(message)
        {
        }
    }
}
