/*
 * Sharing granted to other openers of a file; flags combine bitwise, so ReadWrite equals Read |
 * Write.
 */
namespace NormeZo.IO
{
	public enum DeviceFileShare
	{
		None = 0,
		Read = 1,
		Write = 2,
		ReadWrite = 3,
		Delete = 4,
		Inheritable = 16,
	}
}
