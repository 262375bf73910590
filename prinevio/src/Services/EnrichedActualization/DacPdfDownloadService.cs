/*
 * Downloads a declaration proof PDF as bytes. It appends a relative path to a configured base URL
 * and sends a GET with headers built by the platform configuration. A 410 Gone raised as
 * HttpFailureException becomes ExpiredPdfUrlException. Any other non-success response or HTTP
 * failure is logged and becomes PdfDownloadFailureException carrying the status code.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using NormeZo.LoggerFacade;
using NormeZo.Net;
using NormeZo.Net.Exceptions;
using prinevio.Sources.Services.EnrichedActualization.Exceptions;
using prinevio.Sources.Services.Platform;

namespace prinevio.Sources.Services.EnrichedActualization
{
    public class DacPdfDownloadService : IDacPdfDownloadService
    {
        readonly IHttpService _basicHttpService;
        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;

        public DacPdfDownloadService(IIxsaVexPlatformConfiguration platformConfigurationService, IHttpService basicHttpService)
        {
            _platformConfigurationService = platformConfigurationService;
            _basicHttpService = basicHttpService;
        }

        public async Task<byte[]> DownloadPdf(string relativeUrl)
        {
            var absoluteUrl = MakeAbsoluteUrl(relativeUrl);

            // The empty check is needed because, with an empty relativeUrl, absoluteUrl equals the
            // base alone, which could still pass the well-formed test.
            if (string.IsNullOrEmpty(relativeUrl) || !Uri.IsWellFormedUriString(absoluteUrl, UriKind.Absolute))
            {
                throw new PdfDownloadFailureException($"Malformed Pdf download url: {absoluteUrl}");
            }

            // Filled by either the non-success branch or the catch, so both paths share the final
            // log and throw below.
            HttpStatusCode? statusCode = null;

            try
            {
                var headers = _platformConfigurationService.MakePamHeaders(withMedia: true, "application/pdf");
                var response = await _basicHttpService.Get<byte[]>(absoluteUrl, headers);

                if (response.IsSuccess)
                {
                    return response.Data;
                }
                else
                {
                    statusCode = response.StatusCode;
                }
            }
            catch (HttpFailureException e)
            {
                statusCode = e.StatusCode;
                // Only Gone gets its own exception; every other status falls through to the
                // generic failure below.
                if (statusCode == HttpStatusCode.Gone)
                {
                    Logger.Error("DacPdfDownloadService->DownloadPdf : ERROR Gone (410)");
                    throw new ExpiredPdfUrlException();
                }
            }

            Logger.Error("DacPdfDownloadService->DownloadPdf : ERROR code={0}", statusCode);
            throw new PdfDownloadFailureException($"Pdf download failed (statusCode = {statusCode})");
        }

        string MakeAbsoluteUrl(string relativeUrl)
        {
            return _platformConfigurationService.DacProofOfDeclarationPdfUrlBase + relativeUrl;
        }
        private static readonly ILogger Logger = Log.ForContext<EnrichedActualizationService>();
    }
}
