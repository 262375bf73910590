/*
 * Converts between SecureStorageType values and fixed string names, which SecureStorageTypeService
 * uses to store the type as text.
 */
using System;

namespace NormeZo.SecureStorage.Type
{
	public class SecureStorageTypeConverter : ISecureStorageTypeConverter
	{
		private const string ANDROID_KEY_STORE = "AndroidKeyStore";
		private const string AES_CRYPTOGRAPHY = "AesCryptography";

		public string FromType(SecureStorageType storageType)
		{
			switch(storageType)
			{
				case SecureStorageType.AndroidKeyStore:
					return ANDROID_KEY_STORE;
				case SecureStorageType.AesCryptography:
					return AES_CRYPTOGRAPHY;
				default:
					// Undefined enum values, such as (SecureStorageType)5, give null instead of an
					// exception.
					return null;
			}
		}

		public SecureStorageType FromString(string storageTypeStr)
		{
			switch(storageTypeStr)
			{
				case ANDROID_KEY_STORE:
					return SecureStorageType.AndroidKeyStore;
				case AES_CRYPTOGRAPHY:
					return SecureStorageType.AesCryptography;
				default:
					// A null string also reaches this default case, so any unmatched input throws.
					throw new ArgumentException($"Unrecognized storage type: {storageTypeStr}", nameof(storageTypeStr));
			}
		}
	}
}
