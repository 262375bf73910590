/*
 * Exposes the debts held by the shared payments-and-debts model to the debts page and keeps the
 * view in step with it. Debts is read from the model on every access, so the view model only
 * raises change notices: when the model reports a new Data, and each time the page appears. Page
 * launches and back navigation are reported through the tracker.
 */
using prinevio.Sources.Model.PaymentsAndDebts;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

namespace prinevio.Sources.Pages.Compensation.Debts
{
    public class CompensationDebtsViewModel : PeViewModelBase
    {
        private readonly IPaymentsAndDebtsModel _paymentsAndDebts;
        private readonly CompensationDebtsPageTracker _tracker;

        public CompensationDebtsViewModel(ISessionManager session, ILoginNavigationService navigationService, IPaymentsAndDebtsModel paymentsAndDebts, CompensationDebtsPageTracker tracker) : base(session, navigationService)
        {
            _paymentsAndDebts = paymentsAndDebts;
            _tracker = tracker;

            _paymentsAndDebts.PropertyChanged += HandleOnPaymentsAndDebtsModelPropertyChanged;
        }

        private void HandleOnPaymentsAndDebtsModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(IPaymentsAndDebtsModel.Data)))
            {
                RaisePropertyChanged(() => Debts);
            }
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            SendEvent();
            // Raised on every appearance so the bound view re-reads the current list.
            RaisePropertyChanged(() => Debts);
        }

        private void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        public List<DebtsData> Debts
        {
            get
            {
                // With no Data yet, a fresh empty list is returned so the view shows no rows.
                if (_paymentsAndDebts.Data == null)
                {
                    return new List<DebtsData>();
                }

                return _paymentsAndDebts.Data.Debts;
            }
        }

        public override Task GoBack()
        {
            // Logged before the base navigation runs.
            _tracker.GoBackButtonClicked(this);
            return base.GoBack();
        }
    }
}
