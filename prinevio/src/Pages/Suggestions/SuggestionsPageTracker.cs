/*
 * Maps actions on the suggestions page to analytics calls: a screen view when the page is launched
 * and one event per close, later or main button press. Each button has two keys. The caller's flag
 * picks the open variant when true and the download variant when false, so the same button is
 * reported under different names depending on that flag.
 */
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Suggestions
{
    public class SuggestionsPageTracker : ISuggestionsPageTracker
    {
        public const string PageLaunchedKey = "SuggestionsPageTracker.pageLaunched";

        public const string CloseDownloadClickedkKey = "SuggestionsPageTracker.closeDownloadClicked";
        public const string LaterDownloadClickedkKey = "SuggestionsPageTracker.laterDownloadClicked";
        public const string ClickDownloadClickedkKey = "SuggestionsPageTracker.clickDownloadClicked";
        public const string CloseOpenClickedkKey = "SuggestionsPageTracker.closeOpenClicked";
        public const string LaterOpenClickedkKey = "SuggestionsPageTracker.laterOpenClicked";
        public const string ClickOpenClickedkKey = "SuggestionsPageTracker.clickOpenClicked";

        private readonly IAnalyticsProxy _proxy;

        public SuggestionsPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Reported as a screen rather than an event, and it passes the view model and the current
        /// declaration along with the key.
        /// </summary>
        public virtual void PageLaunched(ISuggestionsViewModel viewModel, IEnrichedActualizationDeclaration declaration)
        {
            _proxy.Screen(PageLaunchedKey, viewModel, declaration);
        }

        /// <summary>
        /// Example: CloseClicked(true) sends SuggestionsPageTracker.closeOpenClicked and
        /// CloseClicked(false) sends SuggestionsPageTracker.closeDownloadClicked; these button
        /// events carry only the key.
        /// </summary>
        public virtual void CloseClicked(bool canOpenApplicationMesOffres)
        {
            var key = canOpenApplicationMesOffres ? CloseOpenClickedkKey : CloseDownloadClickedkKey;
            _proxy.Event(key);
        }

        public virtual void LaterClicked(bool canOpenApplicationMesOffres)
        {
            var key = canOpenApplicationMesOffres ? LaterOpenClickedkKey : LaterDownloadClickedkKey;
            _proxy.Event(key);
        }

        public virtual void ClickClicked(bool canOpenApplicationMesOffres)
        {
            var key = canOpenApplicationMesOffres ? ClickOpenClickedkKey : ClickDownloadClickedkKey;
            _proxy.Event(key);
        }
    }
}
