/*
 * Reads the user's allocation, its eligibility and its consent-to-review status from platform
 * endpoints, and posts a consent origin. Each method takes its URL and headers from the platform
 * configuration and sends the request through the HTTP service. The HTTP service returns a
 * response carrying a success flag, the decoded data and a status code. On failure, GetAllocation
 * logs the error and returns an empty DTO, while the other three methods throw a
 * WebServiceException carrying the status code.
 */
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using prinevio.Sources.Exceptions;
using prinevio.Sources.Services.Allocation.Dto;
using prinevio.Sources.Services.Platform;
using NormeZo.LoggerFacade;
using NormeZo.Net;

namespace prinevio.Sources.Services.Allocation
{
    public class AllocationService : IAllocationService
    {
        private readonly IHttpService _httpService;
        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;
        
        public AllocationService(IHttpService httpService, IIxsaVexPlatformConfiguration platformConfigurationService)
        {
            _httpService = httpService;
            _platformConfigurationService = platformConfigurationService;
        }
        
        public async Task<AllocationDto> GetAllocation()
        {
         
            // Headers are rebuilt on every call, so any change in the configuration's header
            // values takes effect on the next request.
            var response = await _httpService.Get<AllocationDto>(_platformConfigurationService.AllocationRequestUrl, _platformConfigurationService.MakeHeaders(true, "application/json"));
            if (response.IsSuccess)
            {
                return response.Data;
            }
            // Failure does not throw here: the caller gets a fresh AllocationDto whose
            // AllocationRequest is null, so its HasPayment reads false.
            Logger.Error("AllocationService->GetAllocation : ERROR code={0}", response.StatusCode);
            return new AllocationDto();
           
        }
        
        public async Task<AllocationRequestEligibilityDto> GetEligibility()
        {
            
            var response = await _httpService.Get<AllocationRequestEligibilityDto>(_platformConfigurationService.AllocationRequestEligibilityUrl, _platformConfigurationService.MakeHeaders(true, "application/json"));
            if (response.IsSuccess)
            {
                return response.Data;
            }

            // The HTTP status is cast to int for the exception, so callers can branch on the code,
            // for example 404 versus 500.
            throw new WebServiceException((int)response.StatusCode, "Empty Allocation request Consent Eligibility response");
           
        }
        
        public async Task<AllocationRequestReviewConsentDto> GetConsentStatus()
        {
            
            var response = await _httpService.Get<AllocationRequestReviewConsentDto>(_platformConfigurationService.AllocationRequestConsentToReviewUrl, _platformConfigurationService.MakeHeaders(true, "application/json"));
            if (response.IsSuccess)
            {
                return response.Data;
            }

            throw new WebServiceException((int)response.StatusCode, "Empty Allocation request Consent Status response");
           
        }
        
        public async Task<AllocationRequestSetConsentOriginDto> SetConsentOrigin()
        {
            // The request body is a one-entry JSON object that the serializer writes as
            // {"origineSaisie":"PE.FR"}.
            var dictionnary = new System.Collections.Generic.Dictionary<string, string>
            {
                {"origineSaisie", "PE.FR"}
            };

            var jsonBody = JsonConvert.SerializeObject(dictionnary);
            // The media type set on the body matches the content type passed to MakeHeaders below.
            var content = new StringContent(jsonBody, Encoding.UTF8, "application/json");
            
            var response = await _httpService.Post<AllocationRequestSetConsentOriginDto>(_platformConfigurationService.AllocationRequestSetConsentOriginUrl, content, _platformConfigurationService.MakeHeaders(true, "application/json"));
            if (response.IsSuccess)
            {
                return response.Data;
            }

            throw new WebServiceException((int)response.StatusCode, "Empty Set Allocation request Consent Origin response");
           
        }

        /// <summary>
        /// The logger is static, so every instance writes under the AllocationService context.
        /// </summary>
        private static readonly ILogger Logger = Log.ForContext<AllocationService>();

    }
}
