/*
 * Records a screen view for the absence declaration page. The constructor stores the Localytics
 * facade and registers HandlePageLaunched with it, so no separate setup call is needed.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.Absence.Declaration;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.Absence.Declaration
{
    public class LocalyticsStatusChangeAbsenceDeclarationAnalyticsConfigurer
    {
        public const string CHANGEMENT_SITUATION_ABSENCE_DECLARATION = @"Changement Absence 2/4";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsStatusChangeAbsenceDeclarationAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Must follow the assignment because Initialize reads _facade; a null facade throws a
            // NullReferenceException here.
            Initialize();
        }

        void Initialize()
        {
            // The key string and the view model type both identify the handler to the facade.
            _facade.RegisterScreen<StatusChangeAbsenceDeclarationViewModel>("StatusChangeAbsenceDeclarationPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(StatusChangeAbsenceDeclarationViewModel vm)
        {
            // Ignores the view model and always sends "Changement Absence 2/4".
            _facade.TagScreen(CHANGEMENT_SITUATION_ABSENCE_DECLARATION);
        }
    }
}
