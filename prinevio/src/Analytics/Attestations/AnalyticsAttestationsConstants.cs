/*
 * Maps attestation types and period types to the French labels sent as analytics event parameters.
 * The attestation-with-period configurer reads both tables when it fills its exit event.
 */
using prinevio.Sources.Model.Attestations.Enum;
using prinevio.Sources.Pages.Attestations;
using System.Collections.Generic;

namespace prinevio.Sources.Analytics.Attestations
{
    public static class AnalyticsAttestationsConstants
    {
        /// <summary>
        /// PAYMENT and LAST_PAYMENT share the label "paiement", so reports cannot tell them apart.
        /// Lookups use the indexer, which throws KeyNotFoundException for any enum value not listed
        /// here.
        /// </summary>
        public static readonly IReadOnlyDictionary<AttestationType, string> AttestationTypeKeys = new Dictionary<AttestationType, string>
        {
            { AttestationType.PAYMENT, "paiement" },
            { AttestationType.LAST_PAYMENT, "paiement" },
            { AttestationType.COMPENSATION_PERIOD, "périodes indemnisées" },
            { AttestationType.PENSION_FUND, "caisse de retraite" },
            { AttestationType.TAX, "fiscale" },
            { AttestationType.SITUATION, "situation" },
            { AttestationType.REGISTRATION_PERIOD, "périodes d'inscription" },
            { AttestationType.FRANK_JOB, "emplois francs" },
            { AttestationType.WITHHOLDING_TAX, "prélèvement à la source" },
            { AttestationType.UNKNOW, "N/A" }
        };

        /// <summary>
        /// Keyed by the period type currently selected on the page. NOT_INIT maps to "N/A", the
        /// same placeholder the configurer writes on reset.
        /// </summary>
        public static readonly IReadOnlyDictionary<AttestationPeriodType, string> AttestationPeriodTypeKeys = new Dictionary<AttestationPeriodType, string>
        {
            { AttestationPeriodType.LATEST_PAYMENT, "Dernier paiement" },
            { AttestationPeriodType.LATEST_YEAR, "Au cours des 12 derniers mois" },
            { AttestationPeriodType.ONE_MONTH, "Sur un mois" },
            { AttestationPeriodType.ONE_YEAR, "Sur une année" },
            { AttestationPeriodType.PERIOD, "Sur une période" },
            { AttestationPeriodType.NOT_INIT, "N/A" }
        };
    }
}
