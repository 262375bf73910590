/*
 * Sends analytics for the simple attestations page through an injected proxy. The page launch goes
 * out as a screen view, and the post, PDF and go-back buttons go out as events. Each call passes a
 * fixed key along with the view model. The methods are virtual, so a subclass can replace any of
 * them.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Attestations.Simple
{
    public class AttestationsSimplePageTracker
    {
        /// <summary>
        /// Each key is the class name, a dot and the action name. Only the launch key goes to
        /// Screen; the other three go to Event.
        /// </summary>
        public const string PageLaunchedKey = "AttestationsSimplePageTracker.pageLaunched";
        public const string PostButtonClickedKey = "AttestationsSimplePageTracker.postButtonClicked";
        public const string PdfButtonClickedKey = "AttestationsSimplePageTracker.pdfButtonClicked";
        public const string GoBackButtonClickedKey = "AttestationsSimplePageTracker.goBackButtonClicked";

        private readonly IAnalyticsProxy _proxy;

        public AttestationsSimplePageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched(
           AttestationsSimpleViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void PostButtonClicked(
           AttestationsSimpleViewModel vm)
        {
            _proxy.Event(PostButtonClickedKey, vm);
        }

        public virtual void PdfButtonClicked(
           AttestationsSimpleViewModel vm)
        {
            _proxy.Event(PdfButtonClickedKey, vm);
        }

        public virtual void GoBackButtonClicked(
           AttestationsSimpleViewModel vm)
        {
            _proxy.Event(GoBackButtonClickedKey, vm);
        }
    }
}
