/*
 * Keeps a home-screen message, its screen-reader text and a website link in step with the
 * signed-in user's type. The constructor subscribes to the session's user-data and expiry events
 * and then seeds state from the current user. Both handlers hop to the main thread and call
 * UpdateFromUser, which looks the type up in two static tables. Cleanup must run to unsubscribe,
 * or the session keeps references to this instance and its handlers keep firing. The website
 * command does something only when a link was mapped, and it logs two tracker events before
 * opening it.
 */
using System;
using System.Windows.Input;
using prinevio.Sources.Analytics.OpenUrlInApp;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User;
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Pages.Home.Candidate.AppPromoteTile;
using prinevio.Sources.Pages.Home.MenuItems.Agency;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using NormeZo.CrossDevice;
using NormeZo.DI;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Pages.Home.Candidate
{
    public class CandidateHomeViewModel : PeViewModelBase, ICandidateHomeViewModel
    {
        private readonly IHomePageTracker _tracker;
        private readonly OpenUrlTracker _urlTracker;
        private ExclusiveCommand _webSiteCommand;
        /// <summary>
        /// Stays null when the user type has no entry in the link table, which turns the website
        /// command into a no-op.
        /// </summary>
        private Uri _websiteUri;
        private string _websiteTrackedScreenName;

        public CandidateHomeViewModel(ISessionManager sessionManager, IHomePageTracker tracker, OpenUrlTracker urlTracker, ILoginNavigationService navigationService) : base(sessionManager, navigationService)
        {
            _tracker = tracker;
            _urlTracker = urlTracker;
            Session.UserDataChanged += HandleOnUserDataChanged;
            Session.SessionExpired += HandleOnSessionExpired;
            // Seeds state from the current user so the bindings have values before any session
            // event fires.
            UpdateFromUser(Session.CurrentUser);
        }

        public override void Cleanup()
        {
            base.Cleanup();
            Session.UserDataChanged -= HandleOnUserDataChanged;
            Session.SessionExpired -= HandleOnSessionExpired;
        }

        /// <summary>
        /// The command is built on first read and then reused, so the closure always reads the
        /// latest _websiteUri and screen name.
        /// </summary>
        public ICommand CandidateWebSiteCommand => _webSiteCommand ?? (_webSiteCommand = new ExclusiveCommand(() =>
        {
            // After session expiry, or for an unmapped user type, a tap records nothing and opens
            // nothing.
            if (_websiteUri != null)
            {
                _tracker.CandidateHomeWebsiteButtonClicked(this);
                _urlTracker.UrlOpened(_websiteTrackedScreenName);
                CrossDeviceService.Device.OpenUrl(_websiteUri, false);
            }
        }, "default"));

        public string CandidateMessage { get; set; }

        /// <summary>
        /// Both contexts are resolved from the container on every read, so whether the same
        /// instance comes back depends on how it is registered.
        /// </summary>
        public CandidatePromoteMyOfferAppViewModel MyOffersContext => DependencyResolver.Current.Resolve<CandidatePromoteMyOfferAppViewModel>();
        public virtual HomeAgencyMenuItemViewModel AgencyContext => DependencyResolver.Current.Resolve<HomeAgencyMenuItemViewModel>();

        public string AccessibilityCandidateMessage { get; set; }

        /// <summary>
        /// Recomputed on each read and never announced by a property-change notification.
        /// </summary>
        public string AcessibilityCandidateWebsiteButton => UpdateAccessibilityWebsiteButton();

        private void HandleOnUserDataChanged(IPeUser user)
        {
            // Marshalled to the main thread because UpdateFromUser raises property-change
            // notifications.
            MainThread.Invoke(() => UpdateFromUser(user));
        }

        private void HandleOnSessionExpired()
        {
            // Expiry is treated as having no user: the null falls through to default(UserType).
            MainThread.Invoke(() => UpdateFromUser(null));
        }

        private void UpdateFromUser(IPeUser user)
        {
            // A null user, null UserInfo or missing type gives the enum's zero value, and any type
            // missing from the tables yields an empty message and a null link.
            var userType = user?.UserInfo?.UserType ?? default(UserType);
            UpdateMessage(userType);
            UpdateWebsiteUrl(userType);
        }

        internal void UpdateMessage(UserType userType)
        {
            // The equality check skips redundant notifications and accessibility rewrites.
            // CandidateMessage starts as null, so the first unmapped type still changes it to the
            // empty string and raises a notification.
            var message = _messagesByUserTypeMapper.ToOrDefault(userType, string.Empty);
            if (message != CandidateMessage)
            {
                CandidateMessage = message;
                RaisePropertyChanged(() => CandidateMessage);
                UpdateAccessibilityMessage(message);
            }
        }

        internal void UpdateWebsiteUrl(UserType userType)
        {
            _websiteUri = _websiteUrisByUserTypeMapper.ToOrDefault(userType, null);
            // No notification is raised here because only the command reads these fields.
            // CANDIDATE_ONLY gets one tracked screen name, and every other type, mapped or not,
            // gets the other.
            _websiteTrackedScreenName = userType == UserType.CANDIDATE_ONLY ? "Authentification PE Web" : "Accueil Population PE Web";
        }

        private static readonly Mapper<UserType, string> _messagesByUserTypeMapper = new Mapper<UserType, string>
        {
            {UserType.CANDIDATE_ONLY, AppResources.DashboardMessageForCandidate},
            {UserType.CANDIDATE_DRAFT_NOT_SENT, AppResources.DashboardMessageForCandidateWithDraftNotSent},
            {UserType.CANDIDATE_DRAFT_SENT, AppResources.DashboardMessageForCandidateWithDraftSent}
        };

        /// <summary>
        /// Both draft states share one target, while CANDIDATE_ONLY points elsewhere.
        /// </summary>
        private static readonly Mapper<UserType, Uri> _websiteUrisByUserTypeMapper = new Mapper<UserType, Uri>
        {
            {UserType.CANDIDATE_ONLY, new Uri("https://candidat.seldeto.fr/candidat/espacepersonnel/") },
            {UserType.CANDIDATE_DRAFT_NOT_SENT, new Uri("https://candidat.seldeto.fr/inscription/")},
            {UserType.CANDIDATE_DRAFT_SENT, new Uri("https://candidat.seldeto.fr/inscription/")}
        };

        private void UpdateAccessibilityMessage(string message)
        {
            // '§' is the span separator that the view's message formatter splits on, so it becomes
            // a space for screen readers.
            message = message.Replace('§', ' ');
            AccessibilityCandidateMessage = FormatAcessibleUrl(message);
            RaisePropertyChanged(() => AccessibilityCandidateMessage);
        }

        private string UpdateAccessibilityWebsiteButton()
        {
            var websiteButtonMessage = AppResources.CandidateDashboardVisitPEWebsiteButton;
            return FormatAcessibleUrl(websiteButtonMessage);
        }

        private string FormatAcessibleUrl(string messageWithUrl)
        {
            // Ordinal, case-sensitive replacement of every occurrence of the domain text with a
            // spoken-friendly resource string; text without it is returned unchanged.
            return messageWithUrl.Replace("seldeto.fr", AppResources.AccessibilitySeldeToUrl);
        }
    }
}
