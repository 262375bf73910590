/*
 * Compares the app's market version with bounds from the provider. Below the minimum, it opens the
 * store and reports UPDATE_REQUIRED. Below the latest, unless only the minimum is checked, it
 * shows a dialog that may open the store and reports UPDATE_AVAILABLE. After the minimum test has
 * failed once, later calls return UPDATE_REQUIRED without fetching again. Exceptions thrown while
 * fetching, comparing or showing the dialog are logged and reported as ERROR.
 */
using System.Threading.Tasks;
using Nito.AsyncEx;
using SeldeTo.Core.Services.Store;
using SeldeTo.Core.Services.Version.Enum;
using Serilog;
using NormeZo.CrossDevice.Info;
using NormeZo.Commons.Core;
using NormeZo.Dialogs;
using NormeZo.Localization;

namespace SeldeTo.Core.Services.Version.BlockingPopup
{
    public class BlockingPopupAppVersionChecker : IApplicationVersionCheckService
    {
        private readonly IStoreService _storeService;
        private readonly IAppVersionBoundsProvider _versionBoundsProvider;
        private readonly IDialogManager _dialogManager;

        private readonly ILocalizationResxProvider _resMgrProvider;

        /// <summary>
        /// Parsed once at construction from the market version string; every check compares against
        /// this value.
        /// </summary>
        private readonly VersionNumber _appCurrentVersion;

        private AppVersionBounds _curAppVersionBounds;

        /// <summary>
        /// Set once the minimum test fails and never cleared, so the required state lasts for this
        /// instance's lifetime.
        /// </summary>
        private bool _isShowingCheckMin = false;

        private AsyncLock _mutex = new AsyncLock();

        private static readonly ILogger Logger
            = Serilog.Log.ForContext<BlockingPopupAppVersionChecker>();

        public BlockingPopupAppVersionChecker(IAppVersionBoundsProvider versionBoundsProvider,
            IDialogManager dialogManager,
            IApplicationInformationsService appInfoService,
            ILocalizationResxProvider resMgrProvider,
            IStoreService storeService)
        {
            _storeService = storeService;
            _versionBoundsProvider = versionBoundsProvider;
            _dialogManager = dialogManager;
            _resMgrProvider = resMgrProvider;
            _appCurrentVersion = VersionNumber.Parse(appInfoService.GetMarketVersion());
        }

        /// <summary>
        ///     check version proc
        /// </summary>
        /// <param name="checkOnlyMinVerson">if true check only mininum version, no check the last</param>
        public async Task<VersionCheckStatus> Check(bool checkOnlyMinVerson = false)
        {
            // Returning early here keeps repeated checks from fetching again and reopening the
            // store.
            if (_isShowingCheckMin)
            {
                return VersionCheckStatus.UPDATE_REQUIRED;
            }

            try
            {
                // Stored in a field because both helpers read it, so it must be assigned before
                // either one runs.
                this._curAppVersionBounds = await this._versionBoundsProvider.GetAppVersionBounds();

                // bloc update if min version not reach
                bool isMinVersionLowererThanCurVersion = await CheckMinVersion();
                // A true result means the current version is below the minimum and the store has
                // already been opened.
                if (isMinVersionLowererThanCurVersion)
                    return VersionCheckStatus.UPDATE_REQUIRED;

                if (!checkOnlyMinVerson)
                {
                    // maj is not obligatory if available, just a popup           
                    bool available = await CheckAvailableVersion();
                    if (available)
                        return VersionCheckStatus.UPDATE_AVAILABLE;                   
                }
            }
            catch (System.Exception exception)
            {
                Logger.Error(exception, "Cannot check app version");
                return VersionCheckStatus.ERROR;
            }            
            return VersionCheckStatus.NO_UPDATE;
        }

        private async Task<bool> CheckMinVersion()
        {
            // The lock covers the comparison, the flag set and the store opening.
            using (await this._mutex.LockAsync())
            {
                // current version is lower than minimum, alert
                if (_appCurrentVersion.CompareTo(_curAppVersionBounds.MinVersion) < 0)
                {                    
                    Logger.Information("CheckMinVersion : current version {0} is lower than minimum {1} - show popup...",
                        _appCurrentVersion, this._curAppVersionBounds.MinVersion);

                    _isShowingCheckMin = true;
                    this._storeService.OpenStoreUri(this._curAppVersionBounds.AppLink);
                  
                    return true;
                }           
                return false;
            }
        }

        private async Task<bool> CheckAvailableVersion()
        {
            // new version available
            if (!string.IsNullOrEmpty(this._curAppVersionBounds.LastVersion)
                && _appCurrentVersion.CompareTo(this._curAppVersionBounds.LastVersion) < 0)
            {
                Logger.Information("CheckAvailableVersion : update {0} is available (cur version is {1}) - show popup...",
                    this._curAppVersionBounds.LastVersion, _appCurrentVersion);

                bool res = await this._dialogManager.ShowMessageAsync(
                    this._resMgrProvider.GetString("PopupAppUpdateAvailableMessage"),
                    this._resMgrProvider.GetString("PopupAppUpdateAvailableTitle"),
                    this._resMgrProvider.GetString("PopupAppUpdateLinkButton"),
                    this._resMgrProvider.GetString("PopupAppUpdateCancelButton"));
                // The store opens only when the dialog returns true; otherwise the popup simply
                // closes.
                if (res)
                {
                    this._storeService.OpenStoreUri(this._curAppVersionBounds.AppLink);
                }
                // Returns true whatever the user chose, so Check reports UPDATE_AVAILABLE even
                // when the store was not opened.
                return true;
            }
            else
            {
                // no update
                return false;
            }
        }
    }
}
