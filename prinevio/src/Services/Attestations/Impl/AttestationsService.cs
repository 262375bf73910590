/*
 * Requests attestations from the platform over HTTP, either as PDF bytes or as a letter sent by
 * post. Both request methods check their inputs, then build the same seven form parameters, with
 * the type translated by GetAttestationTypeCode. They post to different configured URLs and pass
 * OnHttpError as the error callback. OnHttpError turns specific status and codeRetour header pairs
 * into typed exceptions and sends every other error to the popup manager. Both methods return null
 * when the response is unsuccessful or an HttpFailureException reaches them.
 */
using prinevio.Sources.Extensions;
using prinevio.Sources.Model.Attestations.Impl;
using prinevio.Sources.Services.Attestations.Dto;
using prinevio.Sources.Services.Compensation.Exceptions;
using prinevio.Sources.Services.Platform;
using SeldeTo.Core.Model;
using SeldeTo.Core.Services.Http;
using Serilog;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Net;
using NormeZo.Net.Exceptions;
using prinevio.Sources.Model.Attestations.Enum;

namespace prinevio.Sources.Services.Attestations.Impl
{
    /// <summary>
    /// Fourni le service à utiliser pour récupérer des attestations
    /// </summary>
    public class AttestationsService : IAttestationsService
    {
        private readonly IHttpService _httpService;

        /// <summary>
        /// Per-instance logger tagged with this class as its source context.
        /// </summary>
        private Serilog.ILogger Logger = Log.ForContext<AttestationsService>();

        /// <summary>
        /// service de gestion des exceptions
        /// </summary>
        private readonly IHttpErrorPopupManager _errorPopupManager;

        /// <summary>
        /// service de gestion de la configuration de la plateforme
        /// </summary>
        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;

        /// <summary>
        /// Type de media pour les attestations
        /// </summary>
        private const string MEDIA_TYPE = "M";

        /// <summary>
        /// Constructeur du service des attestations
        /// </summary>
        /// <param name="httpService"></param>
        /// <param name="errorPopupManager"></param>
        /// <param name="platformConfigurationService"></param>
        public AttestationsService(
            IHttpService httpService,
            IHttpErrorPopupManager errorPopupManager,
            IIxsaVexPlatformConfiguration platformConfigurationService)
        {
            _httpService = httpService;
            _errorPopupManager = errorPopupManager;
            _platformConfigurationService = platformConfigurationService;
        }

        /// <see cref="IAttestationsService.GetAttestationPdf"/>
        public async Task<AttestationPdfResponseDto> GetAttestationPdf(ILoginCredentials credentials, string idRci, AttestationData attestation)
        {
            // A null credentials, a null or empty idRci, or a null attestation are rejected before
            // any network call.
            if (credentials == null || string.IsNullOrEmpty(idRci) || attestation == null)
            {
                throw new InvalidOperationException("credentials and idRci and attestation cannot be null or empty");
            }

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("idRci", idRci);
            // The user id is upper-cased before sending. A null UserId would throw here rather
            // than at the guard above.
            parameters.Add("rsin", credentials.UserId.ToUpper());
            parameters.Add("codePostal", credentials.PostCode);
            parameters.Add("media", MEDIA_TYPE);
            // A type with no known code is sent as an empty string, not left out.
            parameters.Add("typeAttestation", GetAttestationTypeCode(attestation.AttestationType));
            parameters.Add("debutDePeriode", attestation.StartPeriod);
            parameters.Add("finDePeriode", attestation.EndPeriod);

            Logger.Sensitive().Debug("GetAttestationPdf params = {0}", "GetAttestationPdf", parameters);

            try
            {
                // The URL comes from the platform configuration on each call. The default token
                // means the request cannot be cancelled from here.
                IHttpResponse<byte[]> httpResult = await _httpService.Post<byte[]>(_platformConfigurationService.AttestationPdfUrl, parameters, null, default(CancellationToken), OnHttpError, null);

                // Only a successful response yields a result. Its Data bytes are stored as the PDF
                // without any check.
                if (httpResult.IsSuccess)
                {
                    AttestationPdfResponseDto result = new AttestationPdfResponseDto();
                    result.PDF = httpResult.Data;
                    return result;
                }
                else
                {
                    // The status is logged and control falls through to the null return.
                    Logger.Error("AttestationsService->GetAttestationPdf : ERROR code={0}", httpResult.StatusCode);
                }
            }
            catch (HttpFailureException)
            {
            }

            // Null stands for both a non-success status and a caught HttpFailureException, so
            // callers cannot tell them apart.
            return null;
        }

        /// <see cref="IAttestationsService.GetAttestationTypeCode"/>
        public string GetAttestationTypeCode(AttestationType attestationType)
        {
            // Each known type maps to a fixed two-letter code sent as typeAttestation. Any other
            // value falls to the default branch, giving string.Empty.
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
                case AttestationType.FINANCE_LAW:
                    return "LF";
                default:
                    return string.Empty;
            }
        }

        /// <see cref="IAttestationsService.OnHttpError"/>
        public async Task<bool> OnHttpError(Exception ex, int retryCount)
        {
            // Status and header checks apply only to HttpFailureException. Any other exception
            // goes straight to the popup manager.
            var httpFailureException = ex as HttpFailureException;
            if (httpFailureException != null)
            {
                HttpStatusCode codeRetour = httpFailureException.StatusCode;
                // The codeRetour response header refines the HTTP status. The same status can mean
                // different things depending on this value.
                string messageRetourWS = httpFailureException.Header("codeRetour");

                // A 500 with header "02", a 503 with any header, or a 422 with "06" becomes
                // AttestationsServiceException. For example, a 503 with header "07" still matches
                // here, because the 503 test ignores the header.
                if ((codeRetour == HttpStatusCode.InternalServerError && "02".Equals(messageRetourWS))
                 || (codeRetour == HttpStatusCode.ServiceUnavailable || (codeRetour == (HttpStatusCode)422 && "06".Equals(messageRetourWS))))
                {
                    throw new AttestationsServiceException(string.Format("Bad status code = {0}", codeRetour), ex);
                }
                // This is reached only when the first rule does not match. A 403 with header "07"
                // becomes AttestationsNotExistException; a 403 with any other header goes to the
                // popup.
                if (codeRetour == HttpStatusCode.Forbidden && "07".Equals(messageRetourWS))
                {
                    throw new AttestationsNotExistException(string.Format("Bad status code = {0}", codeRetour), ex);
                }
            }

            // For every unmatched case, the popup manager's boolean result is returned as the
            // callback's answer to the HTTP service.
            return await _errorPopupManager.ShowErrorPopup(ex, true);
        }

        /// <see cref="IAttestationsService.SendAttestationByPost"/>
        public async Task<AttestationByPostResponseDto> SendAttestationByPost(ILoginCredentials credentials, string idRci, AttestationData attestation)
        {
            // Same guard and parameter set as the PDF request, so both endpoints get identical
            // form fields.
            if (credentials == null || string.IsNullOrEmpty(idRci) || attestation == null)
            {
                throw new InvalidOperationException("credentials and idRci and attestation cannot be null or empty");
            }

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("idRci", idRci);
            parameters.Add("rsin", credentials.UserId.ToUpper());
            parameters.Add("codePostal", credentials.PostCode);
            parameters.Add("media", MEDIA_TYPE);
            parameters.Add("typeAttestation", GetAttestationTypeCode(attestation.AttestationType));
            parameters.Add("debutDePeriode", attestation.StartPeriod);
            parameters.Add("finDePeriode", attestation.EndPeriod);

            Logger.Sensitive().Debug("SendAttestationByPost params = {0}", "SendAttestationByPost", parameters);

            try
            {
                // The response body is typed as object and never read. Only IsSuccess and
                // StatusCode matter.
                IHttpResponse<object> httpResult = await _httpService.Post<object>(_platformConfigurationService.AttestationCourrierUrl, parameters, null, default(CancellationToken), OnHttpError, null);

                if (httpResult.IsSuccess)
                {
                    return new AttestationByPostResponseDto { IsSuccess = true };
                }
                else
                {
                    Logger.Error("AttestationsService->SendAttestationByPost : ERROR code={0}", httpResult.StatusCode);
                }
            }
            catch (HttpFailureException)
            {
            }

            // Null here means the request was not accepted; success is only ever reported as
            // IsSuccess = true.
            return null;
        }
    }
}
