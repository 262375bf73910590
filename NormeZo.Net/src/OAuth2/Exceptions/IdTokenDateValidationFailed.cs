/*
 * Derives from AuthentificationFailedException, so handlers for that type also catch it; its
 * Description stays null.
 */
namespace NormeZo.Net.OAuth2.Exceptions
{
    public class IdTokenDateValidationFailed : AuthentificationFailedException
    {
        public IdTokenDateValidationFailed(string message) : base(message)
        {

        }

    }
}
