/*
 * Splits an id token on dots and base64url-decodes the first two segments as the JSON header and
 * claims. TryDecode wraps Decode and turns any failure into false with a null result.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using NormeZo.Net.OAuth2.Services.Models;

namespace NormeZo.Net.OAuth2.Services.Decoders
{
    public class IdTokenDecoder : IIdTokenDecoder
    {
        public IdTokenInfo Decode(string encryptedToken)
        {
            // A token without a dot makes parts[1] throw IndexOutOfRangeException, which TryDecode
            // catches.
            var parts = encryptedToken.Split('.');
            var header = DecodeIdTokenPart<IdTokenHeader>(parts[0]);
            var claim = DecodeIdTokenPart<IdTokenClaim>(parts[1]);

            var idInfo = new IdTokenInfo
            {
                Header = header,
                Claim = claim
            };

            return idInfo;
        }

        public bool TryDecode(string encryptedToken, out IdTokenInfo info)
        {
            try
            {
                info = Decode(encryptedToken);
                return true;
            }
            catch (Exception)
            {
                info = null;
                return false;
            }
        }

        private T DecodeIdTokenPart<T>(string tokenIdPart)
        {
            // Pads to a multiple of four. Length 10 gives (4-2)%4 = 2, so two '=' bring it to 12.
            // Length 8 gives (4-0)%4 = 0, so nothing is added.
            var missingPadding = tokenIdPart.Replace('-', '+').Replace('_', '/').PadRight(tokenIdPart.Length + (4 - tokenIdPart.Length % 4) % 4, '=');
            // Convert.FromBase64String accepts only standard base64, so '-' and '_' are mapped
            // to '+' and '/' above.
            var byteIdPart = Convert.FromBase64String(missingPadding);
            var result = Encoding.UTF8.GetString(byteIdPart, 0, byteIdPart.Length);
            return JsonConvert.DeserializeObject<T>(result);

        }

    }
    
}
