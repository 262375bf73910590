/*
 * Converts in both directions between the AccountStorage model and its V1 storage transfer object.
 */
using prinevio.Sources.Services.Auth.Account.Storage.Dto.V1;
using prinevio.Sources.Model.Session.AccountStorage;

namespace prinevio.Sources.Services.Auth.Account.Assemblers
{
    public interface IAccountStorageAssembler
    {
        AccountStorageDtoV1 ConvertToDto(AccountStorage model);
        AccountStorage ConvertFromDto(AccountStorageDtoV1 dto);
    }
}
