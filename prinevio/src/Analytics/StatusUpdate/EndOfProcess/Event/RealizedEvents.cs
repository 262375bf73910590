/*
 * Collects which kinds of activity a declaration reports and renders them as one hyphen-joined
 * label. Update rebuilds the set from scratch on each call, and ToString reads the set to produce
 * the analytics attribute value.
 */
using prinevio.Sources.Model.StatusUpdate.Declaration;
using System.Collections.Generic;
using System.Linq;

namespace prinevio.Sources.Analytics.StatusUpdate.EndOfProcess.Event
{
    /// <summary>
    /// Utility class managing realized events.
    /// </summary>
    public class RealizedEvents
    {
        internal const string TRAINING_EVENT = "formation";
        internal const string INTERNSHIP_EVENT = "stage";
        internal const string WORK_EVENT = "travail";

        private const string VALUES_SEPARATOR = "-";

        /// <summary>
        /// SortedSet keeps the order stable and drops duplicates. For example, work plus training
        /// always gives "formation-travail", whatever order they were added in.
        /// </summary>
        private readonly SortedSet<string> _values = new SortedSet<string>();

        /// <summary>
        /// The collection of values.
        /// </summary>
        public IEnumerable<string> Values
        {
            get
            {
                return _values;
            }
        }

        /// <summary>
        /// Updates the realized events from a given IUserStatusDeclaration.
        /// </summary>
        /// <param name="declaration">The declaration.</param>
        public void Update(IUserStatusDeclaration declaration)
        {
            // The set is cleared first, so an answer changed from YES to something else removes
            // its label on the next update.
            _values.Clear();
            if (declaration != null)
            {
                if (declaration.Training.Answer == AnswerState.YES)
                {
                    _values.Add(TRAINING_EVENT);
                }

                if (declaration.InternshipPeriod.Answer == AnswerState.YES)
                {
                    _values.Add(INTERNSHIP_EVENT);
                }

                // Work counts if Worked is YES, or if WorkedPeriodically is YES with at least one
                // declared event. A periodic YES with zero events adds nothing.
                if ((declaration.Worked.Answer == AnswerState.YES) ||
                    (declaration.WorkedPeriodically.Answer == AnswerState.YES && declaration.WorkedPeriodically.DeclarationEvent.Count > 0))
                {
                    _values.Add(WORK_EVENT);
                }
            }
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // An empty set, including the one left after a null declaration, gives "N/A".
            return !Values.Any() ? "N/A" : string.Join(VALUES_SEPARATOR, Values);
        }
    }
}
