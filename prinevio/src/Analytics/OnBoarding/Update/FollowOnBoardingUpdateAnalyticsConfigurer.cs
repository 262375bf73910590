using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.OnBoarding.Update
{
    /// <summary>
    /// Configurer of analytics for the OnBoarding's members, following the update of the application
    /// </summary>
    public class FollowOnBoardingUpdateAnalyticsConfigurer
    {
        /// <summary>
        /// Fixed Follow Analytics screen name, the same whatever the app version.
        /// </summary>
        public const string SCREEN = "Onboarding montée de version";

        private readonly IFollowAnalyticsFacade _facade;

        public FollowOnBoardingUpdateAnalyticsConfigurer(IFollowAnalyticsFacade facade)
        {
            _facade = facade;

            // Registers in the constructor; no Start call is needed.
            Initialize();
        }
        
        private void Initialize()
        {
            // Key must match the one XitiOnBoardingUpdateAnalyticsConfigurer registers for the
            // same page.
            _facade.RegisterScreen("OnBoardingUpdatePageTracker.pageLaunched", SCREEN);
        }
    }
}
