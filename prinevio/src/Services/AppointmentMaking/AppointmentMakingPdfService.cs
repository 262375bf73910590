/*
 * Downloads a PDF as raw bytes over HTTP, sending the headers that the platform configuration
 * builds for a PDF request. A successful response returns its body. A non-success status, whether
 * it comes back in the response or is carried by an HttpFailureException, is logged and rethrown
 * as a WebServiceException holding that numeric code.
 */
using System.Net;
using System.Threading.Tasks;
using prinevio.Sources.Exceptions;
using prinevio.Sources.Services.Platform;
using NormeZo.LoggerFacade;
using NormeZo.Net;
using NormeZo.Net.Exceptions;

namespace prinevio.Sources.Services.AppointmentMaking
{
    public class AppointmentMakingPdfService : IAppointmentMakingPdfService
    {
        private static readonly ILogger Logger = Log.ForContext<AppointmentMakingService>();

        private readonly IHttpService _httpService;
        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;

        public AppointmentMakingPdfService(IHttpService httpService, 
            IIxsaVexPlatformConfiguration platformConfigurationService)
        {
            _httpService = httpService;
            _platformConfigurationService = platformConfigurationService;
        }

        /// <summary>
        /// Failure never comes back as a return value. Exceptions other than HttpFailureException,
        /// including any raised while building the headers, propagate unchanged.
        /// </summary>
        public async Task<byte[]> DownloadPdf(string url)
        {
            HttpStatusCode httpStatusCode;
            try
            {
                var headers = _platformConfigurationService.MakeHeaders(true, "application/pdf");
                var httpResponse = await _httpService.Get<byte[]>(url, headers: headers);
                if (httpResponse.IsSuccess)
                {
                    return httpResponse.Data;
                }

                // Both failure paths set httpStatusCode, so the single log-and-throw below handles
                // them the same way.
                httpStatusCode = httpResponse.StatusCode;
            }
            catch (HttpFailureException ex)
            {
                httpStatusCode = ex.StatusCode;
            }

            Logger.Error("AppointmentMakingService -> DownloadPdf : ERROR code={0}", httpStatusCode);
            throw new WebServiceException((int) httpStatusCode);
        }
    }
}
