/*
 * Employer autocompletion for the period form: InitializeEmployerList takes the statement, and
 * GetEmployerSuggestions returns a task of suggestions for the typed text.
 */
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;
using NormeZo.Commons.Components.FieldAutocompletion;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.Autocomplete
{
    public interface IActivityPeriodAutocompleteStrategy
    {
        void InitializeEmployerList(IMyActivitiesStatement statement);
        Task<IList<ISuggestion>> GetEmployerSuggestions(string searchText);
    }
}
