/*
 * Follow-up checks obtained from IWithPermission.And() once the permissions are set.
 */
using System.Threading.Tasks;

namespace NormeZo.Permissions
{
    public interface ICheckingBehavior
    {
        Task<bool> WaitSettingsResult();
        Task<bool> CheckUntilPermissionGranted();
    }
}
