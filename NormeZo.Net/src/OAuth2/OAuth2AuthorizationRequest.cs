/*
 * Holds the configuration, state, nonce and URI of one OAuth2 authorization request, with value
 * equality across all four.
 */
using System;

namespace NormeZo.Net.OAuth2
{
    public class OAuth2AuthorizationRequest
    {
        public OAuth2AuthorizationRequest(OAuth2Config config, string state, string nonce, Uri uri)
        {
            Configuration = config;
            State = state;
            Nonce = nonce;
            Uri = uri;
        }

        public OAuth2Config Configuration { get; private set; }

        public string State { get; private set; }

        public string Nonce { get; private set; }

        public Uri Uri { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as OAuth2AuthorizationRequest;
            // Configuration is compared through OAuth2Config.Equals, so two separately built
            // configs with the same settings count as equal.
            return other != null
                && object.Equals(this.Configuration, other.Configuration)
                && object.Equals(this.State, other.State)
                && object.Equals(this.Nonce, other.Nonce)
                && object.Equals(this.Uri, other.Uri);
        }

        public override int GetHashCode()
        {
            // XOR of the four hashes; equal requests give equal hashes because each part hashes by
            // the same value that Equals compares.
            return Configuration.GetHashCode() ^ State.GetHashCode() ^ Nonce.GetHashCode() ^ Uri.GetHashCode();
        }
    }
}
