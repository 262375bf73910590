/*
 * Shows the explanation popup through the dialog manager. ShowMessageAsync takes the message
 * before the title, the reverse of Show.
 */
using System.Threading.Tasks;
using NormeZo.Dialogs;

namespace NormeZo.Geolocation.Services
{
    public class GeolocationPopup : IGeolocationPopup
    {
        private readonly IDialogManager _dialogManager;

        public GeolocationPopup(IDialogManager dialogManager)
        {
            _dialogManager = dialogManager;
        }

        public Task Show(string title, string message)
        {
            return _dialogManager.ShowMessageAsync(message, title);
        }
    }
}
