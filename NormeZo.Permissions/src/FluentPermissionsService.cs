/*
 * Entry point of the fluent permission API. Do wraps a sync or async action in a new
 * WithPermission, which the caller configures with With and popup texts before calling Execute or
 * And. The service keeps the shared collaborators as internal properties. WithPermission and
 * CheckingBehavior copy these properties at construction, so each chain reuses them without
 * separate injection.
 */
using System;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;
using NormeZo.Application.LifeCycle;
using NormeZo.CrossDevice.Settings;
using NormeZo.Permissions.Config;
using NormeZo.Permissions.Location;
using NormeZo.Permissions.Utils;

namespace NormeZo.Permissions
{
    public class FluentPermissionsService : IFluentPermissionsService
    {
        internal IPermissionConfig DefaultConfig { get; private set; }
        internal IPermissions PermissionsManager { get; private set; }
        internal IDevicePermissionsUtilsService UtilsService { get; private set; }
        internal IDeviceSettingsService DeviceSettingsService { get; private set; }
        internal IApplicationLifeCycle ApplicationLifeCycle { get; private set; }
        internal ILocationPermissionService LocationPermissionService { get; private set; }

        public FluentPermissionsService(
            IPermissionConfig defaultConfig,
            IPermissions permissionsManager,
            IDevicePermissionsUtilsService utilsService,
            IDeviceSettingsService deviceSettingsService,
            ILocationPermissionService locationPermissionService,
            IBareApplicationLifeCycle applicationLifeCycle)
        {
            DefaultConfig = defaultConfig;
            PermissionsManager = permissionsManager;
            UtilsService = utilsService;
            DeviceSettingsService = deviceSettingsService;
            LocationPermissionService = locationPermissionService;
            ApplicationLifeCycle = applicationLifeCycle;
        }

        /// <summary>
        /// Each call yields a fresh chain, so configuration from one Do call never carries over
        /// into another.
        /// </summary>
        public IWithPermission Do(Func<Task> action)
        {
            return new WithPermission(this, action);
        }

        public IWithPermission Do(Action action)
        {
            return new WithPermission(this, action);
        }

        /// <summary>
        /// Only reads the current status; no popup is shown and nothing is requested.
        /// </summary>
        public Task<PermissionStatus> CheckPermissionStatus(Permission permission)
        {
            return PermissionsManager.CheckPermissionStatusAsync(permission);
        }
    }
}
