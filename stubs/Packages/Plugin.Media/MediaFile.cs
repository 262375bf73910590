// Stand-in for Xam.Plugin.Media: MediaFile, a photo file on the phone read through a stream getter.
using System;
using System.IO;

namespace Plugin.Media.Abstractions
{
	public class MediaFile : IDisposable
	{
		readonly Func<Stream> _streamGetter;
		readonly bool _deletePathOnDispose;

		public MediaFile(string path, Func<Stream> streamGetter, bool deletePathOnDispose = false)
		{
			Path = path;
			_streamGetter = streamGetter;
			_deletePathOnDispose = deletePathOnDispose;
		}

		public string Path { get; }

		// A new stream each call; the caller disposes it.
		public Stream GetStream() => _streamGetter();

		public void Dispose()
		{
			if (_deletePathOnDispose && File.Exists(Path))
				File.Delete(Path);
		}
	}
}
