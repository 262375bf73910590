using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.Configuration;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Model.Internal
{
    /// <summary>
    /// Drives the update of a model: the configuration and the model's driver give the next
    /// status, the model loads its data for it, and a failure leaves the model UNAVAILABLE.
    /// </summary>
    public class UpdatableModelStateManager : IUpdatableModelStateManager<ModelStatus>
    {
        private static readonly ILogger Logger = Log.ForContext<UpdatableModelStateManager>();

        private readonly IUpdatableModelController<ModelStatus> _controller;
        private readonly IAppConfigurationManager _configurationManager;

        public UpdatableModelStateManager(IUpdatableModelController<ModelStatus> controller, IAppConfigurationManager configurationManager)
        {
            _controller = controller;
            _configurationManager = configurationManager;
        }

        public ModelStatus GetNextStatus()
        {
            // Without a loaded configuration the feature switches are unknown, so the driver is not
            // asked.
            if (!_configurationManager.IsConfigurationAvailable())
            {
                return _configurationManager.IsConfigurationUnavailable()
                    ? ModelStatus.CONFIG_UNAVAILABLE
                    : ModelStatus.CONFIG_WAITING;
            }

            switch (_controller.GetDriverStatus())
            {
                case UpdatableModelDriverStatus.OK:
                    return ModelStatus.OK;
                case UpdatableModelDriverStatus.DEGRADED:
                    return ModelStatus.DEGRADED;
                case UpdatableModelDriverStatus.DISABLED:
                    return ModelStatus.DISABLED;
                default:
                    return ModelStatus.NO_INFO;
            }
        }

        public bool CanUpdateData(ModelStatus nextStatus)
        {
            return nextStatus == ModelStatus.OK
                || nextStatus == ModelStatus.DEGRADED
                || nextStatus == ModelStatus.NO_INFO;
        }

        /// <summary>
        /// The status is set before the data is loaded, so a model may still force another one
        /// from UpdateData.
        /// </summary>
        public async Task Update()
        {
            _controller.IsUpdatePending = true;
            try
            {
                var nextStatus = GetNextStatus();
                _controller.Status = nextStatus;
                // A configuration still loading is awaited, so the update ends loaded (or failed)
                // rather than waiting.
                if (nextStatus == ModelStatus.CONFIG_WAITING)
                {
                    await _configurationManager.Ready();
                    nextStatus = GetNextStatus();
                    _controller.Status = nextStatus;
                }
                if (CanUpdateData(nextStatus))
                {
                    await _controller.UpdateData(nextStatus);
                }
                _controller.IsDirty = false;
            }
            catch (Exception e)
            {
                Logger.Error("UpdatableModelStateManager->Update : {0} update failed : {1}", _controller.GetType().Name, e.Message, e);
                _controller.Status = ModelStatus.UNAVAILABLE;
            }
            finally
            {
                _controller.IsUpdatePending = false;
            }
        }
    }
}
