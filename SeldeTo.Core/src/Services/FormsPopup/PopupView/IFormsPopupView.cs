/*
 * Describes a popup view whose styles can be set but not read back and whose image, title,
 * message, button texts and cancel flag can be read and written. FormsPopupResultType names the
 * three possible outcomes.
 */
using NormeZo.UIComponents.Views.Popups;
using Xamarin.Forms;

namespace SeldeTo.Core.Services.FormsPopup.PopupView
{
    public interface IFormsPopupView: IPopup
    {
        /// <summary>
        /// The style properties are write-only, so styles are pushed into the view and never read
        /// through this interface.
        /// </summary>
        Style PopupStyle { set; }

        Style PopupButtonStyle { set; }

        Style PopupSeparatorStyle { set; }

        ImageSource ImageSource { get; set; }

        string Title { get; set; }

        string Message { get; set; }

        string OkButtonText { get; set; }

        string OtherButtonText { get; set; }

        bool HasCancelButton { get; set; }
    }

    public enum FormsPopupResultType
    {
        /// <summary>
        /// Ok is explicitly 0, so it is also the default value of the enum.
        /// </summary>
        Ok = 0,
        Cancelled,
        Other
    }
}
