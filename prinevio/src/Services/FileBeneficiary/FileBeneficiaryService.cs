/*
 * Fetches the file beneficiary as JSON from the configured URL. Headers come from the platform
 * configuration, and HTTP errors are handed to the OnHttpError callback injected at construction.
 */
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Net;
using prinevio.Sources.Services.FileBeneficiary.Dto;
using prinevio.Sources.Services.Platform;

namespace prinevio.Sources.Services.FileBeneficiary
{
    public class FileBeneficiaryService : IFileBeneficiaryService
    {
        private readonly IHttpService _httpService;
        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;
        private readonly OnHttpError _defaultOnHttpError;

        public FileBeneficiaryService(
            IHttpService httpService,
            OnHttpError onHttpError,
            IIxsaVexPlatformConfiguration platformConfigurationService)
        {
            _httpService = httpService;
            _defaultOnHttpError = onHttpError;
            _platformConfigurationService = platformConfigurationService;
        }

        public async Task<FileBeneficiaryDto> GetFileBeneficiary()
        {
            var headers = _platformConfigurationService.MakeHeaders(withMedia: true, "application/json");
            // A default token means the request cannot be cancelled by the caller.
            var response = await _httpService.Get<FileBeneficiaryDto>(_platformConfigurationService.FileBeneficiaryUrl, headers, default(CancellationToken), _defaultOnHttpError);

            // A non-success response yields null rather than an exception, so callers must check
            // for null.
            return response.IsSuccess ? response.Data : null;
        }
    }
}
