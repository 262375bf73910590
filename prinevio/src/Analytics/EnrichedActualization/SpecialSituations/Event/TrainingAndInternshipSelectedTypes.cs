/*
 * Records which of training and internship the user filled in under a yes answer, and renders them
 * as a dash-joined label for analytics.
 */
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Model.StatusUpdate.Declaration;

namespace prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Event
{
    public class TrainingAndInternshipSelectedTypes
    {
        internal const string VALUES_SEPARATOR = "-";
        
        internal const string TRAINING_TYPE = "formation";
        internal const string INTERNSHIP_TYPE = "stage";
        
        private readonly List<string> _values = new List<string>();

        public IEnumerable<string> Values => _values;

        /// <summary>
        /// The list is rebuilt on each call so repeated updates do not pile up. A null statement,
        /// or any answer other than YES, leaves it empty.
        /// </summary>
        public void Update(ITrainingAndInternshipStatement statement)
        {
            _values.Clear();

            if (statement != null && statement.Answer == AnswerState.YES)
            {
                // Only details marked IsModified count. Training is checked first, so filling in
                // both gives "formation-stage".
                if (statement.Training != null && statement.Training.IsModified)
                {
                    _values.Add(TRAINING_TYPE);
                }

                if (statement.Internship != null && statement.Internship.IsModified)
                {
                    _values.Add(INTERNSHIP_TYPE);
                }
            }
        }

        public override string ToString()
        {
            // An empty list gives "N/A".
            return Values.Any() ? string.Join(VALUES_SEPARATOR, Values) : "N/A";
        }
    }
}
