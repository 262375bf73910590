/*
 * Sends AT Internet tags for the incoherence step: a page tag when the page tracker reports a
 * launch, and an action tag when the edit button is clicked. The constructor registers both
 * handlers at once, so the facade must be ready to accept registrations when this object is built.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.StatusUpdate.Incoherence;

namespace prinevio.Sources.Analytics.StatusUpdate.Incoherence
{
    public class XitiStatusUpdateIncoherenceAnalyticsConfigurer
    {

        /// <summary>
        /// Built once from its name parts, so every page tag for this step uses the same screen
        /// name.
        /// </summary>
        internal static readonly string INCOHERENCES = Screens.Name("Actu_avec_evenement", "Formulaire", "Incoherences");
        internal static readonly ActionTag CLIC_ERREUR_INCOHERENCES_MODIFICATION_ACTUALISATION = Tags.Name("Actu_avec_evenement", "Formulaire", "Erreur_incoherences_modification_actualisation")
            .Navigation();

        private readonly IAtInternetFacade _facade;

        public XitiStatusUpdateIncoherenceAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen<StatusUpdateIncoherenceViewModel>("StatusUpdateIncoherencePageTracker.pageLaunched", HandlePageLaunched);
            _facade.RegisterEvent<StatusUpdateIncoherenceViewModel>("StatusUpdateIncoherencePageTracker.editButtonClicked", HandleEditButtonClicked);
        }

        public void HandlePageLaunched(StatusUpdateIncoherenceViewModel vm)
        {
            _facade.TagPage(INCOHERENCES);
        }

        public void HandleEditButtonClicked(StatusUpdateIncoherenceViewModel vm)
        {
            _facade.TagAction(CLIC_ERREUR_INCOHERENCES_MODIFICATION_ACTUALISATION);
        }

    }
}
