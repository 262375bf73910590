/*
 * Creates one user kind from login credentials and another from a unique identifier.
 */
namespace prinevio.Sources.Model.User
{
    public interface IUserFactory
    {
        IBrasabexUser CreateBrasabexUser(ILoginCredentials credentials);

        IPeUser CreateValterenUser(string uniqueId);
    }
}
