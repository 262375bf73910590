/*
 * A TimeoutException carrying a custom Message, so the retry handler treats it as a timeout and
 * offers a retry.
 */
using System;

namespace SeldeTo.Core.Geodata.Services.Location.Exceptions
{
	public class RequestTimeoutException : TimeoutException
	{
		private readonly string _message;

		public RequestTimeoutException(string message)
		{
			_message = message;
		}

		public override string Message => _message;
	}
}
