/*
 * Saves the selected storage type as a string in the app's private shared preferences and reads it
 * back. Reading falls back to the caller's default when nothing is stored or the stored text is
 * not recognized.
 */
using System;
using Android.Content;

namespace NormeZo.SecureStorage.Type
{
	public class SecureStorageTypeService : ISecureStorageTypeService
	{
		private const string STORAGE_TYPE_KEY = "SecureStorageType";

		private Context AppContext
			=> Android.App.Application.Context;

		/// <summary>
		/// For a package named com.example this gives com.example.AndroidSecureStorageType.
		/// </summary>
		private string SecurePreferenceName 
			=> AppContext.PackageName + ".AndroidSecureStorageType";

		private readonly ISecureStorageTypeConverter _storageTypeConverter
			= new SecureStorageTypeConverter();

		#region ISecureStorageTypeService implementation

		public SecureStorageType GetStorageType(SecureStorageType defaultValue)
		{
			string storageType;
			using (var preferences = GetSharedPreferences())
			{
				// A missing key yields the empty string, which the next check turns into the
				// default.
				storageType = preferences.GetString(STORAGE_TYPE_KEY, string.Empty);
			}

			if (string.IsNullOrEmpty(storageType))
			{
				return defaultValue;
			}

			// FromString throws on unrecognized text; catching every exception returns the default
			// instead.
			try
			{
				return _storageTypeConverter.FromString(storageType);
			}
			catch
			{
				// fallback to default
				return defaultValue;
			}
		}

		public void SetStorageType(SecureStorageType storageType)
		{
			var storageTypeStr = _storageTypeConverter.FromType(storageType);
			// FromType returns null for undefined enum values, so nothing is written and any saved
			// type stays.
			if (string.IsNullOrWhiteSpace(storageTypeStr))
			{
				return;
			}

			using (var preferences = GetSharedPreferences())
			using (var editor = preferences.Edit())
			{
				editor.PutString(STORAGE_TYPE_KEY, storageTypeStr);
				// Commit writes synchronously, before the editor and preferences are disposed.
				editor.Commit();
			}
		}

		#endregion
		#region Private methods

		private ISharedPreferences GetSharedPreferences()
			=> AppContext.GetSharedPreferences(SecurePreferenceName, FileCreationMode.Private);

		#endregion
	}
}
