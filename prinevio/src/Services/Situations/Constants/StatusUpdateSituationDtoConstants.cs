namespace prinevio.Sources.Services.Situations.Constants
{
    /// <summary>
    /// Status Update Situation constants
    /// </summary>
    public static class StatusUpdateSituationDtoConstants
    {
        /// <summary>
        /// Validee, non eligibles.
        /// Actu validee, mais non eligible (cloture ou pas assez d'actu)
        /// </summary>
        public const string VALIDATED_AND_INELIGIBLE_STATUS_UPDATE = "actualisation-validee-noneligible";

        /// <summary>
        /// Non eligibles.
        /// Ouvert a l'ATLAS mais non eligible (cloture ou pas assez d'actu)
        /// </summary>
        public const string INELIGIBLE_STATUS_UPDATE = "actualisation-noneligible";

        /// <summary>
        /// Validee, eligibles, mais pas dans la periode d'actu.
        /// </summary>
        public const string VALIDATED_AND_ELIGIBLE_NEXT_TIME_STATUS_UPDATE = "actualisation-validee-eligible-prochaine";

        /// <summary>
        /// Eligibles, mais pas dans la periode d'actu.
        /// </summary>
        public const string ELIGIBLE_NEXT_TIME_STATUS_UPDATE = "actualisation-eligible-prochaine";

        /// <summary>
        /// Hors periode d'actu, non eligible aussi.
        /// </summary>
        public const string OUT_OF_PERIOD_STATUS_UPDATE = "actualisation-hors-periode";

        /// <summary>
        /// Validee, eligibles, dans la periode d'actu.
        /// </summary>
        public const string VALIDATED_AND_ELIGIBLE_STATUS_UPDATE = "actualisation-validee-eligible-periode";

        /// <summary>
        /// Eligibles et dans la periode d'actu.
        /// </summary>
        public const string ELIGIBLE_STATUS_UPDATE = "actualisation-eligible-periode";

        /// <summary>
        /// In-progress keys; the "-enrichie-" ones belong to the DAC flow.
        /// </summary>
        public const string IN_PROGRESS_STATUS_UPDATE = "actualisation-encours-periode";
        /// <summary>
        /// Same in-progress state, but the declaration can still be altered.
        /// </summary>
        public const string IN_PROGRESS_AND_ALTERABLE_STATUS_UPDATE = "actualisation-encours-modifiable-periode";
        public const string IN_PROGRESS_DAC = "actualisation-enrichie-encours-periode";
        /// <summary>
        /// Combines validated and in-progress for the DAC flow; its key must stay distinct from
        /// IN_PROGRESS_DAC.
        /// </summary>
        public const string VALIDATED_IN_PROGRESS_DAC = "actualisation-validee-enrichie-encours-periode";
    }
}
