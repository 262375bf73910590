/*
 * Decides whether the Dac flow may start: the Dac or the Dac light flow must be open in app
 * configuration and the user eligible for that same variant. A missing user or user info counts as
 * not eligible, because the nullable flags are compared with true.
 */
using System.Runtime.CompilerServices;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Session;

namespace prinevio.Sources.Services.StatusUpdate.Commons
{
    public class StatusUpdateConfigurationManager : IStatusUpdateConfigurationManager
    {
        readonly IAppConfiguration _appConfiguration;
        readonly ISessionManager _sessionManager;

        public StatusUpdateConfigurationManager(IAppConfiguration appConfiguration, ISessionManager sessionManager)
        {
            _appConfiguration = appConfiguration;
            _sessionManager = sessionManager;
        }

        public bool CanStartDacFlow()
        {
            return (_appConfiguration.IsDacOpen && IsUserEligibleToDac())
                || (_appConfiguration.IsDacLightOpen && IsUserEligibleToDacLight());
        }

        public bool IsUserEligibleToDac()
        {
            return _sessionManager.CurrentUser?.UserInfo?.IsEligibleToEnrichedActualization == true;
        }

        public bool IsUserEligibleToDacLight()
        {
            return _sessionManager.CurrentUser?.UserInfo?.IsEligibleToDacLight == true;
        }
    }
}
