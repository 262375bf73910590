/*
 * Lets every in-flight request be cancelled at once. Each DoRequest links the caller's token with
 * a shared CancellationTokenSource and passes the linked token down the chain. CancelPending
 * cancels that shared source, which cancels every request linked to it, then replaces it so that
 * later requests start uncancelled. A lock serialises the linking with the cancel-and-replace
 * step.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.LoggerFacade;

namespace NormeZo.Net.Impl.Requestors
{
    public class PendingCancellableRequestor : AbstractChainableRequestor, IPendingCancellable, IDisposable
    {
        private static readonly ILogger Logger = Log.ForContext<PendingCancellableRequestor>();

        private readonly object _pendingLock = new object();
        /// <summary>
        /// Shared source for requests started since the last CancelPending; CancelPending replaces
        /// it and Dispose sets it to null.
        /// </summary>
        private CancellationTokenSource _pendingRequestsCts;
        private bool _disposed;

        internal PendingCancellableRequestor()
        {
            _pendingRequestsCts = new CancellationTokenSource();
        }

        public PendingCancellableRequestor(IRequestor requestor)
            : base(requestor)
        {
            _pendingRequestsCts = new CancellationTokenSource();
        }

        public override async Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request, CancellationToken cancellationToken, OnHttpError onHttpError, OnHttpSuccess<T> onHttpSuccess)
        {
            CancellationTokenSource linkedCts;
            lock (_pendingLock)
            {
                // Taking the lock ties each request to whichever source is current. A request
                // started after CancelPending links to the new source and is not cancelled.
                linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, _pendingRequestsCts.Token);
            }
            // Disposing the linked source after the inner call detaches it from both parent
            // tokens, without affecting the caller's token or the shared source.
            using (linkedCts)
            {
                return await NextRequestor.DoRequest<T>(request, linkedCts.Token, onHttpError, onHttpSuccess);
            }
        }

        public void CancelPending()
        {
            lock (_pendingLock)
            {
                // Cancel runs before the swap, so requests already linked to the old source
                // observe the cancellation.
                _pendingRequestsCts.Cancel();
                try
                {
                    // The lock is a dedicated object, so all callers share the same lock.
                    _pendingRequestsCts.Dispose();
                    // The new source only affects requests that link after this point.
                    _pendingRequestsCts = new CancellationTokenSource();
                }
                catch (Exception e)
                {
                    Logger.Warn("Error while disposing pending requests", e);
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The _disposed flag makes repeated Dispose calls do nothing.
            if (!_disposed)
            {
                if (disposing)
                {
                    if (_pendingRequestsCts != null)
                    {
                        try
                        {
                            // Takes the same lock as DoRequest and CancelPending, so disposal does
                            // not interleave with linking or swapping.
                            lock (_pendingLock)
                            {
                                _pendingRequestsCts.Dispose();
                                _pendingRequestsCts = null;
                            }
                        }
                        catch (Exception e)
                        {
                            Logger.Warn("Error while disposing pending requests", e);
                        }
                    }
                }

                _disposed = true;
            }
        }
    }
}
