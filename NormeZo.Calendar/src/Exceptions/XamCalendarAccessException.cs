/*
 * Declares a calendar exception subtype that handlers can catch alone or through
 * XamCalendarException.
 */
namespace NormeZo.Calendar.Exceptions
{
    using System;

    public class XamCalendarAccessException : XamCalendarException
    {
        public XamCalendarAccessException()
        {
        }

        public XamCalendarAccessException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the underlying cause reachable through InnerException.
        /// </summary>
        public XamCalendarAccessException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
