/*
 * Handles an expired session through the given login navigation service, with a settable
 * RedirectsToRoot flag.
 */
using prinevio.Sources.Services.Authenticated;

namespace prinevio.Sources.Services.Session
{
    public interface ISessionExpiredHandler
    {
        bool RedirectsToRoot { get; set; }
        void HandleSessionExpired(ILoginNavigationService loginNavService);
    }
}
