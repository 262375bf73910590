/*
 * Gathers the special-situations questions shown to the user as short labels and renders them as
 * one dash-joined string for analytics. Add maps each question type through a fixed mapper into a
 * set, and Clear empties it so the instance can be reused.
 */
using System.Collections.Generic;
using System.Linq;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Event.Questions
{
    public class SpecialSituationsQuestionsSet
    {
        private const string VALUES_SEPARATOR = "-";

        internal const string TRAINING_FIELD = "formation";
        internal const string INTERNSHIP_FIELD = "stage";
        internal const string SICK_LEAVE_FIELD = "maladie";
        internal const string BIRTH_LEAVE_FIELD = "naissance";
        internal const string DISABILITY_PENSION_FIELD = "invalidité";
        internal const string RETIREMENT_PENSION_FIELD = "retraite";

        private readonly Mapper<SpecialSituationsQuestionType, string> _questionsMapper;
        /// <summary>
        /// A sorted set makes the output independent of call order and drops repeats. For example,
        /// adding Internship, Training and Internship yields "formation-stage".
        /// </summary>
        private readonly SortedSet<string> _values;

        public IEnumerable<string> Values => _values;

        public SpecialSituationsQuestionsSet()
        {
            _questionsMapper = new Mapper<SpecialSituationsQuestionType, string>
            {
                { SpecialSituationsQuestionType.Training, TRAINING_FIELD },
                { SpecialSituationsQuestionType.Internship, INTERNSHIP_FIELD },
                { SpecialSituationsQuestionType.SickLeave, SICK_LEAVE_FIELD },
                { SpecialSituationsQuestionType.BirthLeave, BIRTH_LEAVE_FIELD },
                { SpecialSituationsQuestionType.DisabilityPension, DISABILITY_PENSION_FIELD },
                { SpecialSituationsQuestionType.RetirementPension, RETIREMENT_PENSION_FIELD }
            };
            _values = new SortedSet<string>();
        }

        public void Clear()
        {
            _values.Clear();
        }

        public void Add(SpecialSituationsQuestionType question)
        {
            _values.Add(_questionsMapper.To(question));
        }

        public override string ToString()
        {
            // An empty set is reported as "N/A" rather than an empty string, so "no question
            // asked" stays distinguishable in the analytics data.
            return _values.Any() ? string.Join(VALUES_SEPARATOR, _values) : "N/A";
        }
    }
}
