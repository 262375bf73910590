/*
 * Builds employer suggestions for an activity-period form from a statement's preloaded and
 * answered activities, and filters them as the user types. InitializeEmployerList must run before
 * GetEmployerSuggestions, because both share the sorted set, which starts empty. Both the set's
 * ordering and the search compare names only after the same normalization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NormeZo.Commons.Components.FieldAutocompletion;
using NormeZo.Commons.Components.FieldAutocompletion.AutocompletionWithIcon.ViewModels;
using NormeZo.Normalization;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.Autocomplete
{
    /// <summary>
    /// Une stratégie d'autocompletion des employeurs proposées à l'utilisateur en fonction des historiques de périodes d'activité
    /// </summary>
    public class ActivityPeriodAutocompleteStrategy : IActivityPeriodAutocompleteStrategy
    {
        /// Initialisation des employeurs suggérables à partir des précédents questionnaires et de l'historique des prestations
        private readonly SortedSet<ISuggestion> _employers = new SortedSet<ISuggestion>(new NormalizeComparer());

        /// <inheritdoc cref="IActivityPeriodAutocompleteStrategy.InitializeEmployerList"/>
        public void InitializeEmployerList(IMyActivitiesStatement statement)
        {
            // Clearing first means each call replaces the earlier list instead of adding to it.
            _employers.Clear();
            statement.SecondaryAnswerDetail.ForEach(preloadedActivity =>
            {
                var employer = preloadedActivity.Activity.Employer.Value;
                if (!string.IsNullOrWhiteSpace(employer))
                    _employers.Add(new AutocompletionWithIconDataItem(employer, "enriched_actualization_employer_suggestions_item"));
            });
            // Answered employers come after preloaded ones, so a normalized duplicate here is
            // ignored.
            statement.AnswerDetail.ForEach(activity => _employers.Add(new AutocompletionWithIconDataItem(activity.Employer.Value, "enriched_actualization_employer_suggestions_item")));
            
        }

        /// <inheritdoc cref="IActivityPeriodAutocompleteStrategy.GetEmployerSuggestions"/>
        public Task<IList<ISuggestion>> GetEmployerSuggestions(string searchText)
        {
            // This is a prefix match on normalized text, so " BOULANGERIE " finds "Boulangerie du
            // Port". Results come back in the set's sorted order.
            var filteredEmployer = _employers.Where(employer => NormalizeSuggestion(employer.Text).StartsWith(NormalizeSuggestion(searchText), StringComparison.CurrentCulture));
            // The result is computed synchronously and returned as an already completed task.
            return Task.FromResult((IList<ISuggestion>)filteredEmployer.ToList());
        }

        private class NormalizeComparer : IComparer<ISuggestion>
        {

            public int Compare(ISuggestion x, ISuggestion y)
            {
                // Null text normalizes to an empty string, so it compares equal to an empty name.
                return string.Compare(NormalizeSuggestion(x?.Text), NormalizeSuggestion(y?.Text), StringComparison.CurrentCulture);
            }
        }

        private static string NormalizeSuggestion(string suggestion) => suggestion?.NormalizeWithoutDiacritics().ToLower().Trim() ?? string.Empty;
    }
}
