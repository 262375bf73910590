/*
 * An UnauthorizedAccessException whose Message is the constructor text; the location handler
 * checks for it to prompt for GPS authorization.
 */
using System;

namespace SeldeTo.Core.Geodata.Services.Location.Exceptions
{
	public class GPSNotActivatedException : UnauthorizedAccessException
	{
		private readonly string _message;

		public GPSNotActivatedException(string message)
		{
			_message = message;
		}

		public override string Message => _message;
	}
}
