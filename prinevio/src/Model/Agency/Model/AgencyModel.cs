/*
 * Keeps the current user's agency for the updatable model framework. AsyncUpdate delegates to a
 * state manager that receives this model as its controller, exposing the driver status, UpdateData
 * and Status. The driver status is DISABLED while the configuration has agencies closed.
 * UpdateData runs SetUserAgency through the task executor. SetUserAgency reads the user's agent
 * data, looks up the agency by that data's code, and stores it in UserAgency, which raises a
 * property change.
 */
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using Newtonsoft.Json;
using prinevio.Sources.Exceptions;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Model.Agent;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Internal;
using prinevio.Sources.Model.Onboarding;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Agency;
using prinevio.Sources.Services.Agent;
using NormeZo.LoggerFacade;
using NormeZo.Tasks.Executors;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace prinevio.Sources.Model.Agency.Model
{
    /// <summary>
    /// Implementation of the "Agencies" Model
    /// </summary>
    public class AgencyModel: PeUpdatableModelBase<ModelStatus>, IUpdatableModelController<ModelStatus>, IAgencyModel
    {
        private readonly IAppConfigurationManager _configurationManager;
        private readonly ISessionManager _sessionManager;
        private readonly ITaskExecutor _taskExecutor;

        private readonly IAgencyService _agencyService;
        private readonly IAgentService _agentService;
        private readonly UpdatableModelStateManager _stateManager;

        private static readonly ILogger Logger = Log.ForContext<AgencyModel>();

        /// <inheritdoc />
        public AgencyModel(IAppConfigurationManager configurationManager, ISessionManager sessionManager, ITaskExecutor taskExecutor, IAgencyService agencyService, IAgentService agentService)
        {
            _configurationManager = configurationManager;
            _sessionManager = sessionManager;
            _taskExecutor = taskExecutor;
            _agencyService = agencyService;
            _agentService = agentService;
            _stateManager = new UpdatableModelStateManager(this, configurationManager);
        }

        internal override Task AsyncUpdate()
        {
            return _stateManager.Update();
        }

        /// <inheritdoc />
        public UpdatableModelDriverStatus GetDriverStatus()
        {
            if (!_configurationManager.IsAgenciesOpen)
            {
                return UpdatableModelDriverStatus.DISABLED;
            }

            return UpdatableModelDriverStatus.OK;
        }

        /// <inheritdoc />
        public Task UpdateData(ModelStatus nextStatus)
        {
            return _taskExecutor.Execute(async () =>
            {
                await SetUserAgency();
            });
        }

        internal async Task SetUserAgency()
        {
            // With no user, or with a candidate user, the agency is cleared without calling any
            // service.
            if (_sessionManager.CurrentUser == null || _sessionManager.CurrentUser.UserInfo.IsCandidate())
            {
                UserAgency = null;
                return;
            }

            try
            {
                UserAgentData userAgentData = await _agentService.GetUserAgentData();
                // If GetUserAgentData returns null, a null code is passed on to the agency lookup.
                AgencyData userAgency = await _agencyService.GetAgencyBySafirCode(userAgentData?.AgencySafirCode);
                UserAgency = userAgency;
            }
            catch (WebServiceException ex)
            {
                // Only WebServiceException is handled here. Any other exception leaves the method
                // and propagates out of the executor's task.
                Logger.Error("Error during user agency search", ex);
                UserAgency = null;
            }
        }

        /// <summary>
        /// Forwards to the inherited Status, so the state manager can read and write it through the
        /// controller interface.
        /// </summary>
        ModelStatus IUpdatableModelController<ModelStatus>.Status{
            get => Status;
            set => Status = value;
        }

        private AgencyData _userAgency;
        /// <inheritdoc />
        public AgencyData UserAgency{
            get => _userAgency;
            set
            {
                // PropertyChanged is raised on every assignment, including null over null.
                _userAgency = value;
                OnPropertyChanged();
            }
        }
    }
}
