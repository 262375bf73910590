using System.Collections.Generic;
using System.Threading.Tasks;

namespace NormeZo.Commons.Components.FieldAutocompletion
{
    /// <summary>
    /// Finds the suggestions for the text typed so far.
    /// </summary>
    public delegate Task<IList<ISuggestion>> SuggestionProviderDelegate(string searchText);
}
