/*
 * Connects the FollowAnalytics tracker notifications of the single-period declaration page to one
 * event object, which the base class exposes as Event and builds from the factory. On page launch,
 * the handler resolves a screen name from the status change subtype, stores it as EventScreenName,
 * tags that screen and initializes the event. The back and continue handlers first record the exit
 * action and then copy the page answers into the event. Because of this, the answers saved are the
 * ones shown at the moment the user leaves.
 */
using System;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Analytics.StatusChange.Declaration.Detail.SinglePeriod.Event;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.SinglePeriod;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.SinglePeriod
{
    public class FollowStatusChangeSinglePeriodDeclarationAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IStatusChangeSinglePeriodDeclarationEvent>
    {
        /// <summary>
        /// Default screen name passed to the base class. OnPageLaunched replaces it with the
        /// subtype-specific name.
        /// </summary>
        internal const string SCREEN = "Changement Maladie ou Maternité 1/3";

        public const string SICK_LEAVE_DECLARATION_SCREEN_NAME = "Changement Maladie 1/3";
        public const string BIRTH_LEAVE_DECLARATION_SCREEN_NAME = "Changement Maternité 1/3";

        /// <summary>
        /// Uses the concrete event. The other overload accepts any factory that returns
        /// IStatusChangeSinglePeriodDeclarationEvent.
        /// </summary>
        public FollowStatusChangeSinglePeriodDeclarationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics)
            : this(followAnalytics, () => new StatusChangeSinglePeriodDeclarationEvent())
        {
        }

        public FollowStatusChangeSinglePeriodDeclarationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, Func<IStatusChangeSinglePeriodDeclarationEvent> eventFactory)
            : base(followAnalytics, eventFactory, SCREEN)
        {
        }

        protected override void RegisterTracker()
        {
            // These keys must match the tracker names raised by the page. Each handler receives
            // the page's view model.
            FollowAnalytics.RegisterScreen<StatusChangeSinglePeriodDeclarationViewModel>("StatusChangeSinglePeriodDeclarationPageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent<StatusChangeSinglePeriodDeclarationViewModel>("StatusChangeSinglePeriodDeclarationPageTracker.goBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent<StatusChangeSinglePeriodDeclarationViewModel>("StatusChangeSinglePeriodDeclarationPageTracker.continueClicked", OnContinueClicked);
        }

        internal void OnPageLaunched(StatusChangeSinglePeriodDeclarationViewModel vm)
        {
            if (vm.StatusChange != null)
            {
                // Starts empty so that an unmatched subtype fails the whitespace check below. In
                // that case the screen is not tagged, the event is not initialized, and
                // EventScreenName stays SCREEN.
                string currentScreenName = string.Empty;

                switch (vm.StatusChange)
                {
                    case SickLeaveStatusChangeData _: currentScreenName = SICK_LEAVE_DECLARATION_SCREEN_NAME; break;
                    case MaternityLeaveStatusChangeData _: currentScreenName = BIRTH_LEAVE_DECLARATION_SCREEN_NAME; break;
                }

                if (!string.IsNullOrWhiteSpace(currentScreenName))
                {
                    // The screen name is stored before tagging and before InitializeEvent, so all
                    // three use the same subtype.
                    EventScreenName = currentScreenName;
                    FollowAnalytics.TagScreen(currentScreenName);
                    Event.InitializeEvent(vm);
                }
            }
        }

        internal void OnBackClicked(StatusChangeSinglePeriodDeclarationViewModel vm)
        {
            // The exit action is set before UpdateEvent. Back and continue both capture the same
            // answers and differ only in this label.
            Event.SetExitAction(StatusChangeSinglePeriodDeclarationExitActionType.Back);
            Event.UpdateEvent(vm);
        }

        internal void OnContinueClicked(StatusChangeSinglePeriodDeclarationViewModel vm)
        {
            Event.SetExitAction(StatusChangeSinglePeriodDeclarationExitActionType.Continue);
            Event.UpdateEvent(vm);
        }
    }
}
