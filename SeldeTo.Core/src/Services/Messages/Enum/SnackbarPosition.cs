/*
 * Lists the two positions, TOP and BOTTOM, a snackbar can take.
 */
namespace SeldeTo.Core.Services.Messages.Enum
{
	public enum SnackbarPosition
	{
		TOP, BOTTOM
	}
}
