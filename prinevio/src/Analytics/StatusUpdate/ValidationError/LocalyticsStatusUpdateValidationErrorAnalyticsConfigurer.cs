/*
 * Records a screen view for the status update validation error page. The constructor stores the
 * facade and registers a handler that sends one constant tag.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.StatusUpdate.ValidationError;

namespace prinevio.Sources.Analytics.StatusUpdate.ValidationError
{
    public class LocalyticsStatusUpdateValidationErrorAnalyticsConfigurer
    {
        public const string ERREUR_DONNEES = @"Actualisation 3/4 Erreur";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsStatusUpdateValidationErrorAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Runs after _facade is assigned, since Initialize calls it; a null facade throws
            // here.
            Initialize();
        }

        void Initialize()
        {
            // The facade receives this key string together with
            // StatusUpdateValidationErrorsViewModel.
            _facade.RegisterScreen<StatusUpdateValidationErrorsViewModel>("StatusUpdateValidationErrorPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(StatusUpdateValidationErrorsViewModel vm)
        {
            // Always sends "Actualisation 3/4 Erreur"; the view model is not read.
            _facade.TagScreen(ERREUR_DONNEES);
        }
    }
}
