/*
 * Carries what the editing screen needs when it opens: the statement to update, the existing
 * detail (null when adding a new entry), and whether the disability or the retirement entry is the
 * target.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.DisabilityAndRetirement;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.DisabilityAndRetirement
{
    public class DacDisabilityAndRetirementPageInitParams
    {
        public IDisabilityAndRetirementStatement Question { get; set; }
        public DisabilityAndRetirementAnswerDetail AnswerDetail { get; set; }
        public bool IsDisability { get; set; }
    }
}
