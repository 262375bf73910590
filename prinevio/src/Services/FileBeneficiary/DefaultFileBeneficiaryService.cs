/*
 * Fetches beneficiary-file data from two platform endpoints through the injected HTTP service,
 * sending the caller's credentials as request headers built by MakeHeaders. Summary fails softly:
 * a non-success response or an HttpFailureException is logged with its status code and null is
 * returned. PaymentsAndDebts instead throws WebServiceException carrying the status code, and lets
 * the caller leave out the injected default error callback. Both URLs are read from the platform
 * configuration on each call.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using SeldeTo.Core.Model;
using prinevio.Sources.Constants;
using prinevio.Sources.Exceptions;
using prinevio.Sources.Services.FileBeneficiary.Dto;
using prinevio.Sources.Services.Platform;
using Serilog;
using NormeZo.Net;
using NormeZo.Net.Exceptions;
using prinevio.Configuration.Sources.Constants;

namespace prinevio.Sources.Services.FileBeneficiary
{
    public class DefaultFileBeneficiaryService : IFileBeneficiaryService
    {
        readonly IHttpService _httpService;
        /// <summary>
        /// Error callback passed with each GET; PaymentsAndDebts passes null instead when called
        /// with withDefaultErrorHandler set to false.
        /// </summary>
        readonly OnHttpError _defaultOnHttpError;
        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;

        private ILogger Logger = Serilog.Log.ForContext<DefaultFileBeneficiaryService>();

        public DefaultFileBeneficiaryService(IHttpService httpService, OnHttpError onHttpError, IIxsaVexPlatformConfiguration platformConfigurationService)
        {
            _httpService = httpService; 
            _defaultOnHttpError = onHttpError;
            _platformConfigurationService = platformConfigurationService;
        }

        public virtual async Task<FileBeneficiarySummaryDto> Summary(ILoginCredentials auth, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Checked before any request because MakeHeaders reads properties of the credentials
            // object and would otherwise fail with a NullReferenceException.
            if (auth == null)
            {
                throw new InvalidOperationException("invalid null credentials");
            }
            // Starts as OK and is overwritten on both failure paths, so the logged code is either
            // the non-success response status or the exception's status.
            var responseStatus = HttpStatusCode.OK;
            try
            {
                var response =
                    await
                        _httpService.Get<FileBeneficiarySummaryDto>(_platformConfigurationService.FileBeneficiarySummaryUrl, MakeHeaders(auth),
                            cancellationToken, _defaultOnHttpError);
                if (response.IsSuccess)
                {
                    return response.Data;
                }
                responseStatus = response.StatusCode;
            }
            catch (HttpFailureException ex)
            {
                // Only HttpFailureException is caught here; any other exception from the GET
                // propagates to the caller.
                responseStatus = ex.StatusCode;
            }
            Logger.Error("DefaultFileBeneficiaryService->Summary : ERROR code={0}", responseStatus);
            // Null tells the caller the summary is unavailable; the status code is only recorded
            // in the log.
            return null;
        }
        /// <summary>
        /// Retrieves the payments and debts linked to the beneficiary's file
        /// </summary>
        /// <param name="auth">User credentials used to authenticate the request</param>
        /// <param name="cancellationToken">Used to cancel the operation</param>
        /// <param name="withDefaultErrorHandler">Indicates whether the default error handling mechanism should be used</param>
        public virtual async Task<FileBeneficiaryPaymentsAndDebtsDto> PaymentsAndDebts(ILoginCredentials auth,
            CancellationToken cancellationToken = default(CancellationToken), bool withDefaultErrorHandler = true)
        {
            if (auth == null)
            {
                throw new InvalidOperationException("invalid null credentials");
            }

            // When withDefaultErrorHandler is false the shared callback is not passed, so failures
            // reach the IsSuccess check below without it.
            var response =
                await
                    _httpService.Get<FileBeneficiaryPaymentsAndDebtsDto>(_platformConfigurationService.FileBeneficiaryPaymentsAndDebtsUrl, MakeHeaders(auth),
                        cancellationToken, withDefaultErrorHandler ? _defaultOnHttpError : null);

            if (response.IsSuccess)
            {
                return response.Data;
            }

            // A non-success status such as 404 becomes WebServiceException(404), unlike Summary,
            // which returns null.
            throw new WebServiceException((int)response.StatusCode);
        }

		/// <summary>
		/// Make the headers required for this service with the user's credentials
		/// </summary>
        /// <param name="credentials">User credentials</param>
		/// <param name="accept">Optional accepted content type. Default is "application/json"</param>
		private IDictionary<string, string> MakeHeaders(ILoginCredentials credentials, string accept = "application/json")
		{
			// Every request carries the user id, password and post code as plain header values,
			// plus a fixed media value "M", the application name constant and the Accept type,
			// which is JSON because neither caller overrides it.
			return new Dictionary<string, string>()
			{
				{ "identifiant", credentials.UserId},
				{ "motDePasse", credentials.Password },
				{ "codePostal", credentials.PostCode},
				{ "media", "M"},
				{ "pe-nom-application", EnvironmentConstants.HTTP_HEADER_APPLICATION_VALUE},
				{ "Accept", accept}

			};
		}

    }
}
