/*
 * Holds the string values for compensation situations as public const fields. C# inlines const
 * values into the code that uses them, so a change here reaches other assemblies only once they
 * are rebuilt. The values share one scheme: an 'allocation-' slug extended by suffixes such as
 * '-reliquat', '-spectacle', '-dernier-paiement' and '-prochain-paiement'. No two fields hold the
 * same value.
 */
namespace prinevio.Sources.Services.Situations.Constants
{
    /// <summary>
    /// Status  Compensation Situation constants
    /// </summary>
    public static class CompensationSituationDtoConstants
    {
        /// <summary>
        /// Base of the first group: appending '-reliquat' gives ALLOCATION_NEXT_PAYMENT_REMAINING,
        /// and appending '-spectacle' gives ALLOCATION_NEXT_PAYMENT_IS. The last payment and amount
        /// values use the same two suffixes.
        /// </summary>
        public const string ALLOCATION_NEXT_PAYMENT = "allocation-prochain-paiement";

        public const string ALLOCATION_NEXT_PAYMENT_REMAINING = "allocation-prochain-paiement-reliquat";

        public const string ALLOCATION_LAST_PAYMENT = "allocation-dernier-paiement";

        public const string ALLOCATION_LAST_PAYMENT_REMAINING = "allocation-dernier-paiement-reliquat";

        public const string ALLOCATION_AMOUNT_ALLOCATION = "allocation-montant-allocation";

        public const string ALLOCATION_AMOUNT_ALLOCATION_REMAINING = "allocation-montant-allocation-reliquat";

        /// <summary>
        /// In this group '-spectacle' ends the value, whereas in
        /// ALLOCATION_DECISION_WITH_COMPENSATION_IS_LAST_PAYMENT and its pair, 'spectacle' comes
        /// before the payment suffix.
        /// </summary>
        public const string ALLOCATION_NEXT_PAYMENT_IS = "allocation-prochain-paiement-spectacle";

        public const string ALLOCATION_LAST_PAYMENT_IS = "allocation-dernier-paiement-spectacle";

        public const string ALLOCATION_AMOUNT_ALLOCATION_IS = "allocation-montant-allocation-spectacle";

        /// <summary>
        /// Appending '-dernier-paiement' or '-prochain-paiement' to this value gives exactly the
        /// two values that follow.
        /// </summary>
        public const string ALLOCATION_WITHOUT_DECISION = "allocation-non-decisionnee";

        public const string ALLOCATION_WITHOUT_DECISION_LAST_PAYMENT = "allocation-non-decisionnee-dernier-paiement";

        public const string ALLOCATION_WITHOUT_DECISION_NEXT_PAYMENT = "allocation-non-decisionnee-prochain-paiement";

        /// <summary>
        /// Each pair from here on equals a base value at the end of the class plus a payment
        /// suffix, so editing one side alone breaks that match.
        /// </summary>
        public const string ALLOCATION_DECISION_WITH_COMPENSATION_LAST_PAYMENT =
            "allocation-decisionnee-avec-indemnisation-dernier-paiement";
        public const string ALLOCATION_DECISION_WITH_COMPENSATION_NEXT_PAYMENT =
            "allocation-decisionnee-avec-indemnisation-prochain-paiement";
        /// <summary>
        /// Example: ALLOCATION_DECISION_WITH_COMPENSATION_IS,
        /// 'allocation-decisionnee-avec-indemnisation-spectacle', followed by '-dernier-paiement'
        /// is this value character for character.
        /// </summary>
        public const string ALLOCATION_DECISION_WITH_COMPENSATION_IS_LAST_PAYMENT =
            "allocation-decisionnee-avec-indemnisation-spectacle-dernier-paiement";
        public const string ALLOCATION_DECISION_WITH_COMPENSATION_IS_NEXT_PAYMENT =
            "allocation-decisionnee-avec-indemnisation-spectacle-prochain-paiement";

        public const string ALLOCATION_DECISION_WITHOUT_COMPENSATION_LAST_PAYMENT =
            "allocation-decisionnee-sans-indemnisation-dernier-paiement";

        public const string ALLOCATION_DECISION_WITHOUT_COMPENSATION_NEXT_PAYMENT =
            "allocation-decisionnee-sans-indemnisation-prochain-paiement";

        public const string ALLOCATION_REACHED_LIMIT_IS_LAST_PAYMENT = "allocation-limite-atteinte-spectacle-dernier-paiement";
        public const string ALLOCATION_REACHED_LIMIT_IS_NEXT_PAYMENT = "allocation-limite-atteinte-spectacle-prochain-paiement";
        public const string ALLOCATION_SUSPENDED_LAST_PAYMENT = "allocation-suspendue-demission-dernier-paiement";
        public const string ALLOCATION_SUSPENDED_NEXT_PAYMENT = "allocation-suspendue-demission-prochain-paiement";
        /// <summary>
        /// A prefix test on ALLOCATION_CESSATION would also match these values and the '-spectacle'
        /// ones, since all of them start with 'allocation-cessation'.
        /// </summary>
        public const string ALLOCATION_CESSATION_REMAINING_LAST_PAYMENT = "allocation-cessation-reliquat-dernier-paiement";
        public const string ALLOCATION_CESSATION_REMAINING_NEXT_PAYMENT = "allocation-cessation-reliquat-prochain-paiement";
        public const string ALLOCATION_CESSATION_LAST_PAYMENT = "allocation-cessation-dernier-paiement";
        public const string ALLOCATION_CESSATION_NEXT_PAYMENT = "allocation-cessation-prochain-paiement";
        public const string ALLOCATION_CESSATION_IS_LAST_PAYMENT = "allocation-cessation-spectacle-dernier-paiement";
        public const string ALLOCATION_CESSATION_IS_NEXT_PAYMENT = "allocation-cessation-spectacle-prochain-paiement";


        /// <summary>
        /// Base values of the suffixed pairs above; ALLOCATION_WITHOUT_DECISION plays the same role
        /// for its own pair.
        /// </summary>
        public const string ALLOCATION_SUSPENDED = "allocation-suspendue-demission";
        public const string ALLOCATION_DECISION_WITH_COMPENSATION = "allocation-decisionnee-avec-indemnisation";
        public const string ALLOCATION_DECISION_WITH_COMPENSATION_IS = "allocation-decisionnee-avec-indemnisation-spectacle";
        public const string ALLOCATION_DECISION_WITHOUT_COMPENSATION = "allocation-decisionnee-sans-indemnisation";
        public const string ALLOCATION_CESSATION_REMAINING = "allocation-cessation-reliquat";
        public const string ALLOCATION_CESSATION = "allocation-cessation";
        public const string ALLOCATION_REACHED_LIMIT_IS = "allocation-limite-atteinte-spectacle";
        public const string ALLOCATION_CESSATION_IS = "allocation-cessation-spectacle";
    }
}
