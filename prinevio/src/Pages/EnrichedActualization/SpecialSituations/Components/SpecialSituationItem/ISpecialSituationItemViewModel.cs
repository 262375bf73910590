/*
 * Describes one special situation row. It holds the preloaded information behind the row, its
 * headband, details and dates texts, and a click command with its parameter.
 */
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Components.SpecialSituationItem
{
    public interface ISpecialSituationItemViewModel
    {
        IPreloadedInformation PreloadedInformation { get; }

        string HeadbandPreloadedViewText { get; }
        string DetailsText { get; }
        string DatesText { get; }

        ICommand ClickedCommand { get; }
        object ClickedCommandParameter { get; }
        /// <summary>
        /// Settable, so the owner can hide or show the row after it is created.
        /// </summary>
        bool IsVisible { get; set; }
    }
}
