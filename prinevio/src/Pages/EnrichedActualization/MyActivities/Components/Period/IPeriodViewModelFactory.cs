/*
 * Builds period cells from either an entered period or a preloaded activity; both overloads
 * default isFirstItem and isLastItem to false, so list ends are marked only when the caller passes
 * true.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.PreloadedActivities;
using System.ComponentModel.Design.Serialization;
using System.Windows.Input;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Components.Period
{
    public interface IPeriodViewModelFactory
    {
        IPeriodViewModel Create(IActivityPeriodAnswerDetail activity, ICommand selectCommand, bool isFirstItem = false, bool isLastItem = false);
        IPeriodViewModel Create(IPreloadedActivity preloadedActivity, ICommand selectCommand, bool isFirstItem = false, bool isLastItem = false);
	}
}
