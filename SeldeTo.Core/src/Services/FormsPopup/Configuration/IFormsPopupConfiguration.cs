using SeldeTo.Core.Services.FormsPopup.PopupView;
using SeldeTo.Core.Services.Utils;
using Xamarin.Forms;

namespace SeldeTo.Core.Services.FormsPopup.Configuration
{
    /// <summary>
    /// Supplies the styles and view factories the popup service applies to each popup it builds.
    /// </summary>
    public interface IFormsPopupConfiguration
    {
        /// <summary>
        /// Estimate the style of each button 
        /// </summary>
        OtherPopupActionButton OtherPopupActionButton { get; }

        /// <summary>
        /// Gets the style of the popup that will be linked afterward to a popupView
        /// </summary>
        Style PopupStyle { get; }

        /// <summary>
        /// Gets the style of button that will be linked afterward to a popupView
        /// </summary>
        Style PopupButtonStyle { get; }

        /// <summary>
        /// Gets the style of separation that will be linked afterward to a popupView
        /// </summary>
        Style PopupSeparatorStyle { get; }

        /// <summary>
        /// Method used to create the PopupView of type Standard
        /// </summary>
        IFormsPopupView BuildFormsPopupView();

        /// <summary>
        /// Method used to create the PopupView of type Retry
        /// </summary>
        IRetryFormsPopupView BuildRetryFormsPopupView();
    }
}
