/*
 * Platform dialog layer that DialogManager calls. AbstractDialogService implements every overload
 * except ShowMessage(config, onClosed) by building a DialogConfig and forwarding it there. Its
 * tasks complete from the close callback, and the two-button task completes with true on OK and
 * false on cancel.
 */
using System;
using System.Threading.Tasks;

namespace NormeZo.Dialogs
{
    public interface IDialogService
    {

        IDialog ShowMessage(DialogConfig config, Action onClosed = null);

        IDialog ShowMessage(String message, Action onClosed = null);

        IDialog ShowMessage(String message, String title, Action onClosed = null);

        IDialog ShowMessage(String message, String title, String okButtonText, Action onClosed = null);

        IDialog ShowMessage(String message, String title, String okButtonText, String cancelButtonText, Action onOkClicked = null, Action onCancelClicked = null);

        Task ShowMessageAsync(DialogConfig config);

        Task ShowMessageAsync(String message);

        Task ShowMessageAsync(String message, String title);

        Task ShowMessageAsync(String message, String title, String okButtonText);

        Task<Boolean> ShowMessageAsync(String message, String title, String okButtonText, String cancelButtonText);

    }
}
