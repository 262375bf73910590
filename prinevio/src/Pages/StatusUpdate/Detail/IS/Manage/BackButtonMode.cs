/*
 * Internal back button modes for the status update manage pages: Normal or CloseSuggestion.
 */
namespace prinevio.Sources.Pages.StatusUpdate.Detail.IS.Manage
{
    internal enum BackButtonMode
    {
        Normal,
        CloseSuggestion
    }
}
