// Stand-in phone class for NormeZo.Dialogs.Droid's Android Dialog (Dialog.cs): the same class, name and namespace. It
// wraps one dialog that DialogService shows later on the UI thread, so a caller can dismiss it even
// before it appears. Dismissing a shown dialog completes its Forms request, so the phone's screen no
// longer shows it.
using System;
using Xamarin.Forms;

namespace NormeZo.Dialogs
{
    public class Dialog : IDialog
    {
        private readonly object _lock = new object();
        private Action _close;

        public bool Dismissed { get; private set; }

        public void Dismiss(bool animated = false)
        {
            Action close;
            lock (_lock)
            {
                Dismissed = true;
                close = _close;
                _close = null;
            }
            if (close != null)
                Device.BeginInvokeOnMainThread(close);
        }

        /// <summary>
        /// A dismiss that arrived first wins: the dialog is then never shown and this returns false.
        /// </summary>
        public bool SetAndShow(Action show, Action close)
        {
            lock (_lock)
            {
                if (Dismissed)
                    return false;
                _close = close;
                show();
                return true;
            }
        }
    }
}
