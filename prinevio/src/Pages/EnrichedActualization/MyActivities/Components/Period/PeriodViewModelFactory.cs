/*
 * Builds period cell view models for two sources: a plain activity period, which is shown as not
 * preloaded, and a preloaded activity, whose contested and prior-to-hiring flags are passed on.
 * Both overloads assign the command and the list-position flags after the constructor has already
 * built the display texts.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.PreloadedActivities;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;
using System.Windows.Input;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Components.Period
{
    public class PeriodViewModelFactory : IPeriodViewModelFactory
    {
        /// <summary>
        /// No preloaded information is passed, so the view model falls back to its not-preloaded,
        /// not-contested default.
        /// </summary>
        public IPeriodViewModel Create(IActivityPeriodAnswerDetail activity, ICommand selectCommand, bool isFirstItem = false, bool isLastItem = false)
        {
            return new PeriodViewModel(activity)
            {
                SelectCommand = selectCommand,
                IsFirstItem = isFirstItem,
                IsLastItem = isLastItem
            };
        }

        public IPeriodViewModel Create(IPreloadedActivity preloadedActivity, ICommand selectCommand, bool isFirstItem = false, bool isLastItem = false)
        {
            // Marks the activity as preloaded and copies its contested and prior-to-hiring flags,
            // which decide the status label and HasToBeCompleted.
            PreloadedInformation preloadedInformation = new PreloadedInformation(true, preloadedActivity.IsContested, isDeclarationPriorToHiring: preloadedActivity.IsDeclarationPriorToHiring);

            return new PeriodViewModel(preloadedActivity.Activity, preloadedInformation)
            {
                SelectCommand = selectCommand,
                IsFirstItem = isFirstItem,
                IsLastItem = isLastItem
            };
        }
    }
}
