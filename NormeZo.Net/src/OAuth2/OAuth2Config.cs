/*
 * Mutable settings for one OAuth2 client and its authorization server endpoints. Equality covers
 * the string settings and the BypassAccessTokenValidation flag.
 */
using System;

namespace NormeZo.Net.OAuth2
{
    public class OAuth2Config
    {
        public string ClientId { get; set; }

        public string ClientSecret { get; set; }

        public string Realm { get; set; }

        public string Scope { get; set; }

        public string RedirectUri { get; set; }

        public string AuthServerHost { get; set; }

        public string AuthorizeUrl { get; set; }

        public string EndSessionUrl { get; set; }

        public string GetAccessTokenUrl { get; set; }

        /// <summary>
        /// In OIDC compatible provider we need to validate access token to authenticate the user.
        /// Some authentification server doesn't return an Id Token but provide only an access token.
        /// It's the case for Salesforce (we have to make the access token verification).
        /// Default: false
        /// </summary>
        public bool BypassAccessTokenValidation { get; set; }

        /// <summary>
        /// Neither provider takes part in Equals or GetHashCode, so configs that differ only in
        /// these delegates are equal.
        /// </summary>
        public Func<String> NonceProvider { get; set; }

        public Func<String> StateProvider { get; set; }

        public override bool Equals(object obj)
        {
            if(ReferenceEquals(this, obj))
            {
                return true;
            }

            var other = obj as OAuth2Config;
            if(other == null)
            {
                return false;
            }

            // object.Equals treats two null strings as equal, and a null against a non-null string
            // as different.
            return object.Equals(ClientId, other.ClientId)
                && object.Equals(ClientSecret, other.ClientSecret)
                && object.Equals(Realm, other.Realm)
                && object.Equals(Scope, other.Scope)
                && object.Equals(RedirectUri, other.RedirectUri)
                && object.Equals(AuthServerHost, other.AuthServerHost)
                && object.Equals(AuthorizeUrl, other.AuthorizeUrl)
                && object.Equals(GetAccessTokenUrl, other.GetAccessTokenUrl)
                && object.Equals(EndSessionUrl, other.EndSessionUrl)
                && object.Equals(BypassAccessTokenValidation, other.BypassAccessTokenValidation);
        }

        public override int GetHashCode()
        {
            // The hash starts at 0 and XORs in the hash of each non-null string, so a null field
            // adds nothing. This keeps the hash in step with Equals, which compares the same
            // fields.
            var result = 0;

            // Because XOR cancels, two fields holding the same string contribute nothing. For
            // example, ClientId and Realm set to the same text leave the hash as if both were
            // null.
            if(ClientId != null)
            {
                result ^= ClientId.GetHashCode();
            }
            if (ClientSecret != null)
            {
                result ^= ClientSecret.GetHashCode();
            }
            if (Realm != null)
            {
                result ^= Realm.GetHashCode();
            }
            if (Scope != null)
            {
                result ^= Scope.GetHashCode();
            }
            if (RedirectUri != null)
            {
                result ^= RedirectUri.GetHashCode();
            }
            if (AuthServerHost != null)
            {
                result ^= AuthServerHost.GetHashCode();
            }
            if (AuthorizeUrl != null)
            {
                result ^= AuthorizeUrl.GetHashCode();
            }
            if (GetAccessTokenUrl != null)
            {
                result ^= GetAccessTokenUrl.GetHashCode();
            }
            if (EndSessionUrl != null)
            {
                result ^= EndSessionUrl.GetHashCode();
            }
            // A bool hashes to 1 for true and 0 for false, so the flag only flips the lowest bit
            // of the result.
            result ^= BypassAccessTokenValidation.GetHashCode();

            return result;
        }
    }
}
