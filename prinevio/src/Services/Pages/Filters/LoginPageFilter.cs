/*
 * Decides, before a page opens, whether navigation may go ahead, and otherwise sends the user to
 * login or away from the page. IsFilterRequired flags a page when it needs a login that the
 * session lacks, or when a connected user's type is not allowed for the page's feature.
 * FilterOrRedirect acts on that result. It starts login and reruns itself after a success, shows
 * the removed-user modal, or returns a candidate to the root. In every other case it calls the
 * redirect callback.
 */
using SeldeTo.Core.Services.FeaturesPages;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Pages.Features;
using SeldeTo.Connect.Services;
using System;
using System.Threading.Tasks;

namespace prinevio.Sources.Services.Pages.Filters
{
    public class LoginPageFilter : ILoginPageFilter
    {
        private readonly ISessionManager _sessionManager;
        private readonly IFeaturesPagesService<IFeature> _featuresPagesService;
        private readonly ILoginNavigationRegistry _loginNavigationRegistry;

        public LoginPageFilter(ISessionManager sessionManager, IFeaturesPagesService<IFeature> featuresPagesService, ILoginNavigationRegistry loginNavigationRegistry)
        {
            _sessionManager = sessionManager;
            _featuresPagesService = featuresPagesService;
            _loginNavigationRegistry = loginNavigationRegistry;
        }

        private bool IsFilterRequired(string pageKey)
        {
            // Pas d'appel de login, recherche persisté, accueil, test spécifique
            if (string.IsNullOrWhiteSpace(pageKey))
            {
                return false;
            }

            // Déconnecté sur un écran requérant une connexion
            if (_loginNavigationRegistry.IsLoginRequired(pageKey) && !_sessionManager.IsSessionValid())
            {
                return true;
            }

            var currentUser = _sessionManager.CurrentUser;

            // Connecté sur tous les écrans...
            if (_sessionManager.IsSessionValid() && currentUser != null)
            {
                // Accès à une fonction interdite
                var feature = _featuresPagesService.GetFeatureForPage(pageKey);
                if (feature != null && !feature.IsAllowedFeature(_sessionManager))
                {
                    return true;
                }
            }

            return false;
        }

        public async Task FilterOrRedirect(ILoginNavigationService nav, string pageKey, Func<Task> redirectCallback)
        {

            if (IsFilterRequired(pageKey))
            {
                // Déconnecté sur un écran requérant une connexion
                if (_loginNavigationRegistry.IsLoginRequired(pageKey) && !_sessionManager.IsSessionValid())
                {
                    // Connexion
                    await nav.Login(new RedirectAfterLogin(async result =>
                    {
                        // Si la connexion a réussi, on relance le filtrage pour prendre en compte les contraintes de rôles
                        if (result == ConnectionResult.SUCCEED)
                        {
                            // Rerunning the whole filter after login applies the role checks to
                            // the newly connected user. If those checks pass, the filter then
                            // calls redirectCallback.
                            await FilterOrRedirect(nav, pageKey, redirectCallback);
                        }
                        else
                        {
                            await nav.GoBack(true);
                        }
                    }));
                    // The redirect callback is not called directly here; it runs only through the
                    // login continuation.
                    return;
                }

                // Only reached with a valid session and a user whose feature is refused, so
                // CurrentUser was non-null when checked.
                var user = _sessionManager.CurrentUser;
                // Utilisateur supprimé des listes DE
                if (user.UserInfo.IsRemovedUser())
                {
                    // The completion source holds this call open until the modal's callback has
                    // removed the pages back to HomePage; if that callback never runs, the await
                    // below never completes.
                    var tcs = new TaskCompletionSource<object>();

                    Func<Task> removedCallback = async () =>
                    {
                        await nav.RemovePreviousPagesTo("HomePage", false);
                        tcs.TrySetResult(null);
                    };
                    await nav.NavigateToModal("RemovedUsersPage", true, removedCallback);
                    await tcs.Task;
                    return;
                }
                // Utilisateur Candidat : on retourne à la racine
                if (user.UserInfo.IsCandidate())
                {
                    await nav.GoBackToRoot(true);
                    return;
                }
            }

            // Reached when no filter is needed, and also when a refused user is neither removed
            // nor a candidate, so the page still opens in that case.
            await redirectCallback();
        }
    }
}
