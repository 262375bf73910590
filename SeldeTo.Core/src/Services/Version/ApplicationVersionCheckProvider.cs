/*
 * Decides whether the running app must or may be updated by comparing its market version with the
 * minimum and latest versions served by a bounds provider. The current version is parsed once in
 * the constructor. Each GetVersionCheckStatus call fetches the bounds again and returns the
 * status, those bounds and the current version in a VersionCheckStatusData.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.Core.Services.Version.Enum;
using NormeZo.CrossDevice.Info;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Versions;

namespace SeldeTo.Core.Services.Version
{

    public class ApplicationVersionCheckProvider : IApplicationVersionCheckProvider
    {
        private readonly IAppVersionBoundsProvider _versionBoundsProvider;
        private readonly NormeZo.Utils.Versions.Version _appCurrentVersion;

        private static readonly ILogger Logger = Log.ForContext<ApplicationVersionCheckProvider>();

        public ApplicationVersionCheckProvider(IAppVersionBoundsProvider versionBoundsProvider,
            IApplicationInformationsService appInfoService)
        {
            _versionBoundsProvider = versionBoundsProvider;
            // Parsed once, so the value GetMarketVersion returns here is fixed for the life of the
            // instance.
            _appCurrentVersion = NormeZo.Utils.Versions.Version.Parse (appInfoService.GetMarketVersion ());
        }

        /// <inheritdoc />
        public async Task<VersionCheckStatusData> GetVersionCheckStatus(bool checkOnlyMinVerson = false)
        {
            AppVersionBounds versionBounds = null;
            VersionCheckStatus updateAppRequired;

            try
            {
                versionBounds = await _versionBoundsProvider.GetAppVersionBounds();

                // The minimum is checked first, so a version below both bounds gives
                // UPDATE_REQUIRED rather than UPDATE_AVAILABLE. An empty bound is skipped, and if
                // both are empty the result is NO_UPDATE.
                if (!string.IsNullOrEmpty(versionBounds.MinVersion) && _appCurrentVersion.CompareTo(versionBounds.MinVersion) < 0)
                {
                    updateAppRequired = VersionCheckStatus.UPDATE_REQUIRED;
                }
                else if (!checkOnlyMinVerson && !string.IsNullOrEmpty(versionBounds.LastVersion) && _appCurrentVersion.CompareTo(versionBounds.LastVersion) < 0)
                {
                    // Reached only when checkOnlyMinVerson is false and the version is below
                    // LastVersion.
                    updateAppRequired = VersionCheckStatus.UPDATE_AVAILABLE;
                }
                else
                {
                    updateAppRequired = VersionCheckStatus.NO_UPDATE;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Cannot check app version", ex);
                // Any failure gives ERROR, including a null bounds object. The result carries null
                // bounds if the fetch failed, or the fetched bounds if a comparison failed.
                updateAppRequired = VersionCheckStatus.ERROR;
            }

            return new VersionCheckStatusData(
                updateAppRequired,
                versionBounds,
                _appCurrentVersion);
        }
    }

    /// <summary>
    /// Result holder whose three values are fixed at construction.
    /// </summary>
    public class VersionCheckStatusData
    {
        public VersionCheckStatus CheckStatus { get; private set; }

        public AppVersionBounds VersionBounds { get; private set; }

        public NormeZo.Utils.Versions.Version AppCurrentVersion { get; private set; }

        public VersionCheckStatusData(VersionCheckStatus checkStatus, AppVersionBounds versionBounds, NormeZo.Utils.Versions.Version appCurrentVersion)
        {
            CheckStatus = checkStatus;
            VersionBounds = versionBounds;
            AppCurrentVersion = appCurrentVersion;
        }
    }
}
