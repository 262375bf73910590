/*
 * One period cell in the activities list: the answer period and its preloaded information, display
 * texts, a completion flag and a select command. IsFirstItem and IsLastItem are settable, so a
 * list can re-mark its ends when cells are added or removed.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;
using System.Windows.Input;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Components.Period
{
    public interface IPeriodViewModel
    {
        IActivityPeriodAnswerDetail Period { get; }
        string Title { get; }
        string Details { get; }
        string Dates { get; }
        bool IsFirstItem { get; set; }
        bool IsLastItem { get; set; }
        ICommand SelectCommand { get; }
        IPreloadedInformation PreloadedInformation { get; }
        bool HasToBeCompleted { get; }
        string Accessibility { get; }
    }
}
