/*
 * Keeps one backup account (an OAuth2 session, a display name and a locked flag) that outlives
 * user sessions, so the app can restore a stored session or show who is signed in while it is
 * locked. The account is read from the account storage service on first use and then cached. Saves
 * write through to storage and replace the cache. Restoring copies the stored session into session
 * storage.
 */
using prinevio.Sources.Model.Session.AccountStorage;
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.Auth.Account.Storage;
using NormeZo.Net.OAuth2;

namespace prinevio.Sources.Services.Auth.Account
{
    /// <inheritdoc />
    /// <summary>
    ///     Service managing saving and loading of accounts between different user sessions
    /// </summary>
    public class AccountService : IAccountService
    {
        private readonly ISessionStorageService _sessionStorageService;
        private readonly IAccountStorageService _accountStorageService;
        /// <summary>
        /// Cache for the stored account. Null means either not read yet or nothing valid is stored;
        /// in the second case every access calls Load again.
        /// </summary>
        private AccountStorage _backupAccount;
        private AccountStorage BackupAccount =>
            _backupAccount ?? (_backupAccount = _accountStorageService.Load());

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="sessionStorageService">Service used for session storage</param>
        /// <param name="accountStorageService">Service used for backup account storage</param>
        public AccountService(ISessionStorageService sessionStorageService, IAccountStorageService accountStorageService)
        {
            _sessionStorageService = sessionStorageService;
            _accountStorageService = accountStorageService;
        }

        /// <inheritdoc />
        public bool IsSessionLocked()
        {
            // A locked flag only counts when an account is loaded, so an empty store reads as
            // unlocked.
            return BackupAccount != null && BackupAccount.SessionLocked;
        }

        /// <inheritdoc />
        public bool HasStoredAccount()
        {
            // The stored session must exist and report itself authenticated. A locked account
            // whose session is null or expired reads as having no stored account.
            return BackupAccount?.OAuth2Session != null && BackupAccount.OAuth2Session.IsAuthenticated();
        }

        /// <inheritdoc />
        public bool HasNamedStoredAccount()
        {
            // A name alone is not enough: the account must also pass HasStoredAccount.
            return HasStoredAccount() && !string.IsNullOrEmpty(BackupAccount.AccountFullName);
        }

        /// <inheritdoc />
        public string StoredAccountName()
        {
            return BackupAccount?.AccountFullName;
        }
        
        /// <inheritdoc />
        public void RestoreAccount()
        {
            if (HasStoredAccount())
            {
                // This does nothing when there is no authenticated stored session, so the current
                // session is left as it was.
                _sessionStorageService.SaveSession(BackupAccount.OAuth2Session);
            }
        }

        /// <inheritdoc />
        public void SaveLockedAccount(prinevio.Sources.Model.User.IPeUser user)
        {
            // When the user is null or the name is empty, the previous stored name is kept. For
            // example, a stored name "A" plus a null user saves "A" again.
            var fullName = user?.GetFullName();
            var accountStorage = new AccountStorage
            {
                OAuth2Session = _sessionStorageService.LoadSession(),
                AccountFullName = string.IsNullOrEmpty(fullName) ? BackupAccount?.AccountFullName : fullName,
                SessionLocked = true,
            };
            // Cached only after Save, so later reads return this object without loading it back.
            _accountStorageService.Save(accountStorage);
            _backupAccount = accountStorage;
        }

        /// <inheritdoc />
        public void SaveSessionAccount(prinevio.Sources.Model.User.IPeUser user, IOAuth2Session session)
        {
            // Same name fallback as SaveLockedAccount, but the session comes from the caller and
            // the account is stored unlocked.
            var fullName = user?.GetFullName();
            var accountStorage = new AccountStorage
            {
                OAuth2Session = session,
                AccountFullName = string.IsNullOrEmpty(fullName) ? BackupAccount?.AccountFullName : fullName,
                SessionLocked = false,
            };
            _accountStorageService.Save(accountStorage);
            _backupAccount = accountStorage;
        }

        public void ClearAccount()
        {
            _accountStorageService.Clear();
            // Resetting the cache makes the next access read storage again.
            _backupAccount = null;
        }
    }
}
