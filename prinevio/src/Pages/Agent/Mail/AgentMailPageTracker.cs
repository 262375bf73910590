/*
 * Reports agent mail page activity to the analytics proxy under fixed string keys. It records one
 * screen view and three click events, each a one-line forward to the proxy.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Agent.Mail
{
    public class AgentMailPageTracker : IAgentMailPageTracker
    {
        /// <summary>
        /// These keys are public constants, so any code that reads analytics data can match on the
        /// same strings.
        /// </summary>
        public const string PageLaunchedKey = "AgentMailPageTracker.pageLaunched";
        public const string GoBackClickedKey = "AgentMailPageTracker.goBackClicked";
        public const string MailCompensationSubjectClickedKey = "AgentMailPageTracker.mailCompensationSubjectClicked";
        public const string MailOtherSubjectClickedKey = "AgentMailPageTracker.mailOtherSubjectClicked";

        private readonly IAnalyticsProxy _proxy;

        public AgentMailPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void PageLaunched()
        {
            // Page launch is sent as a screen view, while the other three methods send plain
            // events.
            _proxy.Screen(PageLaunchedKey);
        }

        public void GoBackClicked()
        {
            _proxy.Event(GoBackClickedKey);
        }

        public void MailCompensationSubjectClicked()
        {
            _proxy.Event(MailCompensationSubjectClickedKey);
        }

        public void MailOtherSubjectClicked()
        {
            _proxy.Event(MailOtherSubjectClickedKey);
        }
    }
}
