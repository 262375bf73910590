/*
 * Public entry to the fluent API: wrap an action to run behind permissions, or read the status of
 * one permission.
 */
using System;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace NormeZo.Permissions
{
    public interface IFluentPermissionsService
    {
        IWithPermission Do(Action action);
        IWithPermission Do(Func<Task> action);
        Task<PermissionStatus> CheckPermissionStatus(Permission permission);
    }
}
