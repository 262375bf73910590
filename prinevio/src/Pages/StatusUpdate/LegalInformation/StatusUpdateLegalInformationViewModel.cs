/*
 * Runs the first step of the status update flow, which shows legal information and an optional
 * information block taken from the app configuration. Each time the page appears, a launch is
 * tracked. The Next command calls CheckAccess, which reads the current user's status info and
 * either opens a popup that ends at the home root or initializes the questions view model and
 * navigates to it. Configuration change events are turned into PropertyChanged notifications for
 * the information block bindings.
 */
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model;
using System.Threading.Tasks;
using NormeZo.Dialogs;
using prinevio.Sources.Res;
using System;
using System.Windows.Input;
using NormeZo.Utils.Commands;
using Xamarin.Essentials;
using System.ComponentModel;
using prinevio.Sources.Utils.Accessibility;
using prinevio.Sources.Pages.StatusUpdate.Questions;
using prinevio.Sources.Model.StatusUpdate;
using NormeZo.DI;
using SeldeTo.Core.ActionsManager;

namespace prinevio.Sources.Pages.StatusUpdate.LegalInformation
{
    public class StatusUpdateLegalInformationViewModel : StatusUpdateViewModelBase
    {
        private ExclusiveCommand _goBackCommand;
        private ExclusiveCommand _cancelCommand;
        private ExclusiveCommand _goToNextScreenCommand;
        private readonly IDialogManager _dialogManager;
        private readonly IAppConfiguration _appConfiguration;
        private readonly StatusUpdateLegalInformationPageTracker _tracker;
        /// <summary>
        /// The constructor subscribes to ConfigurationChanged, so the information block properties
        /// refresh whenever the shared configuration changes while this view model exists.
        /// </summary>
        public StatusUpdateLegalInformationViewModel(ISessionManager session, ILoginNavigationService navigationService,
                                                     IModalActionsManager modalActionsManager, IDialogManager dialogManager,
                                                     IUserStatusDeclarationModel userStatusDeclarationManager,
                                                     IAppConfiguration appConfiguration, StatusUpdateBasePageTracker baseTracker,
                                                     StatusUpdateLegalInformationPageTracker tracker)
            : base(session, navigationService, dialogManager, userStatusDeclarationManager, baseTracker, modalActionsManager)
        {
            _dialogManager = dialogManager;
            _appConfiguration = appConfiguration;
            _appConfiguration.ConfigurationChanged += HandleConfigurationChanged;
            _tracker = tracker;
        }

        /// <summary>
        /// ExpiryDate is computed from the session rather than stored, so it has to be raised here
        /// whenever the status info changes.
        /// </summary>
        protected override void UpdateScreenAfterStatusInfoChanged()
        {
            base.UpdateScreenAfterStatusInfoChanged();
            RaisePropertyChanged(() => ExpiryDate);
        }

        /// <summary>
        /// This runs on every appearance, so coming back to this page logs a new launch.
        /// </summary>
        public override void OnChildAppearing()
        {
            base.OnChildAppearing();
            SendEvent();
        }

        public override int CurrentStep => 1;

        /// <summary>
        /// This flow is the one with events (its validator provider keeps only the events validator).
        /// </summary>
        public bool IsWithEvents => true;

        public override string Title => AppResources.StatusUpdateLegalInformationHeader;

        public virtual void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        /// <summary>
        /// When there is no current user or no status info, this returns default(DateTime), which
        /// is 0001-01-01 00:00, rather than throwing.
        /// </summary>
        public DateTime ExpiryDate
        {
            get
            {
                if (Session.CurrentUser != null && Session.CurrentUser.StatusInfo != null)
                {
                    return Session.CurrentUser.StatusInfo.ExpiryDate;
                }
                return default(DateTime);
            }
        }

        /// <summary>
        /// The command is created on first read and then cached, so every binding shares one
        /// instance. The click is tracked before GoBack is awaited.
        /// </summary>
        public override ICommand GoBackCommand => _goBackCommand ?? (_goBackCommand = new ExclusiveCommand(async () =>
        {
            _tracker.GoBackClicked(this);
            await GoBack();
        }));

        /// <summary>
        /// This performs the same GoBack as the back command and differs only in the tracking key
        /// it logs.
        /// </summary>
        public ExclusiveCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new ExclusiveCommand(async () =>
        {
            _tracker.CancelClicked(this);
            await GoBack();
        }));

        /// <summary>
        /// Next never navigates directly; it always goes through CheckAccess first.
        /// </summary>
        public ExclusiveCommand GoToNextPageCommand => _goToNextScreenCommand ?? (_goToNextScreenCommand = new ExclusiveCommand(async () => await CheckAccess()));

        private async Task GoToNextPage()
        {
            // The questions view model is resolved and initialized before navigation. If the
            // container returns null, Init is skipped but navigation still happens.
            var statusUpdateQuestionsVM = DependencyResolver.Current.Resolve<StatusUpdateQuestionsViewModel>();
            statusUpdateQuestionsVM?.Init();
            _tracker.GoToNextPage(this);
            await NavigationService.NavigateTo(nameof(StatusUpdateQuestionsPage));
        }

        private async Task GoToHome()
        {
            await NavigationService.GoBackToRoot(true);
        }

        /// <summary>
        /// The branches are checked in order and the first match wins: update available, processed
        /// or done, closed, impossible, and otherwise straight to the questions. Every path that
        /// ends at home logs CancelClicked first.
        /// </summary>
        private async Task CheckAccess()
        {
            if (IsUpdateAvailable)
            {
                _tracker.EditStatusUpdatePopupShowed(this);
                // The status update date of the current user fills the placeholder in the
                // localized message.
                var message = string.Format(AppResources.PopupUpdateStatusUpdateMessage, Session.CurrentUser.StatusInfo.StatusUpdateDate);
                // A true result continues to the questions page, and false logs a cancel and
                // returns to the home root.
                var isShowStatus = await _dialogManager.ShowMessageAsync(message, AppResources.PopupUpdateStatusUpdateTitle, AppResources.PopupUpdateStatusUpdateOkButton, AppResources.PopupUpdateStatusUpdateHomeButton);
                if (isShowStatus)
                {
                    await GoToNextPage();
                }
                else
                {
                    _tracker.CancelClicked(this);
                    await GoToHome();
                }
            }
            else if (Session.CurrentUser.StatusInfo.IsUpdateProcessedOrDone())
            {
                // This popup has a single button and its result is ignored, so the user is sent
                // home once it closes.
                await _dialogManager.ShowMessageAsync(AppResources.PopupStatusUpdateDoneMessage,
                    AppResources.PopupStatusUpdateDoneTitle, AppResources.PopupStatusUpdateDoneHomeButton);
                _tracker.CancelClicked(this);
                await GoToHome();
            }
            else if (Session.CurrentUser.StatusInfo.IsUpdateClosed())
            {
                await _dialogManager.ShowMessageAsync(AppResources.PopupStatusUpdateCloseMessage,
                    AppResources.PopupStatusUpdateCloseTitle, AppResources.PopupStatusUpdateCloseHomeButton);
                _tracker.CancelClicked(this);
                await GoToHome();
            }
            else if (Session.CurrentUser.StatusInfo.IsUpdateImpossible())
            {
                await _dialogManager.ShowMessageAsync(AppResources.PopupStatusUpdateImpossibleMessage,
                    AppResources.PopupStatusUpdateImpossibleTitle, AppResources.PopupStatusUpdateImpossibleHomeButton);
                _tracker.CancelClicked(this);
                await GoToHome();
            }
            else
            {
                // No blocking state matched, so the user goes to the questions without seeing a
                // popup.
                await GoToNextPage();
            }

        }

        /// <summary>
        /// These wrappers, like CheckAccess, need a current user with non-null status info.
        /// </summary>
        public bool IsUpdateImpossible => Session.CurrentUser.StatusInfo.IsUpdateImpossible();

        public bool IsUpdateClosed => Session.CurrentUser.StatusInfo.IsUpdateClosed();

        public bool IsUpdateProcessedOrDone => Session.CurrentUser.StatusInfo.IsUpdateProcessedOrDone();

        /// <summary>
        /// The block is shown only when the open flag is set and the body is non-empty. An empty
        /// title does not hide it.
        /// </summary>
        public bool DisplayInformationBlock => _appConfiguration.IsActuInfoBlockOpen && !string.IsNullOrEmpty(_appConfiguration.ActuInfoBodyMessage);

        public string InformationBlockTitle => _appConfiguration.ActuInfoTitleMessage;

        public string InformationBlockText => _appConfiguration.ActuInfoBodyMessage;

        public string InformationBlockAccessibilityTitle => InformationBlockTitle.FormatAllAccessibility();

        public string InformationBlockAccessibilityText => InformationBlockText.FormatAllAccessibility();

        /// <summary>
        /// Each configuration property is mapped to the view model properties that depend on it. A
        /// body change also re-raises DisplayInformationBlock because visibility depends on the
        /// body being non-empty. A title change does not, since visibility ignores the title. Any
        /// other property name is ignored.
        /// </summary>
        void HandleConfigurationChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IAppConfiguration.IsActuInfoBlockOpen))
            {
                RaisePropertyChanged(() => DisplayInformationBlock);
            }
            else if (e.PropertyName == nameof(IAppConfiguration.ActuInfoTitleMessage))
            {
                RaisePropertyChanged(() => InformationBlockTitle);
                RaisePropertyChanged(() => InformationBlockAccessibilityTitle);
            }
            else if (e.PropertyName == nameof(IAppConfiguration.ActuInfoBodyMessage))
            {
                RaisePropertyChanged(() => InformationBlockText);
                RaisePropertyChanged(() => InformationBlockAccessibilityText);
                RaisePropertyChanged(() => DisplayInformationBlock);
            }
        }
    }
}
