/*
 * Signals that a request was refused because no network connection was available.
 */
namespace NormeZo.Net.Exceptions
{
    public class NoNetworkAvailableException : NetworkException
    {
        public NoNetworkAvailableException()
        {
        }
    }
}
