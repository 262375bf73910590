/*
 * Supplies the app version bounds from the remote configuration, refreshing it first. It waits for
 * the configuration manager to be ready, then runs an update. It returns the bounds only when the
 * configuration is available, so a failed refresh gives null.
 */
using System.Threading.Tasks;
using SeldeTo.Core.Model;
using SeldeTo.Core.Services.Version;

namespace prinevio.Sources.Model.Configuration
{
    public class ConfigurationAppVersionBoundsProvider : IAppVersionBoundsProvider
    {
        private readonly IAppConfigurationManager _configurationManager;

        public ConfigurationAppVersionBoundsProvider(IAppConfigurationManager configurationManager)
        {
            _configurationManager = configurationManager;
        }

        public async Task<AppVersionBounds> GetAppVersionBounds()
        {
	        await _configurationManager.Ready();
	        await _configurationManager.Update();
	       
            if (_configurationManager.IsConfigurationAvailable())
            {
                return _configurationManager.AppVersionBounds;
            }
            return null;
        }
    }
}
