/*
 * Chain link that checks connectivity before each request and fails at once with
 * NoNetworkAvailableException instead of passing the request on.
 */
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Net.ConnectionInfo;
using NormeZo.Net.Exceptions;

namespace NormeZo.Net.Impl.Requestors
{
	public class ConnectivityAwareRequestor : AbstractChainableRequestor
	{
		/// <summary>
		/// Uses the base parameterless constructor, so no next requestor is given here.
		/// </summary>
		internal ConnectivityAwareRequestor(IConnectivityInfoService connectivityInfoService)
		{
			_connectivityInfoService = connectivityInfoService;
		}

		public ConnectivityAwareRequestor(IConnectivityInfoService connectivityInfoService, IRequestor requestor) : base(requestor)
		{
			_connectivityInfoService = connectivityInfoService;
		}


		public override async Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request, CancellationToken cancellationToken, OnHttpError onHttpError, OnHttpSuccess<T> parser)
		{
            // Checked once per call before sending; a connection lost after this point shows up as
            // an error from the next requestor instead.
            if (!_connectivityInfoService.IsConnected())
			{
				throw new NoNetworkAvailableException();
			}

			return await NextRequestor.DoRequest(request, cancellationToken, onHttpError, parser);
		}

		private readonly IConnectivityInfoService _connectivityInfoService;
	}
}
