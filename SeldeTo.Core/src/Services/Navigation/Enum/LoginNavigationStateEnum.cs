/*
 * Lists the two outcomes, SUCCESS or CANCEL, of leaving the login flow.
 */
namespace SeldeTo.Core.Services.Navigation.Enum
{
	public enum LoginNavigationStateEnum
	{
		SUCCESS, CANCEL
	}
}
