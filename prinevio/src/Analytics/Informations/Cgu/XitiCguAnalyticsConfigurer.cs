/*
 * Maps the same CGU page-launched tracker key to an AT Internet screen. The screen name is built
 * once from a section name and the Follow page constant, and it is registered from the
 * constructor.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Informations.Cgu
{
    public class XitiCguAnalyticsConfigurer
    {
        internal static readonly string PAGE_CGU = Screens.Name("Informations_MonEspace", FollowCguAnalyticsConfigurer.PAGE_CGU);

        private readonly IAtInternetFacade _facade;

        public XitiCguAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;

            Initialize();
        }

        void Initialize()
        {
            _facade.RegisterScreen("CguPageTracker.pageLaunched", PAGE_CGU);
        }
    }
}
