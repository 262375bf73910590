/*
 * View model for step 3 of the status update flow, exposing the current user's status expiry date
 * and a list of incoherence errors. Both are refreshed for binding when the page appears or status
 * info changes. Every user action notifies the tracker first, then navigates back to the questions
 * page, submits the status update, or runs the base back navigation.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Dialogs;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.StatusUpdate.Incoherence
{
    using SeldeTo.Core.ActionsManager;
    using System.Threading.Tasks;
    using Res;
    using prinevio.Sources.Utils;
    using prinevio.Sources.Utils.Accessibility;

    public class StatusUpdateIncoherenceViewModel : StatusUpdateViewModelBase
    {
        /// <summary>
        /// Stays null until assigned through IncoherenceErrors.
        /// </summary>
        private List<String> _incoherenceErrors;

        private readonly StatusUpdateIncoherencePageTracker _tracker;

        public StatusUpdateIncoherenceViewModel(ISessionManager session,
                                                ILoginNavigationService navigationService,
                                                IDialogManager dialogService,
                                                IUserStatusDeclarationModel userStatusDeclarationManager,
                                                StatusUpdateIncoherencePageTracker tracker,
                                                IModalActionsManager modalActionsManager,
                                                StatusUpdateBasePageTracker baseTracker
                                                ) : base(session, navigationService, dialogService, userStatusDeclarationManager, baseTracker, modalActionsManager)
        {
            _tracker = tracker;
        }


        protected override void UpdateScreenAfterStatusInfoChanged()
        {
            base.UpdateScreenAfterStatusInfoChanged();

            // ExpiryDate is computed from the session, so its binding must be told explicitly that
            // the status info changed.
            RaisePropertyChanged(() => ExpiryDate);
        }

        public override void OnChildAppearing()
        {
            // Order matters: base appearance logic, then binding refresh, then one screen view per
            // appearance.
            base.OnAppearing();
            RefreshScreen();
            SendAnalyticsPageEvent();
        }

        private void SendAnalyticsPageEvent()
        {
            _tracker.PageLaunched(this);
        }

        public DateTime ExpiryDate
        {
            // Falls back to default(DateTime), i.e. DateTime.MinValue, when there is no current
            // user or status info.
            get { return Session.CurrentUser?.StatusInfo?.ExpiryDate ?? default(DateTime); }
        }

        public override String Title { get { return AppResources.StatusUpdateIncoherenceTitle; } }

        private ExclusiveCommand _editCommand;
        /// <summary>
        /// Created on first access and cached. The tracker is notified before returning to the page
        /// named "StatusUpdateQuestionsPage".
        /// </summary>
        public ExclusiveCommand EditCommand => _editCommand ?? (_editCommand = new ExclusiveCommand(async () =>
        {
            _tracker.EditButtonClicked(this);

            await this.NavigationService.GoBack("StatusUpdateQuestionsPage", true);
        },
            "default"));

        private ExclusiveCommand _statusUpdateCommand;
        public ExclusiveCommand StatusUpdateCommand => _statusUpdateCommand ?? (_statusUpdateCommand = new ExclusiveCommand(async () =>
        {
            // Logged before the update call, so the click is recorded even if the update fails.
            _tracker.ConfirmButtonClicked(this);

            await CallStatusUpdate(true);
        },
            "default"));

        public override Task GoBack()
        {
            // Logged before the base navigation, whose task is returned so callers can await it.
            _tracker.GoBackClicked(this);

            return base.GoBack();
        }

        public void RefreshScreen()
        {
            // Re-raises both properties so bindings re-read values that changed without passing
            // through a setter.
            this.RaisePropertyChanged(() => ExpiryDate);
            this.RaisePropertyChanged(() => IncoherenceErrors);
        }

        public List<String> IncoherenceErrors
        {
            get { return _incoherenceErrors; }
            set
            {
                _incoherenceErrors = value;
                // Raises on every assignment, even when the same list is assigned again.
                RaisePropertyChanged(() => IncoherenceErrors);
            }
        }

        public override int CurrentStep
        {
            // Fixed position of this page within the flow.
            get { return 3; }
        }

        public string StatusUpdateIncoherenceMessage => AppResources.StatusUpdateIncoherenceMessage;
        /// <summary>
        /// Same resource text as above, passed through FormatKeyForAccessible for screen readers.
        /// </summary>
        public string StatusUpdateIncoherenceAccessibilityMessage => AppResources.StatusUpdateIncoherenceMessage.FormatKeyForAccessible();
    }
}
