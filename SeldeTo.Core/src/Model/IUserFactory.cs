/*
 * Builds a user of type T from login credentials; T is covariant.
 */
namespace SeldeTo.Core.Model
{
	public interface IUserFactory<out T>
		where T : ICoreUser
	{
		T Create(ILoginCredentials credentials);
	}
}
