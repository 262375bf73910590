/*
 * Wraps an OAuth2 authorization code string; two instances are equal, and hash alike, when their
 * Value strings are equal.
 */
namespace NormeZo.Net.OAuth2
{
    public class OAuth2AuthorizationCode
    {
        public OAuth2AuthorizationCode(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }

		public override bool Equals(object obj)
		{
			var other = obj as OAuth2AuthorizationCode;
			return other != null && object.Equals(this.Value, other.Value);
		}

		public override int GetHashCode()
		{
			return Value.GetHashCode();
		}
    }
}
