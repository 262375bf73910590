/*
 * Platform hook that requests a location permission and returns whether it handled the request,
 * together with the resulting status.
 */
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace NormeZo.Permissions.Abstractions
{
    public interface IPlatformLocationPermissionService
    {
        Task<(bool success, PermissionStatus permissionStatus)> RequestLocationPermissionsAsync(Permission permission);
    }
}
