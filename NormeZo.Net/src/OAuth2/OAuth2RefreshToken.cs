/*
 * Wraps an OAuth2 refresh token string. Two tokens are equal when their Value strings are equal,
 * and the hash is computed from Value through GetDeepHashCode, so equal tokens hash alike.
 */
using NormeZo.Net.Extensions;

namespace NormeZo.Net.OAuth2
{
    /// <summary>
    /// Represents an OAuth 2.0 refresh token.
    /// </summary>
    public class OAuth2RefreshToken
    {
        public OAuth2RefreshToken(string value)
        {
            this.Value = value;
        }

        /// <summary>
        /// Gets the refresh token value.
        /// </summary>
        public string Value { get; }

        public override bool Equals(object obj)
        {
            // The reference check skips the field comparison when both sides are the same object.
            if(ReferenceEquals(this, obj))
            {
                return true;
            }
            var token = obj as OAuth2RefreshToken;
            if(token == null)
            {
                return false;
            }
            return object.Equals(this.Value, token.Value);
        }

        public override int GetHashCode()
        {
            return this.GetDeepHashCode(Value);
        }
    }
}
