// Stand-in for PCLStorage: the option and result enums the project uses.
namespace PCLStorage
{
	public enum FileAccess
	{
		Read,
		ReadAndWrite
	}

	public enum CreationCollisionOption
	{
		ReplaceExisting,
		FailIfExists
	}

	public enum NameCollisionOption
	{
		ReplaceExisting,
		FailIfExists
	}

	public enum ExistenceCheckResult
	{
		NotFound,
		FileExists,
		FolderExists
	}
}
