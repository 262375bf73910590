/*
 * Plain holder grouping an OAuth2 session, the account's full name and whether the session is
 * locked.
 */
using NormeZo.Net.OAuth2;

namespace prinevio.Sources.Model.Session.AccountStorage
{
    public class AccountStorage
    {
        public IOAuth2Session OAuth2Session { get; set; }

        public string AccountFullName { get; set; }

        public bool SessionLocked { get; set; }
    }
}
