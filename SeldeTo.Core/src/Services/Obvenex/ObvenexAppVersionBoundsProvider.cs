/*
 * Fetches the shared parameter DTO and builds version bounds (latest version, minimum version,
 * store link) from its iOS or Android URLs, chosen through the device proxy's OnPlatform
 * callbacks.
 */
using System.Threading.Tasks;
using SeldeTo.Core.Services.Version;
using Serilog;
using NormeZo.Forms.Extras.DeviceProxies;

namespace SeldeTo.Core.Services.Obvenex
{
    public class ObvenexAppVersionBoundsProvider : IAppVersionBoundsProvider
    {
        static ILogger Logger = Serilog.Log.ForContext<ObvenexAppVersionBoundsProvider>();

        private readonly IObvenexParamsService _paramService;
        private readonly IDeviceProxyService _device;

        public ObvenexAppVersionBoundsProvider(IObvenexParamsService paramService, IDeviceProxyService device)
        {
            _paramService = paramService;
            _device = device;
        }

        public async Task<AppVersionBounds> GetAppVersionBounds()
        {
            // Fetched outside the try block, so a failure to load parameters reaches the caller
            // instead of being swallowed.
            var dto = await _paramService.GetAllParams();

            AppVersionBounds res = null;

            // Any exception from OnPlatform or the callbacks, such as a null Urls object, is
            // discarded and leaves res null, so it is logged below like an unsupported platform.
            try
            {
                _device.OnPlatform(
                    iOS: () =>
                    {
                        res = new AppVersionBounds(
                            dto.Urls.IosAppLastVersion,
                            dto.Urls.IosAppMinVersion,
                            dto.Urls.IosAppStoreLink
                        );
                    },
                    Android: () =>
                    {
                        res = new AppVersionBounds(
                            dto.Urls.AndroidAppLastVersion,
                            dto.Urls.AndroidAppMinVersion,
                            dto.Urls.AndroidAppStoreLink
                        );
                    }
                );
            }
            catch { }

            // A null result means no callback assigned it, and the caller receives null.
            if (res == null)
            {
                Logger.Error("Platform not supported: {0}", _device.OS);
            }

            return res;
        }
    }
}
