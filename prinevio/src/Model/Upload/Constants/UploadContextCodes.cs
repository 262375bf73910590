/*
 * Upload context and document type codes, plus two predicates. From a context code, a situation
 * code and a document type code, they decide whether a document needs a month or an employer. Both
 * predicates require the status update/status change context and the employed situation. Both
 * accept current and legacy document type codes.
 */
using System.Collections.Immutable;

namespace prinevio.Sources.Model.Upload.Constants
{
    public static class UploadContextCodes
    {
        public const string STATUS_UPDATE_AND_STATUS_CHANGE_CONTEXT_CODE = "1";
        public const string ALLOCATION_REQUEST_CONTEXT_CODE = "7";
        /// <summary>
        /// Shares the value "1" with the context code above but belongs to a different field: it is
        /// compared against situation, not context.
        /// </summary>
        public const string EMPLOYED_SITUATION_CODE = "1";
        
        /// <summary>
        /// Immutable, so the set of supported contexts cannot be changed at run time.
        /// </summary>
        public static readonly ImmutableList<string> ApplicationSupportedContextCodes = ImmutableList.Create(
            STATUS_UPDATE_AND_STATUS_CHANGE_CONTEXT_CODE,
            ALLOCATION_REQUEST_CONTEXT_CODE
        );

        private const string PAY_DOC_TYPE_CODE_LEGACY = "BS";
        private const string EMPLOYMENT_CONTRAT_DOC_TYPE_CODE_LEGACY = "CT_04";
        private const string EMPLOYER_CERTIFICATE_DOC_TYPE_CODE_LEGACY = "AE_01";
        private const string PAY_DOC_TYPE_CODE = "BDS";
        private const string EMPLOYMENT_CONTRAT_DOC_TYPE_CODE = "CDT";
        private const string EMPLOYER_CERTIFICATE_DOC_TYPE_CODE = "AEMP";

        /// <summary>
        /// Returns false instead of throwing when any argument is null. Equals is an ordinal,
        /// case-sensitive comparison. Example: ("1", "1", "BDS") is true, ("1", "1", "CDT") is
        /// false, and ("1", "1", "bds") is false.
        /// </summary>
        public static bool IsDocumentTypeWithMonth(string context, string situation, string docType)
        {
            return context != null
                   && situation != null
                   && docType != null
                   && context.Equals(STATUS_UPDATE_AND_STATUS_CHANGE_CONTEXT_CODE)
                   && situation.Equals(EMPLOYED_SITUATION_CODE)
                   && (docType.Equals(PAY_DOC_TYPE_CODE) || docType.Equals(PAY_DOC_TYPE_CODE_LEGACY));
        }
        /// <summary>
        /// Accepts all six document type codes, current and legacy. The pay codes are in both
        /// predicates, so a "BDS" or "BS" document needs both a month and an employer.
        /// </summary>
        public static bool IsDocumentTypeWithEmployer(string context, string situation, string docType)
        {
            return context != null
                   && situation != null
                   && docType != null
                   && context.Equals(STATUS_UPDATE_AND_STATUS_CHANGE_CONTEXT_CODE)
                   && situation.Equals(EMPLOYED_SITUATION_CODE)
                   && (   docType.Equals(PAY_DOC_TYPE_CODE) 
                          || docType.Equals(EMPLOYMENT_CONTRAT_DOC_TYPE_CODE)
                          || docType.Equals(EMPLOYER_CERTIFICATE_DOC_TYPE_CODE)
                          || docType.Equals(PAY_DOC_TYPE_CODE_LEGACY)
                          || docType.Equals(EMPLOYMENT_CONTRAT_DOC_TYPE_CODE_LEGACY)
                          || docType.Equals(EMPLOYER_CERTIFICATE_DOC_TYPE_CODE_LEGACY)
                        );
        }
    }
}
