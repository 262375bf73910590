/*
 * Holds the texts of the popup that offers system settings after a permission is refused. A null
 * field makes DevicePermissionsUtilsService use a localized default.
 */
namespace NormeZo.Permissions.Config
{
    public class NotAllowedPopupConfig
    {
        public NotAllowedPopupConfig(string message, string title, string okButton, string cancelButton)
        {
            Message = message;
            Title = title;
            OkButton = okButton;
            CancelButton = cancelButton;
        }

        public string Message { get; }
        public string Title { get; }
        public string OkButton { get; }
        public string CancelButton { get; }
    }
}
