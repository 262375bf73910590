/*
 * Signals that the simulation service answered HTTP 412. The simulator service's error callback
 * raises it, with the HTTP failure as the inner exception. It offers the usual exception
 * constructors plus the protected serialization constructor that goes with [Serializable].
 */
using System;
using System.Runtime.Serialization;

namespace prinevio.Sources.Services.BackToWorkSimulator.Exceptions
{
    [Serializable]
    public class BackToWorkSimulatorNoAllocationException : Exception
    {
        public BackToWorkSimulatorNoAllocationException()
        {
        }

        public BackToWorkSimulatorNoAllocationException(string message) : base(message)
        {
        }

        public BackToWorkSimulatorNoAllocationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected BackToWorkSimulatorNoAllocationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
