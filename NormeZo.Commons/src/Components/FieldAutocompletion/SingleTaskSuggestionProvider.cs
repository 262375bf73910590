using System.Threading;
using System.Threading.Tasks;

namespace NormeZo.Commons.Components.FieldAutocompletion
{
    /// <summary>
    /// Runs one search at a time: a new search, or CancelPendingTaks, drops the results of the one
    /// still running, so only the latest text's suggestions reach the field.
    /// </summary>
    public class SingleTaskSuggestionProvider
    {
        CancellationTokenSource _pending;

        public SuggestionProviderDelegate ProviderDelegate { get; set; }

        public async void FindSuggestions(string text, AutoCompleteEntry entry)
        {
            CancelPendingTaks();
            var pending = _pending = new CancellationTokenSource();

            var suggestions = await ProviderDelegate(text);

            if (!pending.IsCancellationRequested)
                entry.UpdateSuggestions(suggestions);
        }

        public void CancelPendingTaks()
        {
            _pending?.Cancel();
        }
    }
}
