/*
 * Talks to the OAuth2 and OpenID Connect endpoints. It builds the browser authorize URL with a
 * fresh state and nonce, posts token requests for the client-credentials, authorization-code and
 * refresh-token grants, and calls the end-session URL. Every request reads the Config property,
 * which starts as the provider's value and is replaced whenever the provider raises ConfigChanged.
 * Each URL gets its fixed parameters plus whatever IOAuth2AdditionalParameters returns for that
 * endpoint, merged into the same dictionary. Token responses pass through the assembler, and
 * failures surface as HttpFailureException, except one refresh-token rejection that becomes
 * RefreshTokenExpiredException.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NodaTime;
using NormeZo.LoggerFacade;
using NormeZo.Net.Exceptions;
using NormeZo.Net.Extensions;
using NormeZo.Net.OAuth.Services.Parameters;
using NormeZo.Net.OAuth2.Exceptions;
using NormeZo.Net.OAuth2.Services.Assemblers;
using NormeZo.Net.OAuth2.Services.Dto;
using NormeZo.Net.OAuth2.Services.Models;

namespace NormeZo.Net.OAuth2.Services
{
    public class OAuth2Service : IOAuth2Service
    {
        /// <summary>
        /// Alphabet for generated state and nonce values: 36 characters, which sets the rejection
        /// limit in NextSecureString to 252.
        /// </summary>
        private const string RandomStringCharacters = "abcdefghijklmnopqrstuvwxyz0123456789";

        private static readonly ILogger Logger = Log.ForContext<OAuth2Service>();
        private readonly IHttpService _httpService;
        private readonly IAccessTokenResponseAssembler<AccessTokenResponseDto> _accessTokenResponseAssembler;
        private readonly IOAuth2ConfigProvider _oAuth2ConfigProvider;
        private readonly IOAuth2AdditionalParameters _oAuth2AdditionalParameters;

        /// <summary>
        /// Cached configuration that every request builder reads; copied from the provider at
        /// construction and replaced each time the provider raises ConfigChanged.
        /// </summary>
        public OAuth2Config Config { get; private set; }

        public OAuth2Service(IHttpService httpService, IOAuth2ConfigProvider oAuth2ConfigProvider, IAccessTokenResponseAssembler<AccessTokenResponseDto> accessTokenResponseAssembler, IOAuth2AdditionalParameters oAuth2AdditionalParameters)
        {
            _httpService = httpService;
            _oAuth2ConfigProvider = oAuth2ConfigProvider;
            // Subscribing stores a delegate to this instance in the provider, so the provider
            // keeps the service reachable for as long as the provider lives.
            _oAuth2ConfigProvider.ConfigChanged += HandleOAuth2ConfigChanged;
            Config = oAuth2ConfigProvider.Config;
            _accessTokenResponseAssembler = accessTokenResponseAssembler;
            _oAuth2AdditionalParameters = oAuth2AdditionalParameters;
        }

        public async Task<OAuth2AuthorizationRequest> CreateAuthorizationRequest()
        {
            // Reads the provider directly, while GetAuthorizeUri reads the cached Config; both
            // hold the same object once the provider has raised ConfigChanged for its latest
            // value.
            OAuth2Config currentConfig = _oAuth2ConfigProvider.Config;

            // A configured StateProvider or NonceProvider wins; otherwise each value is 64 random
            // characters from the alphabet. The returned request carries the same nonce, which the
            // response validator later compares with the ID token's nonce claim.
            var state = (currentConfig.StateProvider != null) ? currentConfig.StateProvider() : NextSecureString(64, RandomStringCharacters);
            var nonce = currentConfig.NonceProvider != null ? currentConfig.NonceProvider() : NextSecureString(64, RandomStringCharacters);
            Uri authorizeUrl = await GetAuthorizeUri(state, nonce);
            return new OAuth2AuthorizationRequest(currentConfig, state, nonce, authorizeUrl);
        }

        /// <summary>
        /// Sends a GET to the end-session URL and discards the body; any HTTP failure propagates to
        /// the caller.
        /// </summary>
        public async Task EndSession(OAuth2IdToken idToken)
        {
            await _httpService.Get<string>(await GetEndSessionUrl(idToken));
        }

        /// <summary>
        /// Client-credentials grant, with no user involved. OAuth2SessionManager uses it to get a
        /// token when no authenticated session exists.
        /// </summary>
        public async Task<AccessTokenResponse> RequestAccessToken()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>
            {
                {"grant_type", "client_credentials"},
                {"client_id", Config.ClientId},
                {"client_secret", Config.ClientSecret},
                {"scope", Config.Scope },
            };
            try
            {
                IHttpResponse<AccessTokenResponseDto> response = await _httpService.Post<AccessTokenResponseDto>(await GetAccessTokenUrl(), parameters);
                AccessTokenResponse accessTokenResponse = _accessTokenResponseAssembler.FromDto(response.Data);
                return accessTokenResponse;
            }
            catch (HttpFailureException httpException)
            {
                // The failure body may not be a JSON error object; then the error and description
                // are logged as empty and the HTTP exception is still rethrown.
                ErrorResponseDto errorResponse = ReadErrorResponse(httpException);
                Logger.Error("{0} : {1}", errorResponse?.Error, errorResponse?.Description, httpException);
                throw;
            }
        }

        /// <summary>
        /// Authorization-code grant. redirect_uri is the same Config value that went into the
        /// authorize URL, and failures are logged and rethrown as in the client-credentials
        /// overload.
        /// </summary>
        public async Task<AccessTokenResponse> RequestAccessToken(OAuth2AuthorizationCode code)
        {
            var parameters = new Dictionary<string, string>
            {
                {"grant_type", "authorization_code"},
                {"code", code.Value},
                {"client_id", Config.ClientId},
                {"client_secret", Config.ClientSecret},
                {"redirect_uri", Config.RedirectUri},
            };
            try
            {
                IHttpResponse<AccessTokenResponseDto> response = await _httpService.Post<AccessTokenResponseDto>(await GetAccessTokenUrl(), parameters);
                AccessTokenResponse accessTokenResponse = _accessTokenResponseAssembler.FromDto(response.Data);
                return accessTokenResponse;
            }
            catch (HttpFailureException httpException)
            {
                ErrorResponseDto errorResponse = ReadErrorResponse(httpException);
                Logger.Error("{0} : {1}", errorResponse?.Error, errorResponse?.Description, httpException);
                throw;
            }
        }

        /// <summary>
        /// Refresh-token grant. Unlike the other overloads, failures are not logged. A 400 carrying
        /// invalid_grant and the exact description below becomes RefreshTokenExpiredException,
        /// which OAuth2SessionManager turns into an expired session.
        /// </summary>
        public async Task<AccessTokenResponse> RequestAccessToken(OAuth2RefreshToken refreshToken)
        {
            var parameters = new Dictionary<string, string>
            {
                {"grant_type", "refresh_token"},
                {"refresh_token", refreshToken.Value},
                {"client_id", Config.ClientId},
                {"client_secret", Config.ClientSecret},
                {"redirect_uri", Config.RedirectUri},
            };
            try
            {
                IHttpResponse<AccessTokenResponseDto> response = await _httpService.Post<AccessTokenResponseDto>(await GetAccessTokenUrl(), parameters);
                AccessTokenResponse accessTokenResponse = _accessTokenResponseAssembler.FromDto(response.Data);
                return accessTokenResponse;
            }
            catch (HttpFailureException httpException)
            {
                if (httpException.StatusCode == HttpStatusCode.BadRequest)
                {
                    ErrorResponseDto errorResponse = ReadErrorResponse(httpException);
                    // Both strings are compared exactly and case-sensitively; a missing error or
                    // description does not match.
                    if (errorResponse != null && "invalid_grant".Equals(errorResponse.Error) && "grant is invalid".Equals(errorResponse.Description))
                    {
                        throw new RefreshTokenExpiredException();
                    }
                    // A 400 with any other error body, or with no readable one, rethrows the
                    // original HttpFailureException with its stack trace.
                    throw;
                }
                throw;                
            }
        }

        /// <summary>
        /// The failure body as an OAuth2 JSON error, or null when it is not one (an HTML page, plain
        /// text or an empty body).
        /// </summary>
        private static ErrorResponseDto ReadErrorResponse(HttpFailureException httpException)
        {
            try
            {
                return JsonConvert.DeserializeObject<ErrorResponseDto>(httpException.HttpData);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Merge uses Dictionary.Add, so an additional parameter whose key is already present, such
        /// as state or scope, throws ArgumentException and no URL is built.
        /// </summary>
        private async Task<Uri> GetAuthorizeUri(string state, string nonce)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>
            {
                {"client_id", Config.ClientId},
                {"realm", Config.Realm},
                {"response_type", "code"},
                {"state", state},
                {"nonce", nonce},
                {"redirect_uri", Config.RedirectUri},
                {"scope", Config.Scope},
            };

            // extraParameters is the same dictionary as parameters, so the merged entries end up
            // in the query string built below.
            Dictionary<string, string> extraParameters = parameters;
            Dictionary<string, string> additionalParameters = await _oAuth2AdditionalParameters.GenerateAuthorizeUriAdditionalParameters();
            Merge(extraParameters, additionalParameters);

            return new Uri(Config.AuthorizeUrl).AddQueryString(parameters);
        }

        /// <summary>
        /// realm and any additional parameters go into the token URL's query string, not into the
        /// POST body; the result is returned as an absolute URI string.
        /// </summary>
        private async Task<string> GetAccessTokenUrl()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters["realm"] = Config.Realm;

            Dictionary<string, string> extraParameters = parameters;
            Dictionary<string, string> additionalParameters = await _oAuth2AdditionalParameters.GenerateAccessTokenAdditionalParameters();
            Merge(extraParameters, additionalParameters);

            return new Uri(Config.GetAccessTokenUrl).AddQueryString(parameters).AbsoluteUri;
        }

        private async Task<string> GetEndSessionUrl(OAuth2IdToken idToken)
        {
            var parameters = new Dictionary<string, string>();
            parameters["realm"] = Config.Realm;
            // idToken must not be null, since its Value is read here to fill id_token_hint.
            parameters["id_token_hint"] = idToken.Value;

            Dictionary<string, string> extraParameters = parameters;
            Dictionary<string, string> additionalParameters = await _oAuth2AdditionalParameters.GenerateEndSessionAdditionalParameters();
            Merge(extraParameters, additionalParameters);

            return new Uri(Config.EndSessionUrl).AddQueryString(parameters).AbsoluteUri;
        }

        /// <summary>
        /// Copies every source entry into target. If either dictionary is null, nothing happens. A
        /// duplicate key throws ArgumentException and leaves the entries added before it in target.
        /// </summary>
        internal void Merge(Dictionary<string, string> target, Dictionary<string, string> source)
        {
            if(target == null || source == null) return;
            foreach (KeyValuePair<string, string> sourceAdditionalParameter in source)
            {
                target.Add(sourceAdditionalParameter.Key, sourceAdditionalParameter.Value);
            }
        }

        /// <summary>
        /// Stores the provider's new configuration as given, null included.
        /// </summary>
        private void HandleOAuth2ConfigChanged(object sender, OAuth2Config newConfig)
        {
            Config = newConfig;
        }

        private static string NextSecureString(int length, string characters)
        {
            var builder = new StringBuilder(length);
            // Rejection sampling over one random byte at a time, where limit is the largest
            // multiple of the alphabet size not above 256. With 36 characters, 256 % 36 = 4, so
            // limit is 252. Bytes 252 to 255 are discarded and each character maps to exactly 7
            // byte values, which keeps the choice uniform. A length of 0 returns an empty string,
            // and an empty alphabet throws DivideByZeroException.
            int limit = 256 - (256 % characters.Length);
            var buffer = new byte[1];
            using (var generator = RandomNumberGenerator.Create())
            {
                while (builder.Length < length)
                {
                    generator.GetBytes(buffer);
                    if (buffer[0] < limit)
                    {
                        builder.Append(characters[buffer[0] % characters.Length]);
                    }
                }
            }
            return builder.ToString();
        }
    }
}
