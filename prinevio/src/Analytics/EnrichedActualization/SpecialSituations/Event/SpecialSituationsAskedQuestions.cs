/*
 * Builds the list of special-situation questions that were asked, for analytics. Init clears the
 * shared question set and fills it in a fixed order. Training and internship are added only when
 * the saved statement flags them, sick and birth leave are always added, disability pension is
 * always added, and retirement pension is added only when flagged. Values and ToString read the
 * set afterwards.
 */
using System.Collections.Generic;
using prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Event.Questions;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;


namespace prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Event
{
    public class SpecialSituationsAskedQuestions
    {
        private readonly SpecialSituationsQuestionsSet _questions = new SpecialSituationsQuestionsSet();

        public IEnumerable<string> Values => _questions.Values;

        /// <summary>
        /// No sick-and-birth statement is taken because those two questions are added
        /// unconditionally. Both arguments are dereferenced without a check, so they must be
        /// non-null.
        /// </summary>
        public void Init(
            ITrainingAndInternshipStatement savedTrainingAndInternshipStatement,
            IDisabilityAndRetirementStatement savedDisabilityAndRetirementStatement)
        {
            _questions.Clear();
            AddTrainingAndInternshipQuestions(savedTrainingAndInternshipStatement);
            AddSickLeaveAndBirthLeaveQuestions();
            AddDisabilityAndRetirementQuestions(savedDisabilityAndRetirementStatement);
        }

        private void AddTrainingAndInternshipQuestions(ITrainingAndInternshipStatement trainingAndInternshipStatement)
        {
            if (trainingAndInternshipStatement.HasTrainingQuestion)
            {
                _questions.Add(SpecialSituationsQuestionType.Training);
            }

            if (trainingAndInternshipStatement.HasInternshipQuestion)
            {
                _questions.Add(SpecialSituationsQuestionType.Internship);
            }
        }

        private void AddSickLeaveAndBirthLeaveQuestions()
        {
            _questions.Add(SpecialSituationsQuestionType.SickLeave);
            _questions.Add(SpecialSituationsQuestionType.BirthLeave);
        }

        private void AddDisabilityAndRetirementQuestions(IDisabilityAndRetirementStatement disabilityAndRetirementStatement)
        {
            // Disability pension is added unconditionally; only retirement depends on the
            // statement.
            _questions.Add(SpecialSituationsQuestionType.DisabilityPension);
            if (disabilityAndRetirementStatement.HasRetirementQuestion)
            {
                _questions.Add(SpecialSituationsQuestionType.RetirementPension);
            }
        }

        public override string ToString()
        {
            return _questions.ToString();
        }
    }
}
