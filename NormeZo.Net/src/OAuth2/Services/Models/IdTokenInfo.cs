/*
 * Pairs a decoded header with its claims; two infos are equal when both parts compare equal
 * through their own Equals overrides.
 */
using NormeZo.Net.Extensions;

namespace NormeZo.Net.OAuth2.Services.Models
{
    public class IdTokenInfo
    {
	
        public IdTokenHeader Header { get; set; }

        public IdTokenClaim Claim { get; set; }


        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }


            if (!(obj is IdTokenInfo other))
            {
                return false;
            }

           // object.Equals treats two null parts as equal, so two infos that both lack a header
           // can still match.
           return Equals(Header, other.Header) && Equals(Claim, other.Claim);
        }

        public override int GetHashCode()
        {
            return this.GetDeepHashCode(Header, Claim);
        }
    }

}
