/*
 * Builds user-agent strings from application and device information and keeps a separately
 * settable current user agent. PreferredConstructor steers the MvvmLight container to the
 * two-service constructor, which uses the default product prefix, while the three-argument
 * constructor lets callers pick another prefix. GetUserAgent returns only what SetUserAgent last
 * stored, null until then, and never falls back to the generated default string.
 */
using GalaSoft.MvvmLight.Ioc;
using SeldeTo.Core.Services.Net;
using NormeZo.CrossDevice.Info;
using NormeZo.Net;

namespace SeldeTo.Core.Services.Net
{
    public class DefaultUserAgentProvider : IUserAgentProvider
    {
        public const string DEFAULT_MAIN_AGENT_STRING = "SeldeToMobile";

        IApplicationInformationsService _appInfo;
        IDeviceInformationsService _deviceInfo;

        string _mainAgentString;
        string _curentUserAgent;

        [PreferredConstructor]
        public DefaultUserAgentProvider(IApplicationInformationsService appInfo, IDeviceInformationsService deviceInfo)
            : this(appInfo, deviceInfo, DEFAULT_MAIN_AGENT_STRING)
        { }

        public DefaultUserAgentProvider(IApplicationInformationsService appInfo, IDeviceInformationsService deviceInfo, string mainAgentString)
        {
            _appInfo = appInfo;
            _deviceInfo = deviceInfo;
            // A null prefix falls back to the default constant, so the generated string never
            // starts with an empty product token.
            _mainAgentString = mainAgentString ?? DEFAULT_MAIN_AGENT_STRING;
        }

        public string GetDefaultUserAgent()
        {
            // Produces a layout such as "SeldeToMobile-package/build (platform; manufacturer;
            // model; version)"; each value is read from the services on every call.
            return string.Format("{0}-{1}/{2} ({3}; {4}; {5}; {6})",
                _mainAgentString,
                _appInfo.GetAppPackageName(),
                _appInfo.GetBuildVersion(),
                _deviceInfo.GetPlatformName(),
                _deviceInfo.GetDeviceManufacturer(),
                _deviceInfo.GetDeviceModel(),
                _deviceInfo.GetVersion());
        }

        public string GetUserAgent()
        {
            return _curentUserAgent;
        }

        public void SetUserAgent(string userAgent)
        {
            _curentUserAgent = userAgent;
        }
    }
}
