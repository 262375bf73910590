/*
 * Declares the view model of the date entry page for a special situation. It exposes the title and
 * subtitle, a modification flag, and start and end dates, each with a defined flag, an error
 * message and a validation method. It also has the start date label and placeholder, end date
 * visibility, and submit and delete commands.
 */
using System;
using System.Windows.Input;
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.DatePage
{
    public interface IDacSituationDatePageViewModel : IPePageViewModel
    {
        ICommand SubmitCommand { get; }
        ICommand DeleteCommand { get; }

        string Title { get; }
        string SubTitle { get; }
        bool IsModification { get; }

        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }

        bool IsEndDateVisible { get; }
        bool IsStartDateDefined { get; set; }
        bool IsEndDateDefined { get; set; }

        string StartDateErrorMessage { get; }
        string EndDateErrorMessage { get; }

        string StartDateLabel { get; }
        string StarDatePlaceholderText { get; }

        /// <summary>
        /// The parameter is untyped, so the implementation has to check or cast it to the type it
        /// expects.
        /// </summary>
        void InitWithParams(object parameter);
        void ValidateStartDate();
        void ValidateEndDate();
    }
}
