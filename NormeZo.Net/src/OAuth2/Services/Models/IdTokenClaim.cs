/*
 * Id token claim set deserialised from JSON by claim name. The aud claim may arrive as a string or
 * an array and always ends up as a list through SingleOrArrayConverter. Two claim sets count as
 * equal when GetDeepHashCode over all fifteen properties returns the same number.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using NormeZo.Net.Extensions;
using NormeZo.Net.OAuth2.Services.Converters;

namespace NormeZo.Net.OAuth2.Services.Models
{
    public class IdTokenClaim
    {
	
        [JsonProperty("tokenName")]
        public string TokenName { get; set; }
		
        [JsonProperty("azp")]
        public string Azp { get; set; }
		
        [JsonProperty("sub")]
        public string Sub { get; set; }
		
        [JsonProperty("at_hash")]
        public string AtHash { get; set; }
		
        [JsonProperty("iss")]
        public string Iss { get; set; }
		
        /// <summary>
        /// Kept as raw strings; no date conversion happens on this type.
        /// </summary>
        [JsonProperty("iat")]
        public string Iat { get; set; }
		
        [JsonProperty("auth_time")]
        public string AuthTime { get; set; }
		
        [JsonProperty("exp")]
        public string Exp { get; set; }
		
        [JsonProperty("tokenType")]
        public string TokenType { get; set; }
		
        [JsonProperty("nonce")]
        public string Nonce { get; set; }
		
        [JsonProperty("realm")]
        public string Realm { get; set; }
		
        [JsonProperty("aud"), JsonConverter(typeof(SingleOrArrayConverter<string>))]
        public List<string> Aud { get; set; }
		
        [JsonProperty("c_hash")]
        public string CHash { get; set; }
		
        [JsonProperty("ops")]
        public string Ops { get; set; }
		
        /// <summary>
        /// A missing extraAuthent deserialises as false.
        /// </summary>
        [JsonProperty("extraAuthent")]
        public bool ExtraAuthent { get; set; }

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }


            if (!(obj is IdTokenClaim other))
            {
                return false;
            }

            // Equality compares the GetHashCode results of both objects and no individual fields.
            return other.GetHashCode() == GetHashCode();

        }

        public override int GetHashCode()
        {
            return this.GetDeepHashCode(TokenName, Azp, Sub, AtHash, Iss, Iat, AuthTime, Exp, TokenType, Nonce, Realm, Aud, CHash, Ops, ExtraAuthent);
        }
    }

}
