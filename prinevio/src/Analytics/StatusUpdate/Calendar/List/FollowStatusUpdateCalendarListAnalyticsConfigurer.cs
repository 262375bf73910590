/*
 * Builds one follow-analytics exit event per visit to the status-update calendar list. Page launch
 * resets the state and tags the screen. Later events record a notification entry, the exit action,
 * whether tips were shown and whether they were closed. When the calendar list screen is left,
 * HandleScreenExiting writes the two tip flags into the event, tags it with the destination screen
 * and resets for the next visit.
 */
using System;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.StatusUpdate.Calendar.List;

namespace prinevio.Sources.Analytics.StatusUpdate.Calendar.List
{
	public class FollowStatusUpdateCalendarListAnalyticsConfigurer
		: BaseFollowAnalyticsConfigurer<StatusUpdateCalendarListViewModel>
	{
		public const string CALENDRIER_LISTE = "Calendrier d'actualisation";

		public const string EVT_ON_LEAVING = "Calendrier";

		private FollowAnalyticsEvent _exitEvent;

		/// <summary>
		/// _tipsClosed is set by the tips-closed event; _showTips is copied from the view model
		/// only when an exit action is loaded.
		/// </summary>
		private bool _tipsClosed;
		private bool _showTips;

		public FollowStatusUpdateCalendarListAnalyticsConfigurer()
		{
		}

		public FollowStatusUpdateCalendarListAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(
			followAnalytics)
		{
		}

		public override void Initialize()
		{
			base.Initialize();

			RegisterScreen("StatusUpdateCalendarListPageTracker.pageLaunched",
				(Action<StatusUpdateCalendarListViewModel>) HandlePageLaunched);
			FollowAnalytics.RegisterEvent("StatusUpdateCalendarListPageTracker.notifClicked",
				(Action) HandleNotifClicked);
			RegisterEvent("StatusUpdateCalendarListPageTracker.goBackClicked",
				(Action<StatusUpdateCalendarListViewModel>) HandleGoBackClicked);
			RegisterEvent("StatusUpdateCalendarListPageTracker.addToCalendarClicked",
				(Action<StatusUpdateCalendarListViewModel>) HandleAddToCalendarClicked);
			RegisterEvent("StatusUpdateCalendarListPageTracker.tipsClosed",
				(Action<StatusUpdateCalendarListViewModel>) HandleTipsClosed);

			Reset();
		}

		public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
		{
			if (e.Info.ScreenName == CALENDRIER_LISTE)
			{
				_exitEvent["Astuce fermée"] = _tipsClosed ? "Oui" : "Non";
				// Closing the tips implies they were shown, so either flag yields "Oui". For
				// example, leaving without pressing back or add-to-calendar keeps _showTips false,
				// so only a closed tip gives "Oui".
				_exitEvent["Astuce affichée"] = _showTips || _tipsClosed
					? "Oui"
					: "Non";
				TagExitEvent(_exitEvent, e.Info.DestScreenName);

				Reset();
			}
		}

		private void HandlePageLaunched(StatusUpdateCalendarListViewModel vm)
		{
			Reset();
			FollowAnalytics.TagScreen(CALENDRIER_LISTE);
		}

		private void HandleNotifClicked()
		{
			// The entry action lasts until the next Reset, so it must arrive after page launch,
			// whose Reset would otherwise discard it.
			_exitEvent.EntryAction = "Notif nouveau calendrier";
		}

		private void HandleGoBackClicked(StatusUpdateCalendarListViewModel vm)
		{
			LoadExitEvent("Back", vm);
		}

		private void HandleAddToCalendarClicked(StatusUpdateCalendarListViewModel vm)
		{
			LoadExitEvent("Ajouter à mon agenda", vm);
		}

		private void HandleTipsClosed(StatusUpdateCalendarListViewModel vm)
		{
			_tipsClosed = true;
		}
		
		private void LoadExitEvent(string exitAction, StatusUpdateCalendarListViewModel vm)
		{
			_exitEvent.ExitAction = exitAction;
			_showTips = vm.ShowTips;
		}

		private void Reset()
		{
			_exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
			_showTips = false;
			_tipsClosed = false;
		}
	}
}
