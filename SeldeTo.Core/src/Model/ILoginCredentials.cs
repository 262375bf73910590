/*
 * Read-only login data: user id, password and postcode.
 */
namespace SeldeTo.Core.Model {
    public interface ILoginCredentials {
        string UserId { get; }
        string Password { get; }
        string PostCode { get; }
    }
}
