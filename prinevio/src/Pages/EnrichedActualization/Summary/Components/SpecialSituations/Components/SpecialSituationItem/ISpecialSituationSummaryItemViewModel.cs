/*
 * Declares a summary row for a special situation and its factory, which builds each row from a
 * preloaded special situation. A row exposes preloaded and contested flags, details and dates
 * texts, the start date, an accessibility string and a male tag flag.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using System;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.SpecialSituations.Components.SpecialSituationItem
{
    public interface ISpecialSituationSummaryItemViewModel
    {
        bool IsPreloaded { get; }
        bool IsContested { get; }
        string DetailsText { get; }
        string DatesText { get; }
        DateTime StartDate { get; }
        string Accessibility { get; }
        bool IsMaleTag { get; }
    }

    public interface ISpecialSituationSummaryItemViewModelFactory
    {
        ISpecialSituationSummaryItemViewModel Create(IPreloadedSpecialSituation preloadedSpecialSituation);
    }
}
