/*
 * Caches the file beneficiary returned by a wrapped IFileBeneficiaryService under a key taken from
 * the method name, and clears that key when the user session ends.
 */
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using NormeZo.Cache;
using prinevio.Sources.Messaging;
using prinevio.Sources.Services.FileBeneficiary.Dto;

namespace prinevio.Sources.Services.FileBeneficiary
{
    public class CachedFileBeneficiaryService : SessionAwareCachedService, IFileBeneficiaryService
    {
        private readonly IFileBeneficiaryService _baseService;

        public CachedFileBeneficiaryService(
            IFileBeneficiaryService baseService,
            ICache cache,
            IMessenger messenger)
            : base(cache, messenger)
        {
            this._baseService = baseService;
        }

        public override void OnSessionEnded(UserSessionDidEnd message)
        {
            InvalidateKeysWithPrefix(nameof(GetFileBeneficiary));
        }

        public async Task<FileBeneficiaryDto> GetFileBeneficiary()
        {
             // The key comes from nameof, as does the prefix in OnSessionEnded. Renaming the
             // method therefore changes both together.
             var fileBeneficiary =
                await ResolveAsyncCache($"{nameof(GetFileBeneficiary)}", () => _baseService.GetFileBeneficiary());

            return fileBeneficiary;
        }
    }
}
