/*
 * Contract supplying the explain and not-allowed popup settings for permission flows.
 */
namespace NormeZo.Permissions.Config
{
    public interface IPermissionConfig
    {
        ExplainPopupConfig ExplainPopupConfig { get; }
        NotAllowedPopupConfig NotAllowedPopupConfig { get; }
    }
}
