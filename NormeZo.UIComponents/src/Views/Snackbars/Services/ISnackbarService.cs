/*
 * Displays a snackbar from a full SnackbarConfig or dismisses the current one, and declares the
 * dismissal callback type that takes wasClicked.
 */
using NormeZo.UIComponents.Views.Snackbars.Config;
using System.Threading.Tasks;

namespace NormeZo.UIComponents.Views.Snackbars.Services
{
    public interface ISnackbarService
    {
        Task DisplaySnackbar(SnackbarConfig config);

        Task DismissCurrentSnackbar();
    }

    public delegate void SnackbarDismissedDelegate(bool wasClicked);
}
