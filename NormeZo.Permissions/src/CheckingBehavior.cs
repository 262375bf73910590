/*
 * Runs the checks of a WithPermission chain, obtained from its And() call, over the permission
 * array captured at that moment. CheckUntilPermissionGranted only reports whether every permission
 * ends up granted. WaitSettingsResult also opens app settings when a check returns GoToSettings,
 * waits for the app to regain focus, rereads the status, and runs the chained action once all
 * permissions pass.
 */
using System;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;
using NormeZo.Application.LifeCycle;
using NormeZo.CrossDevice.Settings;

namespace NormeZo.Permissions
{
	internal class CheckingBehavior : ICheckingBehavior
	{
		private readonly Permission[] _permissions;
		private readonly IApplicationLifeCycle _applicationLifeCycle;
		private readonly IDeviceSettingsService _deviceSettingsService;
		private readonly IPermissions _permissionsManager;
		private readonly WithPermission _withPermission;
		private ApplicationHelper _applicationHelper;

		internal CheckingBehavior(FluentPermissionsService fluentPermissionService, WithPermission withPermission, params Permission[] permissions)
		{
			_applicationLifeCycle = fluentPermissionService.ApplicationLifeCycle;
			_deviceSettingsService = fluentPermissionService.DeviceSettingsService;
			_permissionsManager = fluentPermissionService.PermissionsManager;
			_withPermission = withPermission;
			_permissions = permissions;
		}

		/// <summary>
		/// Stops at the first permission that is not granted, so later permissions are neither
		/// checked nor requested. An empty array returns true. The chained action is never run
		/// here.
		/// </summary>
		public async Task<bool> CheckUntilPermissionGranted()
		{
			foreach (var permission in _permissions)
			{
				var result = await _withPermission.CheckPermission(permission);
				if (result != PermissionHandlingResult.PermissionGranted)
				{
					return false;
				}
			}
			return true;
		}

		public async Task<bool> WaitSettingsResult()
		{
			foreach (var permission in _permissions)
			{
				var result = await _withPermission.CheckPermission(permission);
				if (result == PermissionHandlingResult.GoToSettings)
				{
					_deviceSettingsService.OpenApplicationSettings();
					// The status is read again only after the user returns from settings. A
					// GoToSettings result by itself never counts as granted.
					await ApplicationHelper.WaitForIncomingAppFocus();

					var permissionStatus = await _permissionsManager.CheckPermissionStatusAsync(permission);
					if (permissionStatus != PermissionStatus.Granted)
					{
						return false;
					}
				}
				else if (result != PermissionHandlingResult.PermissionGranted)
				{
					return false;
				}
			}

			await _withPermission.ExecuteAction();
			return true;
		}

		/// <summary>
		/// Created on first use, so the helper is built only when a settings round trip actually
		/// happens.
		/// </summary>
		ApplicationHelper ApplicationHelper => _applicationHelper ?? (_applicationHelper = new ApplicationHelper(_applicationLifeCycle));
	}
}
