/*
 * Holds the payments-and-debts data for the app and refreshes it through an
 * UpdatableModelStateManager built around this instance. The model implements
 * IUpdatableModelController with GetDriverStatus, UpdateData and Status, and AsyncUpdate hands the
 * update to that state manager. UpdateData fetches from the service, converts the result with
 * PaymentsAndDebtsData.FromDto and publishes it through Data. Data raises a property change each
 * time it is set.
 */
using prinevio.Sources.Model.Internal;
using prinevio.Sources.Services.PaymentsAndDebts;
using System;
using System.Threading;
using System.Threading.Tasks;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Session;

namespace prinevio.Sources.Model.PaymentsAndDebts
{
    public class PaymentsAndDebtsModel : PeUpdatableModelBase<ModelStatus>, IUpdatableModelController<ModelStatus>, IPaymentsAndDebtsModel
    {
        private readonly IPaymentsAndDebtsService _paymentsAndDebtsService;
        private readonly IAppConfigurationManager _configurationManager;
        private readonly UpdatableModelStateManager _stateManager;
        private readonly ISessionManager _session;
        private PaymentsAndDebtsData _data;
        /// <summary>
        /// Source for the token of the latest fetch; it is replaced on every OK update, so
        /// CancelUpdate only reaches the most recent request.
        /// </summary>
        private CancellationTokenSource _cts;

        public PaymentsAndDebtsModel(
            IAppConfigurationManager configurationManager,
            IPaymentsAndDebtsService userService,
            ISessionManager session)
        {
            _configurationManager = configurationManager;
            _paymentsAndDebtsService = userService;
            _session = session;
            _stateManager = new UpdatableModelStateManager(this, _configurationManager);
        }

        internal override Task AsyncUpdate()
        {
            return _stateManager.Update();
        }

        public PaymentsAndDebtsData Data
        {
            get => _data;
            set
            {
                _data = value;
                // Raised on every assignment, including when Data is set to null or to the same
                // value.
                OnPropertyChanged(nameof(Data));
            }
        }

        /// <summary>
        /// The configuration flag is checked first, so a closed feature reports DISABLED even with
        /// no valid session. An open feature gives NO_INFO without a valid session and OK with one.
        /// </summary>
        public UpdatableModelDriverStatus GetDriverStatus()
        {
            if (!_configurationManager.IsPaymentsAndDebtsOpen)
                return UpdatableModelDriverStatus.DISABLED;
            if (!_session.IsSessionValid())
                return UpdatableModelDriverStatus.NO_INFO;
            if (_configurationManager.IsPaymentsAndDebtsOpen)
                return UpdatableModelDriverStatus.OK;
            return UpdatableModelDriverStatus.DISABLED;
        }

        public async Task UpdateData(ModelStatus nextStatus)
        {
            // NO_INFO leaves the current Data untouched instead of clearing it.
            if (nextStatus == ModelStatus.NO_INFO)
            {
                return;
            }

            if (nextStatus == ModelStatus.OK)
            {
                _cts = new CancellationTokenSource();

                // If the service returns null, FromDto throws and Data keeps its previous value.
                var dataDto = await _paymentsAndDebtsService.PaymentsAndDebts(_cts.Token);

                Data = PaymentsAndDebtsData.FromDto(dataDto);
            }
            else
            {
                // Any status other than OK or NO_INFO clears the data.
                Data = null;
            }
        }

        ModelStatus IUpdatableModelController<ModelStatus>.Status
        {
            get => Status; set => Status = value;
        }

        public void CancelUpdate()
        {
            // The null-conditional call makes this a no-op before the first OK update has created
            // a source.
            _cts?.Cancel();
        }

        public Task ForceUpdate()
        {
            // The in-flight fetch is cancelled and the model marked dirty before Update runs, so
            // the refresh starts anew.
            CancelUpdate();
            IsDirty = true;
            return Update();
        }
    }
}
