/*
 * Sends sick-leave page analytics to an analytics proxy. The page launch is logged as a screen
 * together with the view model; back, modify and delete actions are logged as events that carry
 * only the detail type. The keys are public constants, so they can be referenced from outside the
 * class.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;
using SeldeTo.Analytics;
using Serilog;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.SickLeave
{
	public class DacSickLeavePageTracker : IDacSickLeavePageTracker
	{
		/// <summary>
		/// Each key is prefixed with the class name, which keeps it distinct from the training
		/// tracker's keys.
		/// </summary>
		public const string PageLaunchedKey = "DacSickLeavePageTracker.pageLaunched";
		public const string GoBackKey = "DacSickLeavePageTracker.goBack";
		public const string OnLeaveModifiedKey = "DacSickLeavePageTracker.leaveModified";
		public const string OnLeaveDeletedKey = "DacSickLeavePageTracker.leaveDeleted";

		private readonly IAnalyticsProxy _proxy;

		public DacSickLeavePageTracker(
			IAnalyticsProxy proxy)
		{
			_proxy = proxy;
		}

		public void PageLaunched(IDacSickLeavePageViewModel vm)
		{
			_proxy.Screen(PageLaunchedKey, vm);
		}

		public void GoBackClicked(SickAndBirthAnswerDetailType type)
		{
			_proxy.Event(GoBackKey, type);
		}

		public void LeaveModifiedClicked(SickAndBirthAnswerDetailType type)
		{
			_proxy.Event(OnLeaveModifiedKey, type);
		}

		public void LeaveDeletedClicked(SickAndBirthAnswerDetailType type)
		{
			_proxy.Event(OnLeaveDeletedKey, type);
		}
	}
}
