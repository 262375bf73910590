/*
 * Extension methods for the navigation services: one tests whether the current page key is one of
 * four agency page keys, and the other configures a page for login-aware navigation and then links
 * the same page key to a feature.
 */
using SeldeTo.Core.Services.FeaturesPages;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Services.Navigation.Impl;
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.Pages.Enum;
using System;

namespace prinevio.Sources.Extensions
{
    public static class PeNavigationServiceExtension
    {
        /// <summary>
        /// The navigation service is on one agencies page true|false 
        /// </summary>
        /// <param name="navigationService">classe that implement navigationService</param>
        public static bool WeAreOnAgenciesPages(this IPeNavigationService navigationService)
        {
            var currentPage = navigationService.CurrentPageKey;
            // Exact, case-sensitive string comparison, so a null or unknown current key gives
            // false.
            return currentPage == "AgenciesAutocompletionPage" ||
                   currentPage == "AgenciesListPage" ||
                   currentPage == "AgenciesMapPage" ||
                   currentPage == "AgencyDetailPage";
        }

        public static void RegisterPageWithFeature(this IPeLoginNavigationService<IPeUser> navigationService, IFeaturesPagesService<Feature> featuresService, string pageKey, Type pageType, Feature feature, bool isLoginRequired = true, bool isLoginPage = false, bool noHistory = false)
        {
            // A login page never requires login: with the default isLoginRequired true and
            // isLoginPage true, the required flag passed is false.
            navigationService.Configure(new LoginNavigationPageConfiguration(pageKey, pageType, noHistory, isLoginRequired && !isLoginPage, isLoginPage));
            featuresService.Register(pageKey, feature);
        }

    }
}
