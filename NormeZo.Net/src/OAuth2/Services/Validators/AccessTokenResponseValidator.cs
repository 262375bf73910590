/*
 * Checks a token response after the authorization-code exchange. It first checks that the ID
 * token's at_hash matches the access token. It then checks that the ID token's issuer host,
 * audience, authorized party, realm and nonce match the request. Finally, the token must be
 * unexpired and must have been issued and authenticated within ten minutes of now. Each failure
 * throws, and a pass returns nothing.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using NodaTime;
using NormeZo.LoggerFacade;
using NormeZo.Net.OAuth2.Exceptions;
using NormeZo.Net.OAuth2.Services.Models;

namespace NormeZo.Net.OAuth2.Services.Validators
{
    public class AccessTokenResponseValidator : IAccessTokenResponseValidator
    {
		private static readonly ILogger Logger = Log.ForContext<AccessTokenResponseValidator>();
        /// <summary>
        /// In seconds; iat and auth_time may be this far off the clock in either direction.
        /// </summary>
        private const int ID_TOKEN_VALIDATION_DELAY = 600;

        private readonly IClock _clock;

        public AccessTokenResponseValidator(IClock clock)
        {
            _clock = clock;
        }

        public void Validate(AccessTokenResponse response, OAuth2AuthorizationRequest authorizationRequest)
        {
            IdTokenInfo idTokenInfo = response.IdToken.Info;

            ValidateAccessToken(response.AccessToken, idTokenInfo);

            ValidateIdToken(idTokenInfo, authorizationRequest);
        }

        public void ValidateAccessToken(OAuth2AccessToken accessToken, IdTokenInfo idToken)
        {
            // See : https://openid.net/specs/openid-connect-core-1_0.html#ImplicitIDTValidation
            // 32 characters AccessToken SHA_256 hash with spec http://openid.net/specs/openid-connect-core-1_0.html#HybridIDToken 3.3.2.11
            string atHashSHA256 = Hash(accessToken).Substring(0, 32);
            // The first 32 hex characters are the left 16 bytes of the 32-byte digest. Base64
            // turns 16 bytes into 24 characters ending in "==", which are trimmed to 22 below.
            string atHash = Convert.ToBase64String(StringToByteArray(atHashSHA256));

            //Trim '=' and replace '+' and '/' characters to compare SHA_256
            atHash = atHash.TrimEnd('=').Replace('+', '-').Replace('/', '_');
            // Missing ID token info, claim or at_hash compares against null and fails; the
            // comparison is ordinal and case-sensitive.
            bool isValid = atHash.Equals(idToken?.Claim?.AtHash);
            if (!isValid)
            {
                throw new AuthentificationFailedException("Access token is not valid");
            }
        }

        public void ValidateIdToken(IdTokenInfo idToken, OAuth2AuthorizationRequest authorizationRequest)
        {
            IdTokenClaim claim = idToken?.Claim;

            bool isValid = claim != null;

            // Only the issuer URI's host is compared with AuthServerHost; scheme, port and path
            // are not checked.
            isValid = isValid && ValidateIss(claim.Iss, authorizationRequest.Configuration.AuthServerHost);
            isValid = isValid && claim.Aud != null && claim.Aud.Contains(authorizationRequest.Configuration.ClientId);
            // azp is optional, but when present it must equal the client id.
            isValid = isValid && (claim.Azp == null || claim.Azp.Equals(authorizationRequest.Configuration.ClientId));
            isValid = isValid && (claim.Realm != null && claim.Realm.Equals(authorizationRequest.Configuration.Realm));
            isValid = isValid && (claim.Nonce != null && claim.Nonce.Equals(authorizationRequest.Nonce));

            if (!isValid)
            {
                if(claim != null)
                    Logger.Debug("Idtoken is not valid : Iss={0}, Aud={1}, Azp={2}, Realm={3}, Nonce={4}", claim.Iss, claim.Aud, claim.Azp, claim.Realm, claim.Nonce);
                throw new AuthentificationFailedException("Idtoken is not valid");
            }

            // Idtoken times validation
            DateTime utcNow = _clock.GetCurrentInstant().ToDateTimeUtc();
            // exp is first read as Unix milliseconds and, if that is not in the future, read again
            // as seconds. Example: 1,700,000,000 read as milliseconds falls about 20 days after
            // the epoch, so the seconds reading decides. A missing or non-numeric exp, iat or
            // auth_time throws from long.Parse rather than raising a validation exception.
            DateTime expirationTime = Instant.FromUnixTimeMilliseconds(long.Parse(claim.Exp)).ToDateTimeUtc();
            isValid = DateTime.Compare(utcNow, expirationTime) < 0;
            if (!isValid)
            {
                expirationTime = Instant.FromUnixTimeSeconds(long.Parse(claim.Exp)).ToDateTimeUtc();
                isValid = DateTime.Compare(utcNow, expirationTime) < 0;
            }
            DateTime issuedAtTime = Instant.FromUnixTimeSeconds(long.Parse(claim.Iat)).ToDateTimeUtc();
            DateTime authTime = Instant.FromUnixTimeSeconds(long.Parse(claim.AuthTime)).ToDateTimeUtc();
            // Example: an iat 700 seconds before now gives 700, which is not under 600, so the
            // token fails with IdTokenDateValidationFailed.
            isValid = isValid && Math.Abs((utcNow - issuedAtTime).TotalSeconds) < ID_TOKEN_VALIDATION_DELAY;
            isValid = isValid && Math.Abs((utcNow - authTime).TotalSeconds) < ID_TOKEN_VALIDATION_DELAY;

            if (!isValid)
            {
                throw new IdTokenDateValidationFailed("Idtoken is not valid");
            }
        }

        /// <summary>
        /// A null or relative iss makes the Uri constructor throw, which counts as a mismatch.
        /// </summary>
        internal bool ValidateIss(string iss, string host)
        {
            try
            {
                Uri uri = new Uri(iss);
                return uri.Host.Equals(host);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the lowercase hex of the SHA-256 of the token's UTF-8 bytes, 64 characters long.
        /// </summary>
        private string Hash(OAuth2AccessToken accessToken)
        {
            using (var sha256 = SHA256.Create())
            {
                byte[] sha256Bytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(accessToken.Value));
                StringBuilder sBuilder = new StringBuilder();

                for (int i = 0; i < sha256Bytes.Length; i++)
                {
                    sBuilder.Append(sha256Bytes[i].ToString("x2"));
                }

                return sBuilder.ToString();
            }
        }

        /// <summary>
        /// Called only with the 32-character prefix, giving 16 bytes. An odd length would make the
        /// last Substring run past the end and throw.
        /// </summary>
        private byte[] StringToByteArray(string hex)
        {
            int length = hex.Length;
            byte[] bytes = new byte[length / 2];
            for (int i = 0; i < length; i += 2)
            {
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            }
            return bytes;
        }
    }
}
