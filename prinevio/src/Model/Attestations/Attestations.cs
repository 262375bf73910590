/*
 * Builds a fixed catalog of attestation descriptors once, in the constructor, each with its
 * localized title, description, help texts and file name taken from AppResources.
 * GetAttestationsList decides which descriptors appear and in what order, returning them as
 * immutable lists. The same instances are put in every list, so a change to one descriptor's
 * properties shows wherever it is listed. The PDF and postal requests simply pass a descriptor to
 * the attestations service and return its response unchanged, without catching errors.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.Attestations.Enum;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Attestations;
using prinevio.Sources.Services.Attestations.Dto;
using NormeZo.Localization.Services;
using System.Collections.Immutable;

namespace prinevio.Sources.Model.Attestations
{
    public class Attestations : PeModelBase, IAttestations
    {
        private readonly IAttestationsService _attestationService;
        /// <summary>
        /// One descriptor per attestation type, all built once by InitAttestationsData and reused
        /// for the object's lifetime.
        /// </summary>
        private AttestationData _attestationPayment;
        private AttestationData _attestationCompensationPeriod;
        private AttestationData _attestationPensionFund;
        private AttestationData _attestationWithholdingTax;
        private AttestationData _attestationTax;
        private AttestationData _attestationSituation;
        private AttestationData _attestationRegistrationPeriod;
        private AttestationData _attestationFrankJob;

        public Attestations(IAttestationsService attestationService)
        {
            _attestationService = attestationService;
            // Must run in the constructor, because GetAttestationsList reads these fields and they
            // would otherwise be null.
            InitAttestationsData();
        }

        private void InitAttestationsData()
        {
            _attestationPayment = new AttestationData()
            {
                Title = AppResources.AttestationLabelForPayment,
                Description = AppResources.AttestationDescriptionForPayment,
                AttestationType = AttestationType.PAYMENT,
                HelpTitle = AppResources.AttestationsPaymentHelpPopupTitle,
                HelpText = AppResources.AttestationsPaymentHelpPopupMessage,
                FileName = AppResources.AttestationFileNameForPayment
            };

            _attestationCompensationPeriod = new AttestationData()
            {
                Title = AppResources.AttestationLabelForCompensationPeriod,
                Description = AppResources.AttestationDescriptionForCompensationPeriod,
                AttestationType = AttestationType.COMPENSATION_PERIOD,
                HelpTitle = AppResources.AttestationsCompensationPeriodHelpPopupTitle,
                HelpText = AppResources.AttestationsCompensationPeriodHelpPopupMessage,
                FileName = AppResources.AttestationFileNameForCompensationPeriod
            };

            // This is the only descriptor built with IsPostOnly set to true; every other one keeps
            // the default false.
            _attestationPensionFund = new AttestationData()
            {
                Title = AppResources.AttestationLabelForPensionFund,
                Description = AppResources.AttestationDescriptionForPensionFund,
                AttestationType = AttestationType.PENSION_FUND,
                IsPostOnly = true,
                HelpTitle = AppResources.AttestationsPensionFundPopupTitle,
                HelpText = AppResources.AttestationsPensionFundPopupMessage,
                FileName = AppResources.AttestationFileNameForPensionFund
            };

            _attestationWithholdingTax = new AttestationData()
            {
                Title = AppResources.AttestationLabelForWithholdingTax,
                Description = AppResources.AttestationDescriptionForWithholdingTax,
                AttestationType = AttestationType.WITHHOLDING_TAX,
                HelpTitle = AppResources.AttestationsWithholdingTaxPopupTitle,
                HelpText = AppResources.AttestationsWithholdingTaxPopupMessage,
                FileName = AppResources.AttestationFileNameForWithholdingTax
            };

            // From here on, the tax, situation, registration period and frank job descriptors have
            // a null Description.
            _attestationTax = new AttestationData()
            {
                Title = AppResources.AttestationLabelForTax,
                Description = null,
                AttestationType = AttestationType.TAX,
                HelpTitle = AppResources.AttestationsTaxPopupTitle,
                HelpText = AppResources.AttestationsTaxPopupMessage,
                FileName = AppResources.AttestationFileNameForTax
            };

            _attestationSituation = new AttestationData()
            {
                Title = AppResources.AttestationLabelForSituation,
                Description = null,
                AttestationType = AttestationType.SITUATION,
                HelpTitle = AppResources.AttestationsSituationPopupTitle,
                HelpText = AppResources.AttestationsSituationPopupMessage,
                FileName = AppResources.AttestationFileNameForSituation
            };

            _attestationRegistrationPeriod = new AttestationData()
            {
                Title = AppResources.AttestationLabelForRegistrationPeriod,
                Description = null,
                AttestationType = AttestationType.REGISTRATION_PERIOD,
                HelpTitle = AppResources.AttestationsRegistrationPeriodPopupTitle,
                HelpText = AppResources.AttestationsRegistrationPeriodPopupMessage,
                FileName = AppResources.AttestationFileNameForRegistrationPeriod
            };

            _attestationFrankJob = new AttestationData()
            {
                Title = AppResources.AttestationLabelForFrankJob,
                Description = null,
                AttestationType = AttestationType.FRANK_JOB,
                HelpTitle = AppResources.AttestationsFrankJobPopupTitle,
                HelpText = AppResources.AttestationsFrankJobPopupMessage,
                FileName = AppResources.AttestationFileNameForFrankJob

            };
        }

        /// <summary>
        /// When isFromMayotte is true it returns seven items, leaving out _attestationSituation;
        /// otherwise it returns all eight. The remaining items keep the same order in both cases.
        /// StartPeriod and EndPeriod are never set in this class.
        /// </summary>
        public ImmutableList<AttestationData> GetAttestationsList(bool isFromMayotte)
        {
            if (isFromMayotte)
            {
                return ImmutableList.Create(
                _attestationPayment,
                _attestationCompensationPeriod,
                _attestationPensionFund,
                _attestationWithholdingTax,
                _attestationTax,
                _attestationRegistrationPeriod,
                _attestationFrankJob);
            }

            return ImmutableList.Create(
            _attestationPayment,
            _attestationCompensationPeriod,
            _attestationPensionFund,
            _attestationWithholdingTax,
            _attestationTax,
            _attestationSituation,
            _attestationRegistrationPeriod,
            _attestationFrankJob);
        }

        public async Task<AttestationPdfResponseDto> GetAttestationPdf(AttestationData attestation)
        {
            // Exceptions from the service are not caught here and reach the caller.
            AttestationPdfResponseDto attestationDocument = await _attestationService.GetAttestationPdf(attestation);

            return attestationDocument;
        }

        public async Task<AttestationByPostResponseDto> SendAttestationByPost(AttestationData attestation)
        {
            // Exceptions from the service are not caught here and reach the caller.
            AttestationByPostResponseDto response = await _attestationService.SendAttestationByPost(attestation);

            return response;
        }
    }
}
