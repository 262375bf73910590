/*
 * Bundles the read-only dialog texts that IDevicePermissionsService overloads accept in place of
 * six separate optional strings.
 */
namespace SeldeTo.Core.Permissions
{
    public interface IPermissionConfig
    {
        string ExplainMessage { get; }
        string ExplainTitle { get; }
        string NotAllowedMessage { get; }
        string NotAllowedTitle { get; }
        string NotAllowedOkButton { get; }
        string NotAllowedCancelButton { get; }
    }
}
