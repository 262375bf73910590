/*
 * Tags AT Internet pages for the declaration summary screen. The constructor registers the
 * page-launch handler at once. On each launch, the handler tags one of five recap page names,
 * chosen by the status change subtype. If the status change is null or has an unlisted subtype,
 * nothing is tagged.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Pages.StatusChange.Declaration;
using prinevio.Sources.Pages.StatusChange.Declaration.Summary;
using static SeldeTo.Analytics.Providers.AtInternet.Screens;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Summary
{
    public class XitiStatusChangeSummaryAnalyticsConfigurer
    {
        private readonly IAtInternetFacade _facade;

        /// <summary>
        /// Each recap name is built once by Screens.Name from a shared first segment, a segment per
        /// declaration type, and the shared "Recapitulatif" last segment.
        /// </summary>
        internal static readonly string CHANGEMENT_SITUATION_ABSENCE_RECAPITULATIF = Name(
            "Changement_situation",
            "Declaration_absence",
            "Recapitulatif");

        internal static readonly string CHANGEMENT_SITUATION_REPRISE_RECAPITULATIF = Name(
            "Changement_situation",
            "Declaration_reprise_activite",
            "Recapitulatif");

        internal static readonly string CHANGEMENT_SITUATION_RETRAITE_RECAPITULATIF = Name(
            "Changement_situation",
            "Declaration_depart_retraite",
            "Recapitulatif");

        internal static readonly string CHANGEMENT_SITUATION_MALADIE_RECAPITULATIF = Name(
            "Changement_situation",
            "Declaration_maladie",
            "Recapitulatif");

        internal static readonly string CHANGEMENT_SITUATION_MATERNITE_RECAPITULATIF = Name(
            "Changement_situation",
            "Declaration_maternite",
            "Recapitulatif");

        public XitiStatusChangeSummaryAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen<StatusChangeSummaryViewModel>("StatusChangeSummaryPageTracker.pageLaunched", HandlePageLaunched);
        }

        /// <summary>
        /// Takes the base view model type, so it can serve the StatusChangeSummaryViewModel
        /// registration.
        /// </summary>
        public void HandlePageLaunched(StatusChangeDeclarationViewModelBase vm)
        {
            // This guard skips the switch when there is no status change. A type pattern would not
            // match null anyway.
            if (vm.StatusChange != null)
            {
                // Each subtype tags exactly one page. Subtypes not listed, such as
                // TrainingDepartureStatusChangeData, fall through without tagging.
                switch (vm.StatusChange)
                {
                    case AbsenceStatusChangeData _:
                        _facade.TagPage(CHANGEMENT_SITUATION_ABSENCE_RECAPITULATIF);
                        break;
                    case ReturnToWorkStatusChangeData _:
                        _facade.TagPage(CHANGEMENT_SITUATION_REPRISE_RECAPITULATIF);
                        break;
                    case RetirementDepartureStatusChangeData _:
                        _facade.TagPage(CHANGEMENT_SITUATION_RETRAITE_RECAPITULATIF);
                        break;
                    case SickLeaveStatusChangeData _:
                        _facade.TagPage(CHANGEMENT_SITUATION_MALADIE_RECAPITULATIF);
                        break;
                    case MaternityLeaveStatusChangeData _:
                        _facade.TagPage(CHANGEMENT_SITUATION_MATERNITE_RECAPITULATIF);
                        break;
                }
            }
        }
    }
}
