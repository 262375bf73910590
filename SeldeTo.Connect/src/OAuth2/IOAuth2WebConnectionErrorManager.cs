/*
 * Shows an error popup for an exception, awaitable until it completes.
 */
namespace SeldeTo.Connect.OAuth2
{
    using System;
    using System.Threading.Tasks;

    public interface IOAuth2WebConnectionErrorManager
    {
        Task ShowErrorPopup(Exception ex);
    }
}
