/*
 * Exposes the suggestion count and the CanOpenApplicationMesOffres flag to the suggestions page.
 */
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.Suggestions
{
    public interface ISuggestionsViewModel : IPeViewModelBase, IPePageViewModel
    {
        int NbSuggestions { get; }
        bool CanOpenApplicationMesOffres { get; }
    }
}
