/*
 * Collects what happens during one visit to the mail list and turns it into a FollowAnalyticsEvent
 * named "Mes Courriers Liste". InitializeEvent sets placeholder values. During the visit, the
 * setters and MailOpened update the fields. AsEvent takes the base event, which carries the exit
 * action mapped through EXIT_ACTION_MAP, and adds every field as an attribute. Fields without data
 * are sent as -1, false or "N/A".
 */
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.Mail;
using System.Collections.Generic;

namespace prinevio.Sources.Analytics.Mail.List.Event
{
    public class MailListEvent : BaseEvent<MailListExitActionType>, IMailListEvent
    {
        internal const string EVENT_NAME = "Mes Courriers Liste";

        #region Keys
        internal const string READ_MAIL_TYPE_KEY = "SortieLecture Type";
        internal const string READ_MAIL_STATE_KEY = "SortieLecture Etat";
        internal const string READ_MAIL_DIFFUSION_CHANNEL_KEY = "SortieLecture Canal de diffusion";
        internal const string READ_MAIL_INDEX_KEY = "SortieLecture Position";
        internal const string MAIL_EXTRA_PAGES_LOADED_KEY = "Nb pages supplémentaires";
        internal const string HAS_DISPLAYED_ALL_MAILS_KEY = "A tout affiché";
        internal const string STAT_TOTAL_UNREAD_KEY = "Nb total non lus";
        internal const string STAT_TOTAL_DISPLAYED_KEY = "Nb total affichés";
        internal const string STAT_UNREAD_DISPLAYED_KEY = "Nb non lus affichés";
        #endregion

        /// <summary>
        /// The label reported for each exit action; it is handed to the base class through
        /// ValueWrapper.FromMapping.
        /// </summary>
        internal static readonly IDictionary<MailListExitActionType, string> EXIT_ACTION_MAP = new Dictionary<MailListExitActionType, string>
        {
            { MailListExitActionType.Back, "Back" },
            { MailListExitActionType.ReportIssue, "Signaler un problème" },
            { MailListExitActionType.ReadMailDetails, "Lecture" },
            { MailListExitActionType.OpenFilter, "Filtre" }
        };

        internal const string READ_VALUE = "Lus";
        internal const string UNREAD_VALUE = "Non lus";

        /// <summary>
        /// Number of load-more calls since the last InitializeEvent.
        /// </summary>
        private int _nbLoadMoreResult;
        private MailSummary _openedMail;
        /// <summary>
        /// -1 means no mail has been opened in this visit. Otherwise it holds the position supplied
        /// by the caller of MailOpened.
        /// </summary>
        private int _indexOfOpenedMail;


        private bool _hasDisplayedAllMails;
        /// <summary>
        /// These three counts use -1 for "unknown" after InitializeEvent, until the matching setter
        /// runs.
        /// </summary>
        private int _totalUnreadMails;
        private int _totalDisplayedMails;
        private int _unreadDisplayedMails;

        public MailListEvent() : base(EVENT_NAME, ValueWrapper.FromMapping<MailListExitActionType>(EXIT_ACTION_MAP))
        {
        }

        /// <summary>
        /// Must run at the start of each visit. Without it, counters and the opened mail carry over
        /// from the previous visit. Before the first call, the fields hold their type defaults, so
        /// the index reads 0 instead of -1.
        /// </summary>
        public void InitializeEvent()
        {
            _nbLoadMoreResult = 0;
            _indexOfOpenedMail = -1;
            _openedMail = null;
            _hasDisplayedAllMails = false;
            _totalUnreadMails = -1;
            _totalDisplayedMails = -1;
            _unreadDisplayedMails = -1;
        }

        /// <summary>
        /// Each call adds one. For example, three load-more clicks after InitializeEvent report 3.
        /// </summary>
        public void IncrementMailPagesLoaded()
        {
            _nbLoadMoreResult++;
        }

        public void SetStatisticHasDisplayedAllMails(bool hasDisplayedAllMails)
        {
            _hasDisplayedAllMails = hasDisplayedAllMails;
        }

        public void SetStatisticTotalUnreadMails(int totalUnread)
        {
            _totalUnreadMails = totalUnread;
        }

        public void SetStatisticTotalDisplayedMails(int totalDisplayed)
        {
            _totalDisplayedMails = totalDisplayed;
        }

        public void SetStatisticUnreadDisplayedMails(int unreadDisplayed)
        {
            _unreadDisplayedMails = unreadDisplayed;
        }

        /// <summary>
        /// A later call replaces the earlier mail, so only the last opened mail is reported.
        /// </summary>
        public void MailOpened(MailSummary mail, int mailIndex)
        {
            _openedMail = mail;
            _indexOfOpenedMail = mailIndex;
        }

        /// <summary>
        /// With an unread mail opened at index 3, this reports the state "Non lus" and position 3.
        /// With no mail opened, type, state and channel are "N/A" and the position is -1. The
        /// statistics go out as last set, including -1 for any that were never set.
        /// </summary>
        public override SeldeTo.Analytics.Providers.FollowAnalytics.FollowAnalyticsEvent AsEvent()
        {
            var followAnalyticsEvent = base.AsEvent();
            followAnalyticsEvent.SetString(READ_MAIL_TYPE_KEY, ValueOrNotApplicable(_openedMail?.ModelLabel));
            followAnalyticsEvent.SetString(READ_MAIL_STATE_KEY, MailState(_openedMail));
            followAnalyticsEvent.SetString(READ_MAIL_DIFFUSION_CHANNEL_KEY, ValueOrNotApplicable(_openedMail?.DiffusionChannelLabel));
            followAnalyticsEvent.SetInt(READ_MAIL_INDEX_KEY, _indexOfOpenedMail);
            followAnalyticsEvent.SetInt(MAIL_EXTRA_PAGES_LOADED_KEY, _nbLoadMoreResult);
            followAnalyticsEvent.SetBoolean(HAS_DISPLAYED_ALL_MAILS_KEY, _hasDisplayedAllMails);
            followAnalyticsEvent.SetInt(STAT_TOTAL_UNREAD_KEY, _totalUnreadMails);
            followAnalyticsEvent.SetInt(STAT_TOTAL_DISPLAYED_KEY, _totalDisplayedMails);
            followAnalyticsEvent.SetInt(STAT_UNREAD_DISPLAYED_KEY, _unreadDisplayedMails);
            return followAnalyticsEvent;
        }

        private string ValueOrNotApplicable(string value)
        {
            return value ?? "N/A";
        }

        private string MailState(MailSummary mailSummary)
        {
            // A null summary means no mail was opened, so the state is "N/A" rather than a read or
            // unread label.
            if (mailSummary == null) return "N/A";
            return mailSummary.IsRead ? READ_VALUE : UNREAD_VALUE;
        }
    }
}
