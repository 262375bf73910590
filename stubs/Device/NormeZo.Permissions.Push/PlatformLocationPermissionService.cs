// Stand-in phone class for the Android PlatformLocationPermissionService that CrossPermissionsService
// creates (not in the repo): the same interface, answering as an Android version without its own
// location request does, so LocationPermissionService asks through Plugin.Permissions (the phone's
// permission states).
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;
using NormeZo.Permissions.Abstractions;

namespace NormeZo.Permissions.Location
{
    public class PlatformLocationPermissionService : IPlatformLocationPermissionService
    {
        public Task<(bool success, PermissionStatus permissionStatus)> RequestLocationPermissionsAsync(Permission permission) =>
            Task.FromResult((false, PermissionStatus.Unknown));
    }
}
