/*
 * Mail list screen analytics event. After InitializeEvent, callers count loaded mail pages and
 * record an opened mail with its list index. The displayed, unread and all-displayed statistics
 * are set through separate setters.
 */
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.Mail;

namespace prinevio.Sources.Analytics.Mail.List.Event
{
    public interface IMailListEvent : IEvent<MailListExitActionType>
    {
        void InitializeEvent();

        void IncrementMailPagesLoaded();
        void MailOpened(MailSummary mail, int indexOf);

        void SetStatisticHasDisplayedAllMails(bool hasDisplayedAllMails);

        void SetStatisticTotalUnreadMails(int totalUnread);

        void SetStatisticTotalDisplayedMails(int totalDisplayed);

        void SetStatisticUnreadDisplayedMails(int unreadDisplayed);
    }
}
