/*
 * Maps two status-change list tracker keys to AT Internet tags: the page launch to a screen name
 * and the edit-button click to a click action tag. The page-launch key is the one the
 * follow-analytics configurer also listens to, so one launch feeds both providers.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.StatusChange.List
{
    public class XitiStatusChangeListAnalyticsConfigurer
    {
        internal static readonly string CHANGEMENT_SITUATION_ACCUEIL_CHANGEMENT_SITUATION =
            Screens.Name("Changement_situation","Accueil_changement_situation");

        internal static readonly ActionTag CLIC_CHANGEMENT_SITUATION_MODIFICATION_DECLARATION =
            Tags.Name("Changement_situation","Popin_modification_declaration_du_jour").Click();

        private readonly IAtInternetFacade _facade;

        public XitiStatusChangeListAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            // Registration runs inside the constructor, so creating the object is enough to wire
            // the facade.
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("StatusChangeListPageTracker.pageLaunched", CHANGEMENT_SITUATION_ACCUEIL_CHANGEMENT_SITUATION);
            _facade.RegisterEvent("StatusChangeListPageTracker.editButtonClicked", CLIC_CHANGEMENT_SITUATION_MODIFICATION_DECLARATION);
        }
    }
}
