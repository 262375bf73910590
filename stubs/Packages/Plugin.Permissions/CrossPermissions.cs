// Stand-in for Plugin.Permissions 3.x: CrossPermissions.Current, the stand-in phone's permissions.
// Every permission is granted unless the phone put another status in PermissionsImplementation.Statuses;
// asking for a permission answers that same status.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions
{
	public static class CrossPermissions
	{
		public static IPermissions Current { get; } = new PermissionsImplementation();
	}

	public class PermissionsImplementation : IPermissions
	{
		// Set by the stand-in phone: the status of a permission that is not granted.
		public static IDictionary<Permission, PermissionStatus> Statuses { get; } = new ConcurrentDictionary<Permission, PermissionStatus>();

		static PermissionStatus StatusOf(Permission permission)
		{
			PermissionStatus status;
			return Statuses.TryGetValue(permission, out status) ? status : PermissionStatus.Granted;
		}

		public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission) =>
			Task.FromResult(StatusOf(permission));

		public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions) =>
			Task.FromResult(permissions.Distinct().ToDictionary(p => p, StatusOf));

		// As on Android, the explanation is due once the user has denied the permission.
		public Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission) =>
			Task.FromResult(StatusOf(permission) == PermissionStatus.Denied);
	}
}
