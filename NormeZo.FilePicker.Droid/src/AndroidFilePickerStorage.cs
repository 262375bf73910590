/*
 * Keeps one temp folder for picked files, by default a "file_picker" folder under the external
 * cache, created on construction; CleanUp deletes the files in it at every depth but leaves the
 * folders in place.
 */
using Java.IO;
using NormeZo.FilePicker.Internal;

namespace NormeZo.FilePicker {
	public class AndroidFilePickerStorage {
		public static AndroidFilePickerStorage Current { get; set; } = new AndroidFilePickerStorage();

		public AndroidFilePickerStorage(File dir = null) {
			if(dir == null)
				dir = IOUtils.GetCacheDir("file_picker", true);
			TempDir = dir;
			TempDir.Mkdirs();


		}

		public File TempDir { get; private set; }

		public void CleanUp() {
			IOUtils.DeleteAllFiles(TempDir);
		}

	}
}
