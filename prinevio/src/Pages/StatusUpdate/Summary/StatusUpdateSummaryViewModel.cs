/*
 * View model for step 3 of the status update flow, the summary page. Its flags and dates are
 * computed on every read from the current declaration and the session user. The screen therefore
 * updates only when property-changed notifications are raised: in RefreshScreen on appearing, and
 * in the overrides after user info or login changes. The edit command logs the click and navigates
 * back. The status update command logs the click and runs the base class's CallStatusUpdate.
 */
using System;
using System.Threading.Tasks;
using NormeZo.Dialogs;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Model.Session;
using NormeZo.Utils.Commands;
using prinevio.Sources.Model.StatusUpdate;
using SeldeTo.Core.ActionsManager;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Utils.Accessibility;
using System.Collections.Generic;

namespace prinevio.Sources.Pages.StatusUpdate.Summary
{
    public class StatusUpdateSummaryViewModel : StatusUpdateViewModelBase
    {
        private readonly StatusUpdateSummaryPageTracker _tracker;
        /// <summary>
        /// Both commands are created on first read and cached, so every binding gets the same
        /// instance.
        /// </summary>
        private ExclusiveCommand _editCommand;
        private ExclusiveCommand _statusUpdateCommand;
        public StatusUpdateSummaryViewModel(ISessionManager session,
                                            ILoginNavigationService navigationService,
                                            IDialogManager dialogManager,
                                            IUserStatusDeclarationModel userStatusDeclarationManager,
                                            StatusUpdateSummaryPageTracker tracker,
                                            IModalActionsManager modalActionsManager,
                                            StatusUpdateBasePageTracker baseTracker)
            : base(session, navigationService, dialogManager, userStatusDeclarationManager, baseTracker, modalActionsManager)
        {
            _tracker = tracker;
        }

        void SendEventWithIndicatorsPage()
        {
            _tracker.PageLaunched(this);
        }

        public IUserStatusDeclaration CurrentDeclaration => UserStatusDeclarationManager.CurrentDeclaration;

        /// <summary>
        /// Re-raises the two properties that depend on UserInfo once the base handling has run.
        /// </summary>
        protected override void UpdateScreenAfterUserInfoChanged()
        {
            base.UpdateScreenAfterUserInfoChanged();
            RaisePropertyChanged(() => IsAFemale);
            RaisePropertyChanged(() => IsPeriodicShowbizWorker);
        }

        /// <summary>
        /// A login change affects the session validity check, so IsPeriodicShowbizWorker is raised
        /// again.
        /// </summary>
        protected override void UpdateScreenAfterLoginChanged()
        {
            base.UpdateScreenAfterLoginChanged();
            RaisePropertyChanged(() => IsPeriodicShowbizWorker);
        }

        public override int CurrentStep => 3;

        public override string Title => AppResources.StatusUpdateSummaryTitle;

        /// <summary>
        /// The order is base appearing first, then a refresh of bound values, then the
        /// page-launched analytics event.
        /// </summary>
        public override void OnChildAppearing()
        {
            base.OnAppearing();
            RefreshScreen();
            SendEventWithIndicatorsPage();
        }

        /// <summary>
        /// Falls back to default(DateTime), which is DateTime.MinValue, when there is no user or no
        /// status info.
        /// </summary>
        public DateTime ExpiryDate => Session.CurrentUser != null && Session.CurrentUser.StatusInfo != null ? Session.CurrentUser.StatusInfo.ExpiryDate : default;

        public override Task GoBack()
        {
            _tracker.GoBackClicked(this);
            return base.GoBack();
        }

        /// <summary>
        /// The click is logged before navigation, so it is recorded even if navigating back fails.
        /// </summary>
        public ExclusiveCommand EditCommand => _editCommand ?? (_editCommand = new ExclusiveCommand(async () =>
        {
            _tracker.EditClicked(this);
            await NavigationService.GoBack(true);
        }));

        public ExclusiveCommand StatusUpdateCommand => _statusUpdateCommand ?? (_statusUpdateCommand = new ExclusiveCommand(async () =>
        {
            _tracker.GoToNextPage(this);
            await CallStatusUpdate();
        }));

        /// <summary>
        /// True only when the Training answer is exactly NO. Any other AnswerState yields false.
        /// </summary>
        public bool ShowLookingForAJobQuestion => ((IStatusStatement)UserStatusDeclarationManager.CurrentDeclaration.Training).Answer == AnswerState.NO;
        /// <summary>
        /// Both user flags are false unless the session is valid and UserInfo is present.
        /// </summary>
        public bool IsAFemale => Session.IsSessionValid() && Session.CurrentUser?.UserInfo != null ? Session.CurrentUser.UserInfo.IsAFemale() : false;
        public bool IsPeriodicShowbizWorker => Session.IsSessionValid() && Session.CurrentUser?.UserInfo != null ? Session.CurrentUser.UserInfo.IsPeriodicShowbizWorker : false;
        /// <summary>
        /// Visible once the question has been answered either way, whether YES or NO. It is hidden
        /// only while the answer is NOT_ANSWERED.
        /// </summary>
        public bool IsVisibleLookingForAJobStatement => ((IStatusStatement)UserStatusDeclarationManager.CurrentDeclaration.LookingForAJob).Answer != AnswerState.NOT_ANSWERED;
        public bool IsVisibleInternshipPeriodStatement => ((IStatusStatement)UserStatusDeclarationManager.CurrentDeclaration.InternshipPeriod).Answer != AnswerState.NOT_ANSWERED;

        /// <summary>
        /// Joins the subtitle with the period text formatted with ExpiryDate. It is rebuilt on
        /// every read, so it follows ExpiryDate.
        /// </summary>
        public string AccessibilitySubTitle =>
            new List<string>
            {
                AppResources.StatusUpdateSummarySubTitle,
                string.Format(AppResources.StatusUpdateSummarySubTitlePeriod.FormatKeyForAccessible(), ExpiryDate)
            }.Join();

        /// <summary>
        /// Notifies bindings to re-read the computed properties, since none of them store a value
        /// of their own.
        /// </summary>
        public void RefreshScreen()
        {
            RaisePropertyChanged(() => IsPeriodicShowbizWorker);
            RaisePropertyChanged(() => IsAFemale);
            RaisePropertyChanged(() => ShowLookingForAJobQuestion);
            RaisePropertyChanged(() => ExpiryDate);
            RaisePropertyChanged(() => AccessibilitySubTitle);
            RaisePropertyChanged(() => IsVisibleLookingForAJobStatement);
        }
    }
}
