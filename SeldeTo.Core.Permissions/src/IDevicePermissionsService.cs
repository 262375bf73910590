/*
 * Declares an asynchronous contract for running an action once a Plugin.Permissions permission is
 * in hand. Overloads accept either a synchronous Action or an async Func<Task>, and take dialog
 * text either as separate optional strings or bundled in an IPermissionConfig.
 */
using System;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace SeldeTo.Core.Permissions
{
    public interface IDevicePermissionsService
    {
        /// <summary>
        /// The six optional strings match the IPermissionConfig properties one to one, so callers
        /// can pass text inline without building a config object.
        /// </summary>
        Task<bool> DoWithPermission(Action action,
            Permission permission,
            string explainMessage = null,
            string explainTitle = null,
            string notAllowedMessage = null,
            string notAllowedTitle = null,
            string notAllowedOkButton = null,
            string notAllowedCancelButton = null);

        Task<bool> DoWithPermission(Action action,
            Permission permission,
            IPermissionConfig config);

        Task<bool> DoWithPermission(Func<Task> action,
            Permission permission,
            string explainMessage = null,
            string explainTitle = null,
            string notAllowedMessage = null,
            string notAllowedTitle = null,
            string notAllowedOkButton = null,
            string notAllowedCancelButton = null);

        Task<bool> DoWithPermission(Func<Task> action,
            Permission permission,
            IPermissionConfig config);

        /// <summary>
        /// This is the only overload that takes several permissions, and it accepts no dialog text.
        /// </summary>
        Task<bool> DoWithPermission(Func<Task> action, params Permission[] permission);
    }
}
