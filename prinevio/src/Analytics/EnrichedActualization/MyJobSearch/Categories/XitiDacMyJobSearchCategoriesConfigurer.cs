/*
 * Tags analytics for the job search categories page. Most tags are fixed and built once as static
 * fields, then registered with the facade as ready values under their tracker event names. Two
 * events need their argument to pick or build the tag: a category selection, whose tag is named by
 * the chosen category's code, and the closing of the blocking error popup, whose tag depends on
 * the result the popup returned. The constructor does the registration, so creating the object is
 * the whole setup.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch.Categories
{
    using Model.EnrichedActualization.Data.MyJobSearchReferential;
    using Pages.EnrichedActualization.MyJobSearch.Categories;
    using Services.EnrichedActualization.Popups;

    public class XitiDacMyJobSearchCategoriesConfigurer
    {
        public static readonly string SCREEN = Screens.Name("DAC", "Recherche_emploi");

        public static readonly ActionTag CLICK_ON_BACK = Tags.Name("DAC", "Recherche_emploi", "Back").Navigation();

        public static readonly ActionTag CLICK_ON_CONTINUE = Tags.Name("DAC", "Recherche_emploi", "Poursuivre").Navigation();

        public static readonly ActionTag CLICK_HELP = Tags.Name("DAC", "Recherche_emploi", "Popup_aide").Click();

        /// <summary>
        /// The popup sub-chapter constants are declared further down, yet they can be used here
        /// because const values are fixed at compile time, unlike static readonly fields, whose
        /// initializers run in textual order.
        /// </summary>
        public static readonly ActionTag CLICK_ON_SAVE_AND_QUIT = Tags.Name("DAC", "Recherche_emploi", CLOSE_POPUP_SUB_SUB_CHAPTER, "Enregistrer_et_quitter").Navigation();

        public static readonly ActionTag CLICK_ON_QUIT_WITHOUT_SAVING = Tags.Name("DAC", "Recherche_emploi", CLOSE_POPUP_SUB_SUB_CHAPTER, "Quitter_sans_enregistrer").Navigation();

        public static readonly ActionTag CLICK_ON_CLOSE_POPUP_CLOSE = Tags.Name("DAC", "Recherche_emploi", CLOSE_POPUP_SUB_SUB_CHAPTER, "Fermer_popup").Click();

        /// <summary>
        /// The OK button is tagged as a click, while dismissing the same popup another way is
        /// tagged as navigation by the field below.
        /// </summary>
        public static readonly ActionTag OK_CLOSE_BLOCKING_ERROR_POPUP = Tags.Name("DAC", "Recherche_emploi", ERROR_POPUP_SUB_SUB_CHAPTER, "OK").Click();

        public static readonly ActionTag DISMISS_BLOCKING_ERROR_POPUP = Tags.Name("DAC", "Recherche_emploi", ERROR_POPUP_SUB_SUB_CHAPTER, "Fermer_popup").Navigation();

        private const string CLOSE_POPUP_SUB_SUB_CHAPTER = "Popup_fermer";

        private const string ERROR_POPUP_SUB_SUB_CHAPTER = "Popup_erreur_enreg";

        private readonly IAtInternetFacade _atInternet;

        public XitiDacMyJobSearchCategoriesConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;

            Initialize();
        }

        private void Initialize()
        {
            // Events without arguments are registered with prebuilt tags; the two generic
            // registrations pass a handler that also receives the event's payload.
            _atInternet.RegisterScreen("DacMyJobSearchCategoriesPageTracker.pageLaunched", SCREEN);
            _atInternet.RegisterEvent("DacMyJobSearchCategoriesPageTracker.goBack", CLICK_ON_BACK);
            _atInternet.RegisterEvent("DacMyJobSearchCategoriesPageTracker.continueClicked", CLICK_ON_CONTINUE);
            _atInternet.RegisterEvent<IDacMyJobSearchCategoriesViewModel, IReferentialDetail>("DacMyJobSearchCategoriesPageTracker.categorySelected", OnCategorySelected);
            _atInternet.RegisterEvent("DacMyJobSearchCategoriesPageTracker.helpClicked", CLICK_HELP);
            _atInternet.RegisterEvent("DacMyJobSearchCategoriesPageTracker.closePopupSaveAndQuitClicked", CLICK_ON_SAVE_AND_QUIT);
            _atInternet.RegisterEvent("DacMyJobSearchCategoriesPageTracker.closePopupQuitWithoutSavingClicked", CLICK_ON_QUIT_WITHOUT_SAVING);
            _atInternet.RegisterEvent("DacMyJobSearchCategoriesPageTracker.closePopupCloseClicked", CLICK_ON_CLOSE_POPUP_CLOSE);
            _atInternet.RegisterEvent<IDacMyJobSearchCategoriesViewModel, BlockingErrorPopupResult>("DacMyJobSearchCategoriesPageTracker.blockingErrorPopupClosed", OnBlockingErrorPopupClosed);
        }

        internal void OnCategorySelected(IDacMyJobSearchCategoriesViewModel vm, IReferentialDetail category)
        {
            // The category code takes the place a label holds in the other tags. Example: a
            // category coded "C1" produces the name parts "DAC", "Recherche_emploi", "C1".
            var categoryTag = Tags.Name("DAC", "Recherche_emploi", category.Code).Navigation();
            _atInternet.TagAction(categoryTag);
        }

        internal void OnBlockingErrorPopupClosed(IDacMyJobSearchCategoriesViewModel vm, BlockingErrorPopupResult result)
        {
            // Only BlockingErrorPopupResult.OK maps to the OK tag; any other result falls through
            // to the dismiss tag.
            ActionTag tag = result == BlockingErrorPopupResult.OK ? OK_CLOSE_BLOCKING_ERROR_POPUP : DISMISS_BLOCKING_ERROR_POPUP;
            _atInternet.TagAction(tag);
        }
    }
}
