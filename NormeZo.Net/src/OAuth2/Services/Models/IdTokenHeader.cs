/*
 * Id token header holding typ, alg, cty and kid; two headers are equal when all four strings
 * match.
 */
using Newtonsoft.Json;
using NormeZo.Net.Extensions;

namespace NormeZo.Net.OAuth2.Services.Models
{
    public class IdTokenHeader
    {
	
        [JsonProperty("typ")]
        public string Typ { get; set; }

        [JsonProperty("alg")]
        public string Alg { get; set; }
		
        [JsonProperty("cty")]
        public string Cty { get; set; }
		
        [JsonProperty("kid")]
        public string Kid { get; set; }

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }


            if (!(obj is IdTokenHeader other))
            {
                return false;
            }
            // Uses static object.Equals per field: two nulls match, one null does not, and strings
            // compare ordinally.
            return Equals(Typ, other.Typ) && Equals(Alg, other.Alg) && Equals(Cty, other.Cty) && Equals(Kid, other.Kid);

        }

        public override int GetHashCode()
        {
            return this.GetDeepHashCode(Typ, Alg, Cty, Kid);
        }
    }

}
