/*
 * Confirmation attachment view model exposing the last justificatory tab and whether there are
 * suggestions.
 */
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment
{
    public interface IDacConfirmationAttachmentViewModel : IPeViewModelBase, IPePageViewModel
    {
        DacJustificatoryTab LastTab { get; }
        bool HasSuggestions { get; }
    }
}
