/*
 * Input for the sick-leave view model: the statement to write into, an existing detail to edit
 * (null means a new entry), and the user's sex.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.SickLeave
{
	public class DacSickLeavePageInitParams
	{
		public ISickAndBirthStatement Question { get; set; }

		public SickAndBirthAnswerDetail AnswerDetail { get; set; }

		public bool IsUserFemale { get; set; }
	}
}
