/*
 * Input for the maternity leave page: the statement whose Birth detail gets saved, and the detail
 * to edit, where null means a new leave.
 */
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;


namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.MaternityLeave
{
    public class DacMaternityLeavePageInitParams
    {
        public ISickAndBirthStatement Question { get; set; }
        public SickAndBirthAnswerDetail AnswerDetail { get; set; }
    }
}
