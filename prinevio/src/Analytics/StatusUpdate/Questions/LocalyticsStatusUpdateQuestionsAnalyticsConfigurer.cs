/*
 * Records a screen view for the status update questions page, but only for some cases. The
 * constructor registers HandlePageLaunched with the facade. The handler sends its tag only when
 * the view model's IsWithEvents flag is true.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.StatusUpdate.Questions;

namespace prinevio.Sources.Analytics.StatusUpdate.Questions
{
    public class LocalyticsStatusUpdateQuestionsAnalyticsConfigurer
    {
        public const string FORMULAIRE_AVEC_EVENEMENT = @"Actualisation 2/4";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsStatusUpdateQuestionsAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Must come after the assignment; a null facade throws here.
            Initialize();
        }

        void Initialize()
        {
            _facade.RegisterScreen<StatusUpdateQuestionsViewModel>("StatusUpdateQuestionsPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(StatusUpdateQuestionsViewModel vm)
        {
            // When IsWithEvents is false the call does nothing, so no screen view is recorded. A
            // null vm throws on this line.
            if (vm.IsWithEvents)
            {
                _facade.TagScreen(FORMULAIRE_AVEC_EVENEMENT);
            }
        }
    }
}
