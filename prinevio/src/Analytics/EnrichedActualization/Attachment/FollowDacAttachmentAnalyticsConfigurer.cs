/*
 * Connects the tracker names of the attachment confirmation page to handlers that fill in one
 * event object held by the base class. When the page launches, the handler tags the screen and
 * seeds the event with both the view model and the declaration. Each of the four button handlers
 * then refreshes the event from the view model before it records which exit action left the page.
 * Of the two constructors, one takes a factory for any IAttachmentEvent implementation, and the
 * other always builds an AttachmentEvent.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using NormeZo.Utils;
using prinevio.Sources.Analytics.EnrichedActualization.Attachment.Event;
using prinevio.Sources.Pages;
using prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment;

namespace prinevio.Sources.Analytics.EnrichedActualization.Attachment
{
    public class FollowDacAttachmentAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IAttachmentEvent>
    {
        /// <summary>
        /// Passed to the base constructor and reused by OnPageLaunched's TagScreen, so the
        /// registered screen and the tagged screen carry the same label.
        /// </summary>
        internal const string ATTACHMENT_SCREEN = "DAC Confirmation Justificatifs";

        public FollowDacAttachmentAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, Func<IAttachmentEvent> eventFactory)
            : base(followAnalytics, eventFactory, ATTACHMENT_SCREEN)
        {
        }

        public FollowDacAttachmentAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics)
            : base(followAnalytics, () => new AttachmentEvent(), ATTACHMENT_SCREEN)
        {
        }

        protected override void RegisterTracker()
        {
            // Only the screen registration delivers the declaration along with the view model; the
            // four click registrations deliver just the view model.
            FollowAnalytics.RegisterScreen<IDacConfirmationAttachmentViewModel, IEnrichedActualizationDeclaration>("DacConfirmationAttachmentPageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent<IDacConfirmationAttachmentViewModel>("DacConfirmationAttachmentPageTracker.goBackClicked", OnGoBackClicked);
            FollowAnalytics.RegisterEvent<IDacConfirmationAttachmentViewModel>("DacConfirmationAttachmentPageTracker.uploadLaterButtonClicked", OnUploadLaterClicked);
            FollowAnalytics.RegisterEvent<IDacConfirmationAttachmentViewModel>("DacConfirmationAttachmentPageTracker.uploadNowButtonClicked", OnUploadNowClicked);
            FollowAnalytics.RegisterEvent<IDacConfirmationAttachmentViewModel>("DacConfirmationAttachmentPageTracker.doneButtonClicked", OnCompleteClicked);
        }

        /// <summary>
        /// The click handlers below never receive the declaration, so any declaration data in the
        /// event can only come from this InitializeEvent call.
        /// </summary>
        internal void OnPageLaunched(IPeViewModelBase viewModel, IEnrichedActualizationDeclaration declaration)
        {
            FollowAnalytics.TagScreen(ATTACHMENT_SCREEN);
            Event.InitializeEvent(viewModel, declaration);
        }

        internal void OnGoBackClicked(IDacConfirmationAttachmentViewModel viewModel)
        {
            // The event is refreshed before the exit action is set, so the recorded page state and
            // the exit choice come from the same click.
            UpdateEvent(viewModel);
            Event.SetExitAction(AttachmentExitActionType.Back);
        }

        internal void OnUploadLaterClicked(IDacConfirmationAttachmentViewModel viewModel)
        {
            UpdateEvent(viewModel);
            Event.SetExitAction(AttachmentExitActionType.UploadLater);
        }

        internal void OnUploadNowClicked(IDacConfirmationAttachmentViewModel viewModel)
        {
            UpdateEvent(viewModel);
            Event.SetExitAction(AttachmentExitActionType.UploadNow);
        }

        internal void OnCompleteClicked(IDacConfirmationAttachmentViewModel viewModel)
        {
            UpdateEvent(viewModel);
            Event.SetExitAction(AttachmentExitActionType.Complete);
        }

        /// <summary>
        /// This is the single path by which all four click handlers push the view model into the
        /// event.
        /// </summary>
        private void UpdateEvent(IDacConfirmationAttachmentViewModel viewModel)
        {
            Event.UpdateEvent(viewModel);
        }
    }
}
