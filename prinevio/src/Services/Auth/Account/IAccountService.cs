/*
 * Manages the stored account: it reports the lock state and whether a stored or named account
 * exists, and it restores, saves (locked, or with an OAuth2 session) or clears that account.
 */
using NormeZo.Net.OAuth2;
using prinevio.Sources.Model.User;

namespace prinevio.Sources.Services.Auth.Account
{
    public interface IAccountService
    {
        bool IsSessionLocked();
        bool HasStoredAccount();
        bool HasNamedStoredAccount();
        string StoredAccountName();
        void RestoreAccount();
        void SaveLockedAccount( IPeUser user);
        void SaveSessionAccount( IPeUser user,  IOAuth2Session session);
        void ClearAccount();
    }
}
