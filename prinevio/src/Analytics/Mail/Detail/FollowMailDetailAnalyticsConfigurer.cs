/*
 * Sends one exit event per consultation of a mail for FollowAnalytics. A page launch resets the
 * pending event, tags the screen and stores the mail's type, read state and channel. When a screen
 * with that name is left, HandleScreenExiting tags the event with the destination screen and
 * starts a new one.
 */
using prinevio.Sources.Model.Mail;
using prinevio.Sources.Pages.Mail.List;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.Mail.Detail
{
    public class FollowMailDetailAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<IMailPageViewModel>
    {
        public const string COURRIERS_CONSULTATION = "Détail courrier";
        public const string EVT_ON_LEAVING = "Mes Courriers Lecture";

        private FollowAnalyticsEvent _exitEvent;

        public FollowMailDetailAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            FollowAnalytics.RegisterScreen<IMailPageViewModel, MailSummary>("MailPageTracker.mailConsultationPageLaunched", HandlePageLaunched);
            Reset();
        }

        private void Reset() => _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            // Only exits from the mail detail screen are tagged. Exits from other screens leave
            // the pending event untouched.
            if (e.Info.ScreenName == COURRIERS_CONSULTATION)
            {
                TagExitEvent(_exitEvent, e.Info.DestScreenName, null);
                Reset();
            }
        }

        /// <summary>
        /// mail is dereferenced for three attributes, so launch notifications must carry a mail.
        /// Example: a read mail gives Etat Lus, and an unread one gives Non lus.
        /// </summary>
        public void HandlePageLaunched(IMailPageViewModel viewModel, MailSummary mail)
        {
            // Reset comes before the attributes are written, so values from a previous mail never
            // mix into this one.
            Reset();
            FollowAnalytics.TagExitScreen(COURRIERS_CONSULTATION);
            _exitEvent["Type"] = mail.ModelLabel;
            _exitEvent["Etat"] = mail.IsRead ? "Lus" : "Non lus";
            _exitEvent["Canal de diffusion"] = mail.DiffusionChannelLabel;
        }
    }
}
