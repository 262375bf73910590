using System;
using SeldeTo.Core.Services.FeaturesPages;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Pages.Features;

namespace prinevio.Sources.Extensions
{
    /// <summary>
    /// Extension for login navigation registry. Adding page with feature. 
    /// </summary>
    public static class LoginNavigationRegistryExtension
    {
        /// <summary>
        /// Add page with feature
        /// </summary>
        /// <param name="navigationRegistry">Login navigation registry</param>
        /// <param name="featuresService">Feature service</param>
        /// <param name="pageKey">Page Key</param>
        /// <param name="pageType">Page Type</param>
        /// <param name="feature">allows to Register a Feature</param>
        /// <param name="isLoginRequired">is login required</param>
        /// <param name="isLoginPage">is user logged</param>
        /// <param name="noHistory">Should the page be added to home stack</param>
        public static void RegisterPageWithFeature(this ILoginNavigationRegistry navigationRegistry,
                                                   IFeaturesPagesService<IFeature> featuresService,
                                                   String pageKey,
                                                   Type pageType,
                                                   IFeature feature,
                                                   bool isLoginRequired = true,
                                                   bool isLoginPage = false,
                                                   bool noHistory = false)
        {


            // A login page is always registered with no history, whatever noHistory says, and
            // ignores isLoginRequired.
            if (isLoginPage)
            {
                navigationRegistry.Register(pageType, pageKey, true);
            }
            else if (isLoginRequired)
            {
                // Logged pages go through the registry's login-aware registration.
                navigationRegistry.RegisterLoggedPage(pageType, pageKey, noHistory);
            }
            else
            {
                // Public pages use the plain registration with the caller's noHistory.
                navigationRegistry.Register(pageType, pageKey, noHistory);
            }


            // A feature is optional. Without one, the page is registered for navigation only.
            if (feature != null)
            {
                featuresService.Register(pageKey, feature);
            }
        }
    }
}
