/*
 * Connection choice; FullLogin is first and hence the default value.
 */
namespace prinevio.Sources.Model.Session
{
	public enum ValterenConnectionMethod
	{
		FullLogin,
		RestoreSessionFromAccount,
		Cancel
	}
}
