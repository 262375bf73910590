/*
 * Registers AT Internet tracking for the legal-information page in two variants, standard and
 * light, each with one screen and three actions. Screens use static names. Actions go through
 * handlers that build a fresh navigation tag on every call from a sub-chapter and a label, then
 * pass it to TagAction with -1 as the second argument. Registration runs in the constructor, so
 * creating an instance is enough.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.EnrichedActualization.LegalInformations
{
    public class XitiDacLegalInformationsConfigurer
    {
        #region Screens

        internal static readonly string LEGAL_INFORMATIONS_DAC_SCREEN = Screens.Name("DAC", "A_savoir");
        internal static readonly string LEGAL_INFORMATIONS_DAC_LIGHT_SCREEN = Screens.Name("DAC", "A_savoir_sans_demarche");

        #endregion

        #region Actions

        /// <summary>
        /// Each sub-chapter matches the second part of the screen name for the same variant, so a
        /// variant's screen and its actions share one section.
        /// </summary>
        internal const string LEGAL_INFORMATIONS_DAC_SUB_CHAPTER = "A_savoir";
        internal const string LEGAL_INFORMATIONS_DAC_LIGHT_SUB_CHAPTER = "A_savoir_sans_demarche";

        #endregion

        #region Fields

        private readonly IAtInternetFacade _atInternet;

        #endregion Fields

        #region Constructors

        public XitiDacLegalInformationsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            Initialize();
        }

        #endregion Constructors

        #region Initialize

        private void Initialize()
        {
            _atInternet.RegisterScreen("DacLegalInformationsPageTracker.pageLaunched", LEGAL_INFORMATIONS_DAC_SCREEN);
            _atInternet.RegisterEvent("DacLegalInformationsPageTracker.goToNextPage", OnGoToNextPageClicked);
            _atInternet.RegisterEvent("DacLegalInformationsPageTracker.cancelClicked", OnCancelClicked);
            _atInternet.RegisterEvent("DacLegalInformationsPageTracker.goBack", OnGoBackClicked);

            // The light keys are the standard keys with a "DacLight" suffix, and each has its own
            // handler.
            _atInternet.RegisterScreen("DacLegalInformationsPageTracker.pageLaunchedDacLight", LEGAL_INFORMATIONS_DAC_LIGHT_SCREEN);
            _atInternet.RegisterEvent("DacLegalInformationsPageTracker.goToNextPageDacLight", OnDacLightGoToNextPageClicked);
            _atInternet.RegisterEvent("DacLegalInformationsPageTracker.cancelClickedDacLight", OnDacLightCancelClicked);
            _atInternet.RegisterEvent("DacLegalInformationsPageTracker.goBackDacLight", OnDacLightGoBackClicked);
        }

        #endregion Initialize

        #region Behaviors

        internal void OnGoToNextPageClicked()
        {
            // Gives chapter "DAC", sub-chapter "A_savoir" and label "Poursuivre". The labels in
            // these handlers match the exit-action texts of LegalInformationsEvent.
            _atInternet.TagAction(Tags.Name("DAC", LEGAL_INFORMATIONS_DAC_SUB_CHAPTER, "Poursuivre").Navigation(), -1);
        }

        internal void OnCancelClicked()
        {
            _atInternet.TagAction(Tags.Name("DAC", LEGAL_INFORMATIONS_DAC_SUB_CHAPTER, "Annuler").Navigation(), -1);
        }

        internal void OnGoBackClicked()
        {
            _atInternet.TagAction(Tags.Name("DAC", LEGAL_INFORMATIONS_DAC_SUB_CHAPTER, "Back").Navigation(), -1);
        }

        internal void OnDacLightGoToNextPageClicked()
        {
            // Same labels as the standard handlers, under sub-chapter "A_savoir_sans_demarche".
            _atInternet.TagAction(Tags.Name("DAC", LEGAL_INFORMATIONS_DAC_LIGHT_SUB_CHAPTER, "Poursuivre").Navigation(), -1);
        }

        internal void OnDacLightCancelClicked()
        {
            _atInternet.TagAction(Tags.Name("DAC", LEGAL_INFORMATIONS_DAC_LIGHT_SUB_CHAPTER, "Annuler").Navigation(), -1);
        }

        internal void OnDacLightGoBackClicked()
        {
            _atInternet.TagAction(Tags.Name("DAC", LEGAL_INFORMATIONS_DAC_LIGHT_SUB_CHAPTER, "Back").Navigation(), -1);
        }

        #endregion Behaviors
    }
}
