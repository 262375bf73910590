/*
 * Connects the FollowAnalytics tracker notifications of the summary page to a summary event built
 * by the factory. On page launch, the handler maps the status change subtype to one of five screen
 * names, stores it as EventScreenName, tags the screen and initializes the event. The back and
 * continue notifications only set the exit action, because this event carries no page answers. If
 * the status change is null or has an unlisted subtype, the screen is not tagged, the event is not
 * initialized, and the default SCREEN name stays in place.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Analytics.StatusChange.Declaration.Summary.Event;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Pages.StatusChange.Declaration.Summary;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Summary
{
    public class FollowStatusChangeSummaryAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IStatusChangeSummaryEvent>
    {
        /// <summary>
        /// Uses the concrete StatusChangeSummaryEvent. The other overload accepts any
        /// IStatusChangeSummaryEvent factory.
        /// </summary>
        public FollowStatusChangeSummaryAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics)
            : this(followAnalytics, () => new StatusChangeSummaryEvent())
        {
        }

        public FollowStatusChangeSummaryAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, Func<IStatusChangeSummaryEvent> eventFactory)
            : base(followAnalytics, eventFactory, SCREEN)
        {
        }

        /// <summary>
        /// Default screen name handed to the base class through the constructor.
        /// </summary>
        public const string SCREEN = "Changement Récap";
        public const string ABSENCE_SUMMARY_SCREEN_NAME = "Changement Absence 3/4";
        public const string BACK_TO_WORK_SUMMARY_SCREEN_NAME = "Changement Reprise activité 2/3";
        public const string RETIREMENT_SUMMARY_SCREEN_NAME = "Changement Retraite 2/3";
        public const string SICK_LEAVE_SUMMARY_SCREEN_NAME = "Changement Maladie 2/3";
        public const string BIRTH_LEAVE_SUMMARY_SCREEN_NAME = "Changement Maternité 2/3";

        protected override void RegisterTracker()
        {
            FollowAnalytics.RegisterScreen<StatusChangeSummaryViewModel>("StatusChangeSummaryPageTracker.pageLaunched", OnPageLaunched);
            // These two handlers are registered without a view model type and take no arguments,
            // so they cannot read page state.
            FollowAnalytics.RegisterEvent("StatusChangeSummaryPageTracker.goBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent("StatusChangeSummaryPageTracker.continueClicked", OnContinueClicked);
        }

        internal void OnPageLaunched(StatusChangeSummaryViewModel vm)
        {
            if (vm.StatusChange != null)
            {
                // An empty start value lets the whitespace check below skip tagging and
                // initialization for unmatched subtypes.
                string currentScreenName = string.Empty;

                switch (vm.StatusChange)
                {
                    case AbsenceStatusChangeData _: currentScreenName = ABSENCE_SUMMARY_SCREEN_NAME; break;
                    case ReturnToWorkStatusChangeData _: currentScreenName = BACK_TO_WORK_SUMMARY_SCREEN_NAME; break;
                    case RetirementDepartureStatusChangeData _: currentScreenName = RETIREMENT_SUMMARY_SCREEN_NAME; break;
                    case SickLeaveStatusChangeData _: currentScreenName = SICK_LEAVE_SUMMARY_SCREEN_NAME; break;
                    case MaternityLeaveStatusChangeData _: currentScreenName = BIRTH_LEAVE_SUMMARY_SCREEN_NAME; break;
                }

                if (!string.IsNullOrWhiteSpace(currentScreenName))
                {
                    // The name is stored, then the screen is tagged, then the event is
                    // initialized, all from the same resolved subtype.
                    EventScreenName = currentScreenName;
                    FollowAnalytics.TagScreen(currentScreenName);
                    Event.InitializeEvent(vm);
                }
            }
        }

        /// <summary>
        /// Only records the exit label "Back" on the shared event.
        /// </summary>
        internal void OnBackClicked()
        {
            Event.SetExitAction(StatusChangeSummaryExitActionType.Back);
        }

        internal void OnContinueClicked()
        {
            Event.SetExitAction(StatusChangeSummaryExitActionType.Continue);
        }
    }
}
