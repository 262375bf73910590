/*
 * Records a screen view for the absence introduction page. Building the object registers
 * HandlePageLaunched with the facade, and that handler sends one fixed tag.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.Absence.Introduction;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.Absence.Introduction
{
    public class LocalyticsStatusChangeAbsenceIntroductionAnalyticsConfigurer
    {
        public const string CHANGEMENT_SITUATION_ABSENCE_INFORMATION = @"Changement Absence 1/4";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsStatusChangeAbsenceIntroductionAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Called only after _facade is set, because registration uses the facade; passing null
            // makes this call throw.
            Initialize();
        }

        void Initialize()
        {
            // The handler is registered under this key for
            // StatusChangeAbsenceIntroductionViewModel.
            _facade.RegisterScreen<StatusChangeAbsenceIntroductionViewModel>("StatusChangeAbsenceIntroductionPageTracker.pageLaunched", HandlePageLaunched);
        }

        public void HandlePageLaunched(StatusChangeAbsenceIntroductionViewModel vm)
        {
            // The view model is unused, so every call sends the same tag.
            _facade.TagScreen(CHANGEMENT_SITUATION_ABSENCE_INFORMATION);
        }
    }
}
