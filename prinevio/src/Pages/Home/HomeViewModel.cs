/*
 * Drives the home page by choosing a regular or candidate layout from the current user's data,
 * exposing one view model per menu tile, and reporting page launches to a tracker. The constructor
 * subscribes to the Valteren session's user-data event, so every change recomputes the category
 * and then raises HomeCategoryChanged. Between OnAppearing and OnDisappearing, a second
 * subscription on the base Session re-sends the page event on login or logout, but only while the
 * registered home page is on screen. The tile view models are not cached here; each getter asks
 * the resolver.
 */
using System;
using System.Linq.Expressions;
using NormeZo.DI;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Home.Candidate;
using prinevio.Sources.Pages.Home.InformationsAndLoginHeader;
using prinevio.Sources.Pages.Home.MenuItems.Agency;
using prinevio.Sources.Pages.Home.MenuItems.Apps.ViewModels;
using prinevio.Sources.Pages.Home.MenuItems.Attestations;
using prinevio.Sources.Pages.Home.MenuItems.Agent;
using prinevio.Sources.Pages.Home.MenuItems.Compensation;
using prinevio.Sources.Pages.Home.MenuItems.Mail;
using prinevio.Sources.Pages.Home.MenuItems.StatusChange;
using prinevio.Sources.Pages.Home.MenuItems.StatusUpdate;
using prinevio.Sources.Pages.Home.MenuItems.Upload;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Forms.Extras.Navigations.Configurations;

namespace prinevio.Sources.Pages.Home
{
    public class HomeViewModel : PeViewModelBase, IHomeViewModel
    {
        private readonly IHomePageTracker _tracker;
        private readonly INavigationRegistry _navigationRegistry;

        public event EventHandler HomeCategoryChanged;

        public HomeViewModel(ILoginNavigationService navigationService, ISessionManager session,
            IHomePageTracker tracker, INavigationRegistry navigationRegistry, IValterenSessionManager valterenSessionManager) : base(session, navigationService)
        {
            _tracker = tracker;
            _navigationRegistry = navigationRegistry;

            // This subscription is made once per instance and is not tied to page visibility,
            // unlike the Session subscription in OnAppearing.
            valterenSessionManager.UserDataChanged += HandleHomeChangeForUser;

            // Starts as Regular before any user data arrives; it is set directly, so no change
            // notification is raised.
            HomeCategory = HomeCategory.Regular;
        }

        public void HandleTrackUserLoginAndLogout(Model.User.IPeUser obj)
        {
            // Compares the visible page's type with the type registered as "HomePage"; if Page is
            // null the left side is null and no event is sent.
            if (NavigationService.Current.Page?.GetType() == _navigationRegistry.Resolve("HomePage").PageType)
            {
                SendAnalyticsPageEvent();
            }
        }

        public void HandleHomeChangeForUser(Model.User.IPeUser user)
        {
            SetHomeCategoryForUser(user);
        }

        private void SetHomeCategoryForUser(Model.User.IPeUser user)
        {
            var homeCategory = HomeCategory.Regular;
            // A null user or null UserInfo falls through to Regular, so only a user whose info
            // reports IsCandidate gets the candidate layout.
            if (user?.UserInfo != null && user.UserInfo.IsCandidate())
            {
                homeCategory = HomeCategory.Candidate;
            }

            // PropertyChanged is raised only on a real change, for example Regular to Candidate.
            if (homeCategory != HomeCategory)
            {
                HomeCategory = homeCategory;
                RaisePropertyChanged(() => HomeCategory);
            }

            // Fires after every recompute, even when the category stayed the same, and passes null
            // as the event args, so handlers must not read them.
            HomeCategoryChanged?.Invoke(this, null);
        }

        public HomeCategory HomeCategory { get; private set; }

        public HomeInformationsAndLoginHeaderViewModel InformationsAndLoginHeaderContext
        {
            get { return DependencyResolver.Current.Resolve<HomeInformationsAndLoginHeaderViewModel>(); }
        }

        public HomeStatusUpdateMenuItemViewModel StatusUpdateContext
        {
	        get { return DependencyResolver.Current.Resolve<HomeStatusUpdateMenuItemViewModel>(); }
        }

	    /// <summary>
	    /// Declared virtual, so a subclass can return a different agency tile view model.
	    /// </summary>
	    public virtual HomeAgencyMenuItemViewModel AgencyContext
	    {
		    get { return DependencyResolver.Current.Resolve<HomeAgencyMenuItemViewModel>(); }
	    }

        public HomeCompensationMenuItemViewModel CompensationContext
        {
            get { return DependencyResolver.Current.Resolve<HomeCompensationMenuItemViewModel>(); }
        }

        public HomeAttestationsMenuItemViewModel AttestationsContext
        {
            get { return DependencyResolver.Current.Resolve<HomeAttestationsMenuItemViewModel>(); }
        }

        public HomeUploadMenuItemViewModel UploadContext
        {
            get { return DependencyResolver.Current.Resolve<HomeUploadMenuItemViewModel>(); }
        }

        public HomeAgentMenuItemViewModel AgentContext
        {
            get { return DependencyResolver.Current.Resolve<HomeAgentMenuItemViewModel>(); }
        }

        public HomeStatusChangeMenuItemViewModel StatusChangeContext
        {
            get { return DependencyResolver.Current.Resolve<HomeStatusChangeMenuItemViewModel>(); }
        }

        public HomeMailMenuItemViewModel MailContext
        {
            get { return DependencyResolver.Current.Resolve<HomeMailMenuItemViewModel>(); }
        }

        public HomeAppMenuItemMyOffersViewModel AppMyOffersContext
        {
            get { return DependencyResolver.Current.Resolve<HomeAppMenuItemMyOffersViewModel>(); }
        }

        public HomeAppMenuItemEventsViewModel AppEventsContext
        {
            get { return DependencyResolver.Current.Resolve<HomeAppMenuItemEventsViewModel>(); }
        }

        public CandidateHomeViewModel CandidateHomeViewContext
        {
            get { return DependencyResolver.Current.Resolve<CandidateHomeViewModel>(); }
        }

        /// <summary>
        /// Sends the page event first, then notifies seven contexts. StatusChange, Mail, both app
        /// contexts and the candidate context get no OnAppearing call here.
        /// </summary>
        public override void OnAppearing()
        {
            SendAnalyticsPageEvent();
            // Each OnAppearing needs a matching OnDisappearing. Two appearances in a row would
            // attach the handler twice and send each login or logout event twice.
            Session.UserDataChanged += HandleTrackUserLoginAndLogout;
            InformationsAndLoginHeaderContext.OnAppearing();
            StatusUpdateContext.OnAppearing();
            AgencyContext.OnAppearing();
            CompensationContext.OnAppearing();
            AttestationsContext.OnAppearing();
            UploadContext.OnAppearing();
            AgentContext.OnAppearing();
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            // Detaches the handler attached in OnAppearing, so login and logout stop producing
            // page events while the page is hidden.
            Session.UserDataChanged -= HandleTrackUserLoginAndLogout;

        }

        private void SendAnalyticsPageEvent()
        {
            // Passes this view model itself to the tracker as the page being reported.
            _tracker.PageLaunched(this);
        }
    }
}
