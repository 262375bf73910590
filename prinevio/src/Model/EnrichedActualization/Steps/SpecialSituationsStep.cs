/*
 * Groups the three special-situation statements of one step and reports totals across them.
 * Copying and equality go statement by statement, plus the step status. The preloaded counts
 * always include SickAndBirthStatement and DisabilityAndRetirementStatement. They add
 * TrainingAndInternshipStatement only when the caller passes isDacLight.
 */
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.Steps
{
    public class SpecialSituationsStep : EnrichedActualizationStepBase, ISpecialSituationsStep
    {
        #region public properties

        public Statements.SpecialSituations.ITrainingAndInternshipStatement TrainingAndInternshipStatement { get; set; }
        public Statements.SpecialSituations.ISickAndBirthStatement SickAndBirthStatement { get; set; }
        public Statements.SpecialSituations.IDisabilityAndRetirementStatement DisabilityAndRetirementStatement { get; set; }

        #endregion public properties

        #region public methods

        public void CopyFrom(ISpecialSituationsStep step)
        {
            // Copies into the statements this step already holds, so all three must be set on both
            // steps; the step status is copied last.
            TrainingAndInternshipStatement.CopyFrom(step.TrainingAndInternshipStatement);
            SickAndBirthStatement.CopyFrom(step.SickAndBirthStatement);
            DisabilityAndRetirementStatement.CopyFrom(step.DisabilityAndRetirementStatement);
            StepStatus = step.StepStatus;
        }

        public int GetCountSpecialSituations()
        {
            // Each statement applies its own counting rule; for example, the disability and
            // retirement statement counts only when answered YES.
            return TrainingAndInternshipStatement.GetCountSpecialSituations()
                + SickAndBirthStatement.GetCountSpecialSituations()
                + DisabilityAndRetirementStatement.GetCountSpecialSituations();
        }

        public int GetCountPreloaded(bool isDacLight)
        {
            int count = SickAndBirthStatement.GetCountPreloaded() + DisabilityAndRetirementStatement.GetCountPreloaded();
            // Example: sick and birth 2, disability and retirement 1 and training 3 give 3 without
            // isDacLight and 6 with it.
            if (isDacLight)
            {
                count += TrainingAndInternshipStatement.GetCountPreloaded();
            }
            return count;
        }

        public int GetCountPreloadedContested(bool isDacLight)
        {
            int count = SickAndBirthStatement.GetCountPreloadedContested() + DisabilityAndRetirementStatement.GetCountPreloadedContested();
            if (isDacLight)
            {
                count += TrainingAndInternshipStatement.GetCountPreloadedContested();
            }
            return count;
        }

        public int GetCountPreloadedNotContested(bool isDacLight)
        {
            // Adds up each statement's own not-contested count under the same isDacLight rule as
            // the other counts.
            int count = SickAndBirthStatement.GetCountPreloadedNotContested() + DisabilityAndRetirementStatement.GetCountPreloadedNotContested();
            if (isDacLight)
            {
                count += TrainingAndInternshipStatement.GetCountPreloadedNotContested();
            }
            return count;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Calls Equals on the other step's statements, so their EqualsInternal overrides
            // decide; a null statement on the other step throws.
            return obj is ISpecialSituationsStep step
                && step.TrainingAndInternshipStatement.Equals(TrainingAndInternshipStatement)
                && step.SickAndBirthStatement.Equals(SickAndBirthStatement)
                && step.DisabilityAndRetirementStatement.Equals(DisabilityAndRetirementStatement)
                && step.StepStatus.Equals(StepStatus);
        }
        public override int GetHashCode()
        {
            // Built from the same four values that Equals compares.
            return this.GetGoodHashCode(TrainingAndInternshipStatement, SickAndBirthStatement, DisabilityAndRetirementStatement, StepStatus);
        }
        #endregion public methods
    }
}
