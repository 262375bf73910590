/*
 * Declares a XamCalendarException subtype whose three constructors mirror System.Exception's,
 * forwarding message and inner exception unchanged to the base.
 */
namespace NormeZo.Calendar.Exceptions
{
    using System;

    public class XamCalendarSaveException : XamCalendarException
    {
        public XamCalendarSaveException()
        {
        }

        public XamCalendarSaveException(string message) : base(message)
        {
        }

        public XamCalendarSaveException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
