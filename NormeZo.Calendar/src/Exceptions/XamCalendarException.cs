/*
 * Base for the calendar exceptions; catching it also catches the access, event-not-found and save
 * types derived from it.
 */
namespace NormeZo.Calendar.Exceptions
{
    using System;

    public class XamCalendarException : Exception
    {
        public XamCalendarException()
        {
        }

        public XamCalendarException(string message) : base(message)
        {
        }

        public XamCalendarException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
