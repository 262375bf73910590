/*
 * Dialog entry point that DialogManager implements on top of IDialogService, pausing the loading
 * indicator while each dialog is open. Every overload takes a priority that defaults to 1000. The
 * ShowMessage overloads return the dialog handle. The ShowMessageAsync overloads return a task
 * that completes when the dialog closes or is dismissed. The two-button form yields true for OK
 * and false for cancel or a dismiss.
 */
using System;
using System.Threading.Tasks;

namespace NormeZo.Dialogs
{
    public interface IDialogManager
    {

        IDialog ShowMessage(DialogConfig config, int priority = 1000);

        IDialog ShowMessage(String message, Action onClosed = null, int priority = 1000);

        IDialog ShowMessage(String message, String title, Action onClosed = null, int priority = 1000);

        IDialog ShowMessage(String message, String title, String okButtonText, Action onClosed = null, int priority = 1000);

        IDialog ShowMessage(String message, String title, String okButtonText, String cancelButtonText, Action onOkClicked = null, Action onCancelClicked = null, int priority = 1000);

        Task ShowMessageAsync(DialogConfig config, int priority = 1000);

        Task ShowMessageAsync(String message, int priority = 1000);

        Task ShowMessageAsync(String message, String title, int priority = 1000);

        Task ShowMessageAsync(String message, String title, String okButtonText, int priority = 1000);

        Task<Boolean> ShowMessageAsync(String message, String title, String okButtonText, String cancelButtonText, int priority = 1000);

        void Dismiss(Boolean animated = false);

        void Dismiss(IDialog dialog, Boolean animated = false);

    }
}
