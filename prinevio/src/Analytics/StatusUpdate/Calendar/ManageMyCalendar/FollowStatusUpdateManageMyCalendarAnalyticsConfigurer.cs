/*
 * Gathers follow-analytics counters for the add-to-agenda calendar screen and sends them as one
 * exit event. Add-all and add-one-month clicks accumulate added and deleted period counts and set
 * the add-all and delete-all flags. Back fills in the exit action and the number of checked
 * periods. HandleScreenExiting writes the counters and tip flag into the event when this screen is
 * left, tags it with the destination, then resets.
 */
using System;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.StatusUpdate.Calendar;
using prinevio.Sources.Pages.StatusUpdate.Calendar.ManageMyCalendar;

namespace prinevio.Sources.Analytics.StatusUpdate.Calendar.ManageMyCalendar
{
	public class FollowStatusUpdateManageMyCalendarAnalyticsConfigurer
		: BaseFollowAnalyticsConfigurer<StatusUpdateManageMyCalendarViewModel>
	{
		public const string CALENDRIER_AJOUT_AGENDA = "Ajouter à mon agenda";

		/// <summary>
		/// Equal to CALENDRIER_AJOUT_AGENDA, so the exit check in HandleScreenExiting matches the
		/// screen name tagged on launch.
		/// </summary>
		public const string EVT_ON_LEAVING = "Ajouter à mon agenda";

		private FollowAnalyticsEvent _exitEvent;

		private bool _tipsClosed;
		private int _nbDeletedPeriod;
		private int _nbAddedPeriod;

		private bool _addAllClicked;
		private bool _deleteAllClicked;

		public FollowStatusUpdateManageMyCalendarAnalyticsConfigurer()
		{
		}

		public FollowStatusUpdateManageMyCalendarAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(
			followAnalytics)
		{
		}

		public override void Initialize()
		{
			base.Initialize();

			RegisterScreen("StatusUpdateManageMyCalendarPageTracker.pageLaunched",
				(Action<StatusUpdateManageMyCalendarViewModel>) HandlePageLaunched);

			RegisterEvent("StatusUpdateManageMyCalendarPageTracker.goBackClicked",
				(Action<StatusUpdateManageMyCalendarViewModel>) HandleGoBackClicked);

			RegisterEvent("StatusUpdateManageMyCalendarPageTracker.tipsClosed",
				(Action<StatusUpdateManageMyCalendarViewModel>) HandleTipsClosed);

			FollowAnalytics.RegisterEvent<StatusUpdateManageMyCalendarViewModel, bool>(
				"StatusUpdateManageMyCalendarPageTracker.addAllCalendarButtonClicked",
				HandleAddAllCalendarButtonClicked);
			FollowAnalytics.RegisterEvent<StatusUpdateManageMyCalendarViewModel, bool>(
				"StatusUpdateManageMyCalendarPageTracker.addOneMonthButtonClicked",
				HandleAddOneMonthButtonClicked);

			Reset();
		}

		public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
		{
			if (e.Info.ScreenName == EVT_ON_LEAVING)
			{
				_exitEvent["Nombre périodes ajoutées"] = _nbAddedPeriod;
				_exitEvent["Nombre périodes supprimées"] = _nbDeletedPeriod;
				_exitEvent["Astuce fermée"] = _tipsClosed ? "Oui" : "Non";
				_exitEvent["A ajouté tout le calendrier"] = _addAllClicked ? "Oui" : "Non";
				_exitEvent["A supprimé tout le calendrier"] =
					_deleteAllClicked ? "Oui" : "Non";
				TagExitEvent(_exitEvent, e.Info.DestScreenName);

				Reset();
			}
		}

		/// <summary>
		/// Only tags the screen; the counters start from the values left by Initialize or by the
		/// last exit's Reset.
		/// </summary>
		internal void HandlePageLaunched(StatusUpdateManageMyCalendarViewModel vm)
		{
			FollowAnalytics.TagScreen(CALENDRIER_AJOUT_AGENDA);
		}

		/// <summary>
		/// Leaves _tipsClosed as it is, so once set it stays "Oui" for later exits of this
		/// instance.
		/// </summary>
		private void Reset()
		{
			_exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
			_nbDeletedPeriod = 0;
			_nbAddedPeriod = 0;
			_addAllClicked = false;
			_deleteAllClicked = false;
		}

		private void HandleGoBackClicked(StatusUpdateCalendarViewModelBase vm)
		{
			LoadExitEvent("Back", vm);
		}

		public void HandleAddAllCalendarButtonClicked(StatusUpdateCalendarViewModelBase vm,
			bool isChecked)
		{
			// A null or empty period list changes nothing. Otherwise the whole list size goes to
			// one counter: with 12 periods, checking adds 12 to the added count and unchecking
			// adds 12 to the deleted count.
			if (vm.AllPeriod != null && vm.AllPeriod.Count > 0)
			{
				if (isChecked)
				{
					_nbAddedPeriod += vm.AllPeriod.Count;
					if (!_addAllClicked)
					{
						// Flipping only from false means this can only set the flag to true;
						// repeated clicks keep it true.
						_addAllClicked = !_addAllClicked;
					}
				}
				else
				{
					_nbDeletedPeriod += vm.AllPeriod.Count;
					if (!_deleteAllClicked)
					{
						_deleteAllClicked = !_deleteAllClicked;
					}
				}
			}
		}

		public void HandleAddOneMonthButtonClicked(StatusUpdateManageMyCalendarViewModel vm,
			bool isChecked)
		{
			// Each month toggle counts as one period: unchecking adds one deletion and checking
			// adds one addition.
			if (!isChecked)
			{
				_nbDeletedPeriod++;
				return;
			}

			_nbAddedPeriod++;
		}

		private void HandleTipsClosed(StatusUpdateManageMyCalendarViewModel vm)
		{
			_tipsClosed = true;
		}
		
		private void LoadExitEvent(string exitAction, StatusUpdateCalendarViewModelBase vm)
		{
			_exitEvent.ExitAction = exitAction;
			var numberOfChecked = 0;
			// Counts the periods whose Checked flag is set at exit time. For example, five periods
			// with three checked gives 3, and a null or empty list gives 0.
			if (vm.AllPeriod != null && vm.AllPeriod.Count > 0)
			{
				foreach (var periodToCheck in vm.AllPeriod)
				{
					if (periodToCheck.Checked)
					{
						numberOfChecked++;
					}
				}
			}

			_exitEvent["Nombre périodes cochées"] = numberOfChecked;
		}
	}
}
