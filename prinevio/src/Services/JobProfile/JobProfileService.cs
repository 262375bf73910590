/*
 * Fetches the job profile document over HTTP from the platform-configured URL with its headers,
 * and turns a successful response into model data through the assembler. An unsuccessful response
 * and an HttpFailureException both lead to one shared path: the status code is logged and thrown
 * again inside a WebServiceException. Callers therefore get either assembled data or that
 * exception.
 */
using System.Net;
using System.Threading.Tasks;
using prinevio.Sources.Exceptions;
using prinevio.Sources.Services.JobProfile.Assemblers;
using NormeZo.LoggerFacade;
using NormeZo.Net;
using NormeZo.Net.Exceptions;
using prinevio.Sources.Model.JobProfile.Data;
using prinevio.Sources.Services.JobProfile.Dto;
using prinevio.Sources.Services.Platform;

namespace prinevio.Sources.Services.JobProfile
{
    public class JobProfileService : IJobProfileService
    {
        private readonly IHttpService _httpService;
        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;
        private readonly IJobProfileAssembler _jobProfileAssembler;
        
        static readonly ILogger Logger = Log.ForContext<JobProfileService>();
        
        public JobProfileService(IHttpService httpService, IIxsaVexPlatformConfiguration platformConfigurationService, IJobProfileAssembler jobProfileAssembler)
        {
            _httpService = httpService;
            _platformConfigurationService = platformConfigurationService;
            _jobProfileAssembler = jobProfileAssembler;
        }
        
        public async Task<JobProfileData> GetJobProfiles()
        {
            // Assigned on both failure branches, so the shared log-and-throw code after the try
            // block always has a code to report.
            HttpStatusCode statusCode;
          try
            {
                IHttpResponse<JobProfileDto> response = await _httpService.Get<JobProfileDto>(_platformConfigurationService.GetJobProfileUrl,
                    headers: _platformConfigurationService.MakePamHeaders());

                if (response.IsSuccess)
                {
                    // Success returns from inside the try, skipping the error path below.
                    return _jobProfileAssembler.To(response.Data);
                }

                statusCode = response.StatusCode;
            }
            catch (HttpFailureException httpEx)
            {
                statusCode = httpEx.StatusCode;
            }

            Logger.Error("JobProfileService -> GetJobProfiles() : ERROR code={0}", statusCode);

            // Reached only when no data was returned; exceptions other than HttpFailureException
            // leave the method unchanged before this point.
            throw new WebServiceException((int)statusCode);
        }
    }
}
