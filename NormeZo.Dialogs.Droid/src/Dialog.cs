/*
 * Handle returned to callers for a dialog that is shown later on the UI thread. The semaphore
 * serializes Dismiss and SetAndShow: if Dismiss runs first, Dismissed blocks the later show and
 * the dialog never appears; if it runs after, the stored AlertDialog is dismissed through
 * DialogService.
 */
using Android.App;

namespace NormeZo.Dialogs
{
    public class Dialog : IDialog
    {
        private Android.App.AlertDialog _alertDialog;
        private DialogService _dialogService;
        private readonly System.Threading.SemaphoreSlim _semaphore = new System.Threading.SemaphoreSlim(1, 1);

        public Dialog(DialogService dialogService)
        {
            _dialogService = dialogService;
        }

        public bool Dismissed { get; private set; }

        public void Dismiss(bool animated = false)
        {
            try
            {
                _semaphore.Wait();
                // Set even when nothing is shown yet, so a pending SetAndShow becomes a no-op.
                Dismissed = true;
                if (_alertDialog != null)
                {
                    _dialogService.Dismiss(_alertDialog);
                }
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public void SetAndShow(AlertDialog alertDialog)
        {
            try
            {
                _semaphore.Wait();
                if (!Dismissed)
                {
                    _alertDialog = alertDialog;
                    _alertDialog.Show();
                }
            }
            finally
            {
                _semaphore.Release();
            }
        }
    }
}
