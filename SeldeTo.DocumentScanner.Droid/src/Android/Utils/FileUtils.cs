/*
 * Writes bytes to a file in the app's internal files directory and returns its absolute path. Any
 * exception yields null, and an existing file of that name is overwritten.
 */
using System;
using System.IO;
using Android.Content;

namespace SeldeTo.DocumentScanner.Android.Utils
{
    public static class FileUtils
    {
		public static string SaveImage(Context context, string filename, byte[] data)
		{
            try
            {
                using (var file = new Java.IO.File(context.FilesDir, filename))
                {
                    var os = new Java.IO.FileOutputStream(file);
                    os.Write(data);
                    os.Close();

                    return file.AbsolutePath;
                }
            }
            catch(Exception)
            {
                return null;
            }
		}
	}
}
