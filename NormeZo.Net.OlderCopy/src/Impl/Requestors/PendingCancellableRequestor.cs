/*
 * Lets CancelPending abort every request that is in flight without affecting later ones. Each call
 * links the caller's token to a shared source. CancelPending cancels that source and swaps in a
 * fresh one, under a lock.
 */
using Serilog;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace NormeZo.Net.Impl.Requestors
{
	public class PendingCancellableRequestor : AbstractChainableRequestor, IPendingCancellable, IDisposable
	{
		private static readonly ILogger Logger = Log.ForContext<PendingCancellableRequestor>();
        
		private readonly object _pendingLock = new object();
		/// <summary>
		/// Replaced on each CancelPending call and set to null by Dispose.
		/// </summary>
		private CancellationTokenSource _pendingRequestsCts;

		internal PendingCancellableRequestor() : base()
		{
			_pendingRequestsCts = new CancellationTokenSource();
		}

		public PendingCancellableRequestor(IRequestor requestor) : base(requestor)
		{
			_pendingRequestsCts = new CancellationTokenSource();
		}
        
		public override async Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request, CancellationToken cancellationToken, OnHttpError onHttpErrror, OnHttpSuccess<T> parser)
		{
			// Cancel requests when the caller cancels or on CancelPending
			CancellationTokenSource bothCts;
			lock (_pendingLock)
			{
				// Reading the field under the lock keeps the link from being made to a source that
				// CancelPending is disposing or swapping.
				bothCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, _pendingRequestsCts.Token);
			}
			try
			{ 
            return await NextRequestor.DoRequest(request, bothCts.Token, onHttpErrror, parser);
			} finally
			{
				// Dispose token registration handles
				bothCts.Dispose();
			}
		}

		public void CancelPending()
		{
			lock (_pendingLock)
			{
				// Cancelling before disposing makes every linked token that currently exists fire.
				_pendingRequestsCts.Cancel();
				try
				{
					_pendingRequestsCts.Dispose();
					// Requests that start after this point link to the new source, so they are not
					// cancelled.
					_pendingRequestsCts = new CancellationTokenSource();
				}
				catch (Exception e)
				{
					Logger.Warning("Error while disposing pending requests", e);
				}
			}
		}

		public void Dispose()
		{
			if (_pendingRequestsCts != null)
			{
				try
				{
					lock (_pendingLock)
					{
						_pendingRequestsCts.Dispose();
						_pendingRequestsCts = null;
					}
				}
				catch (Exception e)
				{
					Logger.Warning("Error while disposing pending requests", e);
				}
			}
		}
	}
}
