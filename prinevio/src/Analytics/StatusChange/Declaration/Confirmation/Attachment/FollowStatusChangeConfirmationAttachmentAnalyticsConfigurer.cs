/*
 * Connects the tracker events of the attachment confirmation page to the Follow analytics facade.
 * RegisterTracker binds one page-launch key and three click keys. On launch, the handler picks a
 * screen name from the kind of status change, tags that screen and tells the shared event to take
 * its matching name. Each click handler records one exit action on that same event. The event
 * object comes from a factory handed to the base class, so callers can supply their own.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Analytics.StatusChange.Declaration.Confirmation.Attachment.Event;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.Attachment;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Confirmation.Attachment
{
    public class FollowStatusChangeConfirmationAttachmentAnalyticsConfigurer : BaseEventAnalyticsConfigurer<
        IStatusChangeConfirmationAttachmentEvent>
    {
        /// <summary>
        /// General screen name given to the base class; the per-kind names below are set on page
        /// launch.
        /// </summary>
        public const string SCREEN = "Changement Confirmation Justificatifs";

        /// <summary>
        /// These screen names are capitalized differently from the event names in
        /// StatusChangeConfirmationAttachmentEvent and are kept as separate constants, so renaming
        /// one does not rename the other.
        /// </summary>
        public const string BACK_TO_WORK_CONFIRMATION_ATTACHMENT_SCREEN_NAME =
            "Changement Reprise activité 3/3 Justificatifs";

        public const string RETIREMENT_CONFIRMATION_ATTACHMENT_SCREEN_NAME = "Changement Retraite 3/3 Justificatifs";
        public const string INTERNSHIP_CONFIRMATION_ATTACHMENT_SCREEN_NAME = "Changement Stage Justificatifs";
        public const string SICK_LEAVE_CONFIRMATION_ATTACHMENT_SCREEN_NAME = "Changement Maladie 3/3 Justificatifs";

        /// <summary>
        /// Default wiring builds a new StatusChangeConfirmationAttachmentEvent for the factory; the
        /// second constructor takes any other factory.
        /// </summary>
        public FollowStatusChangeConfirmationAttachmentAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics)
            : this(followAnalytics, () => new StatusChangeConfirmationAttachmentEvent())
        {
        }

        public FollowStatusChangeConfirmationAttachmentAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics,
            Func<IStatusChangeConfirmationAttachmentEvent> eventFactory) : base(followAnalytics, eventFactory, SCREEN)
        {
        }

        /// <summary>
        /// Each key string has to match the string the page tracker raises. The launch, later and
        /// now keys are also registered by the Xiti configurer, so renaming one here without
        /// changing it there splits the two providers.
        /// </summary>
        protected override void RegisterTracker()
        {
            FollowAnalytics
                .RegisterScreen<StatusChangeConfirmationAttachmentViewModel>(
                    "StatusChangeConfirmationAttachmentPageTracker.pageLaunched",
                    OnPageLaunched);

            FollowAnalytics
                .RegisterEvent(
                    "StatusChangeConfirmationAttachmentPageTracker.goBackClicked",
                    OnBackClicked);

            FollowAnalytics
                .RegisterEvent(
                    "StatusChangeConfirmationAttachmentPageTracker.uploadLaterButtonClicked",
                    OnUploadLaterClicked);

            FollowAnalytics
                .RegisterEvent(
                    "StatusChangeConfirmationAttachmentPageTracker.uploadNowButtonClicked",
                    OnUploadNowClicked);
        }

        internal void OnPageLaunched(StatusChangeConfirmationAttachmentViewModel vm)
        {
            if (vm.StatusChange != null)
            {
                // Stays empty when the subtype matches none of the four cases below, which makes
                // the guard further down skip all tagging.
                var screenName = string.Empty;

                switch (vm.StatusChange)
                {
                    case ReturnToWorkStatusChangeData _:
                        screenName = BACK_TO_WORK_CONFIRMATION_ATTACHMENT_SCREEN_NAME;
                        break;

                    case RetirementDepartureStatusChangeData _:
                        screenName = RETIREMENT_CONFIRMATION_ATTACHMENT_SCREEN_NAME;
                        break;

                    case TrainingDepartureStatusChangeData _:
                        screenName = INTERNSHIP_CONFIRMATION_ATTACHMENT_SCREEN_NAME;
                        break;

                    case SickLeaveStatusChangeData _:
                        screenName = SICK_LEAVE_CONFIRMATION_ATTACHMENT_SCREEN_NAME;
                        break;
                }

                // Tagging only happens for a recognized kind. For example, a return-to-work change
                // sets and tags the return-to-work screen name, and then the event switches to its
                // own return-to-work name. An unrecognized kind leaves both the screen and the
                // event untouched.
                if (!string.IsNullOrWhiteSpace(screenName))
                {
                    EventScreenName = screenName;
                    FollowAnalytics.TagScreen(screenName);
                    Event.InitializeEvent(vm);
                }
            }
        }

        /// <summary>
        /// Back, Later and Now each have a label in the event's ExitActionMapper, so every click
        /// handled here maps to a reported label.
        /// </summary>
        internal void OnBackClicked()
        {
            Event.SetExitAction(StatusChangeConfirmationAttachmentExitActionType.Back);
        }

        internal void OnUploadLaterClicked()
        {
            Event.SetExitAction(StatusChangeConfirmationAttachmentExitActionType.Later);
        }

        internal void OnUploadNowClicked()
        {
            Event.SetExitAction(StatusChangeConfirmationAttachmentExitActionType.Now);
        }
    }
}
