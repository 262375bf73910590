using System;

namespace NormeZo.Extensions.Forms.ResourceDictionaries
{
	/// <summary>
	/// Is thrown when trying to add an entry with key that already exist.
	/// </summary>
	public class KeyAlreadyDefinedException : Exception
	{
		/// <summary>
		/// Base initialiser.
		/// </summary>
		public KeyAlreadyDefinedException()
		{ }

		/// <summary>
		/// Base initialiser.
		/// </summary>
		/// <param name="message">Message.</param>
		public KeyAlreadyDefinedException(string message) : base(message)
		{ }

		/// <summary>
		/// Base initialiser.
		/// </summary>
		/// <param name="message">Message.</param>
		/// <param name="innerException">Inner exception.</param>
		public KeyAlreadyDefinedException(string message, Exception innerException) : base(message, innerException)
		{ }
	}
}
