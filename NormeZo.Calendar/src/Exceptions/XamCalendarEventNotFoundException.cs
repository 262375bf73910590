/*
 * Declares a XamCalendarException subtype so a catch block can single out this case.
 */
namespace NormeZo.Calendar.Exceptions
{
    using System;

    public class XamCalendarEventNotFoundException : XamCalendarException
    {
        /// <summary>
        /// The parameterless form leaves the message to the Exception default.
        /// </summary>
        public XamCalendarEventNotFoundException()
        {
        }

        public XamCalendarEventNotFoundException(string message) : base(message)
        {
        }

        public XamCalendarEventNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
