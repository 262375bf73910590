// Stand-in phone class for NormeZo.SecureStorage's Android SecureStorageTypeService (Type/SecureStorageTypeService.cs):
// the same class, name and namespace, doing its work on this machine. The chosen storage type is
// kept, as on Android, under "SecureStorageType" in the private preferences
// "AndroidSecureStorageType" (StandIns.SharedPreferences, in the phone's data folder).
using System.Collections.Generic;

namespace NormeZo.SecureStorage.Type
{
	public class SecureStorageTypeService : ISecureStorageTypeService
	{
		private const string STORAGE_TYPE_KEY = "SecureStorageType";

		private readonly StandIns.SharedPreferences _preferences = new StandIns.SharedPreferences("AndroidSecureStorageType");

		private readonly ISecureStorageTypeConverter _storageTypeConverter
			= new SecureStorageTypeConverter();

		public SecureStorageType GetStorageType(SecureStorageType defaultValue)
		{
			var storageType = _preferences.GetString(STORAGE_TYPE_KEY, string.Empty);

			if (string.IsNullOrEmpty(storageType))
			{
				return defaultValue;
			}

			try
			{
				return _storageTypeConverter.FromString(storageType);
			}
			catch
			{
				return defaultValue;
			}
		}

		public void SetStorageType(SecureStorageType storageType)
		{
			var storageTypeStr = _storageTypeConverter.FromType(storageType);
			if (string.IsNullOrWhiteSpace(storageTypeStr))
			{
				return;
			}

			_preferences.PutStrings(new Dictionary<string, string> { [STORAGE_TYPE_KEY] = storageTypeStr });
		}
	}
}
