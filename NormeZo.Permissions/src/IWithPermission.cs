/*
 * Builder for one guarded action. With sets the permissions and the popup methods override the
 * default texts. Execute then checks the permissions and runs the action, or And returns the
 * alternative checking behavior.
 */
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace NormeZo.Permissions
{
    public interface IWithPermission
    {
        IWithPermission With(Permission permission);
        IWithPermission With(params Permission[] permissions);
        IWithPermission WithExplainPopupAs(string title, string message);
		IWithPermission WithNotAllowedPopupAs(string notAllowedMessage, string notAllowedTitle, string notAllowedOkButton, string notAllowedCancelButton);
		ICheckingBehavior And();
        Task<bool> Execute();
    }
}
