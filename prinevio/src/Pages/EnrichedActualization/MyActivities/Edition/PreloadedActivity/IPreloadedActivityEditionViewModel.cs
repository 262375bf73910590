/*
 * View model contract for editing a preloaded activity. InitWithParams supplies its input,
 * Question and PreloadedActivity expose the data, and three events report a failed validation, a
 * back press and a change to the contested status. GoBack is awaitable, IsSmallScreen is settable
 * from outside, and BuildTotalWorkTimeHoursMessage returns a text.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.PreloadedActivities;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;
using SeldeTo.Core.Component.Navigation;
using System;
using Xamarin.Forms;
using System.Threading.Tasks;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.PreloadedActivity
{
    public interface IPreloadedActivityEditionViewModel : IPeViewModelBase, IPePageViewModel
    {
        event EventHandler ActivityValidationFailed;
        event EventHandler GoBackButtonPressed;
        event EventHandler IsContestedStatusUpdated;

        IMyActivitiesStatement Question { get; }
        IPreloadedActivity PreloadedActivity { get; }
        bool CanHaveFeeCount { get; }
        bool IsSmallScreen { get; set; }

        void InitWithParams(PreloadedActivityEditionInitParams initParams);
        Task GoBack();
        string BuildTotalWorkTimeHoursMessage();
    }
}
