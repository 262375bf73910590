using System;

namespace SeldeTo.Analytics.Exceptions
{
    /// <summary>
    /// Raised when a key&handler is already registered.
    /// <code>
    /// e.g
    /// string key = "a.key";
    /// System.Action Handler = () => {};
    /// 
    /// Key Handler combinaison already exists.
    /// <code>
    /// <para><see cref="TooManyArgumentsExpectedException"/></para>
    /// </summary>
    [Serializable]
    public class HandlerAlreadyRegisteredException : Exception
    {
        /// <summary>
        /// The handler is formatted into the message with its ToString.
        /// </summary>
        public string Key { get; private set; }
		public object Handler { get; private set; }

		public HandlerAlreadyRegisteredException(string key, object handler) : base(string.Format("Handler {0} for key {1} is already registerd", handler, key))
        {
			Key = key;
			Handler = handler;
        }

		protected HandlerAlreadyRegisteredException(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) : base (info, context)
		{
		}
    }
}
