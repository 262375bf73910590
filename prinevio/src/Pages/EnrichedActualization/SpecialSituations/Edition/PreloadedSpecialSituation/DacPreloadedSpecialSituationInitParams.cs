/*
 * Groups a statement and a preloaded special situation into one object with two settable
 * properties, so both can be passed together as a single initialisation parameter.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.Statements;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation
{
	public class DacPreloadedSpecialSituationInitParams
	{
		public IEnrichedActualizationStatement Statement { get; set; }

		public IPreloadedSpecialSituation PreloadedSpecialSituation { get; set; }
	}
}
