using NormeZo.Net.Extensions;
using NormeZo.Net.OAuth2.Services.Decoders;
using NormeZo.Net.OAuth2.Services.Models;

namespace NormeZo.Net.OAuth2
{
    /// <summary>
    /// Represents an OpenId Connect ID token that provides identifying information
    /// about the authenticated user.
    /// </summary>
    public class OAuth2IdToken
    {
        public OAuth2IdToken(string value)
        {
            this.Value = value;
            // A failed decode is ignored, so Info can be null or default for an undecodable token.
            new IdTokenDecoder().TryDecode(this.Value, out var info);
            this.Info = info;
        }

        public OAuth2IdToken(string value, IdTokenInfo info)
        {
            this.Value = value;
            this.Info = info;
        }

        /// <summary>
        /// Gets the id token value.
        /// </summary>
        public string Value { get; }

        /// <summary>
        /// Gets additional information about the ID token.
        /// </summary>
        public IdTokenInfo Info { get; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            var token = obj as OAuth2IdToken;
            if (token == null) return false;

            // Only Value is compared. Info comes from Value, or is supplied alongside it.
            return object.Equals(this.Value, token.Value);
        }

        public override int GetHashCode()
        {
            return this.GetDeepHashCode(Value);
        }
    }
}
