/*
 * Tracks the status-update summary screen for the follow-analytics provider. It keeps one pending
 * exit event and a status string that the handlers share. Page launch resets both and sets the
 * status from whether an update is available. Each button handler only records its exit action on
 * the pending event. When the summary screen is exited, the status is written into the event, the
 * event is tagged with the destination screen, and the state is reset for the next visit.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages.StatusUpdate;
using prinevio.Sources.Pages.StatusUpdate.Summary;

namespace prinevio.Sources.Analytics.StatusUpdate.Summary
{
	public class FollowStatusUpdateSummaryAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<StatusUpdateSummaryViewModel>
	{
		public const string RECAPITULATIF_ACTU_AVEC_EVENEMENT = "Actualisation 3/4";
        public const string EVT_ON_LEAVING = "Actualisation 3/4 - récapitulatif";

        private FollowAnalyticsEvent _exitEvent;
        private string _status;

        public FollowStatusUpdateSummaryAnalyticsConfigurer()
        {
        }

        public FollowStatusUpdateSummaryAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
		{
			base.Initialize();

			RegisterScreen("StatusUpdateSummaryPageTracker.pageLaunched", HandlePageLaunched);
			RegisterEvent("StatusUpdateSummaryPageTracker.goToNextPage", HandleGoToNext);
			RegisterEvent("StatusUpdateSummaryPageTracker.goBack", HandleGoBack);
			RegisterEvent("StatusUpdateSummaryPageTracker.editClicked", HandleEdited);

			// Reset runs here so that _exitEvent exists before any registered handler can write to
			// it.
			Reset();
		}

        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
			_status = "premiereSaisie";
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
			// Exits from any other screen are ignored, so the pending event and its action stay
			// untouched.
			if(e.Info.ScreenName == RECAPITULATIF_ACTU_AVEC_EVENEMENT)
			{
				_exitEvent["EtatActu"] = _status;
				
				TagExitEvent(_exitEvent, e.Info.DestScreenName, null);
				// The state is reset after tagging, so a later click starts a new event instead of
				// changing the one already sent.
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

			FollowAnalytics.TagScreen(RECAPITULATIF_ACTU_AVEC_EVENEMENT);
		}

		public void HandleGoToNext(StatusUpdateSummaryViewModel vm)
        {
			// If several buttons fire before the exit, the last action set is the one tagged.
			_exitEvent.ExitAction = "Valider";
        }

		public void HandleGoBack(StatusUpdateSummaryViewModel vm)
		{
			_exitEvent.ExitAction = "Back";
		}

		public void HandleEdited(StatusUpdateSummaryViewModel vm)
		{
			_exitEvent.ExitAction = "Modifier";
		}
	}
}
