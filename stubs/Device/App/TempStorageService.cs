// Stand-in phone class for the app's Android ITempStorageService (missing from prinevio.Droid), which
// CrossTempStorageService (PlatformServiceProxy) hands out and AppInit initialises first: the app's
// temporary files, one folder per category, in the phone's cache under its data folder - handed on
// to NormeZo.IO's DeviceTempStorage (an instance of its own, under the folder "prinevio").
using System;
using NormeZo.IO;
using prinevio.Sources.Services.Storage;

namespace StandIn.Phone
{
	public class TempStorageService : ITempStorageService
	{
		readonly IDeviceTempStorage _storage = CrossDeviceTempStorage.CreateInstance();

		public bool IsInitialized => _storage.IsInitialized;

		public void Init(bool cleanAll = true) => _storage.Init("prinevio", cleanAll);

		public string GetFullPathForName(string name, TempStorageCategory category) =>
			_storage.GetFullPathForName(name, Folder(category));

		public void Clean(TempStorageCategory category) => _storage.Clean(Folder(category));

		public void Clean()
		{
			foreach (TempStorageCategory category in Enum.GetValues(typeof(TempStorageCategory)))
				Clean(category);
		}

		static string Folder(TempStorageCategory category) => category.ToString().ToLowerInvariant();
	}
}
