/*
 * Contract for requesting one location-related Permission, answered with a PermissionStatus for
 * each Permission in a dictionary.
 */
using Plugin.Permissions.Abstractions;
using System.Threading.Tasks;

namespace NormeZo.Permissions.Location
{
    public interface ILocationPermissionService
    {
        Task<System.Collections.Generic.Dictionary<Permission, PermissionStatus>> RequestPermissionAsync(Permission permission);
    }
}
