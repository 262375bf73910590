/*
 * Keeps the user's compensation data as an updatable model whose refresh runs through an
 * UpdatableModelStateManager built around this instance. The class is also its own
 * IUpdatableModelController. GetDriverStatus reports whether the feature is enabled and the
 * session valid. UpdateData fetches the situations and turns them into CompensationData. The
 * explicit Status implementation gives the controller interface read and write access to the model
 * status.
 */
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Internal;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Situations;
using prinevio.Sources.Services.Situations.Dto;
using System.Threading.Tasks;
using SeldeTo.Core.Model;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Model.Compensation
{
    public class UserCompensation : PeUpdatableModelBase<ModelStatus>, ICompensation, IUpdatableModelController<ModelStatus>
    {
        private readonly IAppConfigurationManager _configurationManager;

        private readonly UpdatableModelStateManager _stateManager;
        private readonly ISituationsService _situationsService;
        private readonly ISessionManager _session;

        private static readonly ILogger Logger = NormeZo.LoggerFacade.Log.ForContext<UserCompensation>();

        public UserCompensation(IAppConfigurationManager configurationManager, ISituationsService situationsService, ISessionManager session)
        {
            _configurationManager = configurationManager;
            _situationsService = situationsService;
            _session = session;

            _stateManager = new UpdatableModelStateManager(this, configurationManager);
        }

        internal override Task AsyncUpdate()
        {
            return _stateManager.Update();
        }

        private CompensationData _data;
        public CompensationData Data
        {
            get => _data;
            set
            {
                _data = value;
                // Raises PropertyChanged on every assignment, even when the same instance is set
                // again.
                OnPropertyChanged(nameof(Data));
            }
        }

        ModelStatus IUpdatableModelController<ModelStatus>.Status
        {
            get => Status;
            set => Status = value;
        }

        /// <summary>
        /// Checks in order: a feature closed in configuration gives DISABLED, an invalid session
        /// gives NO_INFO, and anything else gives OK.
        /// </summary>
        public UpdatableModelDriverStatus GetDriverStatus()
        {
            if (!_configurationManager.IsCompensationOpen)
            {
                return UpdatableModelDriverStatus.DISABLED;
            }

            if (!_session.IsSessionValid())
            {
                return UpdatableModelDriverStatus.NO_INFO;
            }

            return _configurationManager.IsCompensationOpen ? UpdatableModelDriverStatus.OK : UpdatableModelDriverStatus.DISABLED;
        }

        public async Task UpdateData(ModelStatus nextStatus)
        {
            // NO_INFO leaves Data and Status untouched; any status other than NO_INFO and OK is
            // ignored as well.
            if (nextStatus == ModelStatus.NO_INFO)
            {
                //pas de suspension de reprise tant que gestion OSE/Reco inactive.
                return;
            }
            if (nextStatus == ModelStatus.OK)
            {
                SituationsDto situationsDto = await _situationsService.GetSituations(false);
                // Missing situations or a missing compensation part yield an empty
                // CompensationData and force the status to NO_INFO, so Data is never null after an
                // OK update.
                if (situationsDto != null && situationsDto.CompensationSituationDto != null)
                {
                    Data = CompensationData.FromDto(situationsDto.CompensationSituationDto, situationsDto.SeniorTrainingSituationDto);
                }
                else
                {
                    Data = new CompensationData();
                    Status = ModelStatus.NO_INFO;
                    Logger.Debug("User not found => NO_INFO");
                }
            }
        }
    }
}
