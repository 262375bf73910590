/*
 * Enumerates six special-situation question kinds in the special-situations analytics namespace.
 */
namespace prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Event.Questions
{
    public enum SpecialSituationsQuestionType
    {
        Training,
        Internship,
        SickLeave,
        BirthLeave,
        DisabilityPension,
        RetirementPension
    }
}
