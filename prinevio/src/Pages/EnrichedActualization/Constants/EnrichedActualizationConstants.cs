/*
 * Shared length and period limits, category codes and input patterns for the enriched
 * actualization forms.
 */
namespace prinevio.Sources.Pages.EnrichedActualization.Constants
{
    public static class EnrichedActualizationConstants
    {
        public const int EMPLOYER_MAX_LENGTH = 50;
        public const int EMPLOYED_MAX_PERIOD_FOR_IS = 27;
        public const int SELFEMPLOYED_MAX_PERIOD_FOR_IS = 3;
        public const int MAX_PERIOD_FOR_IS = 30;
        public const int MAX_PERIOD_FOR_RG = 100;
        public const int WORK_TIME_HOURS_PER_FEE = 12;

        /// <summary>
        /// Category codes compared as exact strings; because they are const, each value is copied
        /// into callers at compile time, so a change requires those callers to be rebuilt.
        /// </summary>
        public const string DAC_MY_JOB_SEARCH_CATEGORY_CODE_MY_APPLICATIONS = "mesCandidatures";
        public const string DAC_MY_JOB_SEARCH_CATEGORY_CODE_INTERVIEW = "mesEntretiens";
        public const string DAC_MY_JOB_SEARCH_CATEGORY_CODE_TRAINING = "maFormationProfessionnelle";
        public const string DAC_MY_JOB_SEARCH_CATEGORY_CODE_NEW_JOB = "monNouveauMetier";
        public const string DAC_MY_JOB_SEARCH_CATEGORY_CODE_COMPANY = "maCreationRepriseEntreprise";
        public const string DAC_MY_JOB_SEARCH_CATEGORY_CODE_PE = "mesEchangesAvecSeldeTo";
        
        /// <summary>
        /// Accepts the empty string or a whole number from 1 to 999 with no leading zero: "42"
        /// passes, while "0", "042" and "1000" fail.
        /// </summary>
        public const string NUMBER_REGEX_PATTERN = @"^([1-9][0-9]{0,2})?$";
        public const string NO_EMOJI_REGEX_PATTERN = @"^[0-9\w\s+\-_().\:\/',€;!\?’@&]*$";
    }
}
