/*
 * Records a screen view for the status change list page. Building the object registers
 * HandlePageLaunched with the facade, and that handler always sends one fixed tag.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.StatusChange.List;

namespace prinevio.Sources.Analytics.StatusChange.List
{
    public class LocalyticsStatusChangeListAnalyticsConfigurer
    {
        public const string CHANGEMENT_SITUATION_ACCUEIL_CHANGEMENT_SITUATION = @"Changement Liste";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsStatusChangeListAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Depends on _facade being set first; a null facade throws here.
            Initialize();
        }

        void Initialize()
        {
            _facade.RegisterScreen<StatusChangeListViewModel>("StatusChangeListPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(StatusChangeListViewModel vm)
        {
            // The view model is not read; each call sends "Changement Liste".
            _facade.TagScreen(CHANGEMENT_SITUATION_ACCUEIL_CHANGEMENT_SITUATION);
        }
    }
}
