/*
 * Builds one exit event per visit to the Brasabex login screen for the FollowAnalytics provider.
 * Initialize registers the tracker keys. A page launch resets the state and tags the screen. Error
 * notifications increment counters, and button clicks copy the exit action, the counters and the
 * login state into the pending event. When the screen being left has the name tagged at launch,
 * HandleScreenExiting sends that event with the destination screen and starts a fresh one.
 */
using prinevio.Sources.Pages;
using prinevio.Sources.Pages.Login.Brasabex;
using prinevio.Sources.Analytics.OpenUrlInApp;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.Login.Brasabex
{
	public class FollowLoginBrasabexAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<LoginBrasabexViewModel>
	{
		/// <summary>
		/// Used both to tag the screen at launch and to recognise it in HandleScreenExiting, so
		/// changing one side alone would stop exit events from being sent.
		/// </summary>
		public const string AUTHENTIFICATION = "Authentification Brasabex";
		public const string EVT_ON_LEAVING = "Authentification";

		private readonly OpenUrlTracker _openUrlTracker;

		/// <summary>
		/// This is the pending exit event, replaced on every Reset. Each click overwrites its
		/// attributes, so the last click before leaving decides its content.
		/// </summary>
		private FollowAnalyticsEvent _exitEvent;
		private int nbTechnicalErrors;
		private int nbAuthentificationErrors;
		private bool _migratedAccount;

		public FollowLoginBrasabexAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, OpenUrlTracker openUrlTracker) : base(followAnalytics)
		{
			_openUrlTracker = openUrlTracker;
		}

		public override void Initialize()
		{
			base.Initialize();
			RegisterScreen("LoginBrasabexPageTracker.pageLaunched", HandlePageLaunched);
			RegisterEvent("LoginBrasabexPageTracker.goBackButtonClicked", HandleGoBack);
			RegisterEvent("LoginBrasabexPageTracker.loginButtonClicked", HandleLoginButtonClicked);
			RegisterEvent("LoginBrasabexPageTracker.webSiteButtonClicked", HandleWebSiteButtonClicked);
			RegisterEvent("LoginBrasabexPageTracker.technicalErrorLoaded", HandleTechnicalErrorLoaded);
			RegisterEvent("LoginBrasabexPageTracker.authentificationErrorLoaded", HandleAuthentificationErrorLoaded);
			RegisterEvent("LoginBrasabexPageTracker.migratedAccountErrorLoaded", HandleMigratedAccountErrorLoaded);
			RegisterEvent("LoginBrasabexPageTracker.tooManyAccountErrorLoaded", HandleTooManyAccountErrorLoaded);

			// Calling Reset here makes sure _exitEvent exists before any registered handler writes
			// into it.
			Reset();
		}

		private void Reset()
		{
			_exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
			nbTechnicalErrors = 0;
			nbAuthentificationErrors = 0;
			_migratedAccount = false;
		}

		public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
		{
			if (e.Info.ScreenName == AUTHENTIFICATION)
			{
				TagExitEvent(_exitEvent, e.Info.DestScreenName, null);
				Reset();
			}
		}

		public void HandlePageLaunched(LoginBrasabexViewModel vm)
		{
			// Resetting at launch drops the counters, the migrated flag and any exit action left
			// over from an earlier visit that did not end in a tagged exit.
			Reset();
			FollowAnalytics.TagScreen(AUTHENTIFICATION);
		}

		public void HandleGoBack(PeViewModelBase vm) => LoadExitEvent(vm, "Back");

		public void HandleTechnicalErrorLoaded(LoginBrasabexViewModel vm) => nbTechnicalErrors++;

		public void HandleAuthentificationErrorLoaded(LoginBrasabexViewModel vm) => nbAuthentificationErrors++;

		public void HandleMigratedAccountErrorLoaded(LoginBrasabexViewModel vm) {
			// A migrated account error counts as an authentication error and also raises the
			// migrated flag for the rest of the visit.
			nbAuthentificationErrors++;
			_migratedAccount = true;
		}

		public void HandleTooManyAccountErrorLoaded(LoginBrasabexViewModel vm) => nbAuthentificationErrors++;

		public void HandleLoginButtonClicked(PeViewModelBase vm) => LoadExitEvent(vm, "Connexion");

		public void HandleWebSiteButtonClicked(PeViewModelBase vm)
		{
			LoadExitEvent(vm, "Authentification PE Web");
			_openUrlTracker.UrlOpened("Authentification PE Web");
		}

		/// <summary>
		/// Takes a snapshot of the state at click time, so errors loaded after the click are not in
		/// the event. Example: two technical errors, then a migrated account error, then Connexion
		/// gives total 3, fonctionnelles 1, techniques 2 and Erreur DE migré Oui.
		/// </summary>
		private void LoadExitEvent(PeViewModelBase vm, string outputAction)
		{
			_exitEvent.ExitAction = outputAction;
			_exitEvent["Connecté en sortie"] = vm.IsLoggedIn ? "Oui" : "Non";
			_exitEvent["Nb erreurs total"] = nbAuthentificationErrors + nbTechnicalErrors;
			_exitEvent["Nb erreurs fonctionnelles"] = nbAuthentificationErrors;
			_exitEvent["Nb erreurs techniques"] = nbTechnicalErrors;
			_exitEvent["Erreur DE migré"] = _migratedAccount ? "Oui" : "Non";
		}
	}
}
