/*
 * Records a screen view for the return-to-work declaration page. The constructor stores the facade
 * and registers HandlePageLaunched with it, so the handler is wired as soon as the object exists.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.ReturnToWork;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.ReturnToWork
{
    public class LocalyticsStatusChangeReturnToWorkDeclarationAnalyticsConfigurer
    {
        public const string CHANGEMENT_SITUATION_REPRISE_DECLARATION = @"Changement Reprise activité 1/3";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsStatusChangeReturnToWorkDeclarationAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Runs after _facade is set, since Initialize calls it; a null facade throws at this
            // point.
            Initialize();
        }

        void Initialize()
        {
            // Pairs this key string with StatusChangeReturnToWorkDeclarationViewModel for the
            // facade.
            _facade.RegisterScreen<StatusChangeReturnToWorkDeclarationViewModel>("StatusChangeReturnToWorkDeclarationPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(StatusChangeReturnToWorkDeclarationViewModel vm)
        {
            // Sends the same tag on every call, whatever the view model holds.
            _facade.TagScreen(CHANGEMENT_SITUATION_REPRISE_DECLARATION);
        }
    }
}
