// Stand-in helper shared by the package stand-ins that keep files (Plugin.Settings, PCLStorage,
// Plugin.SecureStorage): the app's data folder on the stand-in phone, the folder an Android app
// gets as its files directory. It is the folder named by the PRINEVIO_DATA environment variable,
// else "prinevio" under the user's local application data; it is read at each use, so the phone
// may set the variable before the app starts, and it is created when missing.
using System;
using System.IO;

namespace StandIns
{
	internal static class DataFolder
	{
		public const string VARIABLE = "PRINEVIO_DATA";

		public static string Path
		{
			get
			{
				var path = Environment.GetEnvironmentVariable(VARIABLE);
				if (string.IsNullOrEmpty(path))
				{
					var local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
					path = System.IO.Path.Combine(string.IsNullOrEmpty(local) ? System.IO.Path.GetTempPath() : local, "prinevio");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static string File(string name) => System.IO.Path.Combine(Path, name);
	}
}
