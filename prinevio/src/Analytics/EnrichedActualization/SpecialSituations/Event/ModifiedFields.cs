/*
 * Records which special-situation answers on the page differ from the previously saved statements.
 * The public Update clears the shared question set, then runs one private overload per statement
 * kind. Each overload compares the view model's two answers with the saved ones and adds a
 * question type for each mismatch. Values and ToString expose whatever the set holds after the
 * last Update.
 */
using System.Collections.Generic;
using prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Event.Questions;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations;


namespace prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Event
{
    public class ModifiedFields
    {
        /// <summary>
        /// Shared by all three private Update overloads and emptied only at the start of the public
        /// Update.
        /// </summary>
        private readonly SpecialSituationsQuestionsSet _questions = new SpecialSituationsQuestionsSet();

        public IEnumerable<string> Values => _questions.Values;

        public void Update(
            IDacSpecialSituationsViewModel viewModel,
            ITrainingAndInternshipStatement savedTrainingAndInternshipStatement,
            ISickAndBirthStatement savedSickAndBirthStatement,
            IDisabilityAndRetirementStatement savedDisabilityAndRetirementStatement)
        {
            // Cleared before the null check, so a null view model yields an empty set rather than
            // results from an earlier call.
            _questions.Clear();
            if (viewModel != null)
            {
                Update(viewModel, savedTrainingAndInternshipStatement);
                Update(viewModel, savedSickAndBirthStatement);
                Update(viewModel, savedDisabilityAndRetirementStatement);
            }
        }

        private void Update(
            IDacSpecialSituationsViewModel viewModel,
            ITrainingAndInternshipStatement savedTrainingAndInternshipStatement)
        {
            // Skipped when either side is missing or the saved statement was never answered, so
            // answering for the first time is not reported as a modification.
            if (viewModel.TrainingAndInternshipQuestion != null &&
                savedTrainingAndInternshipStatement != null &&
                savedTrainingAndInternshipStatement.Answer != Model.StatusUpdate.Declaration.AnswerState.NOT_ANSWERED)
            {
                // Static Equals returns true when both values are the same reference or the first
                // one's Equals accepts the second, and false when only one is null; for example, a
                // saved Training value with a null page value counts as modified.
                if (false == Equals(viewModel.TrainingAndInternshipQuestion.Training, savedTrainingAndInternshipStatement.Training))
                {
                    _questions.Add(SpecialSituationsQuestionType.Training);
                }

                if (false == Equals(viewModel.TrainingAndInternshipQuestion.Internship, savedTrainingAndInternshipStatement.Internship))
                {
                    _questions.Add(SpecialSituationsQuestionType.Internship);
                }
            }
        }

        private void Update(IDacSpecialSituationsViewModel viewModel,
            ISickAndBirthStatement savedSickAndBirthStatement)
        {
            // Same rule as the training check: sick and birth answers are compared only against a
            // saved statement that was answered.
            if (viewModel.SickAndBirthQuestion != null &&
                savedSickAndBirthStatement != null &&
                savedSickAndBirthStatement.Answer != Model.StatusUpdate.Declaration.AnswerState.NOT_ANSWERED)
            {
                if (false == Equals(viewModel.SickAndBirthQuestion.Sick, savedSickAndBirthStatement.Sick))
                {
                    _questions.Add(SpecialSituationsQuestionType.SickLeave);
                }

                if (false == Equals(viewModel.SickAndBirthQuestion.Birth, savedSickAndBirthStatement.Birth))
                {
                    _questions.Add(SpecialSituationsQuestionType.BirthLeave);
                }
            }
        }

        private void Update(IDacSpecialSituationsViewModel viewModel,
            IDisabilityAndRetirementStatement savedDisabilityAndRetirementStatement)
        {
            // Disability and retirement follow the same pattern and map to the two pension
            // question types.
            if (viewModel.DisabilityAndRetirementQuestion != null &&
                savedDisabilityAndRetirementStatement != null &&
                savedDisabilityAndRetirementStatement.Answer != Model.StatusUpdate.Declaration.AnswerState.NOT_ANSWERED)
            {
                if (false == Equals(viewModel.DisabilityAndRetirementQuestion.Disability, savedDisabilityAndRetirementStatement.Disability))
                {
                    _questions.Add(SpecialSituationsQuestionType.DisabilityPension);
                }

                if (false == Equals(viewModel.DisabilityAndRetirementQuestion.Retirement, savedDisabilityAndRetirementStatement.Retirement))
                {
                    _questions.Add(SpecialSituationsQuestionType.RetirementPension);
                }
            }
        }

        /// <summary>
        /// Formatting is left to the question set.
        /// </summary>
        public override string ToString()
        {
            return _questions.ToString();
        }
    }
}
