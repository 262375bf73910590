/*
 * Describes one selectable cell in a job search list. It pairs a referential entry with the user's
 * answer detail and exposes flags and texts for display and accessibility.
 */
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Components
{
    public interface IDetailCellViewModel
    {
        IReferentialDetail Referential { get; }
        IJobSearchAnswerDetail AnswerDetail { get; }
        bool HasAttributes { get; }
        bool HasDetails { get; }
        string TextNbCompletedItems { get; }
        string AccessibilityName { get; }
        bool IsSelected { get; }
        bool IsContested { get; }
        bool IsPreloaded { get; }
        /// <summary>
        /// This is the only settable member, so it can be assigned after the cell is built.
        /// </summary>
        string PreloadedText { get; set; }

        ICommand SelectCommand { get; }
    }
}
