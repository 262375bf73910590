/*
 * Calls the next requestor in a loop until it succeeds or the caller's onHttpError callback
 * declines to retry. There is no delay between attempts.
 */
using Serilog;
using System;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Net.Exceptions;
namespace NormeZo.Net.Impl.Requestors
{
	public class RetryableRequestor : AbstractChainableRequestor
	{
        
		internal RetryableRequestor() : base()
		{
		}

		public RetryableRequestor(IRequestor requestor) : base(requestor)
		{
		}

		public override async Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request, CancellationToken cancellationToken, OnHttpError onHttpError, OnHttpSuccess<T> parser)
		{
			int attempts = 0;

			while (true)
			{
				++attempts;
				try
				{
					return await NextRequestor.DoRequest(request, cancellationToken, onHttpError, parser);
				}
				catch (TaskCanceledException ex)
				{
					throw ex;
				}
				catch (Exception ex)
				{
					// Without a callback, the first error is rethrown and no retry happens.
					if (onHttpError == null)
					{
						throw ex;
					}
                    
					// The attempt count starts at 1, so the first failure reports 1 and the second
					// reports 2.
					bool mustRetry = await onHttpError(ex, attempts);

					if (!mustRetry)
					{
						// A declined retry surfaces as OperationCanceledException, with the last
						// error as its inner exception.
						throw new OperationCanceledException("Don't retry request", ex);
					}
				}
			}
		}
	}
}
