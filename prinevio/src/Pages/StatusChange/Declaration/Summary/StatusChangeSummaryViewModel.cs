/*
 * Drives the final summary step of a status change declaration. Init copies the prepared summary
 * from the shared StatusChange object into read-only properties, or clears them when there is
 * none. The continue command can first ask for confirmation, then saves the declaration and opens
 * the confirmation page. Two known save failures show a popup and return to the navigation root,
 * while a cancelled save is only logged. The page tracker is told when the page appears, when the
 * user goes back, and after a successful save.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Model.StatusChange.Declaration.Enum;
using prinevio.Sources.Services.StatusChange.Exceptions;
using NormeZo.Dialogs;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;
using NormeZo.Forms.Extras.DeviceProxies;
using prinevio.Sources.Model.StatusChange;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Res;
using prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.Commons;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Summary
{
    public class StatusChangeSummaryViewModel : StatusChangeDeclarationViewModelBase
    {
        private readonly ILogger Logger = Log.ForContext<StatusChangeSummaryViewModel>();
        private readonly IDialogManager _dialogManager = null;
        private readonly IDeviceProxyService _deviceProxy = null;
        private readonly IStatusChangeModel _statusChangeModel = null;
        private readonly StatusChangeSummaryPageTracker _tracker = null;

        public StatusChangeSummaryViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IDialogManager dialogService,
            IDeviceProxyService deviceProxy,
            IStatusChangeModel statusChangeModel,
            StatusChangeSummaryPageTracker tracker) : base(session, navigationService)
        {
            this._dialogManager = dialogService;
            this._deviceProxy = deviceProxy;
            this._statusChangeModel = statusChangeModel;
            this._tracker = tracker;
        }

        public string IsLookingForAJobTitle { get; private set; }
        public string DeclarationTitle { get; private set; }
        public DateTime StartDate { get; private set; }
        public DateTime EndDate { get; private set; }
        public StatusChangeContractType ContractType { get; private set; }
        public StatusChangeWorkTime WorkTime { get; private set; }

        private ExclusiveCommand _goToConfirmationCommand = null;

        public override void OnChildAppearing()
        {
            base.OnChildAppearing();
            // Runs each time OnChildAppearing is called, so coming back to this page reports the
            // screen again.
            SendEvent();
        }

        private void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        /// <summary>
        /// Puts the summary one below the step count: a declaration with NumberOfStep 5 reports
        /// step 4.
        /// </summary>
        public override int CurrentStep => this.StatusChange.NumberOfStep - 1;

        /// <summary>
        /// A blank or whitespace-only popup message skips the dialog and saves at once. Otherwise
        /// the save runs only when the dialog result is true, and a false result leaves the user on
        /// this page with nothing saved.
        /// </summary>
        public ICommand GoToConfirmationCommand => _goToConfirmationCommand ?? (_goToConfirmationCommand = new ExclusiveCommand(async () =>
            {
                if (!string.IsNullOrWhiteSpace(StatusChange.SummaryConfirmationPopupMessage))
                {
                    var isContinueToConfirmation = await _dialogManager
                        .ShowMessageAsync(
                            StatusChange.SummaryConfirmationPopupMessage,
                            StatusChange.SummaryConfirmationPopupTitle,
                            StatusChange.SummaryConfirmationPopupButtonOk,
                            StatusChange.SummaryConfirmationPopupButtonCancel);

                    if (isContinueToConfirmation)
                    {
                        await GoToSummaryPage();
                    }
                }
                else
                {
                    await GoToSummaryPage();
                }
            })
        );

        /// <summary>
        /// Saves first and navigates only if the save returns without throwing, so a failed save
        /// never opens the confirmation page.
        /// </summary>
        private async Task GoToSummaryPage()
        {
            try
            {
                await _statusChangeModel.SaveStatusChangeDeclaration(StatusChange.Declaration);

                // Tracked only after a successful save, so cancelled or failed attempts are not
                // counted as a continue.
                _tracker.ContinueClicked();

                // The whole StatusChange object is passed on as the navigation parameter, and
                // replaceCurrentPage false keeps this page underneath the confirmation page.
                await NavigationService.NavigateTo(nameof(StatusChangeConfirmationCommonsPage), true, replaceCurrentPage: false, parameters: StatusChange);
            }
            catch (OperationCanceledException)
            {
                // A cancelled save shows no popup and does not navigate, so the user stays on the
                // summary.
                Logger.Info("StatusChangeSummaryViewModel->GoToSummaryPage SaveStatusChangeDeclaration was cancelled by user");
            }
            catch (StatusChangeServiceException)
            {
                // Show technical popup error
                await _dialogManager.ShowMessageAsync(
                    AppResources.StatusChangeTechnicalErreurPopupMessage,
                    AppResources.StatusChangeTechnicalErreurPopupTitle,
                    AppResources.StatusChangeTechnicalErreurPopupButton);
                // After the awaited popup returns, going back to the root is queued on the main
                // thread, which leaves the declaration flow entirely.
                _deviceProxy.BeginInvokeOnMainThread(() => NavigationService.GoBackToRoot(animated: true));
            }
            catch (StatusChangeNotPossibleException)
            {
                // Show not possible popup error
                await _dialogManager.ShowMessageAsync(
                    AppResources.StatusChangeNotPossibleErreurPopupMessage,
                    AppResources.StatusChangeNotPossibleErreurPopupTitle,
                    AppResources.StatusChangeNotPossibleErreurPopupButton);
                // A declaration that cannot go ahead ends the flow the same way, but with its own
                // message.
                _deviceProxy.BeginInvokeOnMainThread(() => NavigationService.GoBackToRoot(animated: true));
            }
        }

        public override void Init()
        {
            base.Init();
            // With no StatusChange, every field is reset, so values from an earlier Init are not
            // shown.
            if (StatusChange != null)
            {
                // Summary is used without a null check, so it must be set whenever StatusChange
                // is.
                var summary = StatusChange.Summary;
                SetIsLookingForAJob(summary.IsLookingForAJob);
                DeclarationTitle = summary.DeclarationTitle;
                StartDate = summary.StartDate;
                EndDate = summary.EndDate;
                ContractType = summary.ContractType;
                WorkTime = summary.WorkTime;
            }
            else
            {
                RAZFields();
                RAZCommonField();
            }
        }

        /// <summary>
        /// Any answer other than YES or NO clears the title to null instead of showing a label.
        /// </summary>
        private void SetIsLookingForAJob(StatusChangeAnswerState answer)
        {
            switch (answer)
            {
                case StatusChangeAnswerState.YES:
                    IsLookingForAJobTitle = AppResources.StatusChangeSummaryIsLookingForAJobYesLabel;
                    break;
                case StatusChangeAnswerState.NO:
                    IsLookingForAJobTitle = AppResources.StatusChangeSummaryIsLookingForAJobNoLabel;
                    break;
                default:
                    RAZCommonField();
                    break;
            }
        }

        private void RAZFields()
        {
            DeclarationTitle = null;
            // new DateTime() equals DateTime.MinValue (1 January of year 1), which serves here as
            // the empty date.
            StartDate = new DateTime();
            EndDate = new DateTime();
            ContractType = StatusChangeContractType.UNKNOW;
            WorkTime = StatusChangeWorkTime.UNKNOW;
        }

        private void RAZCommonField()
        {
            IsLookingForAJobTitle = null;
        }

        public override void UpdateScreen()
        {
            // The property setters are private and raise no change notifications. These calls are
            // therefore what tell bound views about the values set in Init.
            base.UpdateScreen();
            RaisePropertyChanged(() => IsLookingForAJobTitle);
            RaisePropertyChanged(() => DeclarationTitle);
            RaisePropertyChanged(() => StartDate);
            RaisePropertyChanged(() => EndDate);
            RaisePropertyChanged(() => ContractType);
            RaisePropertyChanged(() => WorkTime);
        }

        public override Task GoBack()
        {
            // The back event is recorded before the base navigation runs, so it is counted even if
            // that navigation throws.
            _tracker.GoBackClicked();
            return base.GoBack();
        }

        public override string Title => AppResources.StatusChangeSummaryTitle;
    }
}
