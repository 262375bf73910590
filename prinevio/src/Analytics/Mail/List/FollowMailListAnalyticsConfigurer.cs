/*
 * Tracks the mail list screen through an IMailListEvent that comes from a factory and is held by
 * the base configurer. Page launch tags the screen and resets the event. Clicks record the exit
 * action, the opened mail and the load-more count. Just before the screen exits, list statistics
 * are read from the model and the mail manager into the event, and then the base exit handling
 * runs.
 */
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Analytics.Mail.List.Event;
using prinevio.Sources.Model.Mail;
using prinevio.Sources.Pages.Mail.List;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using System;
using System.Linq;

namespace prinevio.Sources.Analytics.Mail.List
{
    public class FollowMailListAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IMailListEvent>
    {
        public const string SCREEN = "Liste des courriers";
        private readonly IMailModel _model;
        private readonly IMailManager _mailManager;

        public FollowMailListAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, IMailModel mailModel, IMailManager mailManager) : this(followAnalytics, mailModel, mailManager, DefaultEventFactory)
        {
        }

        /// <summary>
        /// The factory decides which IMailListEvent implementation is used. The public constructor
        /// passes DefaultEventFactory, which builds a MailListEvent.
        /// </summary>
        internal FollowMailListAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, IMailModel mailModel, IMailManager mailManager, Func<IMailListEvent> eventFactory) : base(followAnalytics, eventFactory, SCREEN)
        {
            _model = mailModel;
            _mailManager = mailManager;
        }

        private static IMailListEvent DefaultEventFactory()
        {
            return new MailListEvent();
        }

        /// <summary>
        /// The base registrations run first, then this screen's tracker keys are added. Detail
        /// clicks also carry the clicked MailSummary.
        /// </summary>
        protected override void RegisterTracker()
        {
            base.RegisterTracker();
            FollowAnalytics.RegisterScreen<IMailPageViewModel>("MailPageTracker.pageLaunched", HandlePageLaunched);
            FollowAnalytics.RegisterEvent<IMailPageViewModel>("MailPageTracker.reportAnIssueClicked", HandleReportAnIssue);
            FollowAnalytics.RegisterEvent<IMailPageViewModel>("MailPageTracker.backButtonClicked", HandleBackButtonClicked);
            FollowAnalytics.RegisterEvent<IMailPageViewModel>("MailPageTracker.filterButtonClicked", HandleFilterButtonClicked);
            FollowAnalytics.RegisterEvent<IMailPageViewModel, MailSummary>("MailPageTracker.detailClicked", HandleDetailClicked);
            FollowAnalytics.RegisterEvent<IMailPageViewModel>("MailPageTracker.loadMoreResultClicked", HandleLoadMoreResultClicked);
        }

        protected override void OnScreenWillExit(object sender, ScreenChangedEventArgs args)
        {
            // A missing unread-count object gives -1, which matches the "unknown" value that
            // InitializeEvent uses.
            int unreadMailNumber = _model.UnreadMailCount?.NotRead ?? -1;
            // All mails count as displayed once the manager reports that there is no more mail to
            // load.
            Event.SetStatisticHasDisplayedAllMails(!_mailManager.HasMoreMail);
            Event.SetStatisticTotalUnreadMails(unreadMailNumber);
            Event.SetStatisticTotalDisplayedMails(_mailManager.Mails.Count);
            // For example, 20 loaded mails of which 5 are unread report 20 displayed and 5 unread
            // displayed.
            Event.SetStatisticUnreadDisplayedMails(_mailManager.Mails.Count(mail => !mail.IsRead));
            // The base handler is called last so that the statistics are already in the event when
            // the base exit handling runs.
            base.OnScreenWillExit(sender, args);
        }

        internal void HandlePageLaunched(IMailPageViewModel vm)
        {
            FollowAnalytics.TagScreen(SCREEN);
            Event.InitializeEvent();
        }

        internal void HandleDetailClicked(IMailPageViewModel vm, MailSummary mail)
        {
            // The position is the mail's index in _mailManager.Mails at click time. Setting the
            // exit action here means a detail click overrides any earlier exit action.
            Event.MailOpened(mail, _mailManager.Mails.IndexOf(mail));
            Event.SetExitAction(MailListExitActionType.ReadMailDetails);
        }

        internal void HandleFilterButtonClicked(IMailPageViewModel vm)
        {
            Event.SetExitAction(MailListExitActionType.OpenFilter);
        }

        internal void HandleBackButtonClicked(IMailPageViewModel vm)
        {
            Event.SetExitAction(MailListExitActionType.Back);
        }

        internal void HandleReportAnIssue(IMailPageViewModel vm)
        {
            Event.SetExitAction(MailListExitActionType.ReportIssue);
        }

        internal void HandleLoadMoreResultClicked(IMailPageViewModel vm)
        {
            Event.IncrementMailPagesLoaded();
        }
    }
}
