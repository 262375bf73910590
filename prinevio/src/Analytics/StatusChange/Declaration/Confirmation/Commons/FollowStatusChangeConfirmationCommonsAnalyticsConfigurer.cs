/*
 * Connects the tracker events of the common confirmation page to the Follow analytics facade.
 * RegisterTracker binds a page-launch key and three click keys: back, end and upload attachment.
 * On launch, the kind of status change picks one of six screen names. When one is found, it is
 * stored as the event's screen name and tagged, and the event renames itself from the same view
 * model. Each click only records an exit action on the event built by the factory given to the
 * base class.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Analytics.StatusChange.Declaration.Confirmation.Commons.Event;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.Commons;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Confirmation.Commons
{
    public class FollowStatusChangeConfirmationCommonsAnalyticsConfigurer : BaseEventAnalyticsConfigurer<
        IStatusChangeConfirmationCommonsEvent>
    {
        /// <summary>
        /// General screen name given to the base class; the per-kind names below are set on page
        /// launch.
        /// </summary>
        public const string SCREEN = "Changement Confirmation";
        /// <summary>
        /// These are capitalized differently from the matching event names in
        /// StatusChangeConfirmationCommonsEvent and are kept separate from them.
        /// </summary>
        public const string ABSENCE_CONFIRMATION_SCREEN_NAME = "Changement Absence 4/4";
        public const string BACK_TO_WORK_CONFIRMATION_SCREEN_NAME = "Changement Reprise activité 3/3";
        public const string RETIREMENT_CONFIRMATION_SCREEN_NAME = "Changement Retraite 3/3";
        public const string INTERNSHIP_CONFIRMATION_SCREEN_NAME = "Changement Stage";
        public const string SICK_LEAVE_CONFIRMATION_SCREEN_NAME = "Changement Maladie 3/3";
        public const string BIRTH_LEAVE_CONFIRMATION_SCREEN_NAME = "Changement Maternité 3/3";

        /// <summary>
        /// Default wiring builds a new StatusChangeConfirmationCommonsEvent; the second constructor
        /// lets callers supply another factory.
        /// </summary>
        public FollowStatusChangeConfirmationCommonsAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics)
            : this(followAnalytics, () => new StatusChangeConfirmationCommonsEvent())
        {
        }

        public FollowStatusChangeConfirmationCommonsAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics,
            Func<IStatusChangeConfirmationCommonsEvent> eventFactory) : base(followAnalytics, eventFactory, SCREEN)
        {
        }

        /// <summary>
        /// Each key must match the string raised by the page tracker. The page-launch key is also
        /// registered by the Xiti configurer for this page.
        /// </summary>
        protected override void RegisterTracker()
        {
            FollowAnalytics
                .RegisterScreen<StatusChangeConfirmationCommonsViewModel>(
                    "StatusChangeConfirmationCommonsPageTracker.pageLaunched",
                    OnPageLaunched);

            FollowAnalytics
                .RegisterEvent(
                    "StatusChangeConfirmationCommonsPageTracker.goBackClicked",
                    OnBackClicked);

            FollowAnalytics
                .RegisterEvent(
                    "StatusChangeConfirmationCommonsPageTracker.endClicked",
                    OnEndClicked);

            FollowAnalytics
                .RegisterEvent(
                    "StatusChangeConfirmationCommonsPageTracker.uploadAttachmentClicked",
                    OnUploadAttachmentClicked);
        }

        internal void OnPageLaunched(StatusChangeConfirmationCommonsViewModel vm)
        {
            if (vm.StatusChange != null)
            {
                // Stays empty for a subtype without a case, which makes the guard below skip all
                // tagging and leaves the event name as it was.
                var screenName = string.Empty;

                switch (vm.StatusChange)
                {
                    case AbsenceStatusChangeData _:
                        screenName = ABSENCE_CONFIRMATION_SCREEN_NAME;
                        break;

                    case ReturnToWorkStatusChangeData _:
                        screenName = BACK_TO_WORK_CONFIRMATION_SCREEN_NAME;
                        break;

                    case RetirementDepartureStatusChangeData _:
                        screenName = RETIREMENT_CONFIRMATION_SCREEN_NAME;
                        break;

                    case TrainingDepartureStatusChangeData _:
                        screenName = INTERNSHIP_CONFIRMATION_SCREEN_NAME;
                        break;

                    case SickLeaveStatusChangeData _:
                        screenName = SICK_LEAVE_CONFIRMATION_SCREEN_NAME;
                        break;

                    case MaternityLeaveStatusChangeData _:
                        screenName = BIRTH_LEAVE_CONFIRMATION_SCREEN_NAME;
                        break;
                }

                // For example, an absence change sets and tags the "Changement Absence 4/4" screen
                // name, and then InitializeEvent picks the absence event name from the same
                // subtype.
                if (!string.IsNullOrWhiteSpace(screenName))
                {
                    EventScreenName = screenName;
                    FollowAnalytics.TagScreen(screenName);
                    Event.InitializeEvent(vm);
                }
            }
        }

        /// <summary>
        /// These three handlers cover the page's exits, and each enum value used here has a label
        /// in the event's ExitActionMapper.
        /// </summary>
        internal void OnBackClicked()
        {
            Event.SetExitAction(StatusChangeConfirmationCommonsExitActionType.Back);
        }

        internal void OnEndClicked()
        {
            Event.SetExitAction(StatusChangeConfirmationCommonsExitActionType.End);
        }

        internal void OnUploadAttachmentClicked()
        {
            Event.SetExitAction(StatusChangeConfirmationCommonsExitActionType.UploadAttachment);
        }
    }
}
