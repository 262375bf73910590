/*
 * Shows a status-update attachment step and reports analytics around it. The view model wraps the
 * base view model's back navigation and appearance handling, calling its tracker first and then
 * the base logic. The tracker sends a fixed key through an analytics proxy, with the view model
 * itself as the payload. The view model also exposes the declaration model's current confirmation
 * data.
 */
using System.Threading.Tasks;
using prinevio.Sources.Res;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Dialogs;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Model.StatusUpdate;
using SeldeTo.Core.ActionsManager;

namespace prinevio.Sources.Pages.StatusUpdate.Attachment
{
    public class StatusUpdateAttachmentPageTracker
    {
        /// <summary>
        /// Reported as a screen view, while the go-back key is reported as an event.
        /// </summary>
        public const string PageLaunchedKey = "StatusUpdateAttachmentPageTracker.pageLaunched";
        public const string GoBackKey = "StatusUpdateAttachmentPageTracker.goBack";

        private readonly SeldeTo.Analytics.IAnalyticsProxy _proxy;

        public StatusUpdateAttachmentPageTracker(SeldeTo.Analytics.IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// These methods are virtual, so a subclass can replace or suppress the reporting.
        /// </summary>
        public virtual void PageLaunched(StatusUpdateAttachmentViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void GoBackClicked(StatusUpdateAttachmentViewModel vm)
        {
            _proxy.Event(GoBackKey, vm);
        }
    }

    public class StatusUpdateAttachmentViewModel : StatusUpdateViewModelBase
    {
        private readonly StatusUpdateAttachmentPageTracker _tracker;

        public StatusUpdateAttachmentViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IDialogManager dialogManager,
            IUserStatusDeclarationModel userStatusDeclarationManager,
            IModalActionsManager modalActionsManager, 
            StatusUpdateBasePageTracker baseTracker,
            StatusUpdateAttachmentPageTracker tracker)
            : base(session, navigationService, dialogManager, userStatusDeclarationManager, baseTracker, modalActionsManager)
        {
            _tracker = tracker;
        }

        public override Task GoBack()
        {
            // The event is recorded before base navigation runs, so it is sent even if the
            // returned task later fails.
            _tracker.GoBackClicked(this);
            return base.GoBack();
        }

        public override void OnAppearing()
        {
            _tracker.PageLaunched(this);
            base.OnAppearing();
        }

        /// <summary>
        /// These overrides fix this page at step 0 with no title.
        /// </summary>
        public override int CurrentStep => 0;
        public override string Title => null;
        /// <summary>
        /// This is read through the model on each access, so it reflects whichever confirmation is
        /// current and nothing is cached here.
        /// </summary>
        public StatusUpdateConfirmationData StatusUpdateConfirmation => UserStatusDeclarationManager.CurrentDeclarationConfirmation.Data;
        public string IntroductionText => AppResources.StatusUpdateAttachmentNeededLabel;
    }
}
