/*
 * Exposes a page's first Appearing and first Disappearing events as tasks that callers can await.
 * Handlers subscribe in the constructor, so the adapter must exist before the event fires. Each
 * handler unsubscribes itself after completing its task, so later occurrences are ignored.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace prinevio.Sources.Utils
{
    public class PageEventsAsyncAdapter : IDisposable
    {
        private readonly Page _page;
        private readonly TaskCompletionSource<Page> _appearingTcs = new TaskCompletionSource<Page>();
        private readonly TaskCompletionSource<Page> _disappearingTcs = new TaskCompletionSource<Page>();

        public PageEventsAsyncAdapter(Page page)
        {
            _page = page;
            _page.Appearing += OnAppearing;
            _page.Disappearing += OnDisappearing;
        }


        /// <summary>
        /// The page is stored as the task result, but these methods return a plain Task, so callers
        /// see no value.
        /// </summary>
        public Task AppearingAsync() => _appearingTcs.Task;
        public Task DisappearingAsync() => _disappearingTcs.Task;

        private void OnAppearing(object sender, EventArgs e)
        {
            if (_page != null)
            {
                _page.Appearing -= OnAppearing;
                _appearingTcs.TrySetResult(_page);

            }
        }
        private void OnDisappearing(object sender, EventArgs e)
        {
            if (_page != null)
            {
                _page.Disappearing -= OnDisappearing;
                _disappearingTcs.TrySetResult(_page);
            }
        }

        #region IDisposable Support
        private bool disposedValue = false; // Pour détecter les appels redondants.

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Removing a handler that already removed itself has no effect, so Dispose
                    // works at any point. Tasks whose event never fired stay pending.
                    _page.Appearing -= OnAppearing;
                    _page.Disappearing -= OnDisappearing;
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
