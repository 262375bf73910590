/*
 * Turns a disability-and-retirement statement into the list of pension types the user marked as
 * modified, and renders that list as one text value. Update rebuilds the list from scratch, so
 * Values and ToString reflect only the latest statement passed in.
 */
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Model.StatusUpdate.Declaration;

namespace prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Event
{
    public class DisabilityAndRetirementPensionSelectedTypes
    {
        public IEnumerable<string> Values => _values;

        internal const string VALUES_SEPARATOR = "-";
        internal const string DISABILITY_PENSION_TYPE = "invalidité";
        internal const string RETIREMENT_PENSION_TYPE = "retraite";
        private readonly List<string> _values = new List<string>();

        public void Update(IDisabilityAndRetirementStatement statement)
        {
            // Cleared first so that a null statement, or any answer other than YES, leaves the
            // list empty instead of keeping earlier values.
            _values.Clear();

            if (statement != null && statement.Answer == AnswerState.YES)
            {
                if (statement.Disability != null && statement.Disability.IsModified)
                {
                    _values.Add(DISABILITY_PENSION_TYPE);
                }

                if (statement.Retirement != null && statement.Retirement.IsModified)
                {
                    _values.Add(RETIREMENT_PENSION_TYPE);
                }
            }
        }

        public override string ToString()
        {
            // An empty list gives "N/A"; otherwise the values are joined in insertion order,
            // disability before retirement.
            if (!Values.Any())
            {
                return "N/A";
            }

            return string.Join(VALUES_SEPARATOR, Values);
        }
    }
}
