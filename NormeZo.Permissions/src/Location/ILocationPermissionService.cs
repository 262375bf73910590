/*
 * Requests one permission and returns the status of each permission the request reported on.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace NormeZo.Permissions.Location
{
    public interface ILocationPermissionService
    {
        Task<Dictionary<Permission, PermissionStatus>> RequestPermissionAsync(Permission permission);
    }
}
