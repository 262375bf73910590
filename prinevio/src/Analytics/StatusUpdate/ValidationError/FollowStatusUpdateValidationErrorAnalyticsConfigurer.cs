/*
 * Tracks the status-update validation-error screen for the follow-analytics provider, in the same
 * way as the summary screen. One pending exit event and a status string are shared by the
 * handlers. Page launch resets both and sets the status from whether an update is available. The
 * abort, back and edit handlers record their exit action and also store the current count of
 * validation errors. When the error screen is exited, the status is added, the event is tagged
 * with the destination, and the state is reset.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages.StatusUpdate;
using prinevio.Sources.Pages.StatusUpdate.ValidationError;

namespace prinevio.Sources.Analytics.StatusUpdate.ValidationError
{
	public class FollowStatusUpdateValidationErrorAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<StatusUpdateValidationErrorsViewModel>
	{
		public const string ERREUR_DONNEES = "Actualisation 3/4 Erreur";
        public const string EVT_ON_LEAVING = "Actualisation 3/4 - erreurs";

        private FollowAnalyticsEvent _exitEvent;
        private string _status;

        public FollowStatusUpdateValidationErrorAnalyticsConfigurer()
        {
        }

        public FollowStatusUpdateValidationErrorAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
		{
			base.Initialize();

			RegisterScreen("StatusUpdateValidationErrorPageTracker.pageLaunched", HandlePageLaunched);
			RegisterEvent("StatusUpdateValidationErrorPageTracker.abordButtonClicked", HandleAborded);
			RegisterEvent("StatusUpdateValidationErrorPageTracker.goBack", HandleGoBack);
			RegisterEvent("StatusUpdateValidationErrorPageTracker.editButtonClicked", HandleEdited);

			// Resetting here means _exitEvent is never null when an event handler runs.
			Reset();
		}

        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
			_status = "premiereSaisie";
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
			// Only an exit from the error screen sends the event; exits from other screens leave
			// it pending.
			if(e.Info.ScreenName == ERREUR_DONNEES)
			{
				_exitEvent["EtatActu"] = _status;

				TagExitEvent(_exitEvent, e.Info.DestScreenName, null);
				// After the event is sent, a fresh event is created so its action and error count
				// do not carry over to the next visit.
				Reset();
			}
        }

		public void HandlePageLaunched(StatusUpdateViewModelBase vm)
        {
			Reset();
            if(vm.IsUpdateAvailable)
            {
				_status = "modification";
            }
            else
            { 
				_status = "premiereSaisie";
            }

			FollowAnalytics.TagScreen(ERREUR_DONNEES);
		}

		public void HandleAborded(StatusUpdateValidationErrorsViewModel vm)
		{
            _exitEvent.ExitAction = "Abandonner";
			// The error count is written again on every click, so the tagged value is the count at
			// the last click.
			LoadExitEventWithDeclaration(vm);
		}

		public void HandleGoBack(StatusUpdateValidationErrorsViewModel vm)
		{
			_exitEvent.ExitAction = "Back";
			LoadExitEventWithDeclaration(vm);
		}

		public void HandleEdited(StatusUpdateValidationErrorsViewModel vm)
		{
			_exitEvent.ExitAction = "Modifier";
			LoadExitEventWithDeclaration(vm);
		}

		private void LoadExitEventWithDeclaration(StatusUpdateValidationErrorsViewModel vm)
		{
            // For example, three errors give "3", an empty collection gives "0", and a null
            // collection gives "N/A".
            _exitEvent["Nb erreurs"] = vm.ValidationErrors != null ? vm.ValidationErrors.Count.ToString() : "N/A";
		}
	}
}
