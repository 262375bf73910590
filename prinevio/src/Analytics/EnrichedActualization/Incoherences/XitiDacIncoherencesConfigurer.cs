/*
 * Registers AT Internet tracking for the incoherences page: one screen and three navigation
 * actions, keyed by the same tracker names as the Follow configurer. The tags are built once as
 * static values and passed to the facade directly, without handlers. Registration runs in the
 * constructor, so creating an instance is enough.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.EnrichedActualization.Incoherences
{
    public class XitiDacIncoherencesConfigurer
    {
        #region Screens

        internal static readonly string INCOHERENCES_SCREEN = Screens.Name("DAC", "Incoherences");

        #endregion

        #region Actions

        /// <summary>
        /// Chapter "DAC", sub-chapter "Incoherences"; the labels match the exit-action texts of the
        /// Follow incoherences event ("Confirmer", "Modifier", "Back").
        /// </summary>
        internal static readonly ActionTag CLICK_CONFIRM = Tags.Name("DAC", "Incoherences", "Confirmer").Navigation();
        internal static readonly ActionTag CLICK_EDIT = Tags.Name("DAC", "Incoherences", "Modifier").Navigation();
        internal static readonly ActionTag CLICK_BACK = Tags.Name("DAC", "Incoherences", "Back").Navigation();

        private const string INCOHERENCES_SUB_CHAPTER = "Incoherences";

        #endregion

        private readonly IAtInternetFacade _atInternet;

        public XitiDacIncoherencesConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            // Registration happens during construction, so no separate start call is needed.
            Initialize();
        }

        #region Initialize

        private void Initialize()
        {
            _atInternet.RegisterScreen("DacIncoherencesPageTracker.pageLaunched", INCOHERENCES_SCREEN);
            _atInternet.RegisterEvent("DacIncoherencesPageTracker.goBack", CLICK_BACK);
            _atInternet.RegisterEvent("DacIncoherencesPageTracker.confirmClicked", CLICK_CONFIRM);
            _atInternet.RegisterEvent("DacIncoherencesPageTracker.editClicked", CLICK_EDIT);
        }

        #endregion Initialize
    }
}
