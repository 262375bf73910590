using System.Collections.Generic;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.PaymentsAndDebts;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using NormeZo.DI;
using NormeZo.Dialogs;
using NormeZo.Utils.Commands;
using prinevio.Sources.Res;
using prinevio.Sources.Model.Extensions;
using System.ComponentModel;
using SeldeTo.Core.Model;

namespace prinevio.Sources.Pages.Compensation.Detail.CompensationDebtsSummary
{
    /// <summary>
    /// Debts summary of the compensation detail page
    /// </summary>
    public class CompensationDebtsSummaryViewModel : PeViewModelBase
    {
        private readonly IPaymentsAndDebtsModel _paymentsAndDebts;
        private readonly IDialogManager _dialogService;

        private readonly CompensationDetailPageTracker _tracker;

        private ExclusiveCommand _goToDebtsCommand;
        private ExclusiveCommand _goToDebtsFromDetailCommand;

        private CompensationDetailViewModel _parentVm;

        /// <summary>
        /// Default constructor for CompensationDebtsSummaryViewModel
        /// </summary>
        public CompensationDebtsSummaryViewModel(ISessionManager session, ILoginNavigationService navigationService, IPaymentsAndDebtsModel paymentsAndDebts, IDialogManager dialogService, CompensationDetailPageTracker tracker) : base(session, navigationService)
        {
            _dialogService = dialogService;
            _paymentsAndDebts = paymentsAndDebts;
            // Subscribed for the lifetime of this view model; Cleanup removes it, and skipping
            // that keeps the instance alive through the shared model.
            _paymentsAndDebts.PropertyChanged += PaymentsAndDebtsPropertyChanged;
            _tracker = tracker;
        }

        /// <summary>
        /// Parent Vm
        /// </summary>
        public CompensationDetailViewModel ParentVm => _parentVm ?? (_parentVm = DependencyResolver.Current.Resolve<CompensationDetailViewModel>());

        /// <summary>
        /// Handle any cleanup required in the subclass
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            _paymentsAndDebts.PropertyChanged -= PaymentsAndDebtsPropertyChanged;
        }

        /// <summary>
        /// Update screen
        /// </summary>
        public void UpdateScreen()
        {
            RaisePropertyChanged(() => HasDebts);
            RaisePropertyChanged(() => Debts);
            RaisePropertyChanged(() => IsDebtsLoading);
            RaisePropertyChanged(() => IsCompensationPaymentsAndDebtsServiceOpen);
        }

        /// <summary>
        /// Property changed
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void PaymentsAndDebtsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Data or status changes refresh every binding. A pending-state change only affects
            // the loading indicator.
            if (e.PropertyName.Equals(nameof(_paymentsAndDebts.Data)) ||
                e.PropertyName.Equals(nameof(_paymentsAndDebts.Status)))
            {
                UpdateScreen();
            }
            else if (e.PropertyName.Equals(nameof(_paymentsAndDebts.IsUpdatePending)))
            {
                RaisePropertyChanged(() => IsDebtsLoading);
            }
        }

        /// <summary>
        /// Is paymentsAndDebts Available
        /// </summary>
        /// <value>The is payments and debts available.</value>
        private bool IsPaymentsAndDebtsAvailable => _paymentsAndDebts.IsAvailable() && _paymentsAndDebts.Data != null;

        /// <summary>
        /// Do you have debts ?
        /// </summary>
        /// <value>The has debts.</value>
        public bool HasDebts => IsPaymentsAndDebtsAvailable && _paymentsAndDebts.Data.Debts != null && _paymentsAndDebts.Data.Debts.Count > 0;

        /// <summary>
        /// Debts list
        /// </summary>
        /// <returns>The debts.</returns>
        public List<DebtsData> Debts => HasDebts ? _paymentsAndDebts.Data.Debts : null;

        /// <summary>
        /// Go to debts page (from summary card)
        /// </summary>
        public ExclusiveCommand GoToDebtsCommand => _goToDebtsCommand ?? (_goToDebtsCommand = new ExclusiveCommand(async () =>
        {
            await GoToDebts(() => _tracker.AllDebtsButtonClicked(ParentVm));
        }, "default"));

        /// <summary>
        /// Go to debts page (from debts) detail
        /// </summary>
        public ExclusiveCommand GoToDebtsFromDetailCommand => _goToDebtsFromDetailCommand ?? (_goToDebtsFromDetailCommand = new ExclusiveCommand(async () =>
        {
            await GoToDebts(() => _tracker.DebtsDetailButtonClicked(ParentVm));
        }, "default"));

        private async Task GoToDebts(System.Action trackerAction)
        {
            // Only DISABLED blocks navigation and shows the popup; an unavailable or loading model
            // still opens the debts page.
            if (!IsCompensationPaymentsAndDebtsServiceOpen)
            {
                await _dialogService.ShowMessageAsync(AppResources.CompensationDebtsServiceDisabledPopupMessage, AppResources.CompensationDebtsServiceDisabledPopupTitle, AppResources.CompensationDebtsServiceDisabledPopupButton);
            }
            else
            {
                // The click event is sent only when navigation actually happens, not when the
                // popup is shown.
                trackerAction();
                await NavigationService.NavigateTo("CompensationDebtsPage");
            }
        }

        /// <summary>
        /// Is compensation service open
        /// </summary>
        /// <value><c>true</c> if is compensation payments service open; otherwise, <c>false</c>.</value>
        public bool IsCompensationPaymentsAndDebtsServiceOpen => _paymentsAndDebts.Status != Model.ModelStatus.DISABLED;

        /// <summary>
        /// Is debts loading
        /// </summary>
        /// <value>The is debts loading.</value>
        public bool IsDebtsLoading => _paymentsAndDebts.IsUpdatePending;
    }
}
