/*
 * Records which declaration steps are validated and turns them into one dash-separated label, or
 * "N/A" when there are none.
 */
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Declaration;

namespace prinevio.Sources.Analytics.EnrichedActualization.Steps.Event
{
    public class ValidatedSteps
    {
        internal const string ACTIVITES_STEP = "Activités";

        internal const string JOB_SEARCH_STEP = "Recherche";

        internal const string SPECIAL_SITUATIONS_STEP = "Situation";

        private const string VALUES_SEPARATOR = "-";

        private readonly List<string> _values = new List<string>();

        public IEnumerable<string> Values => _values;

        /// <summary>
        /// Clears the list first, so repeated calls never pile up duplicates. Steps are added in a
        /// fixed order: activities, job search, special situations.
        /// </summary>
        public void Update(IEnrichedActualizationDeclaration declaration)
        {
            _values.Clear();

            if (declaration.MyActivities.StepStatus == EnrichedActualizationStepStatus.VALIDATE)
                _values.Add(ACTIVITES_STEP);

            // In the light declaration the job search step is left out even when its status is
            // VALIDATE.
            if (!declaration.IsDacLight && declaration.MyJobSearchActions.StepStatus ==
                EnrichedActualizationStepStatus.VALIDATE)
                _values.Add(JOB_SEARCH_STEP);

            if (declaration.SpecialSituations.StepStatus == EnrichedActualizationStepStatus.VALIDATE)
                _values.Add(SPECIAL_SITUATIONS_STEP);
        }

        public override string ToString()
        {
            // An empty list gives "N/A". Activities plus special situations give
            // "Activités-Situation".
            return Values.Any() ? string.Join(VALUES_SEPARATOR, Values) : "N/A";
        }
    }
}
