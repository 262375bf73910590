/*
 * Tags the update onboarding screen with three handlers registered with the facade under
 * PeOnboardingUpdatePageTracker keys: one for the page view, one for the end button and one for
 * the skip button. Labels use the "Onboarding::Mise_a_jour::" prefix rather than the install
 * flow's "Onboarding::Installation::", so the two flows are reported apart. The skip label is
 * built on each call from the view model's page index.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.Onboarding.OnboardingUpdate;

namespace prinevio.Sources.Analytics.Onboarding.OnboardingUpdate
{
	public class XitiPeOnboardingUpdateAnalyticsConfigurer
	{
		const string SOUS_CHAPITRE_ONBOARDING_MISE_A_JOUR = "Mise_a_jour::";

        const string LIBELLE_CLIC_ONBOARDING_MISE_A_JOUR_CEST_PARTI = "Onboarding::" + SOUS_CHAPITRE_ONBOARDING_MISE_A_JOUR + "CestParti";
		public const string LIBELLE_CLIC_ONBOARDING_MISE_A_JOUR_PASSER = "Onboarding::" + SOUS_CHAPITRE_ONBOARDING_MISE_A_JOUR + "Passer_Page";

        /// <summary>
        /// Passed to TagPage as is, without the "Onboarding::" chapter prefix that the action
        /// labels carry.
        /// </summary>
        public const string ONBOARDING_MAJ_PAGE = "Onboarding_maj_1_3";

        public static ActionTag CLIC_ONBOARDING_MISE_A_JOUR_CEST_PARTI = Tags.Name(LIBELLE_CLIC_ONBOARDING_MISE_A_JOUR_CEST_PARTI).Click();

        readonly IAtInternetFacade _facade;

		public XitiPeOnboardingUpdateAnalyticsConfigurer(IAtInternetFacade facade)
		{
			_facade = facade;
            Initialize();
		}

        void Initialize()
        {
            _facade.RegisterScreen<PeOnboardingUpdatePageViewModel>(PeOnboardingUpdatePageTracker.PageLaunchedKey, HandlePageLaunched);
            _facade.RegisterEvent<PeOnboardingUpdatePageViewModel>(PeOnboardingUpdatePageTracker.EndButtonClickedKey, HandleEndButtonClicked);
            _facade.RegisterEvent<PeOnboardingUpdatePageViewModel>(PeOnboardingUpdatePageTracker.SkipButtonClickedKey, HandleSkipButtonClicked);
        }


        public void HandlePageLaunched(PeOnboardingUpdatePageViewModel vm)
        {
            _facade.TagPage(ONBOARDING_MAJ_PAGE);
        }
        public void HandleEndButtonClicked(PeOnboardingUpdatePageViewModel vm)
        {
            _facade.TagAction(CLIC_ONBOARDING_MISE_A_JOUR_CEST_PARTI);
        }
        public void HandleSkipButtonClicked(PeOnboardingUpdatePageViewModel vm)
        {
            // Concatenates the page index directly, so index 0 gives
            // "Onboarding::Mise_a_jour::Passer_Page0".
            var libelle = string.Format("{0}{1}", LIBELLE_CLIC_ONBOARDING_MISE_A_JOUR_PASSER, vm.CurrentPageIndex);
            // The label is built on each call, so it is sent by name with the Navigation kind
            // instead of as a stored ActionTag.
            _facade.TagAction(libelle, ActionTagType.Navigation);
        }
    }
}
