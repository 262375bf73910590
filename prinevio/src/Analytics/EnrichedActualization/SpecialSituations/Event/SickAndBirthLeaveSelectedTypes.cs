/*
 * Turns a sick-and-birth statement into the leave types marked as modified and renders them as one
 * text value. Update rebuilds the list on each call, and ToString joins the list or returns "N/A"
 * when it is empty.
 */
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Model.StatusUpdate.Declaration;

namespace prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Event
{
    public class SickAndBirthLeaveSelectedTypes
    {
        public IEnumerable<string> Values => _values;

        internal const string VALUES_SEPARATOR = "-";
        internal const string SICK_LEAVE_MALE_TYPE = "arret";
        internal const string SICK_LEAVE_FEMALE_TYPE = "maladie";
        internal const string BIRTH_LEAVE_TYPE = "naissance";
        private readonly List<string> _values = new List<string>();

        public void Update(ISickAndBirthStatement statement)
        {
            _values.Clear();

            // Only a YES answer contributes values; any other answer leaves the list empty after
            // the clear.
            if (statement.Answer == AnswerState.YES)
            {
                if (statement.Sick.IsModified)
                {
                    // The sick-leave label depends on IsUserFemale, so the same modification gives
                    // a different value for each user. For example, a female user with both items
                    // modified gives "maladie-naissance".
                    var sickLeaveType = GetSickLeaveType(statement);
                    _values.Add(sickLeaveType);
                }

                if (statement.Birth.IsModified)
                {
                    _values.Add(BIRTH_LEAVE_TYPE);
                }
            }
        }

        private string GetSickLeaveType(ISickAndBirthStatement statement)
        {
            if (statement.IsUserFemale)
            {
                return SICK_LEAVE_FEMALE_TYPE;
            }

            return SICK_LEAVE_MALE_TYPE;
        }

        public override string ToString()
        {
            if (!Values.Any())
            {
                return "N/A";
            }

            return string.Join(VALUES_SEPARATOR, Values);
        }
    }
}
