/*
 * Routes permission requests. Location permissions go first to an optional platform service. Every
 * other permission, and any location request that service did not handle, goes to the Permissions
 * plugin manager. WithPermission sends all of its requests through here, not only location ones.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;
using NormeZo.Permissions.Abstractions;

namespace NormeZo.Permissions.Location
{
    public class LocationPermissionService : ILocationPermissionService
    {
        private readonly IPlatformLocationPermissionService _platformLocationPermissionService;
        private readonly IPermissions _permissionsManager;

        public LocationPermissionService(IPlatformLocationPermissionService platformLocationPermissionService, IPermissions permissionsManager)
        {
            _platformLocationPermissionService = platformLocationPermissionService;
            _permissionsManager = permissionsManager;
        }

        public async Task<Dictionary<Permission, PermissionStatus>> RequestPermissionAsync(Permission permission)
        {
            // The three location kinds are the only permissions handed to the platform service;
            // the list is rebuilt on each call.
            var alwaysAccessPermissions = new List<Permission>
            {
                Permission.Location,
                Permission.LocationWhenInUse,
                Permission.LocationAlways
            };

            // A null platform service, which the constructor accepts, skips straight to the plugin
            // request.
            if (_platformLocationPermissionService != null && alwaysAccessPermissions.Contains(permission))
            {
                var (success, permissionStatus) = await _platformLocationPermissionService.RequestLocationPermissionsAsync(permission);
                if (success)
                {
                    // Only the requested permission appears in the result, e.g. LocationAlways
                    // mapped to the returned status, so callers see exactly one entry.
                    return new Dictionary<Permission, PermissionStatus> { { permission, permissionStatus } };
                }
                // The case in which, success = false, we want to trigger the default behaviour of seeking permission through the PermissionPlugin.

            }

            return await _permissionsManager.RequestPermissionsAsync(permission);
        }
    }
}
