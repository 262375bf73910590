using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.StatusUpdate.EndOfProcess.Event;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment;
using prinevio.Sources.Pages.StatusUpdate.Confirmation.Commons;
using prinevio.Sources.Pages.Upload.Confirmation;
using prinevio.Sources.Services.Pages.Features;
using prinevio.Sources.Services.StatusUpdate.Commons;
using prinevio.Sources.Services.Upload;
using System;
using Autofac;
using NormeZo.CrossDevice;

namespace prinevio.Sources.Analytics.StatusUpdate.EndOfProcess
{
    /// <summary>
    /// Follow event configurer for StatusUpdate end of process.
    /// </summary>
    public class FollowStatusUpdateEndAnalyticsConfigurer : IStartable
    {
        private readonly IFollowAnalyticsFacade _followAnalytics;
        private readonly IDeviceService _deviceService;
        private readonly IStatusUpdateConfigurationManager _statusUpdateConfigurationManager;
        private readonly IUserStatusDeclarationModel _userStatusDeclarationModel;
        private readonly IUploadFlowStateManager _uploadFlowStateManager;
        private readonly ISessionManager _sessionManager;
        private readonly Func<IEndOfProcessEvent> _eventFactory;

        /// <summary>
        /// Null until the questions page is first launched; until then every end handler tags
        /// nothing. One instance is reused across end events, so each new launch replaces it and
        /// drops any state from the previous run.
        /// </summary>
        private IEndOfProcessEvent _event;

        /// <summary>
        /// Creates a new <see cref="FollowStatusUpdateEndAnalyticsConfigurer"/>
        /// </summary>
        /// <param name="followAnalytics">The follow analytics (supports MVVM) lib.</param>
        /// <param name="deviceService">The device service.</param>
        /// <param name="statusUpdateConfigurationManager">The StatusUpdate configuration manager.</param>
        /// <param name="userStatusDeclarationModel">The UserStatusDeclarationModel.</param>
        /// <param name="uploadFlowStateManager">The upload flow state manager.</param>
        /// <param name="sessionManager">The session manager.</param>
        public FollowStatusUpdateEndAnalyticsConfigurer(
            IFollowAnalyticsFacade followAnalytics,
            IDeviceService deviceService,
            IStatusUpdateConfigurationManager statusUpdateConfigurationManager,
            IUserStatusDeclarationModel userStatusDeclarationModel,
            IUploadFlowStateManager uploadFlowStateManager,
            ISessionManager sessionManager)
            : this(
                followAnalytics,
                deviceService,
                statusUpdateConfigurationManager,
                userStatusDeclarationModel,
                uploadFlowStateManager,
                sessionManager,
                () => new EndOfProcessEvent())
        {
        }

        /// <summary>
        /// Creates a new <see cref="FollowStatusUpdateEndAnalyticsConfigurer"/>
        /// </summary>
        /// <param name="followAnalytics">The follow analytics (supports MVVM) lib.</param>
        /// <param name="deviceService">The device service.</param>
        /// <param name="statusUpdateConfigurationManager">The StatusUpdate configuration manager.</param>
        /// <param name="userStatusDeclarationModel">The UserStatusDeclarationModel.</param>
        /// <param name="uploadFlowStateManager">The upload flow state manager.</param>
        /// <param name="sessionManager">The session manager.</param>
        /// <param name="eventFactory">The EndOfProcess event factory.</param>
        public FollowStatusUpdateEndAnalyticsConfigurer(
            IFollowAnalyticsFacade followAnalytics,
            IDeviceService deviceService,
            IStatusUpdateConfigurationManager statusUpdateConfigurationManager,
            IUserStatusDeclarationModel userStatusDeclarationModel,
            IUploadFlowStateManager uploadFlowStateManager,
            ISessionManager sessionManager,
            Func<IEndOfProcessEvent> eventFactory)
        {
            _followAnalytics = followAnalytics;
            _deviceService = deviceService;
            _statusUpdateConfigurationManager = statusUpdateConfigurationManager;
            _userStatusDeclarationModel = userStatusDeclarationModel;
            _uploadFlowStateManager = uploadFlowStateManager;
            _sessionManager = sessionManager;
            _eventFactory = eventFactory;
        }

        /// <inheritdoc />
        public void Start()
        {
            // Screen registration only resets the event; the end-of-process event is tagged later
            // by one of the handlers below, so a run with no launch tags nothing.
            _followAnalytics.RegisterScreen("StatusUpdateQuestionsPageTracker.pageLaunched", OnStatusUpdateStart);

            // Each exit path is bound to its own tracker event so the reported type shows how the
            // user left the flow.
            _followAnalytics.RegisterEvent<IStatusUpdateConfirmationCommonsViewModel>(
                "StatusUpdateConfirmationCommonsPageTracker.endButtonClicked", OnEndWithoutJustificatory);

            _followAnalytics.RegisterEvent<IStatusUpdateConfirmationCommonsViewModel>(
                "StatusUpdateConfirmationCommonsPageTracker.goBack", OnGoBackConfirmation);

            _followAnalytics.RegisterEvent<IStatusUpdateConfirmationAttachmentViewModel>(
                "StatusUpdateConfirmationAttachmentPageTracker.doneButtonClicked", OnEndByPostWithJustificatory);

            _followAnalytics.RegisterEvent<IStatusUpdateConfirmationAttachmentViewModel>(
                "StatusUpdateConfirmationAttachmentPageTracker.uploadLaterButtonClicked", OnEndByAppWithJustificatory);

            _followAnalytics.RegisterEvent<IUploadConfirmationViewModel>(
                "UploadConfirmationPageTracker.endButtonClicked", OnEndOfUpload);
        }

        /// <summary>
        /// Handles the start of the configured flow.
        /// </summary>
        internal void OnStatusUpdateStart()
        {
            // A fresh event per launch, so activities and type from an earlier run never leak into
            // this one.
            _event = _eventFactory();
            // Reads the edit-or-first-entry state and regional office now, at launch, because the
            // end handlers only refresh the declaration and installed apps.
            _event.Initialize(_sessionManager.CurrentUser);
        }

        /// <summary>
        /// Handles the end of the process when there's no justificatory choice.
        /// </summary>
        /// <param name="vm">The confirmation vm.</param>
        internal void OnEndWithoutJustificatory(IStatusUpdateConfirmationCommonsViewModel vm)
        {
            TagEventStatusUpdateEnd(EndOfProcessType.WithoutAttachment);
        }

        /// <summary>
        /// Handles the end of the confirmation page.
        /// </summary>
        /// <param name="vm">The confirmation vm.</param>
        internal void OnGoBackConfirmation(IStatusUpdateConfirmationCommonsViewModel vm)
        {
            // Going back from the confirmation counts as an end too; with a justificatory it is
            // reported as leaving after attachments were required, otherwise as a plain end
            // without attachment.
            TagEventStatusUpdateEnd(vm.HasJustificatory
                ? EndOfProcessType.WithAttachmentBack
                : EndOfProcessType.WithoutAttachment);
        }

        /// <summary>
        /// Handles the end of the process ending by post.
        /// </summary>
        /// <param name="vm">The confirmation vm.</param>
        internal void OnEndByPostWithJustificatory(IStatusUpdateConfirmationAttachmentViewModel vm)
        {
            TagEventStatusUpdateEnd(EndOfProcessType.WithAttachmentMailTab);
        }

        /// <summary>
        /// Handles the end of the process ending by app.
        /// </summary>
        /// <param name="vm">The confirmation vm.</param>
        internal void OnEndByAppWithJustificatory(IStatusUpdateConfirmationAttachmentViewModel vm)
        {
            TagEventStatusUpdateEnd(EndOfProcessType.WithAttachmentsAppTab);
        }

        /// <summary>
        /// Handles the end of the upload flow.
        /// </summary>
        /// <param name="vm">The UploadConfirmationViewModel.</param>
        internal void OnEndOfUpload(IUploadConfirmationViewModel vm)
        {
            // The upload confirmation page is shared with other features; only uploads started
            // from the status update count as its end.
            if (_uploadFlowStateManager.Context.FeatureSource == Features.STATUS_UPDATE)
            {
                TagEventStatusUpdateEnd(EndOfProcessType.Upload);
            }
        }

        private void TagEventStatusUpdateEnd(EndOfProcessType type)
        {
            // Skipped when no launch has been seen, and whenever the DAC flow can start, so those
            // runs produce no end event.
            if (_event != null && !_statusUpdateConfigurationManager.CanStartDacFlow())
            {
                // Declaration and installed apps are re-read at tag time so several end events in
                // one run each carry the current answers.
                _event.Update(_userStatusDeclarationModel.CurrentDeclaration, _deviceService);
                _event.SetType(type);
                FollowAnalyticsEvent followEvent = _event.AsEvent();
                _followAnalytics.TagEvent(followEvent);
            }
        }
    }
}
