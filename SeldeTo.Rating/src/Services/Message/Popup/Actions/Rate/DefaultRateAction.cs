/*
 * Opens the store page at StoreUrl through the device service when invoked. StoreUrl must be set
 * before Invoke. A false result from OpenStoreUrl is only logged as an error, so the caller gets
 * no failure signal.
 */
using SeldeTo.Rating.Services.Message.Popup.Configuration;
using NormeZo.CrossDevice;
using NormeZo.LoggerFacade;

namespace SeldeTo.Rating.Services.Message.Popup.Actions.Rate
{
    public class DefaultRateAction : IRateAction
    {
        private readonly IDeviceService _deviceService;
        private readonly ILogger _logger = Log.ForContext<DefaultRateAction>();

        public string StoreUrl { get; set; }

        public DefaultRateAction(IDeviceService deviceService)
        {
            _deviceService = deviceService;
        }

        public void Invoke()
        {
            if (!_deviceService.OpenStoreUrl(StoreUrl))
            {
                _logger.Error($"Unable to open storeUrl {StoreUrl}");
            }
        }
    }
}
