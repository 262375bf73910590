/*
 * Tags AT Internet pages and actions for onboarding on a new install. Names are built from the
 * view model's current page number at the moment of each event. The constructor registers the
 * handlers. The end button uses one fixed tag, while skip, next and previous build their action
 * label on each call. Every tag goes to the facade with -1 as the last argument.
 */
using static SeldeTo.Analytics.Providers.AtInternet.Screens;
using static SeldeTo.Analytics.Providers.AtInternet.Tags;
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.OnBoarding.NewInstall;

namespace prinevio.Sources.Analytics.OnBoarding.NewInstall
{
    public class XitiOnBoardingNewInstallAnalyticsConfigurer
    {
        internal const string SOUS_CHAPITRE = "Installation";
        /// <summary>
        /// These templates take the page number, for example page 2 gives "Passer_page2".
        /// </summary>
        internal const string ON_SKIP_BUTTON_CLICKED_LABEL = "Passer_page{0}";
        internal const string ON_GO_TO_NEXT_PAGE_LABEL = "Bouton_Suivant_page{0}";
        internal const string ON_GO_TO_PREVIOUS_PAGE_LABEL = "Bouton_Back_page{0}";
        internal static readonly ActionTag ON_END_BUTTON_CLICKED = Tags.Name("Onboarding", SOUS_CHAPITRE, "CestParti").Navigation();

        private readonly IAtInternetFacade _facade;

        public XitiOnBoardingNewInstallAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen<IOnBoardingNewInstallViewModel>("OnBoardingNewInstallPageTracker.pageLaunched", OnPageLaunched);
            _facade.RegisterEvent<IOnBoardingNewInstallViewModel>("OnBoardingNewInstallPageTracker.skipButtonClicked", OnSkipButtonClicked);
            _facade.RegisterEvent("OnBoardingNewInstallPageTracker.endButtonClicked", ON_END_BUTTON_CLICKED);
            _facade.RegisterEvent<IOnBoardingNewInstallViewModel>("OnBoardingNewInstallPageTracker.goToNextPage", OnGoToNextPage);
            _facade.RegisterEvent<IOnBoardingNewInstallViewModel>("OnBoardingNewInstallPageTracker.goToPreviousPage", OnGoToPreviousPage);
        }

        internal void OnPageLaunched(IOnBoardingNewInstallViewModel viewModel)
        {
            // For page 2, the name is built from "Onboarding", "Installation" and "2".
            string screenLabel = Screens.Name("Onboarding", SOUS_CHAPITRE, viewModel.CurrentPageNumber.ToString());
            _facade.TagPage(screenLabel, null, -1);
        }

        internal void OnSkipButtonClicked(IOnBoardingNewInstallViewModel viewModel)
        {
            // The page number is read when the click happens, so the label names the page the user
            // was on, for example "Passer_page3".
            ActionTag actionTag = GetTag(string.Format(ON_SKIP_BUTTON_CLICKED_LABEL, viewModel.CurrentPageNumber)).Navigation();

            _facade.TagAction(actionTag, -1);
        }

        internal void OnGoToNextPage(IOnBoardingNewInstallViewModel viewModel)
        {
            // The label uses the page number the view model holds when the event fires.
            ActionTag actionTag = GetTag(string.Format(ON_GO_TO_NEXT_PAGE_LABEL, viewModel.CurrentPageNumber)).Navigation();

            _facade.TagAction(actionTag, -1);
        }

        internal void OnGoToPreviousPage(IOnBoardingNewInstallViewModel viewModel)
        {
            ActionTag actionTag = GetTag(string.Format(ON_GO_TO_PREVIOUS_PAGE_LABEL, viewModel.CurrentPageNumber)).Navigation();

            _facade.TagAction(actionTag, -1);
        }

        /// <summary>
        /// Builds a tag under chapter "Onboarding" and subchapter "Installation". Each caller
        /// applies Navigation itself.
        /// </summary>
        private Tags GetTag(string label)
        {
            return Tags.Name("Onboarding", SOUS_CHAPITRE, label);
        }
    }
}
