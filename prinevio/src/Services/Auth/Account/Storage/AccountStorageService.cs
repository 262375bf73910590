/*
 * Persists the backup account through a versioned model manager, converting it with the account
 * assembler in both directions. Load returns null when reading fails or the stored data is
 * rejected. Save converts first and hands the DTO to the version manager, and Clear delegates
 * removal to the version manager.
 */
using System;
using NormeZo.LoggerFacade;
using NormeZo.VersionManager;
using prinevio.Sources.Model.Session.AccountStorage;
using prinevio.Sources.Services.Auth.Account.Assemblers;
using prinevio.Sources.Services.Auth.Account.Storage.Dto.V1;

namespace prinevio.Sources.Services.Auth.Account.Storage
{
    /// <inheritdoc />
    /// <summary>
    ///     Service in charge of storing Backup Accounts
    /// </summary>
    public class AccountStorageService : IAccountStorageService
    {
        private static readonly ILogger Logger = Log.ForContext<AccountStorageService>();

        private readonly IModelVersionManager<AccountStorageDtoV1> _versionManager;
        private readonly IAccountStorageAssembler _accountStorageAssembler;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="versionManager">Version manager used to store account</param>
        public AccountStorageService(IModelVersionManager<AccountStorageDtoV1> versionManager)
            : this(versionManager, new AccountStorageAssembler())
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="versionManager">Version manager used to store account</param>
        /// <param name="accountStorageAssembler">Assembler used to convert dtos to object and vice-versa</param>
        public AccountStorageService(IModelVersionManager<AccountStorageDtoV1> versionManager, IAccountStorageAssembler accountStorageAssembler)
        {
            _versionManager = versionManager;
            _accountStorageAssembler = accountStorageAssembler;
        }

        /// <inheritdoc />
        public AccountStorage Load()
        {
            // This fallback applies when LoadLastVersion throws. It has no session and is
            // unlocked, so the assembler rejects it and Load returns null.
            var dto = new AccountStorageDtoV1();
            try
            {
                dto = _versionManager.LoadLastVersion();
            }
            catch (Exception e)
            {
                Logger.Error("Failed to load account: {0}", e.Message, e);
            }

            // A null returned by LoadLastVersion also ends as null, through the assembler's null
            // check.
            return _accountStorageAssembler.ConvertFromDto(dto);
        }

        /// <inheritdoc />
        public void Save(AccountStorage account)
        {
            // A null account converts to a null DTO, which is still passed to Save.
            var accountStorageDtoV1 = _accountStorageAssembler.ConvertToDto(account);

            _versionManager.Save(accountStorageDtoV1);
        }

        /// <inheritdoc />
        public void Clear()
        {
            _versionManager.Clean(-1);
        }
    }
}
