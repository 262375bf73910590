/*
 * Holds what describes one attestation request: its type, display texts, whether it can only be
 * sent by post, and the period bounds. The period strings and type are read by the attestations
 * service to build its request, and FileName turns the type into a localized resource string.
 */
using prinevio.Sources.Model.Attestations.Enum;
using prinevio.Sources.Res;

namespace prinevio.Sources.Model.Attestations.Impl
{
    public class AttestationData
    {
        public AttestationData()
        {
        }

        public AttestationType AttestationType { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public bool IsPostOnly { get; set; }

        /// <summary>
        /// Kept as raw strings and passed unchanged as the request's debutDePeriode, with EndPeriod
        /// passed as finDePeriode, so any format is whatever the server expects.
        /// </summary>
        public string StartPeriod { get; set; }

        public string EndPeriod { get; set; }

        public string HelpText { get; set; }

        public string HelpTitle { get; set; }

        public string FileName
        {
            get
            {
                // Each listed type maps to its own resource entry. Any other enum value yields
                // null, so callers must handle a missing name.
                switch (AttestationType)
                {
                    case AttestationType.PAYMENT:
                        return AppResources.AttestationFileNameForPayment;
                    case AttestationType.LAST_PAYMENT:
                        return AppResources.AttestationFileNameForLastPayment;
                    case AttestationType.COMPENSATION_PERIOD:
                        return AppResources.AttestationFileNameForCompensationPeriod;
                    case AttestationType.TAX:
                        return AppResources.AttestationFileNameForTax;
                    case AttestationType.PENSION_FUND:
                        return AppResources.AttestationFileNameForPensionFund;
                    case AttestationType.SITUATION:
                        return AppResources.AttestationFileNameForSituation;
                    case AttestationType.FINANCE_LAW:
                        return AppResources.AttestationFileNameForFinanceLaw;
                    default:
                        return null;
                }
            }
        }
    }
}
