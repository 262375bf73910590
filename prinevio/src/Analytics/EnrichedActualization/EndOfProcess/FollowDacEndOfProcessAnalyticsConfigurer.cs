/*
 * Listens for tracker keys from the confirmation, attachment, upload and suggestions pages, and
 * gathers their outcome into one shared end-of-process event that it tags once the flow is over.
 * Autofac calls Start on an IStartable when the container is built; Start creates the event and
 * registers every handler, so it must run before any key fires. Confirmation, attachment and
 * upload handlers record how the process ended and tag at once when the view model reports no
 * suggestions. Otherwise tagging waits for a suggestions-page key, which records the suggestion
 * outcome and then tags. The event is created once and reused, so values from earlier steps carry
 * into later tags.
 */
using System;
using Autofac;
using prinevio.Sources.Analytics.EnrichedActualization.EndOfProcess.Event;
using prinevio.Sources.Model.EnrichedActualization.Upload;
using prinevio.Sources.Pages.EnrichedActualization.Confirmation;
using prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using NormeZo.CrossDevice;

namespace prinevio.Sources.Analytics.EnrichedActualization.EndOfProcess
{
    public class FollowDacEndOfProcessAnalyticsConfigurer : IStartable
    {
        #region Fields

        private readonly IFollowAnalyticsFacade _followAnalytics;
        private readonly IDeviceService _deviceService;
        /// <summary>
        /// Called once, in Start. The three-argument constructor lets a caller supply any
        /// IEndOfProcessEvent; the short one uses EndOfProcessEvent.
        /// </summary>
        private readonly Func<IEndOfProcessEvent> _eventFactory;

        /// <summary>
        /// Null until Start runs. After that, every handler writes into this same instance.
        /// </summary>
        private IEndOfProcessEvent _event;

        #endregion

        #region Constructors

        public FollowDacEndOfProcessAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, IDeviceService deviceService)
            : this(followAnalytics, deviceService, () => new EndOfProcessEvent())
        {
        }

        public FollowDacEndOfProcessAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, IDeviceService deviceService, Func<IEndOfProcessEvent> eventFactory)
        {
            _followAnalytics = followAnalytics;
            _deviceService = deviceService;
            _eventFactory = eventFactory;
        }

        #endregion Constructors

        public void Start()
        {
            _event = _eventFactory();

            _followAnalytics.RegisterEvent<IDacConfirmationViewModel>("DacConfirmationPageTracker.validationDone", OnEndWithoutAttachment);
            _followAnalytics.RegisterEvent<IDacConfirmationViewModel>("DacConfirmationPageTracker.androidBackKey", OnGoBackFromConfirmation);
            // The next button only records the DAC type and does not tag. This way the type is
            // already set if the flow later ends on the attachment or upload pages, whose handlers
            // do not set it.
            _followAnalytics.RegisterEvent<IDacConfirmationViewModel>("DacConfirmationPageTracker.nextButtonClickedKey", UpdateDacType);

            _followAnalytics.RegisterEvent<IDacConfirmationAttachmentViewModel>("DacConfirmationAttachmentPageTracker.uploadLaterButtonClicked", OnEndByApplicationWithAttachment);
            _followAnalytics.RegisterEvent<IDacConfirmationAttachmentViewModel>("DacConfirmationAttachmentPageTracker.doneButtonClicked", OnEndByMailWithAttachment);

            _followAnalytics.RegisterEvent<IEnrichedActualizationAttachmentUploadModel>("DacUploadAttachmentTracker.endUpload", OnUploadEndButtonClicked);

            // Open and download actions count as leaving the app; the "later" and "close" actions
            // below count as staying in it.
            _followAnalytics.RegisterEvent("SuggestionsPageTracker.clickOpenClicked", OnSuggestionsLeavingApp);
            _followAnalytics.RegisterEvent("SuggestionsPageTracker.clickDownloadClicked", OnSuggestionsLeavingApp);
            _followAnalytics.RegisterEvent("SuggestionsPageTracker.laterOpenClicked", OnSuggestionsWithoutLeavingApp);
            _followAnalytics.RegisterEvent("SuggestionsPageTracker.laterDownloadClicked", OnSuggestionsWithoutLeavingApp);
            _followAnalytics.RegisterEvent("SuggestionsPageTracker.closeOpenClicked", OnSuggestionsWithoutLeavingApp);
            _followAnalytics.RegisterEvent("SuggestionsPageTracker.closeDownloadClicked", OnSuggestionsWithoutLeavingApp);
        }

        #region Behaviors

        internal void OnSuggestionsLeavingApp()
        {
            _event.SetActualizationEndType(ActualizationEndType.WithSuggestionsLeavingApp);
            // Tags with whatever process type and DAC type earlier handlers left in the shared
            // event, plus this suggestion outcome.
            TagEndOfProcessEvent();
        }

        internal void OnSuggestionsWithoutLeavingApp()
        {
            _event.SetActualizationEndType(ActualizationEndType.WithSuggestionsWithoutLeavingApp);
            TagEndOfProcessEvent();
        }

        internal void OnEndWithoutAttachment(IDacConfirmationViewModel viewModel)
        {
            _event.SetEndOfProcessType(EndOfProcessType.WithoutAttachment);
            // The DAC type is recorded before a possible immediate tag, so the tag carries the
            // type from this view model.
            UpdateDacType(viewModel);
            TagEventImmediatelyIfHasNoSuggestion(viewModel.HasSuggestions);
        }

        internal void OnGoBackFromConfirmation(IDacConfirmationViewModel viewModel)
        {
            // Going back counts as an attachment ending only when a supporting document exists.
            // For example, HasJustificatory true sends "finBackAvecJustif" and false sends
            // "finSansJustif".
            _event.SetEndOfProcessType(viewModel.HasJustificatory ? EndOfProcessType.WithAttachmentBack : EndOfProcessType.WithoutAttachment);
            UpdateDacType(viewModel);
            TagEventImmediatelyIfHasNoSuggestion(viewModel.HasSuggestions);
        }

        internal void UpdateDacType(IDacConfirmationViewModel viewModel)
        {
            // IsDacLight true gives Light ("Sans démarche"); false gives Full ("Avec démarche").
            _event.SetDacType(viewModel.Declaration.IsDacLight ? DacType.Light : DacType.Full);
        }

        internal void OnEndByApplicationWithAttachment(IDacConfirmationAttachmentViewModel viewModel)
        {
            _event.SetEndOfProcessType(EndOfProcessType.WithAttachmentAppTab);
            // Attachment and upload handlers leave the DAC type as set by the confirmation-page
            // handlers.
            TagEventImmediatelyIfHasNoSuggestion(viewModel.HasSuggestions);
        }

        internal void OnEndByMailWithAttachment(IDacConfirmationAttachmentViewModel viewModel)
        {
            _event.SetEndOfProcessType(EndOfProcessType.WithAttachmentMailTab);
            TagEventImmediatelyIfHasNoSuggestion(viewModel.HasSuggestions);
        }

        internal void OnUploadEndButtonClicked(IEnrichedActualizationAttachmentUploadModel model)
        {
            _event.SetEndOfProcessType(EndOfProcessType.Upload);
            TagEventImmediatelyIfHasNoSuggestion(model.HasSuggestions);
        }

        /// <summary>
        /// When suggestions exist, the tag is deferred to a suggestions-page handler; if none of
        /// those keys fires, this path sends nothing.
        /// </summary>
        private void TagEventImmediatelyIfHasNoSuggestion(bool hasSuggestions)
        {
            if (!hasSuggestions)
            {
                TagEndOfProcessEvent();
            }
        }

        private void TagEndOfProcessEvent()
        {
            // Application list refreshed just before each tag, so it reflects the device at
            // tagging time.
            _event.SetInstalledApplications(_deviceService);
            _followAnalytics.TagEvent(_event.AsEvent());
        }

        #endregion Behaviors
    }
}
