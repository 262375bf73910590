/*
 * Converts backup accounts between the model and the V1 storage DTO, and delegates the nested
 * OAuth2 session to a session assembler. Inbound DTOs are checked first, and a rejected DTO
 * becomes null with an error logged. Outbound conversion only rejects a null model. The
 * parameterless constructor supplies a default session assembler.
 */
using SeldeTo.Connect.OAuth2.Storage.Assemblers;
using prinevio.Sources.Model.Session.AccountStorage;
using prinevio.Sources.Services.Auth.Account.Storage.Dto.V1;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Services.Auth.Account.Assemblers
{
    /// <inheritdoc />
    /// <summary>
    /// Class for converting backup accounts to/from DTO
    /// </summary>
    public class AccountStorageAssembler : IAccountStorageAssembler
    {
        private static readonly ILogger Logger = Log.ForContext<AccountStorageAssembler>();

        private readonly IOAuth2SessionAssembler _oAuth2SessionAssembler;

        /// <summary>
        /// Constructor
        /// </summary>
        public AccountStorageAssembler()
            : this(new OAuth2SessionAssembler())
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="oAuth2SessionAssembler">Service used to convert inner sessions</param>
        public AccountStorageAssembler(IOAuth2SessionAssembler oAuth2SessionAssembler)
        {
            _oAuth2SessionAssembler = oAuth2SessionAssembler;
        }

        /// <inheritdoc />
        public AccountStorage ConvertFromDto(AccountStorageDtoV1 dto)
        {
            // Rejected cases are a null DTO, or an unlocked DTO with no session. A locked DTO with
            // no session passes.
            if (!IsValidDto(dto))
            {
                Logger.Error("Invalid AccountStorageDtoV1 detected (null or with null required property. Will return null AccountStorage.");
                return null;
            }

            return new AccountStorage
            {
                AccountFullName = dto.AccountFullName,
                OAuth2Session = dto.OAuth2SessionDto == null ? null : _oAuth2SessionAssembler.ConvertFromDto(dto.OAuth2SessionDto),
                SessionLocked = dto.SessionLocked,
            };
        }

        /// <inheritdoc />
        public AccountStorageDtoV1 ConvertToDto(AccountStorage model)
        {
            // A null model gives a null DTO, and the storage service passes that null on to its
            // version manager.
            if (model == null)
            {
                Logger.Error("AccountStorage is null. Will return null AccountStorageDtoV1");
                return null;
            }

            return new AccountStorageDtoV1
            {
                AccountFullName = model.AccountFullName,
                OAuth2SessionDto = _oAuth2SessionAssembler.ConvertToDto(model.OAuth2Session),
                SessionLocked = model.SessionLocked,
            };
        }

        /// <summary>
        /// The session is required unless the account is locked. A null AccountFullName is accepted.
        /// </summary>
        private bool IsValidDto(AccountStorageDtoV1 dto)
        {
            return dto != null && (dto.OAuth2SessionDto != null || dto.SessionLocked);
        }
    }
}
