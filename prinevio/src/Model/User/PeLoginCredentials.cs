/*
 * Holds login credentials (user id, password, post code) and compares them by value. Equals
 * matches all three strings and GetHashCode combines the same three, so equal credentials hash
 * alike. ToString shows only the hash and never prints the fields.
 */
using NormeZo.LoggerFacade;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.User
{
    /// <summary>
    /// Login credentials of a user, which has no id_rci field
    /// </summary>
    public class PeLoginCredentials : ILoginCredentials
    {
        /// <summary>
        /// Identifier of this user
        /// </summary>
        public string UserId { get; private set; }

        /// <summary>
        /// Password of this user
        /// </summary>
        public string Password { get; private set; }

        /// <summary>
        /// User's code postal
        /// </summary>
        private string _postCode;
        public string PostCode
        {
            get => _postCode;
            set
            {
                // The value is stored and logged only on a real change; string.Compare treats two
                // nulls as equal, so setting null over null stays silent.
                if (string.Compare(value, _postCode) != 0)
                {
                    _postCode = value;
                    Logger.Info("PeLoginCredentials->PostCode Postcode has changed: {0}", value);
                }
            }
        }

        private static ILogger Logger = Log.ForContext<PeLoginCredentials>();

        public PeLoginCredentials(string userId, string password, string postCode)
        {
            UserId = userId;
            Password = password;
            // Going through the setter logs the initial post code whenever it is not null.
            PostCode = postCode;
        }

        public override bool Equals(object obj)
        {
            if (obj == this)
            {
                return true;
            }

            PeLoginCredentials other = obj as PeLoginCredentials;
            // Password is part of equality, so the same user id with a changed password counts as
            // different credentials.
            return other != null &&
                   string.Equals(UserId, other.UserId) &&
                   string.Equals(Password, other.Password) &&
                   string.Equals(PostCode, other.PostCode);
        }

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(UserId, Password, PostCode);
        }

        public override string ToString()
        {
            return string.Format("[{0}]", GetHashCode());
        }
    }
}
