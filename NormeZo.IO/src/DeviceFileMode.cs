/*
 * How OpenFile treats an existing or missing file, numbered like System.IO.FileMode.
 */
namespace NormeZo.IO
{
	public enum DeviceFileMode
	{
		CreateNew = 1,
		Create = 2,
		Open = 3,
		OpenOrCreate = 4,
		Truncate = 5,
		Append = 6,
	}
}
