/*
 * Records a screen view for the status change summary page. The tag depends on the kind of status
 * change being summarised. The constructor registers HandlePageLaunched with the facade. The
 * handler maps the runtime type of vm.StatusChange onto one of five names and sends at most one
 * tag per call.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Pages.StatusChange.Declaration.Summary;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Summary
{
    public class LocalyticsStatusChangeSummaryAnalyticsConfigurer
    {
        public const string CHANGEMENT_SITUATION_ABSENCE_RECAPITULATIF = @"Changement Absence 3/4";
        public const string CHANGEMENT_SITUATION_REPRISE_RECAPITULATIF = @"Changement Reprise activité 2/3";
        public const string CHANGEMENT_SITUATION_RETRAITE_RECAPITULATIF = @"Changement Retraite 2/3";
        public const string CHANGEMENT_SITUATION_MALADIE_RECAPITULATIF = @"Changement Maladie 2/3";
        public const string CHANGEMENT_SITUATION_MATERNITE_RECAPITULATIF = @"Changement Maternité 2/3";

        private readonly ILocalyticsFacade _facade;

        public LocalyticsStatusChangeSummaryAnalyticsConfigurer(ILocalyticsFacade facade)
        {
            _facade = facade;
            // Registration reads _facade, so it must come after the assignment; a null facade
            // throws here.
            Initialize();
        }

        void Initialize()
        {
            _facade.RegisterScreen<StatusChangeSummaryViewModel>("StatusChangeSummaryPageTracker.pageLaunched", HandlePageLaunched);
        }

        /// <summary>
        /// For example, a RetirementDepartureStatusChangeData falls through the first two tests and
        /// sends "Changement Retraite 2/3".
        /// </summary>
        public void HandlePageLaunched(StatusChangeSummaryViewModel vm)
        {
            // A missing status change sends nothing. A null vm would throw on this line instead.
            if (vm.StatusChange == null)
            {
                return;
            }

            // Starts empty so that a type matching none of the five branches leaves nothing to
            // send.
            string screenName = string.Empty;

            // The tests run in order and the else-if chain stops at the first match, so only one
            // name is chosen.
            if (vm.StatusChange is AbsenceStatusChangeData)
            {
                screenName = CHANGEMENT_SITUATION_ABSENCE_RECAPITULATIF;
            }
            else if (vm.StatusChange is ReturnToWorkStatusChangeData)
            {
                screenName = CHANGEMENT_SITUATION_REPRISE_RECAPITULATIF;
            }
            else if (vm.StatusChange is RetirementDepartureStatusChangeData)
            {
                screenName = CHANGEMENT_SITUATION_RETRAITE_RECAPITULATIF;
            }
            else if (vm.StatusChange is SickLeaveStatusChangeData)
            {
                screenName = CHANGEMENT_SITUATION_MALADIE_RECAPITULATIF;
            }
            else if (vm.StatusChange is MaternityLeaveStatusChangeData)
            {
                screenName = CHANGEMENT_SITUATION_MATERNITE_RECAPITULATIF;
            }

            // Skips the call when no branch set a name, so an empty tag is never sent.
            if (!string.IsNullOrWhiteSpace(screenName))
            {
                _facade.TagScreen(screenName);
            }
        }
    }
}
