/*
 * Event data raised after a loaded model was upgraded and saved again: the versions before and
 * after, each with its registered object storage, or null when none is registered.
 */
using System;
using NormeZo.VersionManager.Storage;

namespace NormeZo.VersionManager
{
	public class ModelConvertedEventArgs: EventArgs
	{
		public ModelConvertedEventArgs(int oldVersion, IVersionedObjectStorage oldObjectStorage, int newVersion, IVersionedObjectStorage newObjectStorage)
		{
			OldVersion = oldVersion;
			OldObjectStorage = oldObjectStorage;
			NewVersion = newVersion;
			NewObjectStorage = newObjectStorage;
		}

		public int OldVersion { get; }
		public IVersionedObjectStorage OldObjectStorage { get; }
		public int NewVersion { get; }
		public IVersionedObjectStorage NewObjectStorage { get; }
	}
}
