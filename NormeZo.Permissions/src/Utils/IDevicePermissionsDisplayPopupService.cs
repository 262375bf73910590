/*
 * Popup contract: an info popup that returns no value, and a request popup with ok and cancel
 * labels that yields a bool.
 */
using System.Threading.Tasks;

namespace NormeZo.Permissions.Utils
{
    public interface IDevicePermissionsDisplayPopupService
    {
        Task ShowInfoPopup(string title, string message);

        Task<bool> ShowRequestPopup(string title, 
                                    string message, 
                                    string okButton, 
                                    string cancelButton);
    }
}
