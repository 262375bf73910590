/*
 * Read-only contract for the view model of one summary section of special situations, split into
 * three groups: first, second and contested. Each group has its own list of item view models, a
 * visibility flag and a title. Only the contested group also has a subtitle. IsSectionVisible is a
 * separate flag that covers the whole section, apart from the three group flags.
 */
using System.Collections.Generic;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.SpecialSituations.Components.SpecialSituationItem;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.SpecialSituations.Components.SpecialSituationSection
{
	public interface ISpecialSituationSummarySectionViewModel
	{
		List<ISpecialSituationSummaryItemViewModel> FirstSpecialSituationViewModels { get; }
		List<ISpecialSituationSummaryItemViewModel> SecondSpecialSituationViewModels { get; }
		List<ISpecialSituationSummaryItemViewModel> ContestedSpecialSituationViewModels { get; }
        bool IsSectionVisible { get; }
		bool IsContestedSpecialSituationVisible { get; }
        bool IsFirstSpecialSituationVisible { get; }
        bool IsSecondSpecialSituationVisible { get; }
		string ContestedSpecialSituationTitle { get; }
		string ContestedSpecialSituationSubTitle { get; }
        string FirstSpecialSituationTitle { get; }
		string SecondSpecialSituationTitle { get; }
	}
}
