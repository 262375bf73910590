/*
 * Records a screen view for the status update confirmation page. Building the object registers
 * HandlePageLaunched with the facade, and that handler sends one constant tag.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.StatusUpdate.Confirmation;

namespace prinevio.Sources.Analytics.StatusUpdate.Confirmation
{
    public class LocalyticsStatusUpdateConfirmationAnalyticsConfigurer
    {
        public const string CONFIRMATION_ACTU = @"Actualisation 4/4";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsStatusUpdateConfirmationAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Registration relies on _facade already being assigned; a null facade throws here.
            Initialize();
        }

        void Initialize()
        {
            _facade.RegisterScreen<StatusUpdateConfirmationViewModel>("StatusUpdateConfirmationPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(StatusUpdateConfirmationViewModel vm)
        {
            // Sends "Actualisation 4/4" on every call, whatever the view model holds.
            _facade.TagScreen(CONFIRMATION_ACTU);
        }
    }
}
