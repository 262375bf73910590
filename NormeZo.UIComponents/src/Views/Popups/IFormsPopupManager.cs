/*
 * Shows and dismisses popups, either in default mode or as action sheets, and returns a typed
 * result task for each one shown. The dismiss-on-touch-outside default differs: it is true for
 * ShowActionSheet and false for both Show overloads. PreShow and PostHide take the popup and its
 * mode. Popups can be dismissed one at a time, by type or all together.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using NormeZo.UIComponents.Animations;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Abstraction;

namespace NormeZo.UIComponents.Views.Popups
{
    public interface IFormsPopupManager
    {
        double ModalOverlayAlpha { get; set; }

        Action<IPopup, PopupPresentationMode> PreShow { get; set; }

        Action<IPopup, PopupPresentationMode> PostHide { get; set; }

        bool DisableIOSAutomaticKeyboardShift { get; set; }

        Task<T> ShowActionSheet<T>(IPopup popup, bool dismissOnClickOutside = true);

        Task<T> Show<T>(IPopup popup, PopupPresentationMode presentationMode, bool dismissOnClickOutside = false);

        Task<T> Show<T>(IPopup popup, bool dismissOnClickOutside = false);

        Task Dismiss(IPopup popup);

        Task Dismiss(Type popupType);

        Task DismissAll();

        Task<IPopup> GetLastPopupShown();

        bool HasPopupDisplayed();

        Task<bool> HasPopupDisplayed(Type type);
    }
}
