/*
 * Builds one Follow analytics exit event for each visit to the Informations page and sends it when
 * the user leaves. The page-launched handler stores the view model and a snapshot of the
 * push-notification setting. Each button handler then writes its exit action and whether that
 * setting changed onto the pending event. Screen exit sends the event with the destination and
 * starts a fresh one. Leaving for the secret code choice after a change-auth-mode click is the one
 * exception: the event stays pending through that round trip. Handlers act only after Initialize
 * registers them, and Initialize ends with Reset so an event already exists.
 */
using System;
using Autofac;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.ComposerMail;
using prinevio.Sources.Pages.Auth.Utils;
using prinevio.Sources.Pages.Informations;
using prinevio.Sources.Services.Auth;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Analytics.Informations
{
	public class FollowInformationsAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<InformationsViewModel>
	{
		public const string PAGE_INFORMATIONS = "Informations";
		public const string EVT_ON_LEAVING = "Informations";
		private const string LOGOUT_PROFILE_ATTRIBUTE = "Nombre de déconnexions volontaires";
		private const string CHANGED_AUTH_MODE_ATTRIBUTE = "Type changement";

		private readonly IComposerMailTracker _mailTracker;

        /// <summary>
        /// Kept from the last page launch so the disconnect popup handlers, which receive no view
        /// model, can still fill the exit event. It is null until the page has launched once.
        /// </summary>
        private InformationsViewModel _informationViewModel = null;

		/// <summary>
		/// Pending exit event for the current visit. Each click overwrites its fields, so the last
		/// action before leaving is the one sent.
		/// </summary>
		private FollowAnalyticsEvent _exitEvent;
		private bool _authModeChangeClicked;
		/// <summary>
		/// Push setting as it was at page launch, used as the baseline for the modified-push
		/// attribute.
		/// </summary>
		private bool _savedIsPushNotificationEnabled;
		public FollowInformationsAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, IComposerMailTracker mailTracker) : base(followAnalytics)
		{
			_mailTracker = mailTracker;
		}

		public override void Initialize()
		{
			base.Initialize();

			RegisterScreen("InformationsPageTracker.pageLaunched", (Action<InformationsViewModel>)HandlePageLaunched);
			
			RegisterEvent("InformationsPageTracker.backClicked", (Action<InformationsViewModel>)HandleGoBack);
			RegisterEvent("InformationsPageTracker.feedbackClicked", (Action<InformationsViewModel>)HandleFeedbackClicked);
            RegisterEvent("InformationsPageTracker.cguClicked", (Action<InformationsViewModel>)HandleCguClicked);
	        RegisterEvent("InformationsPageTracker.reportAnIssueClicked", (Action<InformationsViewModel>)HandleReportAnIssueClicked); 

            // Registered directly on the facade with parameterless handlers because the popup
            // tracker passes no view model.
            FollowAnalytics.RegisterEvent("ValterenDisconnectPopupTracker.logoutClicked", (Action)HandleLogoutClicked);
            FollowAnalytics.RegisterEvent("ValterenDisconnectPopupTracker.lockSessionClicked", (Action)HandleLockSessionClicked);
            
            RegisterEvent("InformationsPageTracker.switchUserClicked", (Action<InformationsViewModel>)HandleSwitchUserClicked);
            RegisterEvent("IInformationPageTracker.changeSecretCodeClicked", (Action<InformationsViewModel>)HandleChangeSecretCodeClicked);
            RegisterEvent("IInformationPageTracker.changeAuthModeClicked", (Action<InformationsViewModel>)HandleChangeAuthModeClicked);
            RegisterEvent<LocalAuthMode>("IInformationPageTracker.authModeChanged", HandleAuthModeChanged);

			// Creates the first pending event so that handlers firing before any screen change
			// have something to write into.
			Reset();
		}

		void Reset()
		{
			// A new instance keeps attributes from an earlier visit out of this one. The auth-mode
			// attribute stays N/A unless a change is reported.
			_exitEvent = new FollowAnalyticsEvent(FollowInformationsAnalyticsConfigurer.EVT_ON_LEAVING);
			_exitEvent[CHANGED_AUTH_MODE_ATTRIBUTE] = "N/A";
			_authModeChangeClicked = false;
		}

		public override void HandleScreenEntering(object sender, ScreenChangedEventArgs e)
		{
			base.HandleScreenEntering(sender, e);
			// EVT_ON_LEAVING has the same value as PAGE_INFORMATIONS. Coming back from either
			// secret code screen keeps the pending event, so an auth-mode change made through
			// those screens is still reported. Entering from anywhere else starts over.
			if (e.Info.ScreenName == FollowInformationsAnalyticsConfigurer.EVT_ON_LEAVING &&
			    e.Info.SourceScreenName != "Choix code secret" &&
			    e.Info.SourceScreenName != "Confirmation code secret")
			{
				Reset();
			}
		}

		public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
		{
			// Example: clicking change auth mode and then going to "Choix code secret" makes
			// isTempExit true, so nothing is sent. When the user comes back and later leaves with
			// Back, one event is sent with "Oui" and the chosen auth mode.
			var isTempExit = _authModeChangeClicked && e.Info.DestScreenName == "Choix code secret";
			if (e.Info.ScreenName == PAGE_INFORMATIONS && !isTempExit)
			{
				_exitEvent["A cliqué sur changement connexion"] = _authModeChangeClicked 
					? "Oui" 
					: "Non";
				TagExitEvent(_exitEvent, e.Info.DestScreenName);
				// Starts a fresh event for the next visit and clears _authModeChangeClicked.
				Reset();
			}
		}

		public void HandlePageLaunched(InformationsViewModel vm)
		{
			_informationViewModel = vm;
			// Snapshot compared later against the view model's current value to tell whether the
			// user toggled push notifications.
			_savedIsPushNotificationEnabled = vm.IsPushNotificationEnabled;
			FollowAnalytics.TagScreen(FollowInformationsAnalyticsConfigurer.PAGE_INFORMATIONS);
		}

	    public void HandleGoBack(InformationsViewModel vm)
	    {
		    LoadExitEvent(vm, "Back");
	    }

	    public void HandleFeedbackClicked(InformationsViewModel vm)
	    {
		    LoadExitEvent(vm, "Donner avis");
		    _mailTracker.ComposerMailOpened("Mail avis");
	    }

	    public void HandleCguClicked(InformationsViewModel vm)
	    {
		    LoadExitEvent(vm, "A propos");
	    }

	    public void HandleReportAnIssueClicked(InformationsViewModel vm)
	    {
		    LoadExitEvent(vm, "Signaler problème");
	    }

        public void HandleSwitchUserClicked(InformationsViewModel vm)
        {
            LoadExitEvent(vm, "Changer de compte");
        }

        public void HandleChangeSecretCodeClicked(InformationsViewModel vm)
        {
            LoadExitEvent(vm, "Changer code secret");
        }

        private void HandleChangeAuthModeClicked(InformationsViewModel vm)
        {
            LoadExitEvent(vm, "Changer mode de connexion");
            _authModeChangeClicked = true;
        }

        private void HandleAuthModeChanged(InformationsViewModel vm,LocalAuthMode mode)
        {
			// Stored only in the pending event. It is sent on the next exit that is not a
			// temporary one.
			_exitEvent[CHANGED_AUTH_MODE_ATTRIBUTE] =  AuthUtils.TextByMode(mode, "FaceID", "TouchID", "empreinte digitale", "code secret");
       }

        public void HandleLogoutClicked()
        {
            // Skips tagging if the popup fires before the page has ever launched.
            if (_informationViewModel != null) {
                LoadExitEvent(_informationViewModel, "Se deconnecter");
            }
        }

        public void HandleLockSessionClicked()
        {
            if (_informationViewModel != null) {
                LoadExitEvent(_informationViewModel, "Verrouiller la session");
            }
        }

        void LoadExitEvent(InformationsViewModel vm, string exitAction)
		{
			_exitEvent.ExitAction = exitAction;
			// Recomputed on every action, so it reflects the setting at the moment of the last
			// click.
			_exitEvent["A modifié push doc rejetés"] = GetHasModifiedPushNotificationEnabled(vm);
        }

        /// <summary>
        /// Returns N/A when the current value matches the launch snapshot, otherwise the direction
        /// of the change. For example, true at launch and false now gives "a desactivé".
        /// </summary>
        private string GetHasModifiedPushNotificationEnabled(InformationsViewModel vm)
        {
            if (_savedIsPushNotificationEnabled == vm.IsPushNotificationEnabled)
            {
                return "N/A";
            }
            else if (vm.IsPushNotificationEnabled == false)
            {
                return "a desactivé";
            } else
            {
                return "a activé";
            }
        }
		static readonly ILogger Logger = Log.ForContext<FollowInformationsAnalyticsConfigurer>();
	}
}
