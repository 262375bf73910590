/*
 * NetworkException subclass with only a parameterless constructor, taking no message.
 */
namespace NormeZo.Net.Exceptions
{
    public class NoNetworkAvailableException : NetworkException
    {
        public NoNetworkAvailableException()
            : base()
        {
        }
    }
}
