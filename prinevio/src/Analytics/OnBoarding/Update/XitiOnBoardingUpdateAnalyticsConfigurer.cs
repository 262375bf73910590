/*
 * Sends AT Internet tags for the onboarding shown after an application update: the constructor
 * registers a page handler and a click event under the update tracker's keys. The page name is
 * built at each launch from the chapter, the sub-chapter and the market version returned by the
 * application information service.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using NormeZo.CrossDevice.Info;

namespace prinevio.Sources.Analytics.OnBoarding.Update
{
    /// <summary>
    /// Configurer of analytics for the OnBoarding's members, following the update of the application
    /// </summary>
    public class XitiOnBoardingUpdateAnalyticsConfigurer
    {
        internal const string SOUS_CHAPITRE = "Mise_a_jour";

        /// <summary>
        /// Built once when the type loads and tagged as a click each time the end-button key is
        /// raised.
        /// </summary>
        internal static readonly ActionTag ON_END_BUTTON_CLICKED = Tags.Name("Onboarding", SOUS_CHAPITRE, "CestParti").Click();

        private readonly IAtInternetFacade _facade;
        private readonly IApplicationInformationsService _applicationInformationService;

        public XitiOnBoardingUpdateAnalyticsConfigurer(
            IAtInternetFacade facade,
            IApplicationInformationsService applicationInformationService)
        {
            _facade = facade;
            _applicationInformationService = applicationInformationService;

            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("OnBoardingUpdatePageTracker.pageLaunched", HandlePageLaunched);
            _facade.RegisterEvent("OnBoardingUpdatePageTracker.endButtonClicked", ON_END_BUTTON_CLICKED);
        }

        public void HandlePageLaunched()
        {
            string pageName = Screens.Name("Onboarding", SOUS_CHAPITRE, _applicationInformationService.GetMarketVersion());

            _facade.TagPage(pageName);
        }
    }
}
