/*
 * Requested access for an open file; ReadWrite (3) equals Read | Write.
 */
namespace NormeZo.IO
{
	public enum DeviceFileAccess
	{
		Read = 1,
		Write = 2,
		ReadWrite = 3,
	}
}
