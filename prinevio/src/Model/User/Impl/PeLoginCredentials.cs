/*
 * Holds a user id, password and post code as one login, with value equality and a hash code over
 * all three fields. Only the post code can change after construction, and a change to it is
 * logged.
 */
using prinevio.Sources.Extensions;
using SeldeTo.Core.Model;
using Serilog;

namespace prinevio.Sources.Model.User.Impl
{
    public class PeLoginCredentials : ILoginCredentials
    {
        private static readonly ILogger Logger = Log.ForContext<PeLoginCredentials>();

        private string _postCode;

        public PeLoginCredentials(string userId, string password, string postCode)
        {
            UserId = userId;
            Password = password;
            // Goes through the setter, so a non-null post code is logged at construction.
            PostCode = postCode;

        }

        public string UserId { get; private set; }
        public string Password { get; private set; }

        public string PostCode
        {
            get { return this._postCode; }
            set
            {
                // Assigns and logs only when string.Compare finds the new value different from the
                // current one.
                if (string.Compare(value, _postCode) != 0)
                { 
                    _postCode = value;
                    Logger.Information("PeLoginCredentials->PostCode Postcode has changed: {0}", value);
                }
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == this) return true;
            var other = obj as PeLoginCredentials;

            // Two instances are equal only when all three strings are equal, nulls included.
            return null != other
                   && string.Equals(UserId, other.UserId)
                   && string.Equals(Password, other.Password)
                   && string.Equals(PostCode, other.PostCode);
        }

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(UserId, Password, PostCode);
        }

        public override string ToString()
        {
            // Shows only the hash code, with neither the user id nor the password in the text.
            return $"[{GetHashCode()}]";
        }
    }
}
