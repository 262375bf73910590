/*
 * Turns home-page user actions into analytics calls. Each public method takes the view model of
 * the screen part that raised the action and hands it, with a fixed string key, to the injected
 * analytics proxy. PageLaunched reports through the proxy's Screen call, and every other method
 * reports through Event, so the page view is kept apart from the clicks on that page. The class
 * keeps no state beyond the proxy, so its methods can be called in any order and any number of
 * times.
 */
using SeldeTo.Analytics;
using prinevio.Sources.Pages.Home.Candidate;
using prinevio.Sources.Pages.Home.ConnectionBar;
using prinevio.Sources.Pages.Home.InformationsAndLoginHeader;

namespace prinevio.Sources.Pages.Home
{
    public class HomePageTracker : IHomePageTracker
    {

        /// <summary>
        /// The keys are public constants, so other code can refer to the same strings. Each is
        /// passed to the proxy exactly as written, so editing a value, including its casing,
        /// changes the name the proxy receives.
        /// </summary>
        public const string PageLaunchedKey = "HomePageTracker.pageLaunched";
        public const string StatusUpdateItemClickedKey = "HomePageTracker.StatusUpdateItemClicked";
        public const string CalendarItemClickedKey = "HomePageTracker.CalendarItemClicked";
        public const string AgencyItemClickedKey = "HomePageTracker.AgencyItemClicked";
        public const string SearchAgenciesItemClickedKey = "HomePageTracker.SearchAgenciesItemClicked";
        public const string MailItemClickedKey = "HomePageTracker.MailItemClicked";
        public const string CompensationItemClickedKey = "HomePageTracker.CompensationItemClicked";
        public const string AttestationItemClickedKey = "HomePageTracker.AttestationItemClicked";
        public const string StatusChangeItemClickedKey = "HomePageTracker.StatusChangeItemClicked";
        public const string UploadItemClickedKey = "HomePageTracker.UploadItemClicked";
        public const string AgentItemClickedKey = "HomePageTracker.AgentItemClicked";
        public const string PaymentsItemClickedKey = "HomePageTracker.PaymentsItemClicked";
        public const string UploadSendFilesItemClickedKey = "HomePageTracker.UploadSendFilesItemClicked";
        /// <summary>
        /// The login action has two keys: this one is reported with the header view model and the
        /// banner key with the connection bar view model, so the same action is told apart by where
        /// it was pressed.
        /// </summary>
        public const string LoginButtonClickedKey = "HomePageTracker.loginButtonClicked";
        public const string LoginButtonFromBannerClickedKey = "HomePageTracker.loginButtonFromBannerClicked";
        public const string InformationsButtonClickedKey = "HomePageTracker.InformationsButtonClicked";
        public const string CandidateHomeWebsiteButtonClickedKey = "HomePageTracker.CandidateHomeWebsiteButtonClicked";
        public const string NotManagedItemForUserClickedKey = "HomePageTracker.NotManagedItemForUserClicked";
        public const string AppMyOffersItemClickedKey = "HomePageTracker.AppMyOffersItemClicked";
        public const string AppEventsItemClickedKey = "HomePageTracker.AppEventsItemClicked";
        /// <summary>
        /// Receives every report; it is set once in the constructor and never replaced.
        /// </summary>
        private readonly IAnalyticsProxy _proxy;

        /// <summary>
        /// The proxy is stored without a null check, so a null proxy only fails later, when a
        /// tracking method dereferences it.
        /// </summary>
        public HomePageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched(IHomeViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        /// <summary>
        /// Each of these methods is virtual, so a subclass can replace or extend a single report
        /// while the rest keep the same key-and-view-model forwarding.
        /// </summary>
        public virtual void StatusUpdateItemClicked(IHomeViewModel vm)
        {
            _proxy.Event(StatusUpdateItemClickedKey, vm);
        }

        public virtual void CalendarItemClicked(IHomeViewModel vm)
        {
            _proxy.Event(CalendarItemClickedKey, vm);
        }

        public virtual void AgencyItemClicked(IHomeViewModel vm)
        {
            _proxy.Event(AgencyItemClickedKey, vm);
        }

        public virtual void SearchAgenciesItemClicked(IHomeViewModel vm)
        {
            _proxy.Event(SearchAgenciesItemClickedKey, vm);
        }

        public virtual void MailItemClicked(IHomeViewModel vm)
        {
            _proxy.Event(MailItemClickedKey, vm);
        }

        public virtual void CompensationItemClicked(IHomeViewModel vm)
        {
            _proxy.Event(CompensationItemClickedKey, vm);
        }

        public virtual void AttestationItemClicked(IHomeViewModel vm)
        {
            _proxy.Event(AttestationItemClickedKey, vm);
        }

        public virtual void StatusChangeItemClicked(IHomeViewModel vm)
        {
            _proxy.Event(StatusChangeItemClickedKey, vm);
        }

        public virtual void UploadItemClicked(IHomeViewModel vm)
        {
            _proxy.Event(UploadItemClickedKey, vm);
        }

        public virtual void AppMyOffersItemClicked(IHomeViewModel vm)
        {
            _proxy.Event(AppMyOffersItemClickedKey, vm);
        }

        public virtual void AppEventsItemClicked(IHomeViewModel vm)
        {
            _proxy.Event(AppEventsItemClickedKey, vm);
        }

        public virtual void AgentItemClicked(IHomeViewModel vm)
        {
            _proxy.Event(AgentItemClickedKey, vm);
        }

        public virtual void PaymentsItemClicked(IHomeViewModel vm)
        {
            _proxy.Event(PaymentsItemClickedKey, vm);
        }

        public virtual void UploadSendFilesItemClicked(IHomeViewModel vm)
        {
            _proxy.Event(UploadSendFilesItemClickedKey, vm);
        }

        /// <summary>
        /// Takes the header view model instead of the home view model, so what reaches the proxy
        /// with this key depends on which screen part made the call.
        /// </summary>
        public virtual void LoginButtonClicked(IHomeInformationsAndLoginHeaderViewModel vm)
        {
            _proxy.Event(LoginButtonClickedKey, vm);
        }

        public virtual void LoginButtonFromBannerClicked(IConnectionBarViewModel vm)
        {
            _proxy.Event(LoginButtonFromBannerClickedKey, vm);
        }

        /// <summary>
        /// Shares the header view model type with LoginButtonClicked; only the key tells the two
        /// header buttons apart.
        /// </summary>
        public virtual void InformationsButtonClicked(IHomeInformationsAndLoginHeaderViewModel vm)
        {
            _proxy.Event(InformationsButtonClickedKey, vm);
        }

        /// <summary>
        /// Unlike the other tracking methods, this one is not virtual, so a subclass cannot
        /// override it; it forwards the candidate home view model.
        /// </summary>
        public void CandidateHomeWebsiteButtonClicked(ICandidateHomeViewModel vm)
        {
            _proxy.Event(CandidateHomeWebsiteButtonClickedKey, vm);
        }
    }
}
