/*
 * Wraps the base state manager's start and resume handling with an asynchronous version check.
 * When the check reports that an update is required, the manager moves from its current state to a
 * configured blacklisted state and skips the base handling. Otherwise, or if the check throws, the
 * base start or resume logic runs as usual. The blacklisted state is set through
 * SetAppBlacklistedState and must be a type already registered in States.
 */
using System;
using System.Threading.Tasks;
using Autofac;

using SeldeTo.Core.Services.Version;
using SeldeTo.Core.Services.Version.Enum;
using Serilog;
using NormeZo.DI;
using NormeZo.Dialogs;
using NormeZo.Localization;
using NormeZo.Commons;

namespace SeldeTo.Core.Services.LifeCycle.StateManager.Impl
{
	/// <summary>
	/// Vrai state manager
	/// </summary>
	public class ApplicationLifeCycleStateManagerWithBlacklistVersionCheck : ApplicationLifeCycleStateManager
	{
		static ILogger Logger = Log.ForContext<ApplicationLifeCycleStateManagerWithBlacklistVersionCheck>();

		readonly IApplicationVersionCheckService _versionCheckService;

		System.Type _appBlacklistedState; // current state when blacklisted, we should always be on this state after an app start

		public ApplicationLifeCycleStateManagerWithBlacklistVersionCheck(IApplicationLifeCycle appLifeCycle, IApplicationVersionCheckService versionCheckService)
			: base(appLifeCycle)
		{
			_versionCheckService = versionCheckService;
		}

		public void SetAppBlacklistedState(Type blacklistedState)
		{
			// Only registered state types are accepted; an unknown type is logged and rejected
			// with InvalidOperationException, which leaves any earlier value unchanged.
			if (this.States.ContainsKey(blacklistedState))
			{
				_appBlacklistedState = blacklistedState;
			}
			else
			{
				Logger.Error("Cannot set unknow blacklisted state : {0}", blacklistedState);

				throw new InvalidOperationException(CANNOT_INIT_WITH_UNREGISTER_STATE_ERROR_MESSAGE);
			}
		}


		// override start
		public override async void OnAppStart()
		{
			bool shouldContinue = true;

			// A failing check is logged and treated as passed, so the app still starts.
			try
			{
				shouldContinue = await this.CheckMinVersionPassed();
			}
			catch(Exception e)
			{
				Logger.Error(e, "OnAppStart: cannot check min version - skip and continue");
			}

			if (shouldContinue)
			{
				base.OnAppStart();
			}
		}

		// override resume
		public override async void OnAppResume(long sleepTime)
		{
			bool shouldContinue = true;

			try
			{
				shouldContinue = await this.CheckMinVersionPassed();
			}
			catch(Exception e)
			{
				Logger.Error(e, "OnAppResume: cannot check min version - skip and continue");
			}

			if (shouldContinue)
			{
				base.OnAppResume(sleepTime);
			}
		}


		async Task<bool> CheckMinVersionPassed(bool checkOnlyMinVersion = false)
		{
			var checkStatus = await _versionCheckService.Check(checkOnlyMinVersion);

			// On UPDATE_REQUIRED the manager jumps to the blacklisted state and returns false, so
			// the caller skips base start or resume; any other status returns true.
			if (checkStatus == VersionCheckStatus.UPDATE_REQUIRED)
			{
				GoToState(CurrentState.GetType(), _appBlacklistedState);
				return false;
			}

			return true;
		}
	}
}
