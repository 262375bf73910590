/*
 * Displays text snackbars using settable defaults for style, duration and position, and a flag for
 * dismissing when clicked. The four DisplaySnackbar overloads can add an action label with its
 * callback and a close callback that receives wasClicked. Every overload defaults to the Translate
 * animation. DismissCurrentSnackbar dismisses the current one.
 */
using NormeZo.UIComponents.Views.Snackbars.Views;
using NormeZo.UIComponents.Views.Snackbars.Config;
using System.Threading.Tasks;
using System;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.Snackbars.Services
{
    public interface ISimpleSnackbarService
    {
        Style DefaultStyle { get; set; }

        int DefaultDuration { get; set; }

        SnackbarPosition DefaultPosition { get; set; }

        bool DismissWhenClicked { get; set; }


        Task DisplaySnackbar(string message, SnackbarViewAnimation viewAnimation = SnackbarViewAnimation.Translate);

        Task DisplaySnackbar(string message, string actionLabel, Action actionCallback, SnackbarViewAnimation viewAnimation = SnackbarViewAnimation.Translate);

        Task DisplaySnackbar(string message, SnackbarDismissedDelegate closeCallback, SnackbarViewAnimation viewAnimation = SnackbarViewAnimation.Translate);

        Task DisplaySnackbar(string message, string actionLabel, Action actionCallback, SnackbarDismissedDelegate closeCallback, SnackbarViewAnimation viewAnimation = SnackbarViewAnimation.Translate);

        Task DismissCurrentSnackbar();
    }
}
