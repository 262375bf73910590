/*
 * Wraps the base lifecycle state manager so that app start and app resume first run a version
 * check. When the check reports UPDATE_REQUIRED, the manager moves to the registered blacklisted
 * state and skips the base start or resume handling. When the check reports ERROR or throws, it
 * subscribes to the configuration manager's status-changed event and retries the check once
 * configuration becomes available. It remembers whether the failed check was a min-version-only
 * check so the retry repeats the same kind. Any other outcome, including a thrown exception, lets
 * the base flow continue.
 */
using prinevio.Sources.Model.Configuration;

namespace prinevio.Sources.Services.Manager.LifeCycle
{
    using global::SeldeTo.Core.Services.Version;
    using global::SeldeTo.Core.Services.Version.Enum;
    using SeldeTo.Core.Services.LifeCycleState;
    using NormeZo.Application.LifeCycle;
    using NormeZo.LoggerFacade;
    using System;
    using System.Threading.Tasks;

    public class LifeCycleStateManagerWithBlacklistVersionCheck : LifeCycleStateManager, IBlacklistableLifeCycleStateManager
    {
        /// <summary>
        /// Thrown by SetAppBlacklistedState when the given type is not a key of the base States
        /// dictionary.
        /// </summary>
        public const string CANNOT_INIT_WITH_UNREGISTER_STATE_ERROR_MESSAGE =
            "Cannot init state manager with an unregister FlowState State";

        // ----------------------------------------------------
        // Logger
        private static ILogger Logger = Log.ForContext<LifeCycleStateManagerWithBlacklistVersionCheck>();


        private readonly IApplicationVersionCheckService _versionCheckService;
        private readonly IAppConfigurationManager _configurationManager;

        /// <summary>
        /// State type entered on UPDATE_REQUIRED; stays null until SetAppBlacklistedState accepts a
        /// registered type.
        /// </summary>
        private Type _appBlacklistedState;

        /// <summary>
        /// Holds the checkOnlyMinVersion flag of a check that failed, so the deferred retry in
        /// HandleOnConfigConfigStatusChanged repeats the same kind of check; cleared after that
        /// retry.
        /// </summary>
        private bool _savedCheckOnlyMinVersion = false;

        public LifeCycleStateManagerWithBlacklistVersionCheck(IApplicationLifeCycle appLifeCycle,
            IApplicationVersionCheckService versionCheckService, IAppConfigurationManager configurationManager) :
            base(appLifeCycle)
        {
            _versionCheckService = versionCheckService;
            _configurationManager = configurationManager;
        }

        /// <summary>
        /// Only a type already registered in States is accepted; an unknown type is logged and
        /// rejected with InvalidOperationException, and the previous value is kept.
        /// </summary>
        public void SetAppBlacklistedState(Type blacklistedState)
        {
            if (States.ContainsKey(blacklistedState))
            {
                _appBlacklistedState = blacklistedState;
            }
            else
            {
                Logger.Error("Cannot set unknow blacklisted state : {0}", blacklistedState);
                throw new InvalidOperationException(CANNOT_INIT_WITH_UNREGISTER_STATE_ERROR_MESSAGE);
            }
        }

        public override async Task OnAppStartAsync(EventArgs evt)
        {
            // Starts as true so that a version check that throws still lets the base start
            // handling run.
            var continueFlow = true;


            try
            {
                continueFlow = await CheckMinVersionPassed();
            }
            catch (Exception e)
            {
                Logger.Error(
                    "LifeCycleStateManagerWithBlacklistVersionCheck.OnAppStart: cannot check min version - skip and continue",
                    e);
            }

            // False only after UPDATE_REQUIRED, in which case the manager has already tried to
            // move to the blacklisted state.
            if (continueFlow)
            {
                Logger.Debug("LifeCycleStateManagerWithBlacklistVersionCheck.OnAppStart continueFlow : CurrentState={0}",
                    CurrentState);

                await base.OnAppStartAsync(evt);
            }
            else
            {
                Logger.Debug(
                    "LifeCycleStateManagerWithBlacklistVersionCheck.OnAppStart not continueFlow : CurrentState={0}",
                    CurrentState);
            }
        }

        public override async Task OnAppResumeAsync(long sleepTime, EventArgs evt)
        {
            var continueFlow = true;

            try
            {
                // Resume asks for a min-version-only check (true), while start uses the default
                // false.
                continueFlow = await CheckMinVersionPassed(true);
            }
            catch (Exception e)
            {
                Logger.Error("OnAppResume: cannot check min version - skip and continue", e);
            }

            if (continueFlow)
            {
                Logger.Debug(
                    "LifeCycleStateManagerWithBlacklistVersionCheck.OnAppResume continueFlow : CurrentState={0}",
                    CurrentState);
                await base.OnAppResumeAsync(sleepTime, evt);
            }
            else
            {
                Logger.Debug(
                    "LifeCycleStateManagerWithBlacklistVersionCheck.OnAppResume not continueFlow : CurrentState={0}",
                    CurrentState);
            }
                
        }

        // ----------------------------------------------------

        private async Task<bool> CheckMinVersionPassed(bool checkOnlyMinVersion = false)
        {
            // Returns false only for UPDATE_REQUIRED. ERROR, any other status and a thrown check
            // all return true, so the caller continues. Example: on resume Check returns ERROR, so
            // the flag true is saved, the handler is attached and true is returned.
            try
            {
                var result = await _versionCheckService.Check(checkOnlyMinVersion);

                if (result == VersionCheckStatus.ERROR)
                {
                    _savedCheckOnlyMinVersion = checkOnlyMinVersion;
                    // Removing the handler before adding it keeps at most one subscription from
                    // this class when several checks fail before configuration arrives.
                    _configurationManager.ConfigStatusChanged -= HandleOnConfigConfigStatusChanged;
                    _configurationManager.ConfigStatusChanged += HandleOnConfigConfigStatusChanged;
                }
                else if (result == VersionCheckStatus.UPDATE_REQUIRED)
                {
                    try
                    {
                        // A failure to enter the blacklisted state is only logged; false is still
                        // returned, so the base start or resume is skipped.
                        await GoToState(_appBlacklistedState);
                    }
                    catch (Exception e)
                    {
                        Logger.Error("CheckMinVersionPassed: cannot go to blacklisted state", e);
                    }
                    return false;
                }
            }
            catch
            {
                // When Check itself throws, the retry is always a min-version-only check, whatever
                // flag was requested.
                _savedCheckOnlyMinVersion = true;
                _configurationManager.ConfigStatusChanged -= HandleOnConfigConfigStatusChanged;
                _configurationManager.ConfigStatusChanged += HandleOnConfigConfigStatusChanged;
            }

            return true;
        }

        /// <summary>
        /// Event handler for configuration status changes. CheckMinVersionPassed catches its own
        /// exceptions, and its boolean result is ignored here; an UPDATE_REQUIRED result still
        /// moves the manager to the blacklisted state.
        /// </summary>
        private async void HandleOnConfigConfigStatusChanged(object sender, EventArgs e)
        {
            // Changes that leave configuration unavailable keep the handler subscribed until a
            // later change.
            if (_configurationManager.IsConfigurationAvailable())
            {
                // Unsubscribed before the retry so a successful retry leaves no handler behind; a
                // retry that fails again re-attaches it inside CheckMinVersionPassed.
                _configurationManager.ConfigStatusChanged -= HandleOnConfigConfigStatusChanged;
                await CheckMinVersionPassed(_savedCheckOnlyMinVersion);
                _savedCheckOnlyMinVersion = false;
            }
        }
    }
}
