/*
 * Upgrades a stored V0 account to V1. The V0 object is itself a session DTO, so it becomes the
 * session. The name is set empty and the account is marked locked, so HasNamedStoredAccount is
 * false after the upgrade.
 */
using NormeZo.VersionManager.Model;
using NormeZo.VersionManager.ModelConverter;
using prinevio.Sources.Services.Auth.Account.Storage.Dto.V0;
using prinevio.Sources.Services.Auth.Account.Storage.Dto.V1;

namespace prinevio.Sources.Services.Auth.Account.Storage.DtoConverter.V1
{
    public class AccountStorageDtoConverterV1 : IModelConverter
    {
        public IVersionedModel UpgradeFromPreviousVersion(IVersionedModel versionedObject)
        {
            // The direct cast throws InvalidCastException if the input is not a V0 DTO.
            var dtoV0 = (AccountStorageDtoV0)versionedObject;

            var dtoV1 = new AccountStorageDtoV1
            {
                OAuth2SessionDto = dtoV0,
                AccountFullName = string.Empty,
                SessionLocked = true
            };
            
            return dtoV1;
        }
    }
}
