/*
 * Special-situations step grouping the training-and-internship, sick-and-birth and
 * disability-and-retirement statements, with step-level counters.
 */
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;

namespace prinevio.Sources.Model.EnrichedActualization.Steps
{
    public interface ISpecialSituationsStep : IEnrichedActualizationStep
    {
        ITrainingAndInternshipStatement TrainingAndInternshipStatement { get; }
        ISickAndBirthStatement SickAndBirthStatement { get; }
        IDisabilityAndRetirementStatement DisabilityAndRetirementStatement { get; }

        int GetCountSpecialSituations();
        /// <summary>
        /// The preloaded counters take an isDacLight flag, while GetCountSpecialSituations takes
        /// none. The per-statement counters in ISpecialSituationsStatement have no such flag.
        /// </summary>
        int GetCountPreloaded(bool isDacLight);
        int GetCountPreloadedContested(bool isDacLight);
        int GetCountPreloadedNotContested(bool isDacLight);

        void CopyFrom(ISpecialSituationsStep step);
    }
}
