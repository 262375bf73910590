using NormeZo.Net.OAuth2.Services.Models;


namespace NormeZo.Net.OAuth2.Services.Decoders
{
    public interface IIdTokenDecoder
    {
        /// <summary>
        /// Decodes the token into a dictionary keyed with strings and each with the respective decoded values. The
        /// values stored are Newtonsoft's JToken strings.
        /// </summary>
        /// <param name="encryptedToken">The encrypted (certified and signed by the OP) Identity Token.</param>
        /// <returns>A dictionary containing the claim values.</returns>
        IdTokenInfo Decode(string encryptedToken);

        /// <summary>
        /// Decodes the token into a dictionary keyed with strings and each with the respective decoded values. The
        /// values stored are Newtonsoft's JToken strings.
        /// </summary>
        /// <param name="encryptedToken">The encrypted (certified and signed by the OP) Identity Token.</param>
        /// <param name="info">The dictionary that holds all the decoded content.</param>
        /// <returns>True if the token could be decoded, false otherwise.</returns>
        bool TryDecode(string encryptedToken, out IdTokenInfo info);
    }
}
