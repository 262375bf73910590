/*
 * Base for requestors that wrap another IRequestor. NextRequestor can be set through the
 * constructor or later through the property, and subclasses forward DoRequest to it.
 */
using System.Threading;
using System.Threading.Tasks;

namespace NormeZo.Net.Impl.Requestors
{
	public abstract class AbstractChainableRequestor : IChainableRequestor
	{
		protected AbstractChainableRequestor()
		{
		}

		/// <summary>
		/// Subclass constructors without a requestor leave NextRequestor null until it is assigned.
		/// </summary>
		protected AbstractChainableRequestor(IRequestor next)
		{
			NextRequestor = next;
		}

		public IRequestor NextRequestor { get; set; }

		public abstract Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request, CancellationToken cancellationToken, OnHttpError onHttpError, OnHttpSuccess<T> onHttpSuccess);
	}
}
