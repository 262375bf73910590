/*
 * Earlier stored form of the account: the bare OAuth2 session DTO, with no name or lock flag.
 */
using System;
using SeldeTo.Connect.OAuth2.Storage.Dtos.V0;

namespace prinevio.Sources.Services.Auth.Account.Storage.Dto.V0
{
    [Serializable]
    public class AccountStorageDtoV0 : OAuth2SessionDtoV0
    {
    }
}
