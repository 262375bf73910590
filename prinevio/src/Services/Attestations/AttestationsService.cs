/*
 * Requests attestations from the platform: one call downloads the PDF bytes and the other asks for
 * the attestation to be sent by post. Both build the same JSON body from the attestation's type
 * code and period bounds. Both post it, with configured headers, to a URL from the platform
 * configuration and route HTTP errors through OnHttpError. Server errors, 422 and Forbidden become
 * typed exceptions, and other errors go to the shared error popup manager. A non-success response
 * or a caught HttpFailureException is logged and reported as a null result.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using prinevio.Sources.Exceptions;
using prinevio.Sources.Model.Attestations;
using prinevio.Sources.Model.Attestations.Enum;
using prinevio.Sources.Services.Attestations.Dto;
using prinevio.Sources.Services.Compensation.Exceptions;
using prinevio.Sources.Services.Platform;
using SeldeTo.Core.Services.Http;
using NormeZo.LoggerFacade;
using NormeZo.Net;
using NormeZo.Net.Exceptions;
using Log = NormeZo.LoggerFacade.Log;

namespace prinevio.Sources.Services.Attestations
{
    public class AttestationsService : IAttestationsService
    {
        private readonly IHttpService _httpService;
        private readonly IHttpErrorPopupManager _errorPopupManager;
        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;

        private readonly ILogger Logger = Log.ForContext<AttestationsService>();

        public AttestationsService(IHttpService httpService, IHttpErrorPopupManager errorPopupManager,
            IIxsaVexPlatformConfiguration platformConfigurationService)
        {
            _httpService = httpService;
            _errorPopupManager = errorPopupManager;
            _platformConfigurationService = platformConfigurationService;
        }

        /// <summary>
        /// Returns the PDF wrapped in a DTO on success. Returns null on a non-success status or a
        /// caught HttpFailureException. A null attestation throws before any request is made.
        /// </summary>
        public async Task<AttestationPdfResponseDto> GetAttestationPdf(AttestationData attestation)
        {
            if (attestation == null)
            {
                throw new InvalidOperationException("attestation cannot be null or empty");
            }

            // An attestation type with no mapping in GetAttestationTypeCode is sent as an empty
            // code. The period values are passed through exactly as given.
            var paramsBody = new Dictionary<string, string>
            {
                {"typeAttestation", GetAttestationTypeCode(attestation.AttestationType)},
                {"debutDePeriode", attestation.StartPeriod},
                {"finDePeriode", attestation.EndPeriod}
            };
            Logger.Debug("GetAttestationPdf params = *{0}*", "GetAttestationPdf", paramsBody);

            try
            {
                var bodyContent = JsonConvert.SerializeObject(paramsBody);
                var content = new StringContent(bodyContent, Encoding.UTF8, "application/json");

                // OnHttpError is given to the HTTP service as its error callback. The catch below
                // handles only HttpFailureException, so AttestationsServiceException and
                // AttestationsNotExistException are not caught in this method.
                var httpResponse = await _httpService.Post<byte[]>(
                    _platformConfigurationService.AttestationPdfUrl,
                    content: content,
                    headers: _platformConfigurationService.MakeHeaders(),
                    cancellationToken: default(CancellationToken),
                    onHttpError: OnHttpError);

                if (httpResponse.IsSuccess)
                {
                    return new AttestationPdfResponseDto
                    {
                        PDF = httpResponse.Data
                    };
                }

                Logger.Error("AttestationsService->GetAttestationPdf : ERROR code={0}", httpResponse.StatusCode);
            }

            catch (HttpFailureException ex)
            {
                Logger.Error(
                    "AttestationsService->GetAttestationPdf Failed with message:{0} && stacktrace:{1}",
                    ex.Message, ex.StackTrace);
            }

            // Reached after a non-success status or a caught HttpFailureException, so callers must
            // treat null as failure.
            return null;
        }

        /// <summary>
        /// Maps each AttestationType to the short code placed in the typeAttestation field; for
        /// example, TAX gives "FI". An unlisted enum value returns an empty string instead of
        /// throwing.
        /// </summary>
        public string GetAttestationTypeCode(AttestationType attestationType)
        {
            switch (attestationType)
            {
                case AttestationType.PAYMENT:
                    return "PA";
                case AttestationType.LAST_PAYMENT:
                    return "DP";
                case AttestationType.COMPENSATION_PERIOD:
                    return "PI";
                case AttestationType.TAX:
                    return "FI";
                case AttestationType.PENSION_FUND:
                    return "CR";
                case AttestationType.SITUATION:
                    return "SI";
                case AttestationType.REGISTRATION_PERIOD:
                    return "LF";
                case AttestationType.FRANK_JOB:
                    return "EF";
                case AttestationType.WITHHOLDING_TAX:
                    return "PS";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Shared error callback for both requests. Status 500, 503 and 422 become
        /// AttestationsServiceException, and 403 becomes AttestationsNotExistException; both wrap
        /// the original exception. Any other status, or an exception that is not an
        /// HttpFailureException, is passed to the error popup manager, and its boolean result is
        /// returned to the HTTP service.
        /// </summary>
        public async Task<bool> OnHttpError(Exception ex, int retryCount)
        {
            if (ex is HttpFailureException httpException)
            {
                switch (httpException.StatusCode)
                {
                    case HttpStatusCode.InternalServerError:
                    case HttpStatusCode.ServiceUnavailable:
                    // Status 422 is matched by casting its numeric value.
                    case (HttpStatusCode) 422:
                        throw new AttestationsServiceException(
                            string.Format("Bad status code = {0}", httpException.StatusCode), ex);
                    case HttpStatusCode.Forbidden:
                        throw new AttestationsNotExistException(
                            $"Bad status code = {httpException.StatusCode}", ex);
                }
            }

            // Reached only when none of the cases above threw.
            return await _errorPopupManager.ShowErrorPopup(ex, true);
        }

        /// <summary>
        /// Uses the same request body, guard and error handling as GetAttestationPdf, but posts to
        /// AttestationCourrierUrl. The response body is read as object and ignored. Success is
        /// reported as IsSuccess = true, and failure as null rather than false.
        /// </summary>
        public async Task<AttestationByPostResponseDto> SendAttestationByPost(AttestationData attestation)
        {
            if (attestation == null)
            {
                throw new InvalidOperationException("attestation cannot be null or empty");
            }

            var paramsBody = new Dictionary<string, string>
            {
                {"typeAttestation", GetAttestationTypeCode(attestation.AttestationType)},
                {"debutDePeriode", attestation.StartPeriod},
                {"finDePeriode", attestation.EndPeriod}
            };
            Logger.Debug("SendAttestationByPost params = *{0}*", "SendAttestationByPost", paramsBody);

            try
            {
                var bodyContent = JsonConvert.SerializeObject(paramsBody);
                var content = new StringContent(bodyContent, Encoding.UTF8, "application/json");

                var httpResponse = await _httpService.Post<object>(
                    _platformConfigurationService.AttestationCourrierUrl,
                    content: content,
                    headers: _platformConfigurationService.MakeHeaders(),
                    cancellationToken: default(CancellationToken),
                    onHttpError: OnHttpError);

                if (httpResponse.IsSuccess)
                {
                    return new AttestationByPostResponseDto
                    {
                        IsSuccess = true
                    };
                }

                Logger.Error(
                    "AttestationsService->SendAttestationByPost : ERROR code={0}",
                    httpResponse.StatusCode);
            }
            catch (HttpFailureException ex)
            {
                Logger.Error(
                    "AttestationsService->SendAttestationByPost Failed with message:{0} && stacktrace:{1}",
                    ex.Message, ex.StackTrace);
            }

            return null;
        }
    }
}
