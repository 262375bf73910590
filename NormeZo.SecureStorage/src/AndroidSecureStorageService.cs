using System;
using Plugin.SecureStorage.Abstractions;
using NormeZo.LoggerFacade;
using NormeZo.SecureStorage.KeyStore;

namespace NormeZo.SecureStorage
{
	/// <summary>
	/// Secure storage service for Android and secure storage library abstraction
	/// </summary>
	public class AndroidSecureStorageService : IClearableSecureStorageService
	{
		private static readonly ILogger Logger = Log.ForContext<AndroidSecureStorageService>();

		private readonly ISecureStorage _secureStorage;
		public AndroidSecureStorageService(ISecureStorage secureStorage)
		{
			_secureStorage = secureStorage;
		}
		/// <summary>
		/// Get a value from storage
		/// </summary>
		public string GetValue(string key, string defaultValue = null)
		{
			return _secureStorage.GetValue(key, defaultValue);
		}
		/// <summary>
		/// Set a value in storage
		/// </summary>
		public bool SetValue(string key, string value)
		{
			return _secureStorage.SetValue(key, value);
		}
		/// <summary>
		/// Delete a value in storage
		/// </summary>
		public bool DeleteKey(string key)
		{
			return _secureStorage.DeleteKey(key);
		}
		/// <summary>
		/// Check if the key exists in storage
		/// </summary>
		/// <remarks>
		/// With secure storage library, a key can exist while its value isn't readable,
		/// in that case the key is considered as missing.
		/// </remarks>
		public bool HasKey(string key)
		{
			// A key can be listed while its value can no longer be decrypted.
			if (_secureStorage.HasKey(key))
			{
				// Reading forces decryption. Any exception is logged and the key is reported as
				// missing instead of being thrown to the caller.
				try
				{
					// If secure storage library returns a value, value exists
					_secureStorage.GetValue(key);

					return true;
				}
                catch (Exception ex)
                {
                    Logger.Error("Key exists but isn't readable", ex);
                }
			}

			return false;
		}
		/// <summary>
		/// Clear the storage
		/// </summary>
		public bool Clear()
		{
			// Only the key-store storage built by this library can be cleared. Any other
			// ISecureStorage makes this throw InvalidOperationException.
			var androidKeyStoreSecureStorage = _secureStorage as AndroidKeyStoreSecureStorage;

			if (androidKeyStoreSecureStorage != null)
			{
				return androidKeyStoreSecureStorage.Clear();
			}

			throw new InvalidOperationException();
		}
	}
}
