// Stand-in for Plugin.Permissions 3.x (non-generic API): the permissions interface and enums the
// project uses.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Plugin.Permissions.Abstractions
{
	public enum Permission
	{
		Calendar,
		Camera,
		Location,
		LocationAlways,
		LocationWhenInUse,
		Storage
	}

	public enum PermissionStatus
	{
		Denied,
		Disabled,
		Granted,
		Unknown
	}

	public interface IPermissions
	{
		Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission);

		Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions);

		Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission);
	}
}
