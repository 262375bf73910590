using NodaTime;
using NormeZo.Net.Extensions;

namespace NormeZo.Net.OAuth2
{
    /// <summary>
    /// Represents an OAuth 2.0 access token.
    /// </summary>
    /// <seealso cref="OAuth2IdToken"/>
    /// <seealso cref="OAuth2RefreshToken"/>
    public class OAuth2AccessToken
    {
        public OAuth2AccessToken(string type, string value, string scope, Instant expireAt)
        {
            Type = type;
            Scope = scope;
            Value = value;
            ExpireAt = expireAt;
        }


        /// <summary>
        /// Gets scopes for the token.
        /// </summary>
        /// <remarks>
        /// The scope value is a list of scopes, delimited by a space character.
        /// </remarks>
        public string Scope { get; }

        /// <summary>
        /// Gets te authorization type.
        /// </summary>
        public string Type { get; }
        /// <summary>
        /// Gets the token value.
        /// </summary>
        public string Value { get; }
        /// <summary>
        /// Gets the instant at which the token will expire.
        /// </summary>
        public Instant ExpireAt { get; }

        /// <summary>
        /// A token whose expiry equals the current instant still counts as valid; it expires only
        /// once the clock is strictly past ExpireAt.
        /// </summary>
        public bool IsExpired(IClock clock)
        {
            return clock.GetCurrentInstant().CompareTo(ExpireAt) > 0;
        }

        public bool IsExpired()
        {
            return IsExpired(SystemClock.Instance);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            var token = obj as OAuth2AccessToken;
            if (token == null) return false;

            // Equality covers all four fields, so the same value with a different expiry is a
            // different token.
            return object.Equals(this.Scope, token.Scope) && object.Equals(this.Type, token.Type)
                                                          && object.Equals(this.Value, token.Value)
                                                          && object.Equals(this.ExpireAt, token.ExpireAt);
        }

        public override int GetHashCode()
        {
            return this.GetDeepHashCode(Type, Value, Scope, ExpireAt);
        }
    }
}
