/*
 * Fetches a user's compensation data by posting the user's identifiers to the configured
 * compensation URL through the HTTP service. A successful response returns its data. Any failure
 * becomes an exception chosen by status code: 204 means the user was not found, 500 and above
 * means the service failed, and any other code becomes a generic web service exception.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using prinevio.Sources.Exceptions;
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.Compensation.Dto;
using prinevio.Sources.Services.Compensation.Exceptions;
using prinevio.Sources.Services.Platform;
using Serilog;
using NormeZo.Net;
using NormeZo.Net.Exceptions;

namespace prinevio.Sources.Services.Compensation.Impl
{
    public class BrasabexCompensationService : ICompensationService
    {
        public async Task<CompensationResponseDto> GetCompensation(PeFullCredentials auth)
        {
            // Null or invalid credentials fail right away, before any request is sent.
            if (auth == null || !auth.IsValid())
            {
                throw new InvalidOperationException("credentials and idRci cannot be null or empty");
            }

            // The user id is upper-cased before sending, and the media value is always "M".
            var parameters = new Dictionary<string, string>
            {
                {"idRci", auth.IdRci},
                {"rsin", auth.Login.UserId.ToUpper()},
                {"codePostal", auth.Login.PostCode},
                {"media", "M"}
            };

            // Set only when the call fails. It comes from the response's status or from the caught
            // HTTP failure.
            var statusCode = HttpStatusCode.OK;
            try
            {
                var response = await _httpService.Post<CompensationResponseDto>(_platformConfiguration.CompensationUrl, parameters,
                                                                                 null, default(CancellationToken), null, null);
                if (response.IsSuccess)
                {
                    return response.Data;
                }
                statusCode = response.StatusCode;
            }
            catch (HttpFailureException e)
            {
                statusCode = e.StatusCode;
            }

            Logger.Error("BrasabexCompensationService->GetCompensation : ERROR code={0}", statusCode);
            // Here 204 is treated as a missing user, not as success. It is checked first, so it is
            // never reported as a generic error.
            if ((int) statusCode == 204)
            {
                throw new CompensationServiceUserNotFoundException((int) statusCode);
            }

            if ((int) statusCode >= 500)
            {
                throw new CompensationServiceFailedException((int) statusCode);
            }

            // Any other code ends here. For example, 404 gives a WebServiceException, while 503 is
            // handled by the check above.
            throw new WebServiceException((int) statusCode);
        }

        public BrasabexCompensationService(IHttpService httpService, IIxsaVexPlatformConfiguration platformConfiguration)
        {
            _httpService = httpService;
            _platformConfiguration = platformConfiguration;
        }

        private static ILogger Logger = Serilog.Log.ForContext<BrasabexCompensationService>();

        private readonly IHttpService _httpService;

        private readonly IIxsaVexPlatformConfiguration _platformConfiguration;
    }
}
