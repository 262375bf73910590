/*
 * Turns user actions on the attribute-list page into analytics calls. Each method sends one fixed
 * key, together with the view model, to the injected proxy. The page launch is sent as a screen
 * view, and every other action is sent as an event. Only PageLaunched is virtual, so subclasses
 * can change how the launch is reported.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList
{
	public class DacMyJobSearchAttributesPageTracker : IDacMyJobSearchAttributesPageTracker
	{
		/// <summary>
		/// Each key is the class name plus a dot and an action name. They are public constants, so
		/// other code can refer to the same strings.
		/// </summary>
		public const string PageLaunchedKey = "DacMyJobSearchAttributesPageTracker.pageLaunched";
		public const string CancelClickedKey = "DacMyJobSearchAttributesPageTracker.cancelClicked";
		public const string ValidateClickedKey = "DacMyJobSearchAttributesPageTracker.validateClicked";
		public const string CloseClickedKey = "DacMyJobSearchAttributesPageTracker.closeClicked";
		public const string UpdateClickedKey = "DacMyJobSearchAttributesPageTracker.updateClicked";
		public const string AddClickedKey = "DacMyJobSearchAttributesPageTracker.addClicked";
		public const string DeleteClickedKey = "DacMyJobSearchAttributesPageTracker.deleteClicked";
		public const string ContestClickedKey = "DacMyJobSearchAttributesPageTracker.contestClicked";
		public const string CancelContestationClickedKey = "DacMyJobSearchAttributesPageTracker.cancelContestationClicked";

		/// <summary>
		/// This is the only state the tracker holds, and it is set once in the constructor.
		/// </summary>
		private readonly IAnalyticsProxy _proxy;

		public DacMyJobSearchAttributesPageTracker(IAnalyticsProxy proxy) => _proxy = proxy;



		/// <summary>
		/// The launch is the only call that goes through Screen rather than Event.
		/// </summary>
		public virtual void PageLaunched(IDacMyJobSearchAttributesViewModel vm) => _proxy.Screen(PageLaunchedKey, vm);
		/// <summary>
		/// The remaining methods differ only in their key and are not virtual.
		/// </summary>
		public void CancelClicked(IDacMyJobSearchAttributesViewModel vm) => _proxy.Event(CancelClickedKey, vm);
		public void ValidateClicked(IDacMyJobSearchAttributesViewModel vm) => _proxy.Event(ValidateClickedKey, vm);

		public void CloseClicked(IDacMyJobSearchAttributesViewModel vm) => _proxy.Event(CloseClickedKey, vm);

		public void UpdateClicked(IDacMyJobSearchAttributesViewModel vm) => _proxy.Event(UpdateClickedKey, vm);
		public void AddClicked(IDacMyJobSearchAttributesViewModel vm) => _proxy.Event(AddClickedKey, vm);
		public void DeleteClicked(IDacMyJobSearchAttributesViewModel vm) => _proxy.Event(DeleteClickedKey, vm);

		public void ContestClicked(IDacMyJobSearchAttributesViewModel vm) => _proxy.Event(ContestClickedKey, vm);

		public void CancelContestationClicked(IDacMyJobSearchAttributesViewModel vm) => _proxy.Event(CancelContestationClickedKey, vm);
	}
}
