/*
 * Tags the new-install onboarding screen. The constructor registers three handlers with the facade
 * under OnboardingPageTracker keys: one for the page view and one each for the end and skip
 * buttons. The skip label is built on each call from the view model's current page index, while
 * the other labels are fixed constants.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.Onboarding.OnboardingNewInstall;

namespace prinevio.Sources.Analytics.Onboarding.OnboardingNewInstall
{
	public class XitiOnboardingAnalyticsConfigurer
	{
		public const string SOUS_CHAPITRE_ONBOARDING_INSTALLATION = "Installation::";

        const string LIBELLE_CLIC_ONBOARDING_INSTALL_CEST_PARTI = "Onboarding::" + SOUS_CHAPITRE_ONBOARDING_INSTALLATION + "CestParti";
		/// <summary>
		/// Public, and left without a page suffix, because the skip handler appends the page index
		/// to it.
		/// </summary>
		public const string LIBELLE_CLIC_ONBOARDING_INSTALL_PASSER = "Onboarding::" + SOUS_CHAPITRE_ONBOARDING_INSTALLATION + "Passer_Page";

        public const string ONBOARDING_PAGE = "Onboarding";

        public static ActionTag CLIC_ONBOARDING_INSTALL_CEST_PARTI = Tags.Name(LIBELLE_CLIC_ONBOARDING_INSTALL_CEST_PARTI).Click();


        readonly IAtInternetFacade _facade;

		public XitiOnboardingAnalyticsConfigurer(IAtInternetFacade facade)
		{
			_facade = facade;
			Initialize();	
		}

        void Initialize()
        {
            _facade.RegisterScreen<OnboardingPageViewModel>(OnboardingPageTracker.PageLaunchedKey, HandlePageLaunched);
            _facade.RegisterEvent<OnboardingPageViewModel>(OnboardingPageTracker.EndButtonClickedKey, HandleEndButtonClicked);
            _facade.RegisterEvent<OnboardingPageViewModel>(OnboardingPageTracker.SkipButtonClickedKey, HandleSkipButtonClicked);
        }

        public void HandlePageLaunched(OnboardingPageViewModel vm)
        {
            _facade.TagPage(ONBOARDING_PAGE);
        }
        public void HandleEndButtonClicked(OnboardingPageViewModel vm)
        {
            _facade.TagAction(CLIC_ONBOARDING_INSTALL_CEST_PARTI);
        }
        public void HandleSkipButtonClicked(OnboardingPageViewModel vm)
        {
            // Appends the index with no separator, so index 2 gives
            // "Onboarding::Installation::Passer_Page2".
            var libelle = string.Format("{0}{1}", LIBELLE_CLIC_ONBOARDING_INSTALL_PASSER, vm.CurrentPageIndex);
            // Uses the name-and-type overload because the label changes on each call, so no
            // prebuilt ActionTag can stand for it.
            _facade.TagAction(libelle, ActionTagType.Navigation);
        }
    }
}
