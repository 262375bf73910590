/*
 * Requests an access token with the client-credentials grant. The Config fields become the POST
 * body sent to Config.GetAccessTokenUrl through the given IHttpService, and the assembler maps the
 * response to an OAuth2AccessToken. Config must be set before RequestAccessToken is called. On an
 * HttpFailureException the body is parsed as an OAuth2 error only for logging, and the original
 * exception is rethrown unchanged.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Serilog;
using NormeZo.Net.Exceptions;
using NormeZo.Net.OAuth2.Services.Assemblers;
using NormeZo.Net.OAuth2.Services.Dto;

namespace NormeZo.Net.OAuth2.Services
{
    public class OAuth2Service : IOAuth2Service
    {
        private static readonly ILogger Logger = Log.ForContext<OAuth2Service>();

        private readonly IHttpService _httpService;
        private readonly IAccessTokenResponseAssembler<AccessTokenResponseDto> _accessTokenResponseAssembler;

        public OAuth2Service(
            IHttpService httpService,
            IAccessTokenResponseAssembler<AccessTokenResponseDto> accessTokenResponseAssembler)
        {
            _httpService = httpService;
            _accessTokenResponseAssembler = accessTokenResponseAssembler;
        }

        public OAuth2Config Config { get; set; }

        public async Task<OAuth2AccessToken> RequestAccessToken()
        {
            // Config values that are null still enter the body as entries with null values.
            var body = new Dictionary<string, string>
            {
                {"grant_type", "client_credentials"},
                {"client_id", Config.ClientId},
                {"client_secret", Config.ClientSecret},
                {"realm", Config.Realm},
                {"scope", Config.Scope},
            };

            try
            {
                // Only HttpFailureException is handled below; any other exception from the post or
                // the assembler propagates without logging.
                var result = await
                    _httpService.Post<AccessTokenResponseDto>(Config.GetAccessTokenUrl, body);

                var oauth2Token = _accessTokenResponseAssembler.FromDto(result.Data);

                return oauth2Token;
            }
            catch (HttpFailureException e)
            {
                // Assumes the error body is an OAuth2 JSON error with "error" and
                // "error_description" fields. Any other body is logged without those fields and
                // the HttpFailureException is still rethrown.
                ErrorResponseDto errorResponse = null;
                try
                {
                    errorResponse =
                        JsonConvert.DeserializeObject<ErrorResponseDto>(e.HttpData);
                }
                catch (JsonException)
                {
                }

                Logger.Error(e, "{0} : {1}", errorResponse?.Error, errorResponse?.Description);
                // A bare throw keeps the original exception and its stack trace.
                throw;
            }
        }
    }
}
