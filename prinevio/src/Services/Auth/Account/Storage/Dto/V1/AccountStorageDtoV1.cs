/*
 * Version 1 of the stored account: the session DTO, the display name and the locked flag.
 */
using System;
using SeldeTo.Connect.OAuth2.Storage.Dtos.V0;
using NormeZo.VersionManager.Model;

namespace prinevio.Sources.Services.Auth.Account.Storage.Dto.V1
{
    [Serializable]
    public class AccountStorageDtoV1 : IVersionedModel
    {
        public OAuth2SessionDtoV0 OAuth2SessionDto { get; set; }
        public string AccountFullName { get; set; }
        public bool SessionLocked { get; set; }
        public int Version
        {
            // Fixed at 1, so the version manager can tell this format from V0.
            get { return 1; }
        }
    }
}
