/*
 * Fetches a user's personal space information by posting the login credentials, in the dictionary
 * built by MakeHeaders, to the configured PersonalSpaceUrl and returning the espacePerso part of
 * the JSON reply. Failures that arrive as an unsuccessful response or as an HttpFailureException
 * are logged with their status code and turned into a null result.
 */
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SeldeTo.Core.Model;
using prinevio.Sources.Extensions;
using prinevio.Sources.Services.PersonalSpace.Dto;
using prinevio.Sources.Services.Platform;
using Serilog;
using NormeZo.Net;
using NormeZo.Net.Exceptions;
using NormeZo.Net.Impl;

namespace prinevio.Sources.Services.PersonalSpace
{
    public class DefaultPersonalSpaceService : IPersonalSpaceService
    {
        #region Fields

        private readonly IHttpService _httpService;
        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;

        #endregion

        #region Logger

        private ILogger Logger = Serilog.Log.ForContext<DefaultPersonalSpaceService>();

        #endregion

        #region Constructor

        public DefaultPersonalSpaceService(IHttpService httpService, IIxsaVexPlatformConfiguration platformConfigurationService)
        {
            _httpService = httpService;
            _platformConfigurationService = platformConfigurationService;
        }

        #endregion

        #region Methodss

        public virtual async Task<PersonalSpaceInfoDto> GetFullInformation (ILoginCredentials credentials)
        {
            // Null credentials are rejected before any HTTP call, since MakeHeaders reads their
            // fields.
            if (credentials == null) {
                throw new System.InvalidOperationException ("invalid null credentials");
            }

            // OK is only a starting value; each path that reaches the log below first overwrites
            // it with the failing status.
            var code = HttpStatusCode.OK;

            try {
                IHttpResponse<PersonalSpaceResponseDto> response =
                    await _httpService.Post<PersonalSpaceResponseDto> (_platformConfigurationService.PersonalSpaceUrl, MakeHeaders (credentials));

                if (response.IsSuccess) {
                    return response.Data.Info;
                } else {
                    code = response.StatusCode;
                }
            } catch (HttpFailureException ex) {
                // Other exception types are not caught and propagate to the caller.
                code = ex.StatusCode;
            }

            Logger.Error ("DefaultPersonalSpaceService->GetFullInformation : ERROR code={0}", code);
            // Callers must handle null, which stands for any handled failure.
            return null;
        }

        private IDictionary<string, string> MakeHeaders (ILoginCredentials credentials)
        {
            // The codePostal key matches PostcodeFixerRequestor.POSTCODE_KEY.
            return new Dictionary<string, string> {
                { "identifiant", credentials.UserId },
                { "pwd", credentials.Password },
                { "codePostal", credentials.PostCode }
            };
        }

        #endregion
    }
}
