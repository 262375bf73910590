/*
 * Exception thrown by RatingService when an operation names a trigger that is not in its
 * registered list.
 */
using System;
using SeldeTo.Rating.Triggers;

namespace SeldeTo.Rating.Services.Exceptions
{
    public class UnregisteredTriggerException : Exception
    {
        public UnregisteredTriggerException()
        {
        }

        public UnregisteredTriggerException(string message)
            : base(message)
        {
        }

        public UnregisteredTriggerException(ITrigger trigger)
            : base(string.Format("Trigger [{0}] is not registered", trigger.Key))
        {
        }

        /// <summary>
        /// Message and key are joined as "message : [key]", e.g. "Reset failed" with key "launch"
        /// gives "Reset failed : [launch]".
        /// </summary>
        public UnregisteredTriggerException(string message, ITrigger trigger)
            : base(string.Format("{0} : [{1}]", message, trigger.Key))
        {
        }
    }
}
