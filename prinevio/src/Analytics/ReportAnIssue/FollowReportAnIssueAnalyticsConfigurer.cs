/*
 * Tracks the report-an-issue page in FollowAnalytics and sends one exit event per visit. Launch
 * resets the event and tags the screen. The back and mail buttons set the exit action and record
 * whether technical logs are allowed, and the mail button also notifies the mail composer tracker.
 * Leaving this screen tags the event with the destination and replaces it.
 */
using prinevio.Sources.Analytics.ComposerMail;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.Informations.ReportAnIssue;

namespace prinevio.Sources.Analytics.ReportAnIssue
{
    public class FollowReportAnIssueAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<ReportAnIssueViewModel>
    {
        public const string PAGE_REPORT_AN_ISSUE = "Signaler problème";

        public const string EVT_ON_LEAVING = PAGE_REPORT_AN_ISSUE;

        /// <summary>
        /// Notified with Mail problème when the mail button is clicked on this page.
        /// </summary>
        private readonly IComposerMailTracker _mailTracker;

        private FollowAnalyticsEvent _exitEvent;

        public FollowReportAnIssueAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics,
                                                      IComposerMailTracker mailTracker)
            : base(followAnalytics)
        {
            _mailTracker = mailTracker;
        }

        public override void Initialize()
        {
            base.Initialize();

            RegisterScreen("ReportAnIssuePageTracker.pageLaunched",
                           HandlePageLaunched);

            RegisterEvent("ReportAnIssuePageTracker.backClicked",
                          HandleGoBack);

            RegisterEvent("ReportAnIssuePageTracker.mailClicked",
                          HandleMailClicked);

            Reset();
        }

        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(PAGE_REPORT_AN_ISSUE);
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            // Exits from other screens leave the event untouched.
            if (e.Info.ScreenName == PAGE_REPORT_AN_ISSUE)
            {
                TagExitEvent(_exitEvent, e.Info.DestScreenName, null);

                Reset();
            }
        }

        public void HandlePageLaunched(ReportAnIssueViewModel vm)
        {
            Reset();

            FollowAnalytics.TagScreen(PAGE_REPORT_AN_ISSUE);
        }

        public void HandleGoBack(ReportAnIssueViewModel vm)
        {
            _exitEvent.ExitAction = "Back";

            // The Logs attribute is read from the view model at click time, so a change made after
            // the click and before the exit is not captured.
            LoadExitEventAttributes(vm);
        }

        public void HandleMailClicked(ReportAnIssueViewModel vm)
        {
            _exitEvent.ExitAction = "Envoyer mail";

            LoadExitEventAttributes(vm);

            _mailTracker.ComposerMailOpened("Mail problème");
        }

        private void LoadExitEventAttributes(ReportAnIssueViewModel vm)
        {
            // Set only on a button click; an exit without a click sends no Logs attribute.
            _exitEvent["Logs"] = vm.AllowSendTechnicalInformation ? "Oui" : "Non";
        }
    }
}
